/*
 * Scene controller whose button handlers show a cleaning tool and tween it over half a second to a
 * shared spot on screen, and whose Back and Next handlers load the LevelSelection scene. Showing
 * one tool does not hide any tool shown before it.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;
using Firebase.Analytics;
public class CleaningScene : MonoBehaviour {
 public GameObject Leafpicker, PimpleRemover, Tissue, Magnifier, Chracter1, chracter2;
	void Start () {

		
	}
	
	public void onLeafPickerClick () {
		Leafpicker.SetActive (true);
		// Rotation and movement start together, each linear over 0.5 seconds; MoveTo is given only
		// x and y, so z keeps its current value.
		iTween.RotateTo (Leafpicker, iTween.Hash ("z", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Leafpicker, iTween.Hash ("x", -2.050405f, "y", -1.787607f, "time", .5f, "easetype", iTween.EaseType.linear));
	}
	public void onTissueClick () {
		Tissue.SetActive (true);
		// Tissue alone ends turned to 90 degrees about z; the other tools end at 0.
		iTween.RotateTo (Tissue, iTween.Hash ("z", 90f, "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Tissue, iTween.Hash ("x", -2.050405f, "y", -1.787607f, "time", .5f, "easetype", iTween.EaseType.linear));
	}
	public void onPimpleRemoverClick () {
		PimpleRemover.SetActive (true);
		iTween.RotateTo (PimpleRemover, iTween.Hash ("z", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (PimpleRemover, iTween.Hash ("x", -2.050405f, "y", -1.787607f, "time", .5f, "easetype", iTween.EaseType.linear));
	}
	public void onMagnifierClick () {
		Magnifier.SetActive (true);
		iTween.RotateTo (Magnifier, iTween.Hash ("z", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
		// Magnifier stops at y -1.487, 0.300607 units above where the other tools land.
		iTween.MoveTo (Magnifier, iTween.Hash ("x", -2.050405f, "y", -1.487f, "time", .5f, "easetype", iTween.EaseType.linear));
	}
	public void onBackButtonClick(){
		// The scene is loaded by name, so LevelSelection must be included in the build settings.
		Application.LoadLevel("LevelSelection");
	}
	public void onNextButtonClick(){
		// Next loads the same scene as Back.
		Application.LoadLevel("LevelSelection");
	}
	void Update () {
		
	}
}
