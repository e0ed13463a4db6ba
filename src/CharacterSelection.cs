/*
 * Stores the chosen character in the shared GameManager (0 for Anna, 1 for Hans) and then opens
 * the story scene. Later scenes read this value to pick sprites and positions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class CharacterSelection : MonoBehaviour {

  

    // Use this for initialization
    void Start ()
    {
        FirebaseAnalytics.LogEvent("OnCharacterSelection");
    }
    

    // Update is called once per frame
    void Update ()
    {
	
	}
    
    public void Anna()
    {
        GameManager.Instance.Character = 0;
        SceneManager.LoadScene("Storyscene");
    }

    public void Hans()
    {
        GameManager.Instance.Character = 1;
        SceneManager.LoadScene("Storyscene");
    }

    public void backButton()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
