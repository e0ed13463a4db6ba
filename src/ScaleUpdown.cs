using UnityEngine;

public class ScaleUpdown : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ping-pongs forever between the starting scale and 0.8, half a second each way.
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.8f,"y",0.8f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
