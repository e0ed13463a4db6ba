/*
 * Runs a drag-to-wipe step: pressing shows a pointer and progress bar and enlarges the object, and
 * dragging moves it under the cursor. While its box collider overlaps the enabled SprayPoint
 * collider, each drag frame fades SprayPoint, brightens child 1 and grows the bar. Once the bar is
 * full the step locks, and OnComplete runs half a second later to slide the object and Cucumber
 * away and show the particles and next button. Releasing before then restores the resting state.
 */
using UnityEngine;

public class TowelScript : MonoBehaviour
{
    public GameObject BaloonParticles, Cucumber, StarParti,NextButton,Tissuepointer;
    public GameObject Pbar;
    public GameObject SprayPoint;
    Vector3 ScreenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press, added back while dragging so the
    /// object keeps its grip point instead of snapping its centre to the cursor.
    /// </summary>
    Vector3 Offset;
    /// <summary>
    /// Once set, the press and release handlers do nothing.
    /// </summary>
    bool IsDone;
    // Start is called before the first frame update
    void Start()
    {
        // Empties the bar, because the fill child's y scale runs from 0 toward 1.
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    private void OnMouseDown()
    {
        if (!IsDone)
        {
            Tissuepointer.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            Pbar.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.localScale = new Vector3(.4f, .4f, 1);
            iTween.ScaleTo(gameObject, iTween.Hash("x", .6f, "y", .6f, "time", .5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
        
    }
    private void OnMouseUp()
    {
        if (!IsDone)
        {
            Tissuepointer.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            Pbar.SetActive(false);
            gameObject.GetComponent<Animator>().enabled = true;
            iTween.ScaleTo(gameObject, iTween.Hash("x", .5f, "y", .5f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(-2.54f, -3.8f, 0);
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    /// <summary>
    /// Set only on completion, after which drags are ignored so the exit tween is not overridden.
    /// </summary>
    bool isDragging;
   

    private void OnMouseDrag()
    {
        if (isDragging)
            return;
        //After you have clicked on an object with the left mouse button it takes the current screen position of the mouse 
        //and converts it into world coordinates
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        //Sets the position of the object to the position of the mouse using the above two methods
        transform.position = curPos;

        // Progress advances only on drag frames where the bounds overlap and SprayPoint's collider
        // is enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(SprayPoint.GetComponent<BoxCollider>().bounds) && SprayPoint.GetComponent<BoxCollider>().enabled==true)
        {
            Tissuepointer.SetActive(false);
            SprayPoint.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, SprayPoint.GetComponent<tk2dSprite>().color.a - 0.005f);
            gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a + 0.005f);
            Debug.Log("2");
            gameObject.GetComponent<AudioSource>().enabled = true;
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y+.005f, 1);
            // Tests the value one step ahead: starting from 0 in steps of 0.005, y is near 0.995
            // after about 199 frames, so the sum reaches 1.
            if(Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y+.005f)==1)
            {
                IsDone = true;
                isDragging = true;
                Pbar.SetActive(false);
                gameObject.transform.position = new Vector3(-2.54f, -3.8f, 0);
                // Invoke finds the method by its name string, so renaming OnComplete breaks this
                // call.
                Invoke("OnComplete", .5f);
                count++;
                gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }
    }

    public int count;
    public void OnComplete()
    {
        
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Cucumber, iTween.Hash("x", -7f, "time", .7f, "easetype", iTween.EaseType.linear));
        BaloonParticles.SetActive(true);
        NextButton.SetActive(true);
        // Resets the bar to empty.
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
        StarParti.SetActive(true);
    }
}
