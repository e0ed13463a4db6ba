/*
 * Pressing step. MachineButton shrinks UnpressedSkin to zero width while widening PressedSkin over
 * 3 s with sound. When the PressedSkin tween ends it calls ShowNextButton, which stops the sound
 * and reveals Baloons and Next.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class SkinPressing : MonoBehaviour {
	
	public GameObject PressedSkin,UnpressedSkin;
	public GameObject Pointer,Next,Baloons;
	void Start () {
		FirebaseAnalytics.LogEvent("SkinPressing");
	
	}
	
	public void MachineButton()
	{
		PressedSkin.GetComponent<AudioSource>().enabled = true;
		iTween.ScaleTo(UnpressedSkin,iTween.Hash("x",0f,"time",3f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(PressedSkin,iTween.Hash("x",1f,"time",3f,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","ShowNextButton"));
		Pointer.SetActive(false);
	}
	
	public void ShowNextButton()
	{
			PressedSkin.GetComponent<AudioSource>().enabled = false;
			Baloons.SetActive(true);
	         Next.SetActive(true);
	}
    public void NextScene()
	{
		GameManager.Instance.ToolCounter = 0;
		if(GameManager.Instance.Character == 0 ||GameManager.Instance.Character == 2)
			Application.LoadLevel("SkinCuttingScene");
		else
		    Application.LoadLevel("SkinCuttingScene");
	}
	
	public void PreviousScene()
	{
		GameManager.Instance.ToolCounter = 0;
		// Loads the scene whose build index is one below the current one, so this depends on the
		// scene order in the build.
		Application.LoadLevel(Application.loadedLevel-1);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
