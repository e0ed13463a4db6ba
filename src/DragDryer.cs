/*
 * Lets the player drag a dryer over bubble sprites, fading each one it touches and growing a
 * progress bar, then passes control to the towel once the first four bubbles are nearly clear. A
 * press hides the dryer mesh and shows DryerAfterPick, whose collider does the hit testing; a
 * release restores the mesh and tweens the dryer back to its rest spot. Reaching completion sets
 * isCollide, which makes later presses and releases do nothing, and onComplete removes this
 * component.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
public class DragDryer : MonoBehaviour {
	public GameObject BubblesEffect;
	public GameObject Pointer;
	private Vector3 screenPoint;
	public GameObject DryerAfterPick;
	public GameObject ToolParticle;
	public GameObject ProgressBar;
	public GameObject Towel;
	private Vector3 offset;
	bool isDrag = false;
	bool isCollide =false;
	void OnMouseDown(){
		if(!isCollide){
			ToolParticle.SetActive (false);
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// offset is the gap between the dryer and the pointer's world position at the press,
			// so OnMouseDrag adds it back and the dryer keeps that distance instead of jumping to
			// the cursor.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			if (!GameManager.Instance.isMute) {
				gameObject.GetComponent<AudioSource> ().enabled = true;
			}
			ProgressBar.SetActive (true);
			gameObject.GetComponent<Animator> ().enabled = false;
			DryerAfterPick.SetActive (true);
		}
	}
	void OnMouseUp(){
		if(!isCollide){
			gameObject.GetComponent<MeshRenderer> ().enabled = true;
			gameObject.GetComponent<Animator> ().enabled = true;
			DryerAfterPick.SetActive (false);
			gameObject.GetComponent<AudioSource> ().enabled = false;
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.312067f, "y", 0.5389963f, "time", 0.3f));
			Pointer.SetActive (false);
		}
    }
	void OnMouseDrag(){
		if(isDrag) {
			return;
		}
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		transform.position = currentPosition;
		// Only sprites above 0.03 alpha are faded; each drag frame that overlaps one lowers its
		// alpha by 0.01 and grows the bar by 0.0025, so a sprite at alpha 1 needs about 97
		// overlapping frames to drop to 0.03.
		for(int i=0; i<BubblesEffect.transform.childCount; i++){
			if (BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0.03) {
				if (DryerAfterPick.GetComponent<BoxCollider> ().bounds.Intersects (BubblesEffect.transform.GetChild (i).GetComponent<BoxCollider> ().bounds)) {
					if (ProgressBar.transform.GetChild (0).transform.localScale.y < 1f) {
						ProgressBar.transform.GetChild (0).transform.localScale = new Vector3 (1f, ProgressBar.transform.GetChild (0).transform.localScale.y + 0.0025f, 1f);
					}
					Pointer.SetActive (false);
					if (BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0f) {
						BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a - 0.01f);
					}
				}
			}
		}
		// Completion reads only children 0 to 3, each below 0.04, so BubblesEffect needs at least
		// four children or GetChild throws; extra children are faded but not checked.
		if (BubblesEffect.transform.GetChild (0).GetComponent<tk2dSprite> ().color.a < 0.04) {
			if (BubblesEffect.transform.GetChild (1).GetComponent<tk2dSprite> ().color.a < 0.04) {
				if (BubblesEffect.transform.GetChild (2).GetComponent<tk2dSprite> ().color.a < 0.04) {
					if (BubblesEffect.transform.GetChild (3).GetComponent<tk2dSprite> ().color.a < 0.04) {
						isCollide =true;
						onComplete ();
					}
				}
			}
		}
    }
	void onComplete(){
		ProgressBar.transform.GetChild (0).transform.localScale = new Vector3 (1f, 0f, 1f);
		ProgressBar.SetActive (false);
		BubblesEffect.SetActive (false);
		gameObject.GetComponent<AudioSource>().enabled = false;
		ToolParticle.SetActive (true);
		Towel.GetComponent<Animator>().enabled=true;
		Towel.GetComponent<BoxCollider> ().enabled = true;
		gameObject.GetComponent<Animator>().enabled = false;
		gameObject.GetComponent<MeshRenderer> ().enabled = true;
		DryerAfterPick.SetActive (false);
		iTween.MoveTo (gameObject, iTween.Hash ("x", 1.312067f, "y", 0.5389963f, "time", 0.3f));
		// Removing the component stops all further mouse handling on the dryer, so the rest
		// position tweened just above is where it stays.
		Destroy (gameObject.GetComponent<DragDryer> ());
    }
}
