using UnityEngine;

/// <summary>
/// Fades this object's sprite in while FadingIn is set, or out while FadingOut is set, one step per
/// frame, until it is full or gone. Its file sits in this folder because FadeinOut.cs differs only by
/// case.
/// </summary>
public class FadeInOut : MonoBehaviour
{
    public bool FadingIn = true;
    public bool FadingOut;

	void Update () {
        Color color = gameObject.GetComponent<tk2dSprite>().color;
        if (FadingIn && color.a < 1f)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(color.r, color.g, color.b, color.a + 0.01f);
        }
        if (FadingOut && color.a > 0f)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(color.r, color.g, color.b, color.a - 0.01f);
        }
	}
}
