/*
 * Drag tool for the listening step. On press it stops its animation, slides StethoMachine in to x
 * = 2.28, scales itself to 1 and shows the StethoPoint target. When a drag brings its own
 * BoxCollider into StethoPoint's, it snaps to a fixed spot, swaps the character's children,
 * enables audio, starts a pulsing scale on the machine's first child and locks further drags.
 * OnComplete fires 5 s later to undo the swap, show stars and slide both the tool and the machine
 * away. It then enables BPMachine's collider and animator, which opens the next tool; onDone parks
 * and deactivates this object.
 */
using UnityEngine;

public class StethoScript : MonoBehaviour
{
    Vector3 ScreenPoint;
    Vector3 Offset;
    public GameObject Charcaters;
    /// <summary>
    /// Once this is true, press and release do nothing.
    /// </summary>
    bool IsDone = false;
    /// <summary>
    /// Set together with IsDone on a hit, which stops OnMouseDrag.
    /// </summary>
    bool isDragging;

    public GameObject StarParticles;
    public GameObject BPMachine;
    public GameObject StethoMachine;
    public GameObject StethoPoint;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (IsDone == false)
        {
            gameObject.GetComponent<Animator>().enabled = false;
            iTween.MoveTo(StethoMachine, iTween.Hash("x", 2.28f, "time", 0.6f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StethoPoint.SetActive(true);

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
        }
    }


    void OnMouseUp()
    {
        if (IsDone == false)
        {
            gameObject.GetComponent<Animator>().enabled = true;
            StethoPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Returns to rest at (-2.11, -7.72) over 0.2 s and shrinks back to 0.9.
            iTween.MoveTo(gameObject, new Vector3(-2.11f, -7.72f, 0f), 0.2f);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging == true)
            return;


        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + Offset;

        transform.position = currentPosition;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(StethoPoint.GetComponent<BoxCollider>().bounds))
        {
            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(true);

            // The sort order drops to 0 while listening, and OnComplete sets it back to 2.
            GetComponent<tk2dSprite>().SortingOrder = 0;
            GetComponent<AudioSource>().enabled = true;
            IsDone = true;
            isDragging = true;

            gameObject.transform.position = new Vector3(-0.023782f, -4.8473f, 0f);
            StethoPoint.SetActive(false);
            // The ping-pong loop repeats between the child's current scale and 0.8. Nothing in
            // this class stops it.
            iTween.ScaleTo(StethoMachine.transform.GetChild(0).gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            Invoke("OnComplete", 5);
        }
    }

    public void OnComplete()
    {
        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        GetComponent<AudioSource>().enabled = false;
        StarParticles.SetActive(true);
        iTween.MoveTo(StethoMachine, iTween.Hash("x", 5f, "time", 0.8f, "easetype", iTween.EaseType.linear));

        gameObject.transform.position = new Vector3(-2.11f, -7.72f, 0);
        GetComponent<tk2dSprite>().SortingOrder = 2;
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.8f, "easetype", iTween.EaseType.linear));
        // The 1 s delay lets the 0.8 s slide finish before the object is deactivated.
        Invoke("onDone", 1f);

        BPMachine.GetComponent<BoxCollider>().enabled = true;
        BPMachine.GetComponent<Animator>().enabled = true;
    }

    public void onDone()
    {
        // Parks off screen and deactivates, so no more mouse events reach this script.
        gameObject.transform.position = new Vector3(-8f, -2.6f, 0) ;
        gameObject.SetActive(false);

    }
}
