/*
 * Handles the spray step. Pressing shows SprayPoint and the spray child and tilts the can;
 * releasing restores it to its rest spot. Dragging onto SprayPoint's enabled collider locks input,
 * sets IsComp so Update fades SprayEffect in, and schedules OnDone after five seconds. OnDone
 * resets the can, and half a second later AllDone moves it off screen and enables the Tissue
 * object's animator and collider.
 */
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SprayScript : MonoBehaviour
{

    public GameObject StarPart;
    public GameObject Tissue;
    public GameObject SprayPoint;
    public GameObject SprayEffect;

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// IsComp drives the fade in Update and clears itself at full alpha; IsDone makes press and
    /// release ignored after the spray.
    /// </summary>
    private bool IsComp, IsDone;
    private bool isDragging;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each frame adds 0.004 alpha; from 0 it takes about 225 frames to pass 0.9, then the
        // alpha is set to exactly 1 and the fade stops.
        if (IsComp)
        {
            if (SprayEffect.GetComponent<tk2dSprite>().color.a < 0.9f)
            {
                SprayEffect.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, SprayEffect.GetComponent<tk2dSprite>().color.a + 0.004f);
            }
            else if (SprayEffect.GetComponent<tk2dSprite>().color.a >= 0.9f)
            {
                Debug.Log("elseee");
                SprayEffect.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                IsComp = false;

            }
        }
    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            SprayPoint.SetActive(true);
            this.gameObject.GetComponent<Animator>().enabled = false;
            // Starts from 0.9 so the tween grows the can to full size while it tilts to 30
            // degrees.
            gameObject.transform.localScale = new Vector3(.9f, .9f, 1f);
            transform.GetChild(0).gameObject.SetActive(true);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", .5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 30f,"time", .5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
                new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            this.gameObject.GetComponent<Animator>().enabled = true;
            transform.GetChild(0).gameObject.SetActive(false);
            SprayPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", .9f, "y", .9f, "time", .5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f,"time", .5f, "easetype", iTween.EaseType.linear));
            // Same rest position OnDone uses, so an early release and a finished spray leave the
            // can in one place.
            gameObject.transform.position = (new Vector3(-1.617f, -4.023f, 0f));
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
            if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(SprayPoint.GetComponent<BoxCollider>().bounds) && SprayPoint.GetComponent<BoxCollider>().enabled == true)
            {
                IsComp = true;
                IsDone = true;
                isDragging = true;
                gameObject.GetComponent<AudioSource>().enabled = true;

                gameObject.transform.position = (new Vector3(1.04f, 1.24f, 0f));
                iTween.RotateTo(gameObject, iTween.Hash("z", 30f,"time", .1f, "easetype", iTween.EaseType.linear));

                SprayPoint.SetActive(false);
                // OnDone comes after 5 s and AllDone 0.5 s after that, so the next tool is enabled
                // about 5.5 seconds after the spray hits.
                Invoke("OnDone",5f);

            }
        }
    }

    public void OnDone()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);
        iTween.ScaleTo(gameObject, iTween.Hash("x", .9f, "y", .9f, "time", .1f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f,"time", .1f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = (new Vector3(-1.617f, -4.023f, 0f));
        Invoke("AllDone", 0.5f);
    }
    public void AllDone()
    {
        StarPart.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));

        Tissue.GetComponent<Animator>().enabled = true;
        Tissue.GetComponent<BoxCollider>().enabled = true;
    }
}
