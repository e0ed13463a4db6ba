/*
 * Runs a drag-the-tube step. Pressing the tube tilts it and shows a pointer; releasing early tilts
 * it back and returns it to its rest spot. Dropping it onto the pointer while the pointer's
 * collider is enabled locks it in an applying pose, turns on its first child and its audio, and
 * fades WoundAfter1 in by raising its alpha every frame. OnComplete1 runs three seconds later to
 * stop the fade and bring the tube back, and AllDone follows half a second after that to show the
 * stars, slide the tube off and enable the tissue's animator and collider for the next step.
 */
using UnityEngine;
using Firebase.Analytics;
public class LotionScript : MonoBehaviour
{
    public GameObject StarPart, tissue, NextButton, TubePointer, Pbar,WoundAfter1;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    bool IsUpdate , IsUpdate1, IsUpdate2, IsDone,isDragging; 

    // Use this for initialization
    void Start()
    {
        WoundAfter1.GetComponent <BoxCollider>().enabled= true; 

    }

    // Update is called once per frame
    void Update()
    {
        if(IsUpdate)
        {
            // Alpha rises by 0.005 per frame, so the speed depends on frame rate: at 60 fps the
            // three seconds before OnComplete1 add about 0.9.
            WoundAfter1.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, WoundAfter1.GetComponent<tk2dSprite>().color.a + 0.005f);
        }

    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            TubePointer.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", 30.46f, "time", 0.5f, "easetype", iTween.EaseType.linear));

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The grab offset keeps the tube from jumping to centre itself under the cursor.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            gameObject.GetComponent<Animator>().enabled = true;

        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            TubePointer.SetActive(false);
            Pbar.SetActive(false);

            iTween.RotateTo(gameObject, iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // This rest position is the same one OnComplete1 returns the tube to.
            gameObject.transform.position = new Vector3(-2.364f, -2.406f, 0.0f);
            gameObject.GetComponent<Animator>().enabled = false;
        }
    }

    void OnMouseDrag()
    {

        if (isDragging)
        {
            // isDragging and IsDone are set together on the hit and never cleared, so the drag,
            // press and release handlers stop responding after that.
            return;
        }
        Vector3 Pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
        Vector3 position = Camera.main.ScreenToWorldPoint(Pos) + Offset;
        transform.position = position;

        // The pointer's collider enabled flag is checked as well as the overlap, so the drop can
        // be turned off without hiding the pointer object.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubePointer.GetComponent<BoxCollider>().bounds) && TubePointer.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.GetComponent<AudioSource>().enabled = true;
            TubePointer.SetActive(false);
        
            IsUpdate = true;
            gameObject.transform.position = new Vector3(0.28f, 2.07f, 0);
            IsDone = true;
            isDragging = true;
        // Invoke finds the method by name, so renaming OnComplete1 or AllDone breaks the chain
        // silently.
        Invoke("OnComplete1", 3f);
        }
    }

        public void OnComplete1()
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = false;
            gameObject.transform.position = new Vector3(-2.364f, -2.406f, 0.0f);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
            IsUpdate = false;
            // The 0.5 second wait matches the length of the rotation back to zero just started.
            Invoke("AllDone", 0.5f);
        }

        public void AllDone()
        {
            StarPart.SetActive(true);
            iTween.MoveTo(gameObject, iTween.Hash("x", -7.0f, "time", 0.7f, "easetype", iTween.EaseType.linear));
            tissue.GetComponent<Animator>().enabled = true;
            tissue.GetComponent<BoxCollider>().enabled = true;
        }
    }
