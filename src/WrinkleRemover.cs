/*
 * Runs a wrinkle-removal drag: while the tool's first child overlaps the target, a progress bar
 * fills, the target fades and a sound plays. Until IsDone is set, pressing shows that child and
 * the bar and stops the idle animation. Releasing hides them, silences the audio and snaps the
 * tool home. Half a second after completion, the tool slides off and the Light object's collider
 * and animator are turned on.
 */
using UnityEngine;

public class WrinkleRemover : MonoBehaviour {
  
    public GameObject baloonParticles;
     
    public GameObject Light;
    public GameObject Pbar;
    public GameObject SprayPoint;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    bool IsDone = false;
    bool isDragging = false;

    public int count;
    // Use this for initialization
    void Start()
    {
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
    }



    // Update is called once per frame
    void Update()
    {


    }
    void OnMouseDown()
    {
        if (!IsDone)
        {

             

            // Child 0 carries the collider that OnMouseDrag tests against the target.
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Pbar.SetActive(true);
           
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
             
            Pbar.SetActive(false);
            gameObject.GetComponent<Animator>().enabled = true;

            gameObject.transform.position = new Vector3(2.0356f, -6.833f, 0);
             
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

        // The test uses child 0's BoxCollider, not the tool's own, and counts only while the
        // target's collider is enabled.
        if (transform.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().bounds.Intersects(SprayPoint.GetComponent<BoxCollider>().bounds )&& SprayPoint.GetComponent<BoxCollider>().enabled ==true)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            // Each overlapping frame fades the target by 0.005 alpha and grows the bar by 0.005;
            // no child sprite is tinted here.
            SprayPoint.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, SprayPoint.GetComponent<tk2dSprite>().color.a - 0.005f);
            Debug.Log("2");
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
            // With the added 0.005 the floor reaches 1 near y 0.995, about 199 overlapping frames
            // from 0.
            if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
            {
                IsDone = true;
                isDragging = true;
                Pbar.SetActive(false);
                
                // Placed here because IsDone now stops OnMouseUp from snapping the tool back.
                gameObject.transform.position = new Vector3(2.0356f, -6.833f, 0);

                Invoke("OnComplete", 0.5f);
                count = count + 1;
                gameObject.GetComponent<AudioSource>().enabled = false;
                gameObject.transform.GetChild(0).gameObject.SetActive(false);

            }
        }


       

    }

    public void OnComplete()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));

        // Light's collider is enabled only here, so it cannot receive mouse events before this
        // step ends.
        Light.GetComponent<BoxCollider>().enabled = true;
        Light.GetComponent<Animator>().enabled = true;
    }
}
