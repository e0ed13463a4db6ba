/*
 * Prepares the after-cleaning scene: Start shows the character chosen in GameManager and logs an
 * analytics event, and the button handlers enable the lotion or load scene 3.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;

public class afterCleaningMain : MonoBehaviour {

	public GameObject Lotion;
	public GameObject CuCumber;
    public GameObject TableCuCumber;
	public GameObject Character1,Character2;

	// Use this for initialization
	void Start () 
	{
        // Character values other than 0 or 1 leave both characters hidden.
        if(GameManager.Instance.Character==0)
        {
            Character1.SetActive(true);
        }
        if(GameManager.Instance.Character==1)
        {
            Character2.SetActive(true);
        }

        FirebaseAnalytics.LogEvent("OnCheckUpscene");
	}


	public void Cucumber()
	{
		CuCumber.SetActive (true);
        TableCuCumber.SetActive(false);
		Lotion.GetComponent<Animator> ().enabled = true;
		Lotion.GetComponent<BoxCollider> ().enabled = true;
	}

	public void nextButton()
	{
		// Saved progress only rises to 5 and never drops, while the in-memory LevelId is set
		// regardless.
		if (PlayerPrefs.GetInt ("LevelId") < 5) {
			PlayerPrefs.SetInt ("LevelId", 5);
		}
		GameManager.Instance.LevelId = 5;
		SceneManager.LoadScene (3);
	}

	public void BackButton()
	{
		SceneManager.LoadScene (3);
	}
}
