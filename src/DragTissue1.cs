/*
 * Lets the player drag a tissue over mud sprites, fading each one it overlaps, and then hands
 * control to the next tool. Pressing picks the tissue up at an offset and enlarges it, showing a
 * hint pointer until mud is first touched. Releasing returns it to its rest spot. Dragging moves
 * it and fades the overlapped mud children. Once children 0 to 3 are nearly clear, onComplete
 * swaps the buttons and removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragTissue1 : MonoBehaviour
{
    public GameObject MudEffect;
    public GameObject TissueButton;
    public GameObject PimpleButton;
    public GameObject ToolParticle;
    public GameObject pointer;
    private Vector3 screenPoint;
    private Vector3 offset;
    private bool isDrag;
    private bool isCollide;
    /// <summary>
    /// Starts at 1 and grows on every drag frame with an overlap, so the pointer appears only on
    /// presses before any mud has been touched.
    /// </summary>
    private int count = 1;

    void OnMouseDown()
    {
        if (isCollide == false)
        {
            ToolParticle.SetActive(false);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            if (GameManager.Instance.isMute == false)
            {
                gameObject.GetComponent<AudioSource>().enabled = true;
            }
            // The tissue's position minus the cursor's world point is added back in OnMouseDrag,
            // so the tissue keeps its grab point instead of jumping to the cursor.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.3f));
            gameObject.GetComponent<Animator>().enabled = false;
            if (count == 1)
            {
                pointer.transform.position = new Vector3(1.815269f, 0.55356f, 0);
                iTween.MoveTo(pointer, iTween.Hash("x", pointer.transform.position.x + 0.3f, "y", pointer.transform.position.y - 0.3f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                pointer.SetActive(true);
            }
        }
    }

    void OnMouseUp()
    {
        if (isCollide == false)
        {
            pointer.SetActive(false);
            gameObject.GetComponent<Animator>().enabled = true;
            iTween.MoveTo(gameObject, iTween.Hash("x", -2.050405f, "y", -1.787607f, "time", 0.3f));
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.3f));
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    void OnMouseDrag()
    {
        if (isDrag == true)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        this.transform.position = curPosition;

        for (int i = 0; i < MudEffect.transform.childCount; i++)
        {
            if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(MudEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
            {
                pointer.SetActive(false);
                count = count + 1;
                // Alpha drops by 0.01 per overlapping drag frame, so a fully opaque sprite clears
                // after about 100 such frames.
                if (MudEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0)
                {
                    MudEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, MudEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a - 0.01f);
                }
            }
        }
        // MudEffect must have at least four children, and completion requires each of the first
        // four to have alpha below 0.01.
        if (MudEffect.transform.GetChild(0).GetComponent<tk2dSprite>().color.a < 0.01)
        {
            if (MudEffect.transform.GetChild(1).GetComponent<tk2dSprite>().color.a < 0.01)
            {
                if (MudEffect.transform.GetChild(2).GetComponent<tk2dSprite>().color.a < 0.01)
                {
                    if (MudEffect.transform.GetChild(3).GetComponent<tk2dSprite>().color.a < 0.01)
                    {
                        // Set before onComplete so that the press and release handlers ignore any
                        // later input.
                        isCollide = true;
                        onComplete();
                    }
                }
            }
        }
    }

    void onComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        iTween.Stop(pointer, "MoveTo");
        ToolParticle.SetActive(true);
        TissueButton.GetComponent<tk2dButton>().enabled = false;
        PimpleButton.GetComponent<tk2dButton>().enabled = true;
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "y", -1.787607f, "time", 0.3f, "easetype", iTween.EaseType.linear));
        // Only this component is removed, so the tissue still slides to x = -8 while the dragging
        // stops.
        Destroy(gameObject.GetComponent<DragTissue1>());
    }

}
