/*
 * Runs the tattoo step. On start it collects every object tagged Mask and Collider and empties the
 * progress bar. While the machine is dragged, its first child's box hides any overlapping Mask
 * object and counts each enabled end collider it touches once. Every hit grows the bar by 0.2, and
 * the fifth hit shows CameraButton.
 */
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TattooMachine : MonoBehaviour
{
    public GameObject MachinePointer;
    public GameObject CameraButton;
    public GameObject[] Mask;
    public GameObject[] EndCollider;
    public GameObject Clone;
    public GameObject PBar;

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    public int count;
    private bool isDragging;
    private bool IsDone;

    // Use this for initialization
    void Start()
    {
        // Found by tag at start, so the arrays hold only objects active at that moment, and any
        // values set in the inspector are replaced.
        Mask = GameObject.FindGameObjectsWithTag("Mask");
        EndCollider = GameObject.FindGameObjectsWithTag("Collider");

        PBar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1f, 0f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
      
    }

     void OnMouseDown()
    {
        MachinePointer.SetActive(true);
        PBar.SetActive(true);
        gameObject.GetComponent<AudioSource>().enabled = true;

        ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
           new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
    }
    void OnMouseUp()
    {
        MachinePointer.SetActive(false);
        // Release has no done check, so it always returns the machine to its rest spot and
        // silences it.
        gameObject.transform.position = (new Vector3(2.7f, -2.61f, -.85f));
        gameObject.GetComponent<AudioSource>().enabled = false;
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
            for (int i = 0; i < Mask.Length; i++)
            {
                if (transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Mask[i].gameObject.GetComponent<BoxCollider>().bounds) && Mask[i].gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    Mask[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < EndCollider.Length; i++)
            {
                if (transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(EndCollider[i].gameObject.GetComponent<BoxCollider>().bounds) && EndCollider[i].gameObject.GetComponent<BoxCollider>().enabled == true)
                {
                    count++;
                    // Disabling the collider keeps the same target from being counted again on
                    // later drag frames.
                    EndCollider[i].gameObject.GetComponent<BoxCollider>().enabled = false;
                    Debug.Log(count);
                    PBar.transform.GetChild(0).transform.localScale = new Vector3(1, PBar.transform.GetChild(0).transform.localScale.y + 0.2f, 1);
                    // Five hits take the bar from 0 to 1.0 in steps of 0.2; count then resets to 0
                    // while the bar keeps its scale.
                    if (count == 5)
                    {
                        OpenCamera();
                        count = 0;
                    }
                }
            }

        }
    }
    public void OpenCamera()
    {
        CameraButton.SetActive(true);
    }
}
