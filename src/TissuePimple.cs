/*
 * Runs the tissue-wiping step for a pimple. Dragging the tissue over the target fills a progress
 * bar, fades the target and plays a sound, and a full bar ends the step. Until IsDone is set,
 * presses and releases swap the tissue's two child visuals and show or hide the bar and pointer.
 * Half a second after completion, OnComplete runs by name. It swaps the chosen character's sad
 * lips for a smile, slides the tissue off screen and shows the balloon particles and the next
 * button.
 */
using UnityEngine;

public class TissuePimple : MonoBehaviour {

    public GameObject sadLips;
    public GameObject smileLips;
    public GameObject sadLips1;
    public GameObject smileLips1;
    public GameObject baloonParticles;
    public GameObject NextButton;
    public GameObject Tissuepointer;
    public GameObject Pbar;
    public GameObject SprayPoint;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    bool IsDone = false;
    bool isDragging = false;
    public int count;
    // Use this for initialization
    void Start() {
        // A y scale of 0 on the bar's fill child means no progress; the completion test fires as
        // it nears 1.
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
    }



    // Update is called once per frame
    void Update() {


    }
    void OnMouseDown()
    {
        if (!IsDone)
        {

            Tissuepointer.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            Pbar.SetActive(true);

            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            // The scale is reset to 1 before the 0.6 tween, so each press grows from the same
            // size.
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // This uses the same screen z of 0 as OnMouseDrag, so the difference keeps the grab
            // point under the cursor and the tissue's depth unchanged.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            Tissuepointer.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            Pbar.SetActive(false);
            gameObject.GetComponent<Animator>().enabled = true;
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));

            gameObject.transform.position = new Vector3(2.027f, -4.2f, 0);
            // Disabling the AudioSource stops the wipe sound; OnMouseDrag enables it again only
            // while the tissue overlaps the target.
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }




    void OnMouseDrag()
    {
        // isDragging becomes true only at completion, and from then on drag events stop moving the
        // tissue.
        if (isDragging)

        {
            return;
        }
        else
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
            transform.position = curPosition;
        }
   

        // Progress counts only while the target's collider is enabled as well as overlapping.
        if (transform.gameObject.GetComponent<BoxCollider>().bounds.Intersects(SprayPoint.GetComponent<BoxCollider>().bounds) && SprayPoint.GetComponent<BoxCollider>().enabled == true)
        {
            Tissuepointer.SetActive(false);
            // On each overlapping frame the target's alpha drops by 0.005 and the tissue's second
            // child gains 0.005, with RGB forced to white on both.
            SprayPoint.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, SprayPoint.GetComponent<tk2dSprite>().color.a - 0.005f);
            gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a + 0.005f);

            Debug.Log("2");
            gameObject.GetComponent<AudioSource>().enabled = true;
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
            // The extra 0.005 makes the floor reach 1 once y is about 0.995, roughly 199
            // overlapping frames from 0.
            if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
            {
                IsDone = true;
                isDragging = true;
                Pbar.SetActive(false);

                // Snapped to the same rest position OnMouseUp uses, because IsDone now makes
                // OnMouseUp do nothing.
                gameObject.transform.position = new Vector3(2.027f, -4.2f, 0);

                Invoke("OnComplete", 0.5f);
                count = count + 1;

                gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }


       

    }

    /// <summary>
    /// Character 0 (Anna) smiles with the first pair of lips and 1 (Hans) with the second.
    /// </summary>
    public void OnComplete()
    {
        // The two checks are independent; a Character value other than 0 or 1 changes no lips but
        // still runs the tween, particles and next button.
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
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        baloonParticles.SetActive(true);
        NextButton.SetActive(true);
    }



}
