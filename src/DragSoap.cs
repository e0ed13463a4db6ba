/*
 * Lets the player drag soap over soap sprites, raising the alpha of each sprite under the soap's
 * own collider while the progress bar grows and a bubble particle shows. The soap grows while held
 * and shrinks and tweens back on release. When a drag frame reports nothing incomplete, isDone
 * checks every sprite against 0.9, and only then does onComplete reset the bar, hide the shampoo
 * effect, show the shower effect, enable the Shower tool and remove this component.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
public class DragSoap : MonoBehaviour {
	public GameObject SoapEffect;
	public GameObject Pointer;
	private Vector3 screenPoint;
	public GameObject ShampooEffect;
	public GameObject FlyingBubbles;
	public GameObject ShowerEffect;
	public GameObject Character;
	public GameObject BubbleParticle;
	public GameObject ToolParticle;
	public GameObject ProgressBar;
	public GameObject Shower;
	private Vector3 offset;
	bool isDrag = false;
	bool isCollide =false;
	bool isIncomplete = false;
	void OnMouseDown(){
		if(!isCollide){
			ToolParticle.SetActive (false);
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			// The soap scales to 1.4 while held and returns to 1 on release or completion.
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.4f, "y", 1.4f, "time", 0.3f));
			gameObject.GetComponent<Animator> ().enabled = false;
			ProgressBar.SetActive (true);
			Pointer.SetActive (true);
		}
    }
	void OnMouseUp(){
		if(!isCollide){
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.3f));
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.9f, "y", 1.329f, "time", 0.3f));
			gameObject.GetComponent<Animator> ().enabled = true;
			Pointer.SetActive (false);
			gameObject.GetComponent<AudioSource> ().enabled = false;
			BubbleParticle.SetActive (false);
	}
    }
	public void isDone(){
		for(int i=0; i<SoapEffect.transform.childCount; i++){
			// Breaks at the first sprite below 0.9, so one faint sprite blocks completion; with no
			// children isIncomplete keeps its earlier value.
			if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a < 0.9) {
				isIncomplete = true;
				break;
			} else {
				isIncomplete = false;
			}
		}
		if (!isIncomplete) {
			onComplete ();
		}
	}
	void OnMouseDrag(){
		if(isDrag) {
			return;
		}
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		transform.position = currentPosition;
		// Only sprites below 0.95 are brightened or rechecked; one starting at alpha 0 reaches
		// about 0.9 after 30 overlapping frames and passes 0.95 after 32, after which it is
		// skipped.
		for(int i=0; i<SoapEffect.transform.childCount; i++){
			if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a < 0.95) {
				if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (SoapEffect.transform.GetChild (i).GetComponent<BoxCollider> ().bounds)) {
					if (ProgressBar.transform.GetChild (0).transform.localScale.y < 1f) {
						// At 0.0002 per overlapping sprite per frame, the bar needs 5000 such
						// steps to fill, and completion does not wait for it.
						ProgressBar.transform.GetChild (0).transform.localScale = new Vector3 (1f, ProgressBar.transform.GetChild (0).transform.localScale.y + 0.0002f, 1f);
					}
					Pointer.SetActive (false);
					BubbleParticle.SetActive (true);
					if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a < 1f) {
						SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.r, SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.g, SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.b, SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a + 0.03f);
					}

				}
				// Like the shower, isIncomplete here tracks only the last sprite scanned; isDone
				// rechecks all.
				if (SoapEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a < 0.9) {
					isIncomplete = true;
				} else {
					isIncomplete = false;
				}
			}
		}
		if (!isIncomplete) {
			isDone ();
		}

	}
	/// <summary>
	/// Enabling the Shower's animator and collider is what lets the next tool be picked up.
	/// </summary>
	void onComplete(){
		ProgressBar.transform.GetChild (0).transform.localScale = new Vector3 (1f, 0f, 1f);
		ProgressBar.SetActive (false);
		gameObject.GetComponent<AudioSource>().enabled = false;
		ToolParticle.SetActive (true);
		ShowerEffect.SetActive (true);
		ShampooEffect.SetActive (false);
		BubbleParticle.SetActive (false);
		gameObject.GetComponent<Animator> ().enabled = false;
		Shower.GetComponent<Animator>().enabled=true;
		Shower.GetComponent<BoxCollider> ().enabled = true;
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.3f));
		iTween.MoveTo (gameObject, iTween.Hash ("x", 1.9f, "y", 1.329f, "time", 0.3f));
		Destroy (gameObject.GetComponent<DragSoap> ());
    }
}
