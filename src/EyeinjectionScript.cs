/*
 * A draggable injection. Pressing it stops its Animator, shows InjectionPoint and tweens it to a
 * larger, tilted pose. Dragging it so its collider overlaps an enabled InjectionPoint collider
 * locks it in place, plays its sound and slides child 2 down. When that tween finishes, iTween
 * calls onComplete, which resets the pose, hides the eye circle and InjectionPoint, then after 0.5
 * seconds AllDone shows StarPart and slides the injection out and WrinkleScreen in.
 */
using UnityEngine;
using UnityEngine.UI;

public class EyeinjectionScript : MonoBehaviour
{
    public GameObject eyeCircle;
    public GameObject WrinkleScreen;
    public GameObject StarPart;
    public GameObject InjectionPoint;

    Vector3 ScreenPoint;
    Vector3 Offset;
    bool IsDone;
    /// <summary>
    /// Once true, later drag frames return at once, so the success branch runs at most once.
    /// </summary>
    bool isDragging;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnMouseDown()
    {
        // Like mouse up, ignored once the injection is done, so InjectionPoint does not show again.
        if (IsDone) return;
        gameObject.GetComponent<Animator>().enabled = false;
        // Snaps the scale to 0.8 first, so the tween to 0.9 always starts from the same size.
        gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        InjectionPoint.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 49.55f, "time", .5f, "easetype", iTween.EaseType.linear));

        ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
    }
    void OnMouseUp()
    {
        if(!IsDone)
        {
            gameObject.GetComponent<Animator>().enabled = true;
            InjectionPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", .5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 69.2f, "time", .5f, "easetype", iTween.EaseType.linear));
            // On a failed release the injection jumps straight back to its rest spot while the
            // scale and rotation tweens play.
            gameObject.transform.position = new Vector3(-1.52f, -4.34f, 0);
        }
    }
    void OnMouseDrag()
    {
        if (isDragging) return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;
        // Both the overlap and an enabled InjectionPoint collider are needed for success.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(InjectionPoint.GetComponent<BoxCollider>().bounds) && InjectionPoint.GetComponent<BoxCollider>().enabled)
        {
            IsDone = true;
            isDragging = true;
            gameObject.GetComponent<AudioSource>().enabled = true;
            gameObject.transform.position = new Vector3(2.14f, -1.1f, 0);
            // Time 0 sets the tilt to 49.55 at once.
            iTween.RotateTo(gameObject, iTween.Hash("z", 49.55f, "time", 0f, "easetype", iTween.EaseType.linear));
            // Moves child index 2 to local (0, -0.85) over 2 seconds, so the injection needs at
            // least three children. The oncompletetarget makes iTween call onComplete on this
            // object.
            iTween.MoveTo(gameObject.transform.GetChild(2).gameObject, iTween.Hash("x", 0f, "y", -.85f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "onComplete", "oncompletetarget", gameObject));
        }
    }

    public void onComplete()
    {
        eyeCircle.SetActive(false);
        gameObject.GetComponent<AudioSource>().enabled = false;
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 90f, "time", .5f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = new Vector3(-2.496f, -4.035f, 0);
        InjectionPoint.SetActive(false);
        // AllDone runs 0.5 seconds later, after the reset tweens have played.
        Invoke("AllDone", .5f);

    }
    public void AllDone()
    {
        StarPart.SetActive(true);
        // Slides the injection off to x -7 while WrinkleScreen moves in to x 0.0102, both over 0.7
        // seconds.
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(WrinkleScreen, iTween.Hash("x", .0102f, "time", .7f, "easetype", iTween.EaseType.linear));

    }
}
