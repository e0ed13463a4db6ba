/*
 * Lets the player drag a shading tool over the eye area, erasing tagged mask pieces and filling a
 * progress bar as tagged end zones are touched. Start gathers both sets by tag and empties the
 * bar. Each drag frame moves the tool, hides any mask whose enabled collider overlaps the tool's
 * first child, and scores each newly touched end zone. The fifth scored zone shows CameraButton.
 */
using UnityEngine;
public class EyeShadeTool : MonoBehaviour
{
    public GameObject MachinePointer;
    public GameObject CameraButton;
    public GameObject[] ShadeMask;
    public GameObject[] EndingCollider;
    public GameObject Clone;
    public GameObject PBar;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    public int count;

    bool isDragging;
    bool IsDone;
    void Start()
    {
        // The tag lookup replaces any arrays set in the Inspector and finds only objects that are
        // active at Start.
        ShadeMask = GameObject.FindGameObjectsWithTag("EyeShadeMask");
        EndingCollider = GameObject.FindGameObjectsWithTag("EyeshadeCollider");
        PBar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1.0f, 0.0f, 1f);

    }

    // Update is called once per frame
    void Update()
    {
     
    }

    void OnMouseDown()
    {
       
            MachinePointer.SetActive(true);
            PBar.SetActive(true);
            gameObject.GetComponent<AudioSource>().enabled = true;
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
      

       
    }
    void OnMouseUp()
    {
       
            MachinePointer.SetActive(false);
            // Release snaps the tool back to a fixed rest position and disables its AudioSource,
            // which the press re-enabled.
            gameObject.transform.position = new Vector3(2.7f, -2.61f, -0.85f);
            gameObject.GetComponent<AudioSource>().enabled = false;
      
    }

    void OnMouseDrag()
    {
      

        if (isDragging)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;

        for (int i = 0; i < ShadeMask.Length; i++)
        {

            if (gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(ShadeMask[i].gameObject.GetComponent<BoxCollider>().bounds) && ShadeMask[i].gameObject.GetComponent<BoxCollider>().enabled == true)
            {
               
                ShadeMask[i].gameObject.SetActive(false);
            }


        }

        for (int i = 0; i < EndingCollider.Length; i++)
        {

            if (gameObject.transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(EndingCollider[i].gameObject.GetComponent<BoxCollider>().bounds) && EndingCollider[i].gameObject.GetComponent<BoxCollider>().enabled == true)
            {
                count = count + 1;
                // Disabling the zone's collider makes the enabled check above fail next time, so
                // each zone counts once.
                EndingCollider[i].gameObject.GetComponent<BoxCollider>().enabled = false;
                Debug.Log(count);
                // Each zone adds 0.2 to the bar's y scale, so five zones take it from 0 to 1.0,
                // matching the count == 5 check below.
                PBar.transform.GetChild(0).transform.localScale = new Vector3(1.0f, PBar.transform.GetChild(0).transform.localScale.y + 0.2f, 1.0f);

                if (count == 5)
                {

                    OpenCamera();

                    count = 0;

                }



            }


        }



       

    }
    public void OpenCamera()
    {
        CameraButton.SetActive(true);
    }

   
}
