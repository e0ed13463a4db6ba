/*
 * Drag tool for the temperature step. On press it stops its animation, sets its scale to 1 and
 * shows the target. A drag that overlaps the target snaps the tool to (0.48, 0.51), swaps the
 * character's children, enables audio and locks dragging. It then tweens its first child's y-scale
 * to 1 over 5 s. iTween calls onComplete on this object at the end of that tween; onComplete
 * restores the character and slides the tool off. It then enables the Scanner's collider and
 * animator, which opens the next tool.
 */
using UnityEngine;

public class ThermaMeterScript : MonoBehaviour
{
    Vector3 ScreenPoint;
    Vector3 Offset;
    public GameObject Charcaters;
    public GameObject Starpaticles;

    bool IsDone = false;
    bool isDragging;

    public GameObject Scanner;
    public GameObject ThermaMeterPoint;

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
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            ThermaMeterPoint.SetActive(true);

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
        }
    }

    void OnMouseUp()
    {
        // The target is hidden on every release, including after completion, because this line is
        // outside the IsDone check.
        ThermaMeterPoint.SetActive(false);
        if (IsDone == false)
        {
            gameObject.GetComponent<Animator>().enabled = true;
            // Snaps back instantly to the rest spot, the same one onComplete uses.
            gameObject.transform.position = new Vector3(0f, -4.21f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging == true)
            return;


        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + Offset;

        transform.position = currentPosition;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(ThermaMeterPoint.GetComponent<BoxCollider>().bounds))
        {
            GetComponent<AudioSource>().enabled = true;
            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(true);
            IsDone = true;
            isDragging = true;
           
            gameObject.transform.position = new Vector3(0.48f, 0.51f, 0f);
            // iTween calls back by name, so the "onComplete" string must match the method name
            // exactly, case included.
            iTween.ScaleTo(gameObject.transform.GetChild(0).gameObject, iTween.Hash("y", 1f, "time", 5f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));
        }
    }

    public void onComplete()
    {
        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        GetComponent<AudioSource>().enabled = false;
        Starpaticles.SetActive(true);
        gameObject.transform.position = new Vector3(0f, -4.21f, 0);
        // Slides to x = -7 over 0.8 s. Only x changes.
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.8f, "easetype", iTween.EaseType.linear));
       
        Scanner.GetComponent<BoxCollider>().enabled = true;
        Scanner.GetComponent<Animator>().enabled = true;
      
    }
}
