/*
 * Lets the player drag this object onto a pointer target. While it is held, its animator stops and
 * the pointer shows; if it is released before a hit, it snaps back to its rest spot. When its
 * collider overlaps the pointer's, the first child under Charcaters' first child is swapped for
 * the second, BpMachine appears at a spot that depends on the character, and this object's mesh is
 * hidden. ShowBpAnim, which nothing in this class calls, animates BpMachine's children and
 * schedules RemoveMachine four seconds later. RemoveMachine restores the children and slides this
 * object away, then this component removes itself and enables the Thermometer's collider and
 * animator for the next tool.
 */
using UnityEngine;

/// <summary>
/// The mouse callbacks and the bounds test in OnMouseDrag both depend on a BoxCollider on this
/// object.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragBpMachine : MonoBehaviour {
    public GameObject Charcaters;
    public GameObject Thermometer;
    
    private Vector3 screenPoint;
    private Vector3 offset;

    public GameObject BpMachine,Pointer,StarParticle;
    /// <summary>
    /// Both flags become true on the first overlap and nothing here clears them, so afterwards
    /// drags return early and the press and release handlers do nothing.
    /// </summary>
    private bool isDrag , iscollide;
    // Use this for initialization
    void Start ()
    {
	
	}

   void OnMouseDown()
    {
       
        if(!iscollide)
        {
        gameObject.GetComponent<Animator>().enabled = false;
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // Offset keeps the grab point: the object stays where it was grabbed instead of jumping so
        // that its centre sits under the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        Pointer.SetActive(true);

            if(GameManager.Instance.Character == 0)
            {
                Pointer.transform.position = new Vector3(1.06f,  -1.39f , 0);
            }
        }
    }

    void OnMouseUp()
    {
        if (!iscollide)
        {
            gameObject.GetComponent<Animator>().enabled = true;
            // The fixed world position (-0.6, -4.059) is where the object rests before any hit.
            gameObject.transform.position = new Vector3(-0.6f, -4.059f, 0);
            Pointer.SetActive(false);
        }
    }

    void OnMouseDrag()
    {
        if (isDrag)
        {
            return;
        }
        Vector3 Pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
        Vector3 position = Camera.main.ScreenToWorldPoint(Pos) + offset;
        transform.position = position;
        // The check compares the world-space axis-aligned bounds of both box colliders, so any
        // overlap counts, even a partial one.
        if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
          
            // This assumes Charcaters' first child has at least two children; GetChild throws when
            // an index is out of range.
            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(true);
            isDrag = true;
            iscollide = true;
            // For character 0, BpMachine is placed and scaled to 0.8 in code; otherwise it keeps
            // the transform set in the scene.
            if(GameManager.Instance.Character == 0)
            {
                Pointer.GetComponent<BoxCollider>().enabled = false;
                Pointer.transform.position = new Vector3(1.84f, -0.227f, 0);
                BpMachine.SetActive(true);
                BpMachine.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                BpMachine.transform.position = new Vector3(1.47f, 0.25f, 0);
                gameObject.GetComponent<MeshRenderer>().enabled = false;

            }

            else
            {
                Pointer.GetComponent<BoxCollider>().enabled = false;
                Pointer.transform.position = new Vector3(2.21f, -0.37f, 0);
                BpMachine.SetActive(true);
                gameObject.GetComponent<MeshRenderer>().enabled = false;

            }
        }

    }

   public void ShowBpAnim()
    {
        Pointer.SetActive(false);
        // Because of pingPong looping, child 1 keeps scaling between its current size and 0.9
        // every half second until BpMachine is deactivated.
        iTween.ScaleTo(BpMachine.transform.GetChild(1).gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.RotateTo(BpMachine.transform.GetChild(0).gameObject, iTween.Hash("z", -87f, "time", 3.5f, "easetype", iTween.EaseType.linear));
      
           // The 4 second delay leaves about half a second after the 3.5 second rotation ends.
           // Invoke finds the method by name, so renaming RemoveMachine breaks this silently.
           Invoke("RemoveMachine",4f);

    }

    public void RemoveMachine()
    {
        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        StarParticle.SetActive(true);
        // After the 0.4 second move, iTween sends the "onComplete" message to this gameObject by
        // name, which is how the private method below is reached.
        iTween.MoveTo(gameObject, iTween.Hash("x", -0.1751425f, "y", -3.81f, "time", 0.4f, "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "onComplete"));
        Pointer.SetActive(false);
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        BpMachine.SetActive(false);
    }

    private void onComplete()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -8, "time", 1f, "easetype", iTween.EaseType.linear));
        // Only the component is destroyed, not the gameObject, so the one-second move to x -8 that
        // was just started still plays.
        Destroy(this.gameObject.GetComponent<DragBpMachine>());
        Thermometer.GetComponent<BoxCollider>().enabled = true;
        Thermometer.GetComponent<Animator>().enabled = true;
    }
}
