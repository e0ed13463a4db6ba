/*
 * Drags a remover onto pimple objects one at a time: touching an active pimple snaps the tool onto
 * it and starts its animation and sound, and two seconds later OpenDrag hides that pimple and
 * returns the tool to its rest position. A running count of hits is compared with the pimple child
 * count; when they match, the star part appears, the tool slides off to the left, this component
 * is removed and the patch remover is enabled.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (BoxCollider))]
public class DragPimpleRemover : MonoBehaviour {
	public GameObject StarPart;
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject pimples,pimpleCollider,Patchremover;
	int count = 0;
	/// <summary>
	/// isDrag blocks dragging while a pimple is being worked on, and iscollide blocks press and
	/// release handling until OpenDrag clears it; the next press then resets isDrag.
	/// </summary>
	bool isDrag = false,iscollide=false;

	void OnMouseDown(){
		if(!iscollide){
			isDrag = false;
			gameObject.GetComponent<iTween> ().isRunning = false;
				gameObject.transform.localScale = new Vector3 (0.8f, 0.8f,1f) ;
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		}
    }
	void OnMouseUp(){
		if(!iscollide){
			gameObject.GetComponent<iTween> ().isRunning = true;
			gameObject.transform.position = new Vector3 (-3.03f, -3.993f, 0f);
	}
    }
	void OnMouseDrag(){
		if(isDrag) {
			return;
		}
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		transform.position = currentPosition;
		for(int i=0; i<pimples.transform.childCount; i++){
			if (pimples.transform.GetChild(i).gameObject.activeSelf) {
				if (pimpleCollider.GetComponent<BoxCollider> ().bounds.Intersects (pimples.transform.GetChild (i).GetComponent<BoxCollider> ().bounds)) {
					gameObject.GetComponent<AudioSource> ().enabled = true;
					isDrag =true;
					iscollide = true;
					gameObject.transform.position=pimples.transform.GetChild(i).transform.position;
					gameObject.GetComponent <Animator> ().enabled = true;
					count = count + 1;
					StartCoroutine ("OpenDrag",pimples.transform.GetChild(i).gameObject);
			}
		}
		}
    }
	/// <summary>
	/// The touched pimple is passed in so the delayed step hides that exact object rather than
	/// rescanning.
	/// </summary>
	IEnumerator OpenDrag(GameObject Pimple){
		yield return new WaitForSeconds (2);
		gameObject.GetComponent<iTween> ().isRunning = true;
		gameObject.GetComponent<AudioSource> ().enabled = false;
		Pimple.SetActive (false);
			gameObject.GetComponent <Animator> ().enabled = false;
			gameObject.transform.position = new Vector3 (-3.03f, -3.993f, 0f);
		iscollide = false;
		// With five pimples, count reaches 5 only after the fifth hit, so the fifth OpenDrag is
		// the one that calls onComplete.
		if (count == pimples.transform.childCount) {
			onComplete ();
		}
	}
	void onComplete(){
		StarPart.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		Destroy (gameObject.GetComponent<DragPimpleRemover> ());
		Patchremover.GetComponent<BoxCollider> ().enabled = true;
		Patchremover.GetComponent<Animator> ().enabled = true;
    }
}
