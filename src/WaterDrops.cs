using UnityEngine;

public class WaterDrops : MonoBehaviour {
   
   	 
	private Vector3 position;
    
	// Use this for initialization
	void Start () {
		// Loops a 0.5 drop below the start point every 0.7 seconds.
		iTween.MoveTo(gameObject,iTween.Hash("y",gameObject.transform.position.y-0.5f,"time",0.7f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop ));
	 	
	}
	
	// Update is called once per frame
	void Update () {
		 	 
	}
	
}
