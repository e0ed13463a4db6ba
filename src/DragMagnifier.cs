/*
 * Lets the player drag the magnifier onto the pan to reveal it. The first press activates the pan
 * but keeps it invisible, then starts a pointer hint. Dragging moves the magnifier with the
 * cursor. When its collider bounds touch the pan's, the pan, its children and its animation are
 * switched on. onComplete then sends the magnifier away and latches isComplete, after which every
 * mouse handler does nothing.
 */
using UnityEngine;

//////////////////////////
//NOTE: YOU MUST ADD A BOXCOLLIDER TO THE OBJECT//
//////////////////////////

[RequireComponent (typeof(BoxCollider))]
public class DragMagnifier : MonoBehaviour {
private Vector3 screenPoint;
private Vector3 offset;
public GameObject bugsmashingpan;
public GameObject MagnifierButton;
public GameObject Pointer;

/// <summary>
/// This is a one-way latch that only onComplete sets. It gates the three mouse handlers and
/// SetScrollar.
/// </summary>
private bool isComplete=false;

void OnMouseDown () {
		if(!isComplete){
		// The pan must be active for its BoxCollider bounds to be tested, but it stays hidden
		// until the drag reaches it. Later presses skip this step because the pan is already
		// active.
		if(!bugsmashingpan.activeSelf){
		bugsmashingpan.SetActive(true);
		bugsmashingpan.GetComponent<MeshRenderer>().enabled=false;
        for(int i=0;i<bugsmashingpan.transform.childCount;i++){
		bugsmashingpan.transform.GetChild(i).gameObject.GetComponent<MeshRenderer>().enabled=false;
		}
		bugsmashingpan.GetComponent<Animator>().enabled=false;
	}
		 Pointer.transform.position= new Vector3(2.035696f,-1.503755f,0.0f);
         gameObject.GetComponent<Animator>().enabled=false;
	    screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		Pointer.SetActive(true);
		// The pointer starts at a fixed spot and ping-pongs 0.3 right and down. This loops until
		// onComplete stops it or mouse-up hides it.
		iTween.MoveTo(Pointer,iTween.Hash("x",Pointer.transform.position.x+0.3f,"y",Pointer.transform.position.y-0.3f,"time",0.3f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		}               
}
public void SetScrollar(){
	if(isComplete){
		// This removes only this script, not the GameObject. It does nothing before completion.
		Destroy(gameObject.GetComponent<DragMagnifier>());
	}
}
void OnMouseUp () {
		if(!isComplete){
				// A release that did not finish the drag slides the magnifier back to its rest
				// position and resumes its idle animation.
				iTween.MoveTo(gameObject,iTween.Hash("x",-2.050405f,"y",-1.487f,"time",0.5f));
				gameObject.GetComponent<Animator>().enabled=true;
				Pointer.SetActive(false);
		}
}
void OnMouseDrag () {
	if (isComplete) return;
	Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
      Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
	  transform.position = cursorPosition;
	if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(bugsmashingpan.GetComponent<BoxCollider>().bounds)){
		Pointer.SetActive(false);
		bugsmashingpan.GetComponent<MeshRenderer>().enabled=true;
		bugsmashingpan.GetComponent<Animator>().enabled=true;
		for(int i=0;i<bugsmashingpan.transform.childCount;i++){
		bugsmashingpan.transform.GetChild(i).gameObject.GetComponent<MeshRenderer>().enabled=true;
		}
		onComplete();
	}
              
}
public void onComplete(){
		iTween.Stop(Pointer,"MoveTo");
		MagnifierButton.GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(gameObject,iTween.Hash("x",-8.0f,"time",0.2f,"easetype",iTween.EaseType.linear));
		isComplete=true;
}

}
