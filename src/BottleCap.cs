/*
 * Clicking this object hands control to the picker: it turns on the Picker's box collider and
 * ScaleTo component, hides Pointer, then deactivates itself so it can be clicked only once.
 */
using UnityEngine;
																			
public class BottleCap : MonoBehaviour {
	public GameObject Picker,Pointer;
	private Vector3 screenPoint;											  
	private Vector3 offset;
	
	void OnMouseDown() {	
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);	
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));	
		Picker.GetComponent<BoxCollider>().enabled = true;
		Pointer.SetActive(false);
		Picker.GetComponent<ScaleTo>().enabled = true;
		this.gameObject.SetActive(false);
	}
}
