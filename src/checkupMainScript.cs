/*
 * Shows the character model chosen in GameManager and logs the check-up analytics event. It sends
 * the next button to the cleaning scene and the back button to build index 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Analytics;


public class checkupMainScript : MonoBehaviour {

    public GameObject Character1;
    public GameObject Character2;
	// Use this for initialization
	void Start () {
        if (GameManager.Instance.Character == 0)
        {
            Character1.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character2.SetActive(true);
        }
        FirebaseAnalytics.LogEvent("OnCheckUpscene");
	}
	
	// Update is called once per frame
	void Update () {
		 
	}

    public void nextButton()
    {

        // The scene is loaded by name, so it must be listed in the build settings.
        SceneManager.LoadScene("CleaningScene");

    }
    public void backButton()
    {
        SceneManager.LoadScene(3);

    }
}
