/*
 * Callback methods that act on objects reached through CheckUpScene_Objects: they show and hide
 * the gel, picker, balloons and next button, swap the picker sprite, toggle the gel bottle's
 * moveTo, fade the gel and play a tool sound. Nothing in this class calls them, and each one needs
 * CheckUpScene_Objects to be assigned before it runs.
 */
using UnityEngine;

public class BCUAnimationMethods : MonoBehaviour
{
	public BoneCheckUpScene CheckUpScene_Objects;
	// Use this for initialization
	void Start ()
	{
		
	}

	public void cottonIsColliding()
	{
		CheckUpScene_Objects.gel.SetActive (true);
	}

	public void changeCottonImage()
	{
		CheckUpScene_Objects.picker.GetComponent<tk2dSprite> ().SetSprite ("picker3");
		// Turning moveTo off halts the gel bottle; PickerIsInTray turns it back on.
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().enabled = false;
	}

	public void PickerIsInTray()
	{
		CheckUpScene_Objects.picker.SetActive (false);
		CheckUpScene_Objects.pickerDrag.SetActive (true);	
		// MoveOutOfScreen is set before moveTo is re-enabled, so the component is switched on with
		// the flag already in place.
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo> ().MoveOutOfScreen = true;
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().enabled = true;
	}
	public void StopRubSound()
	{
		CheckUpScene_Objects.gel.GetComponent<FadeInOut> ().FadingIn = false;
		CheckUpScene_Objects.gel.GetComponent<FadeInOut> ().FadingOut = true;
	}
	public void MoveBackTeeth()
	{
		// Needs at least three entries in gpTools, each with an AudioSource at index 2.
		CheckUpScene_Objects.gpTools [2].GetComponent<AudioSource> ().Play ();
	}
	public void ShowSkinLayerAfterCut()
	{
		
	}

	public void ShowDrillHole()
	{
		
	}
	public void ShowNextTool()
	{
		CheckUpScene_Objects.callShowNextTool ();
	}
	public void ShowNextBtn()
	{
		CheckUpScene_Objects.Balloons.SetActive (true);
		CheckUpScene_Objects.nextButton.SetActive (true);
	}
}
