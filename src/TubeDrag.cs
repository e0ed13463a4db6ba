/*
 * Lets the player drag a tube onto TubePointer to treat a wound once. A hit counts only while
 * TubePointer's collider is enabled. It snaps the tube to a fixed spot, shows its first child,
 * plays its audio and sets IsUpdate so Update fades WoundAfter1 in. Three seconds later
 * OnComplete1 resets the tube and stops the fade, and half a second after that AllDone shows the
 * star part, slides the tube off and enables the tissue. IsDone blocks later presses and releases,
 * and isDragging blocks further drags.
 */
using UnityEngine;

public class TubeDrag : MonoBehaviour {
	public GameObject StarPart,tissue,NextButton,TubePointer,Pbar,WoundAfter1;
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	bool IsUpdate=false,IsUpdate1=false,IsUpdate2=false;
	bool IsDone=false;
	bool isDragging = false;

	void Start(){
		WoundAfter1.GetComponent<BoxCollider> ().enabled = true;
	}

	void Update () {
		if(IsUpdate){
			// The alpha rises by 0.005 each frame during the three-second window, so the final
			// value depends on frame rate: at 60 frames per second about 180 frames add 0.9.
			WoundAfter1.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, WoundAfter1.GetComponent<tk2dSprite>().color.a + 0.005f);
		}
    }

	void OnMouseDown(){
		if(!IsDone){
			TubePointer.SetActive (true);
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (gameObject, iTween.Hash ("z",52.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		}
	}

	void OnMouseUp(){
		if(!IsDone){
			TubePointer.SetActive (false);
			Pbar.SetActive (false);
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// A release before a hit puts the tube back at its rest position and hides
			// TubePointer, which the next press shows again.
			gameObject.transform.position = new Vector3 (-0.9f,-4.15f,0f);
		}
	}

	void OnMouseDrag(){
		
		if(isDragging) {
			return;
		}

		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + Offset;
		transform.position = currentPosition;
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (TubePointer.GetComponent<BoxCollider> ().bounds)) {
			if(TubePointer.GetComponent<BoxCollider>().enabled){
			gameObject.transform.GetChild(0).gameObject.SetActive (true);
			gameObject.GetComponent<AudioSource> ().enabled = true;
			TubePointer.SetActive (false);
			IsUpdate = true;
				gameObject.transform.position = new Vector3 (-0.34f,1.17f,0f);
				IsDone = true;
				isDragging = true;
			// Invoke looks the method up by its name string, so renaming OnComplete1 or AllDone
			// breaks the delayed chain without a compile error.
			Invoke ("OnComplete1", 3f);
			}
		}
	}

	public void OnComplete1(){
		gameObject.transform.GetChild(0).gameObject.SetActive (false);
		gameObject.GetComponent<AudioSource> ().enabled = false;
		gameObject.transform.position = new Vector3 (-0.9f,-4.15f,0f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		IsUpdate = false;
		Invoke ("AllDone", 0.5f);
	}
		
	public void AllDone(){
		StarPart.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
		tissue.GetComponent<Animator>().enabled = true;
		tissue.GetComponent<BoxCollider> ().enabled = true;
	}
}
