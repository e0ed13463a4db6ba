/*
 * Handles the tissue wipe. Pressing shows a pointer, the progress bar and the wiping child;
 * releasing restores the idle look and tweens the tissue back to half scale at its rest spot.
 * While it is dragged over SprayPoint's enabled collider, each frame fades SprayPoint out, fades
 * the tissue's second child in and grows the bar. Once the bar fills, input locks, and OnComplete
 * moves the tissue off screen, empties the bar and enables the forcep object's collider and
 * animator.
 */
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TissueDrag : MonoBehaviour
{
    public GameObject StarParti;
    public GameObject NextButton; 
    public GameObject forcep;
    public GameObject Tissuepointer;
    public GameObject Pbar;
    public GameObject SprayPoint;


    private Vector3 ScreenPoint;
    private Vector3 Offset;
    private bool IsDone;
    private bool isDragging;

    public int count;
    // Use this for initialization
    void Start()
    {
        // The bar must start at 0 for the fill check in OnMouseDrag to need its full run.
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1f, 0f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            Tissuepointer.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            Pbar.SetActive(true);
            this.gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
                 new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            Tissuepointer.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            Pbar.SetActive(false);
            this.gameObject.GetComponent<Animator>().enabled = true;
            // Scale is set to 1 on press, so release shrinks it back to 0.5 over half a second.
            iTween.ScaleTo(gameObject, iTween.Hash("x", .5f, "y", .5f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = (new Vector3(-.09f, -4.2f, 0f));
            gameObject.GetComponent<AudioSource>().enabled = false;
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
                Tissuepointer.SetActive(false);
                // Subtracts 0.005 per frame; from full alpha, about 200 frames of wiping clear it,
                // close to the number of frames the bar takes to fill.
                SprayPoint.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, SprayPoint.GetComponent<tk2dSprite>().color.a - 0.005f);
                gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a + 0.005f);
                Debug.Log("2");
                gameObject.GetComponent<AudioSource>().enabled = true;
                Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
                // y grows 0.005 per overlapping frame; from 0 it reaches 0.995 after about 199
                // frames, where the floor of y + 0.005 becomes 1.
                if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
                {
                    IsDone = true;
                    isDragging = true;
                    Pbar.SetActive(false);
                    gameObject.transform.position = (new Vector3(-.09f, -4.2f, 0f));
                    Invoke("OnComplete",0.5f);
                    count++;
                    gameObject.GetComponent<AudioSource>().enabled = false;
                }
            }
        }
    }
    public void OnComplete()
    {  
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));
        forcep.GetComponent<BoxCollider>().enabled = true;
        forcep.GetComponent<Animator>().enabled = true;
        // Resets the bar to 0 after the tissue finishes, so a later fill starts empty.
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1f, 0f, 1f);
        StarParti.SetActive(true);

    }
}
