/*
 * Sets up the cleaning scene by showing the character chosen in GameManager.Instance.Character and
 * logging an analytics event; its buttons return to the checkup scene or record progress and load
 * build index 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class CleaningSceneMain : MonoBehaviour
{
    public GameObject Character1;
    public GameObject Character2;
    void Start()
    {
        if (GameManager.Instance.Character == 0)
        {
            Character1.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character2.SetActive(true);
        }
        FirebaseAnalytics.LogEvent("OnCleaningScene");
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void BackButton()
    {
        SceneManager.LoadScene("CheckupScene");
    }

    public void Nextbutton()
    {
        // Only raises the saved LevelId, so higher saved progress is kept.
        if(PlayerPrefs.GetInt("LevelId")<1){
            PlayerPrefs.SetInt("LevelId",1);
        }
        GameManager.Instance.LevelId = 1;
        
        SceneManager.LoadScene(3);
    }
}
