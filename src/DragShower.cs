/*
 * Lets the player drag a shower over soap sprites. While the ShowerAfterPick collider overlaps a
 * soap sprite above 0.07 alpha, the sprite fades, the progress bar grows and the water drops fade
 * in. After each drag frame, if no soap is reported left, isBubbleRemove scans every sprite, and
 * only when none is above 0.15 does onComplete hide the soap, reset the bar, enable the towel and
 * remove this component. isComplete keeps OnMouseUp from turning the idle animator back on once
 * finished.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
public class DragShower : MonoBehaviour {
	public GameObject SoapEffect;
	public GameObject ShowerAfterPick;
	public GameObject Drops;
	public GameObject Pointer;
	public GameObject Towel;
	public GameObject ToolParticle;
	public GameObject ProgressBar;
	private Vector3 screenPoint;
	private Vector3 offset;
	bool isComplete = false;
	bool isSoapLeft = false;
	void OnMouseDown(){
		ToolParticle.SetActive (false);
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// The stored offset keeps the shower under the pointer at the same relative spot for the
		// whole drag.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		if (!GameManager.Instance.isMute) {
			gameObject.GetComponent<AudioSource> ().enabled = true;
		}
		gameObject.GetComponent<Animator> ().enabled = false;
		ShowerAfterPick.SetActive (true);
		ProgressBar.SetActive (true);
	}
	void OnMouseUp(){
		iTween.MoveTo (gameObject, iTween.Hash ("x", 3.01f, "y", 1.254f, "time", 0.3f));
		gameObject.GetComponent<MeshRenderer> ().enabled = true;
		// Before completion, the animator is turned back on so the tool resumes its idle animation
		// at rest.
		if (!isComplete) {
			gameObject.GetComponent<Animator> ().enabled = true;
		}
		ShowerAfterPick.SetActive (false);
		gameObject.GetComponent<AudioSource> ().enabled = false;
		Pointer.SetActive (false);
	}
	void OnMouseDrag(){
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		transform.position = currentPosition;
		// A sprite at alpha 1 loses 0.03 per overlapping frame, so it falls to about 0.7 after ten
		// frames and below 0.15 after about 29; sprites at or below 0.07 are skipped and no longer
		// change isSoapLeft.
		for(int i=0; i<SoapEffect.transform.childCount; i++){
			if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0.07) {
				if (ShowerAfterPick.GetComponent<BoxCollider> ().bounds.Intersects (SoapEffect.transform.GetChild (i).GetComponent<BoxCollider> ().bounds)) {
					if (ProgressBar.transform.GetChild (0).transform.localScale.y < 1f) {
						// The bar grows only 0.0002 per overlapping sprite per frame, so
						// completion usually comes well before it is full.
						ProgressBar.transform.GetChild (0).transform.localScale = new Vector3 (1f, ProgressBar.transform.GetChild (0).transform.localScale.y + 0.0002f, 1f);
					}
					// Every drop child gains 0.005 alpha per overlapping soap sprite per frame,
					// whichever soap sprite was hit, until it reaches 1.
					for (int j = 0; j < Drops.transform.childCount; j++) {
						if (Drops.transform.GetChild (j).GetComponent<tk2dSprite> ().color.a < 1f) {
							Drops.transform.GetChild (j).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, Drops.transform.GetChild (j).GetComponent<tk2dSprite> ().color.a + 0.005f);
						}
					}
					Pointer.SetActive (false);
			if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0f) {
							SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.r, SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.g, SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.b, SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a - 0.03f);
					}
				}
				// isSoapLeft ends up reflecting only the last soap sprite above 0.07 alpha;
				// isBubbleRemove then checks all of them.
				if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0.7) {
					isSoapLeft = true;
				} else {
					isSoapLeft = false;
				}
			}
		}
		if (!isSoapLeft) {
			isComplete = true;
			isBubbleRemove ();
		}

	}
	/// <summary>
	/// Breaks at the first sprite above 0.15, so one remaining sprite blocks completion; with no
	/// children the loop does not run and isSoapLeft keeps its earlier value.
	/// </summary>
	public void isBubbleRemove(){
		for (int i = 0; i < SoapEffect.transform.childCount; i++) {
			if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0.15) {
				isSoapLeft =true;
				break;
			} else {
				isSoapLeft = false;
			}
		}
		if (!isSoapLeft) {
			onComplete ();
		}

	}
	void onComplete(){
		// The bar's inner child is reset to zero height before hiding, so it starts empty if shown
		// again.
		ProgressBar.transform.GetChild (0).transform.localScale = new Vector3 (1f, 0f, 1f);
		ProgressBar.SetActive (false);
		gameObject.GetComponent<AudioSource>().enabled = false;
		ToolParticle.SetActive (true);
		SoapEffect.SetActive (false);
		iTween.MoveTo (gameObject, iTween.Hash ("x", 3.01f, "y", 1.254f, "time", 0.3f));
		gameObject.GetComponent<MeshRenderer> ().enabled = true;
		gameObject.GetComponent<Animator> ().enabled = false;
		Towel.GetComponent<Animator>().enabled=true;
		Towel.GetComponent<BoxCollider> ().enabled = true;
		ShowerAfterPick.SetActive (false);
		Destroy (gameObject.GetComponent<DragShower> ());
    }
}
