/*
 * Drives the marker tool. The player drags it onto Pointer, and it then traces a rectangle through
 * a chain of iTween callbacks: MoveRight, MoveUp, MoveLeft, onComplete and DestroyMarker. Each leg
 * grows one MarkerLines child. Meanwhile Update fades CottonEffect's alpha. At the end the marker
 * slides off and Machine is brought in.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragMarker : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer, Machine,MarkerLines,CottonEffect;
	/// <summary>
	/// All three flags become true together on the first overlap. isDrag stops further dragging and
	/// the return on release, isCollide blocks a new grab, and isFade runs the fade; only isFade is
	/// ever cleared.
	/// </summary>
	bool isDrag, isCollide,isFade;

	void OnMouseDown()
	{	
		if(!isCollide)
		{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);	
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));	
		iTween.ScaleTo(gameObject,iTween.Hash("x",1f,"y",1,"time",0.3f));
		this.gameObject.GetComponent<ScaleTo>().enabled = false;
		iTween.RotateTo(gameObject,iTween.Hash("z",0f,"time",0.3f));
	    Pointer.transform.position = new Vector3(-0.9f, 1.6f, 0f);
		Pointer.SetActive(true);
		}
	}
	
	void OnMouseUp()
	{
		if (!isDrag)
		{
			
			iTween.MoveTo(gameObject, new Vector3(0f,-4.19f,0f), 0.2f); 
		    this.gameObject.GetComponent<ScaleTo>().enabled = true;
			iTween.RotateTo(gameObject,iTween.Hash("z",30f,"time",0.3f));
		}
					
	}
	
	void OnMouseDrag()
	{
		if(isDrag)
		return;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
		{
				
			isDrag = true;
			isCollide = true;
			isFade = true;
            Pointer.SetActive(false);
            this.gameObject.transform.position = new Vector3(-0.21f, 1.13f, 0);
            // The trace starts at (-0.21, 1.13) and goes down to y -1.22, then right to x 1.65, up
            // to y 1.13 and left to x -0.21. Each 2 s leg names the next as its oncomplete, so the
            // legs run in order and end at the start point.
            iTween.MoveTo(gameObject,iTween.Hash("y",-1.22,"time",2f,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","MoveRight"));
			// MarkerLines children 0 to 3 match the down, right, up and left legs; each grows to
			// full size along its leg's axis while the marker moves.
			iTween.ScaleTo(MarkerLines.transform.GetChild(0).gameObject,iTween.Hash("y",1f, "time",2f,"easetype",iTween.EaseType.linear));
         
		}
	}
	
	public void MoveRight()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",1.65f,"time",2f,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","MoveUp"));
		iTween.ScaleTo(MarkerLines.transform.GetChild(1).gameObject,iTween.Hash("x",1f, "time",2f,"easetype",iTween.EaseType.linear));
	}	
		
	public void MoveUp()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",1.13f,"time",2f,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","MoveLeft"));
		iTween.ScaleTo(MarkerLines.transform.GetChild(2).gameObject,iTween.Hash("y",1f, "time",2f,"easetype",iTween.EaseType.linear));
	}	

	public void MoveLeft()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",-0.21f,"time",2f,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","onComplete"));
		iTween.ScaleTo(MarkerLines.transform.GetChild(3).gameObject,iTween.Hash("x",1f, "time",2f,"easetype",iTween.EaseType.linear));
	}
	
	public void DestroyMarker()
	{
		Machine.SetActive(true);
		iTween.MoveTo(Machine,iTween.Hash("y",-3.14f,"time",1f,"easetype",iTween.EaseType.linear));
		Destroy(this.gameObject);
	}
      
	
	void Update()
	{
		if(isFade)
		{
		if(CottonEffect.GetComponent<tk2dSprite>().color.a > 0)
		{
			// Alpha drops by 0.002 every frame, with no frame-time scaling, so from 1 it takes
			// about 500 frames to reach 0. The colour is reset to white on each step.
			CottonEffect.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,CottonEffect.GetComponent<tk2dSprite>().color.a-0.002f);
		}
		else{
			isFade = false;
		}
		
	}
	}
	void onComplete()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("x",-7f,"time",0.3f,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","DestroyMarker"));
	}
	
}
