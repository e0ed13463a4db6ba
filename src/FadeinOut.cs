/*
 * Makes the tk2dSprite's alpha rise and fall between about 0 and 1 forever, changing it by 0.01
 * each frame. The step is per frame, so the pulse speed depends on the frame rate.
 */
using UnityEngine;

public class FadeinOut : MonoBehaviour
{

    bool isFadeIn;
    /// <summary>
    /// Starts by lowering alpha; the two flags are never both true.
    /// </summary>
    bool isFadeOut = true;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Starting from alpha 1, about 99 frames pass before alpha drops below 0.01 and the
        // direction flips.
        if (isFadeOut)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
                        gameObject.GetComponent<tk2dSprite>().color.g,
                        gameObject.GetComponent<tk2dSprite>().color.b,
                        (gameObject.GetComponent<tk2dSprite>().color.a) - 0.01f);
            if (gameObject.GetComponent<tk2dSprite>().color.a < .01)
            {
                isFadeOut = false;
                isFadeIn = true;
            }
        }
        // This is not an else branch, so on the frame the direction flips, the fade-in also runs
        // and adds 0.01 back straight away.
        if (isFadeIn)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
                        gameObject.GetComponent<tk2dSprite>().color.g,
                        gameObject.GetComponent<tk2dSprite>().color.b,
                        (gameObject.GetComponent<tk2dSprite>().color.a) + 0.01f);
            if (gameObject.GetComponent<tk2dSprite>().color.a > .99)
            {
                isFadeOut = true;
                isFadeIn = false;
            }
        }
	}
}
