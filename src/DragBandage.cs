/*
 * Lets the player drag the bandage onto Pointer's collider. On overlap the bandage locks in place
 * and scales up, and then SmallBandage slides in. The isDone flag, set on the first overlap, turns
 * all three mouse handlers into no-ops from then on.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBandage : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer, SmallBandage;
	bool isDone;
	
	void OnMouseDown() {		
		if(!isDone)
		{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);	
		// Offset is the world-space gap between the object and the cursor, so while dragging the
		// grab point stays under the cursor instead of the centre snapping to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));	
		gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		Pointer.transform.position = new Vector3(0f, 0.36f, 0f);
		this.gameObject.GetComponent<ScaleTo>().enabled = false;
		Pointer.SetActive(true);
		}
	}
	
	void OnMouseUp() {
		if(!isDone){ 
		iTween.MoveTo(gameObject, new Vector3(0f,-4.18f,0f), 0.2f); 
		gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		gameObject.GetComponent<ScaleTo>().enabled = true;
		Pointer.SetActive(false);
		}
	}
		
	void OnMouseDrag() {
		if(isDone)
		return;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);	
		Vector3 curPosition	= Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;		
		transform.position = curPosition;
		// Once this overlap sets isDone, OnMouseUp skips the return-to-tray move, so the bandage
		// stays where it was placed.
		if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
			
			isDone = true;
			Pointer.SetActive(false);
			this.gameObject.transform.position = new Vector3(0f,0.47f,0);
            // iTween calls onComplete on this object when the 0.5 s scale finishes, which chains
            // the SmallBandage slide after the placement.
            iTween.ScaleTo(gameObject,iTween.Hash("x",1f, "y",1f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","onComplete"));
		}
	}
	
	void onComplete()
	{
		SmallBandage.SetActive(true);
		
		iTween.MoveTo(SmallBandage, iTween.Hash("x",0f,"time",1.0f,"easetype",iTween.EaseType.linear));
	}
}
