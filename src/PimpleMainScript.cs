/*
 * Scene controller for the pimple removal step. Start shows the character that matches
 * GameManager's Character value and logs an analytics event, and the buttons move on or go back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;
public class PimpleMainScript : MonoBehaviour {
	public GameObject Character1;
	public GameObject Character2;
	
	void Start () {
		if(GameManager.Instance.Character == 0){
			Character1.SetActive(true);
		}
		if(GameManager.Instance.Character == 1){
			Character2.SetActive(true);
		}
		FirebaseAnalytics.LogEvent("OnPimpleRemovelScene");
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void nextButton()
	{
		// LevelId is only ever raised here, so progress already saved at a later level is kept.
		if(PlayerPrefs.GetInt("LevelId") < 2)
		{
			PlayerPrefs.SetInt("LevelId",2);	
		}
		GameManager.Instance.LevelId = 2;
		
		SceneManager.LoadScene(3);
	}
	
	public void backButton()
	{
		SceneManager.LoadScene("CleansingScene");
	}
}
