/*
 * A drag-to-wipe towel. Pressing it hides its own mesh and shows TowelAfterPick, the pointer and
 * the progress bar. Each drag frame moves the towel, then fades whichever bubble sprites
 * TowelAfterPick overlaps and grows the progress bar. Releasing puts the towel back at its rest
 * spot. Once the first four bubbles are nearly transparent, onComplete shows the balloons, slides
 * NextButton in and removes this component, so no more mouse events are handled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class DragTowel : MonoBehaviour
{

    public GameObject BubblesEffect;
    public GameObject Pointer;
	private Vector3 screenPoint;
    public GameObject TowelAfterPick;
    public GameObject NextButton;
    public GameObject Dryer;
    public GameObject Baloons;
    public GameObject ProgressBar;


    private Vector3 offset;
    private bool isDrag;
    private bool isCollide;
    /// <summary>
    /// Set once wiping is finished, so a later release does not turn the idle Animator back on.
    /// </summary>
    private bool iscomplete;


    void OnMouseDown()
    {
        if (!isCollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);

            // Stores the gap between the towel and the touch point, so the towel keeps its grab
            // point instead of jumping under the cursor. The screen z is 0 here and in
            // OnMouseDrag, so both conversions use the same depth.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            if (!GameManager.Instance.isMute)
                gameObject.GetComponent<AudioSource>().enabled = true;
            gameObject.GetComponent<Animator>().enabled = false;
            ProgressBar.SetActive(true);
            TowelAfterPick.SetActive(true);
            Pointer.SetActive(true);
        }
    }

    void OnMouseUp()
    {
        if (!isCollide)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            if (!iscomplete)
                gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<AudioSource>().enabled = false;
            TowelAfterPick.SetActive(false);
            // Returns the towel to its rest position (2.45, 0.34) over 0.3 seconds.
            iTween.MoveTo(gameObject, iTween.Hash("x", 2.45f, "y", .34f, "time", .3f));
            Pointer.SetActive(false);

        }
    }

    void OnMouseDrag()
    {
        if (isDrag) return;
        
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);

            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            transform.position = curPosition;
            for (int i = 0; i < BubblesEffect.transform.childCount; i++)
            {
                // Bubbles at or below 0.04 alpha count as wiped and are skipped. A bubble starting
                // at alpha 1 loses 0.01 per overlapping frame, so it needs about 97 drag frames of
                // contact before it falls below 0.04.
                if (BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a > .04)
                    if (TowelAfterPick.GetComponent<BoxCollider>().bounds.Intersects(BubblesEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                    {
                        if (ProgressBar.transform.GetChild(0).transform.localScale.y < 1f)
                        {
                            // The bar grows by 0.001 for each overlapping bubble in each frame.
                            // Covering several bubbles at once fills it faster, and it stops
                            // growing once its y scale reaches 1.
                            ProgressBar.transform.GetChild(0).transform.localScale = new Vector3(1, ProgressBar.transform.GetChild(0).transform.localScale.y + .001f, 1);
                        }
                        Pointer.SetActive(false);
                        if (BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0)
                        {
                            // The colour's rgb is reset to white; only alpha is kept and lowered.
                            BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, (BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a - 0.01f));
                        }
                    }
                    }
            

            // Completion checks only children 0 to 3, so BubblesEffect needs at least four
            // children, and any extra bubbles do not affect completion.
            if (BubblesEffect.transform.GetChild(0).GetComponent<tk2dSprite>().color.a < .04)
            {
                if (BubblesEffect.transform.GetChild(1).GetComponent<tk2dSprite>().color.a < .04)
                {
                    if (BubblesEffect.transform.GetChild(2).GetComponent<tk2dSprite>().color.a < .04)
                    {
                        if (BubblesEffect.transform.GetChild(3).GetComponent<tk2dSprite>().color.a < .04)
                        {
                            iscomplete = true;
                            onComplete();
                        }
                    }
                }
            }
        
    }

    void onComplete()
    {
        BubblesEffect.SetActive(false);
        ProgressBar.SetActive(false);
        gameObject.GetComponent<AudioSource>().enabled = false;
        Baloons.SetActive(true);
        BubblesEffect.SetActive(false);
        gameObject.GetComponent<Animator>().enabled = false;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        TowelAfterPick.SetActive(false);
        iTween.MoveTo(NextButton, iTween.Hash("x", 4.22f, "time", .3f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", 2.45f, "y", .34f, "time", .3f));
        // Removing the component ends all drag handling. The towel stays visible at its rest spot.
        Destroy(gameObject.GetComponent<DragTowel>());
    }
}
