/*
 * Runs the injection step. Pressing lifts and tilts the syringe and shows InjectionPoint only
 * while it is held; releasing returns it home. Dragging it onto InjectionPoint's enabled collider
 * locks input, snaps it into place and starts two two-second tweens on its children. The
 * completion of the scale tween calls onComplete, which sends the syringe home. Half a second
 * later AllDone moves it off screen and turns on the Forcep object's animator and collider.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class InjectionScript : MonoBehaviour
{
    public GameObject Forcep;
    public GameObject StarPart;
    public GameObject InjectionPoint;

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    private bool IsDone;
    private bool isDragging;
    /// <summary>
    /// Called by iTween when the child scale tween started in OnMouseDrag finishes, so it runs
    /// about two seconds after the syringe reaches the point.
    /// </summary>
    public void onComplete()
    {
        this.gameObject.GetComponent<AudioSource>().enabled = false;
        iTween.ScaleTo(gameObject, iTween.Hash("x", .8f, "y", .8f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 90f, "time", .5f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = (new Vector3(-2.496f, -4.035f, 0f));
        InjectionPoint.SetActive(false);
        Invoke("AllDone", 0.5f);
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

     /// <summary>
     /// Like mouse up, ignored once the injection is done, so InjectionPoint does not show again.
     /// </summary>
     void OnMouseDown()
    {
        if (IsDone)
        {
            return;
        }
        this.gameObject.GetComponent<Animator>().enabled = false;
        // Resets the scale to 0.8 before tweening to 0.9, so each press starts from the same size.
        gameObject.transform.localScale = new Vector3(.8f, .8f, 1f);
        InjectionPoint.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash("x", .9f, "y", .9f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 120f, "time", .5f, "easetype", iTween.EaseType.linear));
        ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            this.gameObject.GetComponent<Animator>().enabled = true;
            InjectionPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", .8f, "y", .8f, "time", .5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 64.2f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = (new Vector3(-2.496f, -4.035f, 0f));
        }
    }
    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }
        else
        {
            Vector3 curScreenpoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            Vector3 curPostion = Camera.main.ScreenToWorldPoint(curScreenpoint) + Offset;
            transform.position = curPostion;
            // Checked every drag frame; the enabled check lets a disabled InjectionPoint collider
            // block completion even when the boxes overlap.
            if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(InjectionPoint.GetComponent<BoxCollider>().bounds) && InjectionPoint.GetComponent<BoxCollider>().enabled == true)
            {
                IsDone = true;
                // Locks OnMouseDrag and, with IsDone, the press and release handlers, so the
                // sequence below starts once.
                isDragging = true;
                gameObject.GetComponent<AudioSource>().enabled = true;
                gameObject.transform.position = (new Vector3(1.27f, -0.99f, 0f));
                iTween.RotateTo(gameObject, iTween.Hash("z", 120f, "time", 0f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(gameObject.transform.GetChild(2).gameObject, iTween.Hash("x",0f,"y",-0.45f, "time", 2f, "easetype", iTween.EaseType.linear,"islocal", true));
                // oncompletetarget sends the completion message to this object rather than the
                // scaled child, so the onComplete here runs.
                iTween.ScaleTo(gameObject.transform.GetChild(1).gameObject, iTween.Hash("y",0,"time", 2f, "easetype", iTween.EaseType.linear,"oncomplete", "onComplete","oncompletetarget",gameObject));
            }
        }
    }

    public void AllDone()
    {
        StarPart.SetActive(true);
		iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));

        Forcep.GetComponent<Animator>().enabled = true;
        Forcep.GetComponent<BoxCollider>().enabled = true;
    }
}
