/*
 * Runs the stitching step. Each time the needle is dragged onto Pointer, which sits on the next
 * Stitches child, it plays RotateNeedle and one second later shows that stitch. count walks
 * through stitch children 0 to 7; after the eighth, the needle leaves and Bandage slides in.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class NeedleScript : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Stitches;
	public GameObject Pointer;
	public GameObject Bandage;
	bool isCollide;
	bool isDrag;
	int count;
	
	void OnMouseDown() {		
		if(!isCollide)
		{
		isDrag = false;
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);	
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));	
		// Pointer is moved on every press, so the target always follows count.
		Pointer.transform.position = Stitches.transform.GetChild(count).transform.position;
		Pointer.SetActive(true);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		this.gameObject.GetComponent<ScaleTo>().enabled = false;
		}
	}
	void OnMouseUp() { 
		if(!isDrag)
		{
		iTween.MoveTo(gameObject, new Vector3(0f,-4.07f,0f), 0.2f); 
		gameObject.GetComponent<ScaleTo>().enabled = true;
		Pointer.SetActive(false);
		}
	}
	void OnMouseDrag() {
		if(isDrag)
			return;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);	
		Vector3 curPosition	= Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;		
		transform.position = curPosition;
		
		if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{ 
			isCollide = true;
			isDrag = true;
			Pointer.SetActive(false);
			// Snaps the needle 0.4 units below the target before the animation. isDrag stays true
			// until the next press, so OnMouseUp doesn't send the needle back while ShowStitch is
			// pending.
			this.gameObject.transform.position = new Vector3(Pointer.transform.position.x,Pointer.transform.position .y-0.4f,0);
			gameObject.GetComponent<Animator>().enabled = true;
			gameObject.GetComponent<Animator>().Play("RotateNeedle",-1,0);
			this.Invoke("ShowStitch", 1f);
		}
	}
	
	public void ShowStitch(){
		Stitches.transform.GetChild(count).gameObject.SetActive(true);
		// With count 0 to 6 the needle returns and count advances. At count 7 the eighth stitch
		// has just been shown, so the sequence ends.
		if(count < 7)
		{
			iTween.MoveTo(gameObject, new Vector3(0f,-4.07f,0f), 0.2f); 
			gameObject.GetComponent<ScaleTo>().enabled = true;
			Pointer.SetActive(false);
			isCollide = false;
			count++;
		}
		else{
			onComplete();
		}
	}
	
	void onComplete()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",-8f,"time",1.0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Bandage,iTween.Hash("x",0f,"time",1.0f,"easetype",iTween.EaseType.linear));
	}
	
}
