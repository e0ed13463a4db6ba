/*
 * Sets up the wrinkle scene by activating the model that matches GameManager's Character. It also
 * logs an analytics event and handles the next and back buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Analytics;

public class WrinkleSceneMain : MonoBehaviour {
    public GameObject Character1;
    public GameObject Character2;
	
	// Use this for initialization
	void Start () {


        // Character 0 and 1 choose the model here.
        if (GameManager.Instance.Character == 0)
        {
            Character1.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character2.SetActive(true);
        }
        FirebaseAnalytics.LogEvent("OnWrinkleScene");
	}
	
	// Update is called once per frame
	void Update () {
		 
	}

    public void nextButton()
    {

        // This only raises the saved LevelId: a stored 1 becomes 3 and a stored 5 stays 5, while
        // the in-memory LevelId is set to 3 either way.
        if (PlayerPrefs.GetInt("LevelId") < 3)
        {
            PlayerPrefs.SetInt("LevelId", 3);
        }

        GameManager.Instance.LevelId = 3;
        SceneManager.LoadScene(3);
      



    }
    public void backButton()
    {
        SceneManager.LoadScene(3);

    }
}
