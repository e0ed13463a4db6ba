/*
 * Drag tool that must be swept over four target objects. On press it stops its animation, shows
 * its first child, the pointer and the screen, and records a grab offset. While dragging, it
 * follows the mouse. When the first child's box overlaps a target, it moves the screen image for
 * the current character to that target's spot and counts the target once. After four targets,
 * OnComplete runs 1.5 s later and locks the tool; onDone follows 0.2 s after that, shows particles
 * and the next button, and slides the tool away. Releasing before completion sends the tool back
 * to its rest position.
 */
using UnityEngine;

public class ScannerScript : MonoBehaviour
{
    public GameObject Scannerpointer;
    Vector3 ScreenPoint;
    Vector3 Offset;
    public GameObject Charcaters;
    public GameObject baloonParticles;
    /// <summary>
    /// Holds the number of distinct targets reached, from 0 to 4. The IsCount flags stop repeat
    /// overlaps from adding again.
    /// </summary>
    int Count = 0;
    /// <summary>
    /// OnComplete sets this. Once it is true, press and release do nothing.
    /// </summary>
    bool IsDone = false;

    public GameObject NextButton;
    public GameObject Screen;
    public GameObject ScreenImage;
    public GameObject ScreenimageBoy;
    /// <summary>
    /// OnComplete sets this to true, and OnMouseDrag then returns at once.
    /// </summary>
    bool isDragging;

    /// <summary>
    /// One flag per target. Each turns true the first time that target is overlapped.
    /// </summary>
    bool IsCount1;
    bool IsCount2;
    bool IsCount3;
    bool IsCount4;

    public GameObject Pimple1;
    public GameObject Pimple2;
    public GameObject Pimple3;
    public GameObject Pimple4;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (IsDone == false)
        {
            Scannerpointer.SetActive(true);
            Screen.SetActive(true);

            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.localScale = new Vector3(1, 1, 1);

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset is the world distance between the object and the cursor, so dragging keeps
            // the grab point instead of snapping the object to the cursor.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));

        }
    }

    void OnMouseUp()
    {
        if (IsDone == false)
        {
            Scannerpointer.SetActive(false);

            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);

            // Tweens back to the rest position over 0.2 s. OnComplete uses the same spot.
            iTween.MoveTo(gameObject, new Vector3(2.36591f, -7.8795f, 0f), 0.2f);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging == true)
            return;


        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + Offset;

        transform.position = currentPosition;

        // The overlap test uses the first child's BoxCollider, the part shown on press, rather
        // than the tool's own collider. Only this first target also hides the pointer and swaps
        // the character's first child for its second.
        if (gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pimple1.GetComponent<BoxCollider>().bounds))
        {
            Scannerpointer.SetActive(false);

            // Both characters get the same spot for each target. A Character value other than 0 or
            // 1 shows neither image.
            if (GameManager.Instance.Character == 0)
            {
                ScreenImage.SetActive(true);
                ScreenImage.transform.position = new Vector3(-1.98f, 3.22f, 0f);
            }

            if (GameManager.Instance.Character == 1)
            {
                ScreenimageBoy.SetActive(true);
                ScreenimageBoy.transform.position = new Vector3(-1.98f, 3.22f, 0f);
            }

            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(true);

            // Touching Pimple1 on many drag frames still adds only 1, because the flag is set on
            // the first frame.
            if (IsCount1 == false)
            {
                IsCount1 = true;
                Count = Count + 1;
            }
        }


        if (gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pimple2.GetComponent<BoxCollider>().bounds))
        {
            if (GameManager.Instance.Character == 0)
            {
                ScreenImage.SetActive(true);
                ScreenImage.transform.position = new Vector3(-3.21f, 2.8f, 0f);
            }

            if (GameManager.Instance.Character == 1)
            {
                ScreenimageBoy.SetActive(true);
                ScreenimageBoy.transform.position = new Vector3(-3.21f, 2.8f, 0f);
            }

            if (IsCount2 == false)
            {
                IsCount2 = true;
                Count = Count + 1;
            }
        }


        if (gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pimple3.GetComponent<BoxCollider>().bounds))
        {
            if (GameManager.Instance.Character == 0)
            {
                ScreenImage.SetActive(true);
                ScreenImage.transform.position = new Vector3(-1.146f, 2.42f, 0f);
            }

            if (GameManager.Instance.Character == 1)
            {
                ScreenimageBoy.SetActive(true);
                ScreenimageBoy.transform.position = new Vector3(-1.146f, 2.42f, 0f);
            }

            if (IsCount3 == false)
            {
                IsCount3 = true;
                Count = Count + 1;
            }
        }


        if (gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pimple4.GetComponent<BoxCollider>().bounds))
        {
            if (GameManager.Instance.Character == 0)
            {
                ScreenImage.SetActive(true);
                ScreenImage.transform.position = new Vector3(-2.93f, 0.63f, 0f);
            }

            if (GameManager.Instance.Character == 1)
            {
                ScreenimageBoy.SetActive(true);
                ScreenimageBoy.transform.position = new Vector3(-2.93f, 0.63f, 0f);
            }
            if (IsCount4 == false)
            {
                IsCount4 = true;
                Count = Count + 1;
            }
        }


        // This stays true on every later drag frame, so OnComplete is queued only while none is
        // pending; it sets isDragging 1.5 s later.
        if (Count >= 4 && !IsInvoking("OnComplete"))
        {
            Invoke("OnComplete", 1.5f);
        }
    }


    /// <summary>
    /// Restores the character's first child and hides the tool's first child. It then tweens the
    /// tool to rest over 0.2 s and calls onDone after the same 0.2 s.
    /// </summary>
    public void OnComplete()
    {
        IsDone = true;
        isDragging = true;

        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Charcaters.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(gameObject, new Vector3(2.36591f, -7.8795f, 0f), 0.2f);
        Invoke("onDone", 0.2f);
    }

    public void onDone()
    {
        baloonParticles.SetActive(true);
        Screen.SetActive(false);
        ScreenimageBoy.SetActive(false);
        ScreenImage.SetActive(false);
        // Slides to x = -5 over 0.8 s while the next button appears.
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", 0.8f, "easetype", iTween.EaseType.linear));
        NextButton.SetActive(true);
    }
}
