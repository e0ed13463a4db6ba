/*
 * Activates the model for GameManager's Character, and values other than 0 or 1 show neither. It
 * logs an analytics event and sends next to the scene named PimpleremovelScene and back to build
 * index 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Analytics;

public class cleansingScriptmain : MonoBehaviour {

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
        FirebaseAnalytics.LogEvent("OnCleansingScene");
	}
	
	// Update is called once per frame
	void Update () {
		 
	}

    public void nextButton()
    {
       
         // A load by name needs this exact scene name in the build settings.
         SceneManager.LoadScene("PimpleremovelScene");
         
           

    }
    public void backButton()
    {
        SceneManager.LoadScene(3);

    }
}
