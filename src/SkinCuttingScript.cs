/*
 * Scene controller for skin cutting. Start shows lodingImage and logs the scene name, and both
 * navigation buttons reset ToolCounter before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class SkinCuttingScript : MonoBehaviour {
	
	 public GameObject lodingImage;
	void Start () {
		lodingImage.SetActive(true);
		FirebaseAnalytics.LogEvent(Application.loadedLevelName);
	}
	public void NextScene()
	{
		GameManager.Instance.ToolCounter = 0;
		// Both branches load BandageScene, so the Character check does not change which scene
		// opens.
		if(GameManager.Instance.Character == 0 ||GameManager.Instance.Character == 2)
			Application.LoadLevel("BandageScene");
		else
		    Application.LoadLevel("BandageScene");
	}
	
	public void PreviousScene()
	{
		GameManager.Instance.ToolCounter = 0;
		Application.LoadLevel(Application.loadedLevel-1);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
