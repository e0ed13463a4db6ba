/*
 * Sets up the bandage step by logging an analytics event, using the "wound2" sprite when character
 * 1 is selected, and sliding the skin and needle into place over one second. NextScene records
 * level 4 as reached and loads build index 3, while PreviousScene clears ToolCounter and goes back
 * one build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class BandageScene : MonoBehaviour
{

    public GameObject LegWound;
    public GameObject Skin, Needle;


    // Use this for initialization
    void Start()
    {
        FirebaseAnalytics.LogEvent("BandageScene");
        if (GameManager.Instance.Character == 1)
        {
            LegWound.GetComponent<tk2dSprite>().SetSprite("wound2");
        }


        iTween.MoveTo(Skin, iTween.Hash("x", 0.46f, "time", 1.0f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Needle, iTween.Hash("x", 0.0f, "time", 1.0f, "easetype", iTween.EaseType.linear));
    }



    public void NextScene()
    {
        // Saved progress never goes down here: a stored LevelId of 5 stays 5, while 2 is raised to
        // 4.
        if (PlayerPrefs.GetInt("LevelId") < 4)
        {
            PlayerPrefs.SetInt("LevelId", 4);
        }
        GameManager.Instance.LevelId = 4;
        SceneManager.LoadScene(3);
    }

    public void PreviousScene()
    {
        GameManager.Instance.ToolCounter = 0;
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
