/*
 * Lets the player smash one bug by clicking it. A click hides this bug's mesh, shows the splat
 * effect and scales that effect to full size over 0.2 s. iTween then calls RemoveBug, which
 * deactivates this bug. Once all five bug objects are inactive, it slides the next button in,
 * hides the pan and shows the balloons.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
public class BugSmashing : MonoBehaviour {
private Vector3 screenPoint;
private Vector3 offset;
public GameObject bugeffect;
public GameObject bug1;
public GameObject bug2;
public GameObject bug3;
public GameObject bug4;
public GameObject bug5;
public GameObject bugsmashingpan;
public GameObject Baloons;
public GameObject NextButton;

void OnMouseDown () {
	screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);		
	offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		gameObject.GetComponent<MeshRenderer>().enabled=false;	
		bugeffect.GetComponent<MeshRenderer>().enabled=true;
		if(!GameManager.Instance.isMute){

		}	
		// iTween finds the callback by name on the oncompletetarget, so RemoveBug must stay public
		// and keep this exact name.
		iTween.ScaleTo(bugeffect,iTween.Hash("x",1.0f,"y",1.0f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.none,"oncompletetarget",gameObject,"oncomplete","RemoveBug"));
	                 
}
public void RemoveBug(){
gameObject.SetActive(false);
	// This test runs after this object is deactivated, so if it is one of bug1 to bug5, the last
	// bug smashed sees all five inactive.
	if(!bug1.activeSelf && !bug2.activeSelf && !bug3.activeSelf && !bug4.activeSelf && !bug5.activeSelf){
		iTween.MoveTo(NextButton,iTween.Hash("x",4.22f,"time",0.3f,"easetype",iTween.EaseType.linear));
			bugsmashingpan.SetActive(false);
			Baloons.SetActive(true);
		if(!GameManager.Instance.isMute){

		}	
	}
}              
}
