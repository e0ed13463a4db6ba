using UnityEngine;

public class ScissorAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
		Invoke("Change",0.2f);
	}
	
	/// <summary>
	/// Start and Change re-invoke each other every 0.2 seconds. This swaps which renderer shows and
	/// gives an endless two-frame flicker.
	/// </summary>
	void Change(){
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
		Invoke("Start",0.2f);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
