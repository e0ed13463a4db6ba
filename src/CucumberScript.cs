/*
 * Lets the player drag this object onto the Pointer target. Pressing shows the Pointer and stops
 * the idle animation, dragging moves the object with the cursor, and releasing snaps it back to
 * its rest spot. When its box collider overlaps the Pointer's enabled collider, it swaps itself
 * for CucumberObj and enables Lotion's animator and collider.
 */
using UnityEngine;


public class CucumberScript: MonoBehaviour {
    public GameObject Lotion;
    public GameObject CucumberObj;
    public GameObject Pointer;

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    private bool IsDone;
    bool isDragging;

    private void OnMouseDown()
    {
        if (!IsDone)
        {
            Pointer.SetActive(true);
            this.gameObject.GetComponent<Animator>().enabled = false;
            this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset is the object's position minus the cursor's world point, so the drag keeps
            // the grab point instead of jumping the object's center to the cursor.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }

    }
    private void OnMouseUp()
    {
        if (!IsDone)
        {
            Pointer.SetActive(false);
            this.gameObject.GetComponent<Animator>().enabled = true;
            this.gameObject.transform.position = new Vector3(-2.39f, -1.192f, 0f);
        }
    }


    void OnMouseDrag()
    {

        if (isDragging)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds) && Pointer.GetComponent<BoxCollider>().enabled == true)
        {
            CucumberObj.SetActive(true);
            gameObject.SetActive(false);
            Pointer.SetActive(false);
            Lotion.GetComponent<Animator>().enabled = true;
            Lotion.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
