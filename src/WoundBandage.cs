/*
 * Drags a bandage onto a wound marker; pressing shows the marker at the skin's position. On
 * overlap the bandage is hidden and the applied bandage is shown. One second later, onComplete
 * swaps the wound objects for balloons and the next button and destroys the bandage. Releasing
 * early tweens it back to its start.
 */
using UnityEngine;

/// <summary>
/// Guarantees the BoxCollider that mouse events and the overlap test depend on.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class WoundBandage : MonoBehaviour {
    
    private Vector3 screenPoint;
    private Vector3 offset;
    
    public GameObject Pointer;
    public GameObject BandageApply;
    public GameObject Skin;
    public GameObject Wound;
    public GameObject Next;
    public GameObject Stitches;
    public GameObject Baloons;
    
   

    private void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        // The marker's collider is the overlap target, so placing it on the skin decides where the
        // bandage must land.
        Pointer.transform.position = Skin.transform.position;
        Pointer.SetActive(true);
        gameObject.GetComponent<ScaleTo>().enabled = false;
    }

    private void OnMouseUp()
    {
        iTween.MoveTo(gameObject, new Vector3(0, -3.99f, 0), 0.2f);
        Pointer.SetActive(false);
        gameObject.GetComponent<ScaleTo>().enabled = true;
    }

    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        if (transform.gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds ))
        {
            Pointer.SetActive(false);
            BandageApply.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            // Invoke looks up onComplete by name, so the casing must match exactly.
            Invoke("onComplete", 1);
        }
    }

    void onComplete()
    {
        
        Baloons.SetActive(true);
        Skin.SetActive(false);
        Wound.SetActive(false);
        Stitches.SetActive(false);
        Next.SetActive(true);
        Destroy(gameObject);
        
    }
}
