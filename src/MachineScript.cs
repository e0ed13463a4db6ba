/*
 * Runs a machine through on and off. On shows the wrinkles, starts the sound and swaps the dark
 * screen for the faded one; off restores the screen, silences it, stops the off button's scaling
 * and slides the machine to x = -7 in 0.7 s.
 */
using UnityEngine;

public class MachineScript : MonoBehaviour {
    public GameObject Wrinkles;
    public GameObject WrinkleTool;
    public GameObject ScreenDark;
    public GameObject ScreenFade;
    public GameObject OffButton;
    public GameObject onbutton;


    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void onButton()
    {
        Wrinkles.SetActive(true);
        gameObject.GetComponent<AudioSource>().enabled=true;
        onbutton.SetActive(false);
        ScreenDark.SetActive(false);
        ScreenFade.SetActive(true);
        OffButton.SetActive(true);
    }

   public void offButton()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        OffButton.GetComponent<ScaleUpdown>().enabled = false;
        ScreenDark.SetActive(true);
        ScreenFade.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash(

                                                           "x", -7f,
                                                           "time", 0.7f,
                                                           "easetype", iTween.EaseType.linear

                                                           ));
        // Enabling both the collider and the animator lets the wrinkle tool be clicked and animate
        // once the machine is off.
        WrinkleTool.GetComponent<BoxCollider>().enabled = true;
        WrinkleTool.GetComponent<Animator>().enabled = true;
    }
}
