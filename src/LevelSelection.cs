/*
 * Unlocks level buttons up to the saved progress, marks one of them with a shadow and loads a
 * scene on each click.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    int LevelId;
    public GameObject Levels;
    public GameObject Shadow;
    




    // Use this for initialization
    void Start()
    {
        LevelId = PlayerPrefs.GetInt("LevelId");
        Firebase.Analytics.FirebaseAnalytics.SetCurrentScreen("LevelSelection", "LevelSelection");
        Firebase.Analytics.FirebaseAnalytics.LogEvent("CharacterSelection");
        // Inclusive bound: a saved LevelId of 2 enables children 0 to 2; with no saved key GetInt
        // gives 0, so only the first button opens.
        for (int i = 0; i <= LevelId; i++)
        {
            Levels.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
        }
        // The first visit in a session marks the saved level; later visits mark the in-memory
        // LevelId, because the flag is cleared below.
        if (GameManager.Instance.isFirst)
        {
            Shadow.transform.position = Levels.transform.GetChild(LevelId).transform.position;
        }
        else
        {
            Shadow.transform.position = Levels.transform.GetChild(GameManager.Instance.LevelId).transform.position;
        }
           
       



        if (GameManager.Instance.isFirst)
        {
            GameManager.Instance.isFirst = false;
        }
    }
    public void onBackClick()
    {
        Application.LoadLevel(2);
    }
    public void LevelClick(GameObject Level)
    {
        Application.LoadLevel(Level.name);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
