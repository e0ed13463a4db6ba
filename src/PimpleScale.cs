using UnityEngine;
 
 public class PimpleScale : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Ping-pongs forever between the starting scale and 1.4, half a second each way.
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.4f,"y",1.4f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
} 
