/*
 * Plays the final light step. A press stops the idle animation, moves the object to a fixed spot
 * over half a second and shows its first child; a second later OnDone shows NextButton and the
 * balloon particles.
 */
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LightScript : MonoBehaviour
{   
    public GameObject sadLips;
    public GameObject smileLips;
    public GameObject sadLips1;
    public GameObject smileLips1;
    public GameObject BaloonParticles;
    public GameObject NextButton;

	private Vector3 screenPoint;
	private Vector3 offset;

	/// <summary>
	/// Has no done flag, so every press repeats the move and schedules another OnDone.
	/// </summary>
	void OnMouseDown()
	{
        this.gameObject.GetComponent<Animator>().enabled = false;
        gameObject.transform.localScale = new Vector3 (1f,1f,1f);
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        
        iTween.MoveTo(gameObject, iTween.Hash("x",1.91f,"y",2.53f, "time", .5f, "easetype", iTween.EaseType.linear));
        transform.GetChild(0).gameObject.SetActive(true);
        Invoke("OnDone",1f);
	}
    public void OnDone()
    {
        NextButton.SetActive(true);
        BaloonParticles.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
