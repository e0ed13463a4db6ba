/*
 * Moves the object 0.5 units down over one second, linearly, and restarts from the top in an
 * endless loop.
 */
using UnityEngine;

public class WaterDrops1 : MonoBehaviour {
   
       
    
    private Vector3 position;
    
	
	void Start () {
        iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.position.y - 0.5f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	
	}
	
	// Update is called once per frame
	void Update () {
		 
	   

	     
	}


}
