/*
 * Lets the player drag a tool onto a scar area and then plays a success sequence. A press readies
 * the tool and records the cursor offset, and a release before success snaps it home. A hit on the
 * enabled scar collider shrinks the scars over 2.7 s, after which AllDone swaps lips, plays
 * particles, slides the tool off and shows the Next button.
 */
using UnityEngine;

public class Laserdrag : MonoBehaviour 
{
    public GameObject sadLips;
    public GameObject smileLips;
    public GameObject sadLips1;
    public GameObject smileLips1;
    public GameObject baloonParticles;
    public GameObject Nextbutton;
    public GameObject Scars;
    public GameObject Scarpointer;

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// Set on a hit; stops later presses and releases from resetting the tool.
    /// </summary>
    private bool IsDone;
    /// <summary>
    /// Also set on a hit and not cleared here, so each later drag event returns at once.
    /// </summary>
    private bool isDragging;

    void OnMouseDown()
    {
        
        if (IsDone == false)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Scarpointer.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = false;
            transform.localScale = new Vector3(1f, 1f, 1f);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Screen z is 0 here and in the drag, so the camera-plane depth cancels out and the
            // tool keeps its own z.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        }
    }

    void OnMouseUp()
    {
        if (IsDone == false)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Scarpointer.SetActive(false);
            gameObject.GetComponent<Animator>().enabled = true;
            // An early release returns the tool to its home point (2.268, -6.62, 0).
            gameObject.transform.position = new Vector3(2.268f, -6.62f, 0f);

        }
    }

    void OnMouseDrag()
    {
       
        if (isDragging == true)
        {
            return;
        }

        Vector3 curScreenPoint =new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;

        transform.position = curPosition;

        // Needs overlapping bounds and an enabled scar collider; otherwise the tool simply keeps
        // following the cursor.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Scars.GetComponent<BoxCollider>().bounds)&&(Scars.GetComponent<BoxCollider>().enabled==true))
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Scarpointer.SetActive(false);
            
            iTween.ScaleTo(Scars, iTween.Hash(
                                                  "x", 0f,
                                                  "y", 0f,
                                                  "time", 2.7f,
                                                  "easetype", iTween.EaseType.linear
                                                 ));
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(-0.36f, -4.326f, 0f);
            gameObject.GetComponent<AudioSource>().enabled = true;
            // The delay equals the 2.7 s shrink, so AllDone runs as the scars reach zero scale.
            Invoke("AllDone", 2.7f);
        }
    }



    /// <summary>
    /// Character 0 (Anna) swaps the first pair of lips and 1 (Hans) the second; the particles and the
    /// Next button show either way.
    /// </summary>
    public void AllDone()
    {
        if (GameManager.Instance.Character == 0)
        {
            sadLips.SetActive(false);
            smileLips.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            sadLips1.SetActive(false);
            smileLips1.SetActive(true);
        }
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Scars.SetActive(false);
        gameObject.GetComponent<AudioSource>().enabled = false;
        // Resetting to home first makes the slide start at (2.268, -6.62) and end at x = -7 after
        // 0.7 s.
        gameObject.transform.position =new Vector3(2.268f, -6.62f, 0f);
        baloonParticles.SetActive(true);
        iTween.MoveTo(this.gameObject, iTween.Hash(
                                                          
                                                          "x", -7f,
                                                          "time", 0.7f,
                                                          "easetype", iTween.EaseType.linear));
        Nextbutton.SetActive(true);

    }
}
