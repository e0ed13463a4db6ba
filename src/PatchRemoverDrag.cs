/*
 * Drag tool that clears dark spots. Each drag that overlaps an active child of darkSpot parks the
 * tool on that spot and plays audio for two seconds; then the spot is hidden and the tool returns
 * to its rest position. Count tallies cleared spots, and when it equals darkSpot's child count,
 * onComplete shows Starparticles, sends the tool away and enables the Tissue step.
 */
using UnityEngine;
using System.Collections;

public class PatchRemoverDrag : MonoBehaviour {
	
	public GameObject DarkSpotPointer;
	
	public GameObject Starparticles;
	public GameObject Tissue;
	
	public GameObject darkSpot;
	
	public GameObject InjectionPoint;
	
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	int Count;
	bool IsDone;
	/// <summary>
	/// IsDone stops OnMouseUp from resetting the tool while a spot is being cleared, and isDragging
	/// freezes dragging for that time. OpenDrag clears both flags, and onComplete sets both for
	/// good.
	/// </summary>
	bool isDragging;
	
	void OnMouseDown () {
		
		DarkSpotPointer.SetActive(true);
		
		this.gameObject.GetComponent<Animator>().enabled =false;
		
		gameObject.transform.localScale = new Vector3(1f,1f,1f);
		  
		gameObject.transform.GetChild(0).gameObject.SetActive(true);
		
		iTween.RotateTo(gameObject,iTween.Hash("z",67f,"time",0.5f,"easetype",iTween.EaseType.linear));
		// To get the position where we grabbed the GameObject
		ScreenPoint			= Camera.main.WorldToScreenPoint(gameObject.transform.position);	
		//To get the position where we have the mouse cursor in temrs of World space
		Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));		
		
	}
	void OnMouseUp() { 
		if(!IsDone){
			gameObject.transform.GetChild(0).gameObject.SetActive(false); 
			gameObject.GetComponent<Animator>().enabled =true;
			
			iTween.RotateTo(gameObject,iTween.Hash("z",70f,"time",0.5f,"easetype",iTween.EaseType.linear));
			
		gameObject.transform.position = new Vector3(-0.76f,-3.76f,0); 
		}
	}
	void OnMouseDrag()	{		
		if(isDragging)
			return;
		Vector3		curScreenPoint	= new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);		
		Vector3		curPosition		= Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;	
		transform.position	= curPosition; 	  
		for(int i=0;i<darkSpot.transform.childCount;i++) 
		{     
			// Only active spots are tested, so a cleared spot can't be counted again.
			// DarkSpotPointer's children are indexed in step with darkSpot's children.
			if(darkSpot.transform.GetChild(i).gameObject.activeSelf)
			{
				if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(darkSpot.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
				{
					DarkSpotPointer.transform.GetChild(i).gameObject.SetActive(false);
					gameObject.GetComponent<AudioSource>().enabled = true; 
					gameObject.transform.GetChild(0).gameObject.SetActive(true);
					
					IsDone = true; 
					isDragging=true;	    
					
					// set new transform
			   		gameObject.transform.position		= darkSpot.transform.GetChild(i).transform.position;
					
				     Count=Count+1;					 
					// The coroutine is started by name, so it receives the spot as its single
					// argument.
					StartCoroutine("OpenDrag",darkSpot.transform.GetChild(i).gameObject);
				} 
			}  
		}       
	}
	IEnumerator OpenDrag(GameObject Pimple)
	{
		yield return new WaitForSeconds(2f);
		
		GetComponent<AudioSource>().enabled=false;
		Pimple.SetActive(false);
	    IsDone=false;
		isDragging=false;
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
		gameObject.transform.position = new Vector3(-0.76f,-3.76f,0); 
		// Example: with three spots, the third OpenDrag finds Count 3 equal to childCount and
		// finishes the step.
		if(Count==darkSpot.transform.childCount)
		{
			onComplete();
	}  
	}
	
	void onComplete() 
	{
		
		Starparticles.SetActive(true);
		
		iTween.MoveTo(this.gameObject,iTween.Hash("x",-8f,"time",0.5f,"easetype",iTween.EaseType.linear));
		Destroy(this.gameObject.GetComponent<DragPimpleRemover>());
		IsDone=true;
		isDragging=true;
		Tissue.GetComponent<BoxCollider>().enabled = true;
		Tissue.GetComponent<Animator>().enabled = true;
		
	}
	
}
