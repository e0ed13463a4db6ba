using UnityEngine;

public class PimplePoperScale : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {
		// Ping-pongs forever between the starting scale and 0.7, half a second each way.
		iTween.ScaleTo(gameObject,iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
