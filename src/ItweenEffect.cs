/*
 * Rocks the object back and forth about its z axis without end: each half swing is a linear 0.5 s
 * iTween rotation, and the completion callback of each one starts the other.
 */
using UnityEngine;

public class ItweenEffect : MonoBehaviour {
    
	void Start ()
    {
        iTween.RotateTo(this.gameObject, iTween.Hash(

                                                     "z", -8f,
                                                     "time", 0.5f,
                                                     "easetype", iTween.EaseType.linear,
                                                     "oncomplete", "onComplete",
                                                     "oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// Swings to +8 degrees, then names Start as the callback so the swing back to -8 follows; one
    /// full cycle takes 1 s.
    /// </summary>
    public void onComplete()
    {
        iTween.RotateTo(this.gameObject, iTween.Hash(

                                                      "z", 8f,
                                                      "time", 0.5f,
                                                      "easetype", iTween.EaseType.linear,
                                                      "oncomplete", "Start",
                                                      "oncompletetarget", this.gameObject));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
