/*
 * Drives a drag-to-use tool. Pressing it stops its idle animation, swaps its two child visuals and
 * shows a pointer and progress bar. Dragging moves it with the pointer, and while its box overlaps
 * DetolEffect's enabled collider, each frame raises both DetolEffect's alpha and the bar. When the
 * bar fills, IsDone and isDragging lock out further input and the tool returns to its rest spot.
 * Half a second later OnComplete sends the tool and Tray off screen and enables the Light object's
 * collider and animator.
 */
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ForcepsDrag : MonoBehaviour
{
    public GameObject StarParticles;
    public GameObject Light;
    public GameObject Tray;
    public GameObject Pointer;
    public GameObject DetolEffect;
    public GameObject Pbar;

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// Set once the bar fills; after that, press and release do nothing.
    /// </summary>
    private bool IsDone;
    /// <summary>
    /// Also set on completion; while true, OnMouseDrag returns at once.
    /// </summary>
    private bool isDragging;

    public int count;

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
        if (!IsDone)
        {
            this.gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            Pointer.SetActive(true);
            Pbar.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset between the object and the pointer's world position, added back while
            // dragging so the grab point stays under the pointer instead of the object jumping to
            // it.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
                 new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            this.gameObject.GetComponent<Animator>().enabled = true;
            Pointer.SetActive(false);
            Pbar.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            // Released early: the tool snaps back to its rest position, and the progress so far
            // stays on the bar.
            gameObject.transform.position = new Vector3(2.3f, -3.18f, 0f);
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
            if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(DetolEffect.GetComponent<BoxCollider>().bounds) && DetolEffect.GetComponent<BoxCollider>().enabled == true)
            {
                DetolEffect.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, DetolEffect.GetComponent<tk2dSprite>().color.a + 0.005f);
                gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a + 0.005f);
                Debug.Log("2");
                Pointer.SetActive(false);
                gameObject.GetComponent<AudioSource>().enabled = true;
                Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
                // Each overlapping frame adds 0.005 to the bar's y scale; from 0, after about 199
                // frames y is 0.995 and the floor of y + 0.005 reaches 1, finishing the step.
                if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
                {
                    IsDone = true;
                    isDragging = true;
                    Pbar.SetActive(false);
                    transform.GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.position = new Vector3(2.3f, -3.18f, 0f);
                    Invoke("OnComplete", 0.5f);
                    gameObject.GetComponent<AudioSource>().enabled = false;
                    count++;
                }
            }
        }
    }

    public void OnComplete()
    {
        StarParticles.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Tray, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));
        Light.GetComponent<BoxCollider>().enabled = true;
        Light.GetComponent<Animator>().enabled =true;
    }
}
