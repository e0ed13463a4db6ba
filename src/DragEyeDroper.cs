/*
 * Drives the eye-drop step: the player drags this dropper onto EyeRedArea, then a chain of tweens
 * tilts it, plays DropsParticle and fades the red area away. Dragging stops at the first overlap,
 * and iTween's oncomplete callbacks then call ShowDrops and FadingRedEye in turn. FadingRedEye
 * sets isDone, so Update lowers the red sprite's alpha each frame. When the alpha reaches zero,
 * onComplete restores the blinking eyes, slides the dropper off screen, brings in NextButton and
 * removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragEyeDroper : MonoBehaviour 
{
    public GameObject EyeRedArea;
    public GameObject DropsParticle;
    public GameObject EyeBlinking;
    public GameObject Chracter2EyeBlinking;
    public GameObject EyeDroperButton;
    public GameObject NextButton;
    public GameObject BaloonParticle;
    public GameObject pointer;
    private Vector3 screenPoint;
	private Vector3 offset;
    bool isDrag =false;
    /// <summary>
    /// isCollide becomes true at the first overlap, and from then on press and release are ignored,
    /// so letting go no longer snaps the dropper back.
    /// </summary>
    bool isCollide = false;
    bool isDone;
	
	void OnMouseDown()
	{
        if (!isCollide)
        {
            BaloonParticle.SetActive(false);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.3f));
            pointer.transform.position = new Vector3(0.6452579f, -0.183188f, 0f);
            iTween.MoveTo(pointer, iTween.Hash("x", pointer.transform.position.x + 0.3f, "y", pointer.transform.position.y - 0.3f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            gameObject.GetComponent<Animator>().enabled = false;
            EyeBlinking.SetActive(false);
            pointer.SetActive(true);
            Chracter2EyeBlinking.SetActive(false);
        }
	}

	void OnMouseUp()
	{
        if (!isCollide)
        {
            pointer.SetActive(false);
            iTween.MoveTo(gameObject, iTween.Hash("x", -2.24f, "y", -1.79f, "time", 0.3f));

            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.3f));
            gameObject.GetComponent<Animator>().enabled = true;
            EyeBlinking.SetActive(true);
            Chracter2EyeBlinking.SetActive(true);
        }
	}

    public void ShowDrops()
    {
        DropsParticle.SetActive(true);
        // Tweens to the same point the drag tween ended at, so this acts as a one-second wait
        // while the drops play before FadingRedEye runs.
        iTween.MoveTo(gameObject, iTween.Hash("x", 0.5786281f, "y", 1.259334f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "FadingRedEye"));
        
       
        
       
    }

    public void FadingRedEye()
    {
       
        isDone = true;
    }

    
    void OnMouseDrag()
	{
        if (isDrag)
            return;

		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition    = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position     = curPosition;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(EyeRedArea.GetComponent<BoxCollider>().bounds))
        {
            pointer.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", 30f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, iTween.Hash("x", 0.5786281f, "y", 1.259334f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "ShowDrops"));
            // isDrag makes later OnMouseDrag calls return at once, so the cursor does not fight
            // the scheduled tweens.
            isDrag = true;
            isCollide = true;
            
        }
	}

	void Update () 
    {

        if (isDone)
        {
            if (EyeRedArea.GetComponent<tk2dSprite>().color.a > 0.0f)
            {
               
                // Each frame lowers alpha by 0.006 and resets RGB to white; starting from alpha 1
                // this takes 167 frames (1 / 0.006 ≈ 166.7).
                EyeRedArea.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, EyeRedArea.GetComponent<tk2dSprite>().color.a - 0.006f);
            }
            if (EyeRedArea.GetComponent<tk2dSprite>().color.a <= 0.0f)
            {

                
                onComplete();

            }
        }

	}

    void onComplete()
    {

        EyeRedArea.SetActive(false);
        iTween.Stop(pointer, "MoveTo");
        BaloonParticle.SetActive(true);
        Chracter2EyeBlinking.SetActive(true);
        EyeBlinking.SetActive(true);
        EyeDroperButton.GetComponent<tk2dButton>().enabled = false;

        iTween.MoveTo(NextButton, iTween.Hash("x", 4.18f, "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -8.0f, "time", 0.3f, "easetype", iTween.EaseType.linear));
        // Removing the component stops Update, so onComplete runs only once even though alpha
        // stays at or below zero.
        Destroy(gameObject.GetComponent<DragEyeDroper>());
       
       
    }

}
