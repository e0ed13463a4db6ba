/*
 * Sets up the final scene: it shows the balloons and the character chosen in GameManager, and logs
 * an analytics event. It also handles the next, back and yes buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class FinalSceneScript : MonoBehaviour {

    public GameObject Baloonpart;
    public GameObject popUp;
    public GameObject NextButton;
    public GameObject Character1, Character2;
	// Use this for initialization
	void Start () {
        Baloonpart.SetActive(true);
        // Character values other than 0 or 1 show neither character.
        if (GameManager.Instance.Character == 0)
        {
            Character1.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
            Character2.SetActive(true);
        FirebaseAnalytics.LogEvent("OnFinalScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void nextButton()
    {

        NextButton.SetActive(false);
        // The popup replaces the next button, and its Yes leads to a restart.
        popUp.SetActive(true);
    }
    public void backButton()
    {
        SceneManager.LoadScene("WrinkleScene");
    }
    public void Yes()
    {
        // Character and LevelId are reset before CharacterSelection loads, so the new run starts
        // from level 0.
        GameManager.Instance.Character = 0;
        GameManager.Instance.LevelId = 0;
        SceneManager.LoadScene("CharacterSelection");
    }
}
