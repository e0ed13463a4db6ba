/*
 * Lets the player drag a tissue onto a target and wipe it, filling a progress bar while the two
 * colliders overlap. Pressing swaps the tissue's two child visuals, shows the bar and pointer and
 * stops the idle animation. Releasing reverses that and snaps the tissue back to its rest
 * position. OnMouseDrag moves the tissue each frame. Once the bar is full it sets IsDone, so later
 * presses and releases do nothing, and OnComplete then slides the tissue off screen.
 */
using UnityEngine;

public class Tissue2Drag : MonoBehaviour {


    public GameObject Tissuepointer;
    public GameObject Pbar;
    public GameObject SprayPoint;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// IsDone gates the press and release handlers; isDragging is set only at completion, after
    /// which OnMouseDrag returns at once.
    /// </summary>
    bool IsDone = false;
    bool isDragging = false;
    public int count;
    // Use this for initialization
    void Start() {
        // The bar's first child is the fill: its y scale is the progress, starting at 0 and
        // counted as full near 1.
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown() {
        if (!IsDone)
        {
            Tissuepointer.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            Pbar.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            // The scale is reset to 1 before tweening to 0.6, so each press grows from the same
            // size.
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset is computed with the same screen z of 0 as the drag conversion, so adding it
            // back keeps the grab point under the cursor and the tissue's depth unchanged.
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
            // Snaps straight to the rest position while the scale tween back to 0.5 runs.
            gameObject.transform.position = new Vector3(-0.09f, -4.2f, 0);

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
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
            transform.position = curPosition;
        }

        // Progress counts only while the target's collider is enabled as well as overlapping, so
        // leaving that collider off holds this step back.
        if (transform.gameObject.GetComponent<BoxCollider>().bounds.Intersects(SprayPoint.GetComponent<BoxCollider>().bounds) && SprayPoint.GetComponent<BoxCollider>().enabled == true)
        {
            Tissuepointer.SetActive(false);
            Debug.Log("1: " + SprayPoint.GetComponent<tk2dSprite>().color.a);
            // Each overlapping drag frame lowers the target's alpha by 0.005 and raises the
            // tissue's second child by 0.005, forcing both colors' RGB to white.
            SprayPoint.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, SprayPoint.GetComponent<tk2dSprite>().color.a - 0.005f);
            gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, gameObject.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a + 0.005f);

            Debug.Log("2");
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
            // Adding 0.005 before the floor lets the check pass once y reaches about 0.995: from 0
            // that is roughly 199 overlapping frames, and float rounding can shift it by one.
            if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
            {
                IsDone = true;
                isDragging = true;
                Pbar.SetActive(false);
                gameObject.transform.position = new Vector3(-0.09f, -4.2f, 0);

                // Invoke finds OnComplete by its name, so renaming that method stops it from
                // running.
                Invoke("OnComplete", 0.5f);
                count = count + 1;

            }
        }


      
    }

    /// <summary>
    /// Tweens only x to -7 over 0.7 s, leaving y and z where completion placed the tissue.
    /// </summary>
    public void OnComplete() {
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
      
    }


  
  
}
