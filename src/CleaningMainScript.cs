/*
 * Runs the tattoo scene's buttons. Scene buttons log through DMAD and load scenes by build index.
 * DesignTattoo brings in the tattoo grid for the current character and fills the Mask and
 * Colliders arrays by tag. Each GirlTattoo or BoyTattoo handler hides every child of its
 * container, shows one child, and then calls ResetThings. ResetThings re-shows the masks,
 * re-enables the colliders and slides the tattoo machine back in, so it relies on DesignTattoo
 * having filled those arrays first. CameraBtn swaps the editing interface for the frame view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class CleaningMainScript : MonoBehaviour
{
    public GameObject NextCustButton;
    public GameObject NextBodyButton;
    public GameObject Loading;
    public GameObject StarPart;
    public GameObject PBar;

    public GameObject BackBtn;
    public GameObject TattooMachine;
    public GameObject MaskOBJ;
    public GameObject GridBg;

    public GameObject GirlTattooGrid;
    public GameObject BoyTattooGrid;
    public GameObject CameraButton;
    public GameObject frame;
    /// <summary>
    /// DesignTattoo replaces any inspector contents with the objects tagged "Mask" that are active
    /// at that moment. ResetThings reactivates every entry.
    /// </summary>
    public GameObject[] Mask;
    /// <summary>
    /// DesignTattoo refills this from objects tagged "Collider". ResetThings reads a BoxCollider
    /// from each entry, so every entry needs one.
    /// </summary>
    public GameObject[] Colliders;
    public GameObject GirlTattoos;
    public GameObject BoyTattoos;

 
    public GameObject Button;
    public GameObject Table;
    public GameObject Characters;

    public int count;

    void Start()
    {
        DMAD.Instance.LogScreen("Cleaning And Tattoo Making Scene");
    }


    /// <summary>
    /// ResetThings calls this by string name one second after showing StarPart, so the star effect
    /// stays up for about a second. Renaming the method silently breaks that call.
    /// </summary>
    public void ClosePart()
    {
        StarPart.SetActive(false);
    }

    /// <summary>
    /// Puts the scene back to the start of a tattoo after a design is picked. It reactivates every
    /// mask and re-enables every collider in the arrays, hides the camera button, and moves the
    /// machine to x = -1.43 over 0.7 s with y and z left as they are. It also empties the progress
    /// bar.
    /// </summary>
    public void ResetThings()
    {

        StarPart.SetActive(true);
        Invoke("ClosePart", 1);
        CameraButton.SetActive(false);
        for (int i = 0; i < Mask.Length; i++)
        {
            Mask[i].gameObject.SetActive(true);
        }

        for (int j = 0; j < Colliders.Length; j++)
        {
            Colliders[j].GetComponent<BoxCollider>().enabled = true;
        }
        TattooMachine.SetActive(true);
        iTween.MoveTo(TattooMachine, iTween.Hash("x", -1.43f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        // A y-scale of 0 collapses PBar's first child to nothing while keeping x and z at 1, which
        // leaves the bar visibly empty.
        PBar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
    }

    public void NextCustomer()
    {
        DMAD.Instance.LogScreen("Next Customer Button Clicked");
        // Build index 1. NextTattoo and BackButton both load build index 2 and differ only in that
        // NextTattoo logs.
        SceneManager.LoadScene(1);
    }

    public void NextTattoo()
    {
        DMAD.Instance.LogScreen("Next Tattoo Button Clicked");
        SceneManager.LoadScene(2);
    }

    public void BackButton()
    {
        SceneManager.LoadScene(2);
    }

    void Update()
    {
        
    }

    public void Home()
    {
        // Build index 0.
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Hides the grid background, machine, both grids, camera button, next-customer button and back
    /// button. It shows Loading, the frame and the next-body button, and sets
    /// GameManager.Instance.Cp to true.
    /// </summary>
    public void CameraBtn()
    {
        GameManager.Instance.Cp = true;
        Loading.SetActive(true);
        GridBg.SetActive(false);
        TattooMachine.SetActive(false);
        GirlTattooGrid.SetActive(false);
        BoyTattooGrid.SetActive(false);
        CameraButton.SetActive(false);
        frame.SetActive(true);
        NextCustButton.SetActive(false);
        NextBodyButton.SetActive(true);
        BackBtn.SetActive(false);
    }

    public void DesignTattoo()
    {
        GridBg.SetActive(true);
        Table.SetActive(false);
        Button.SetActive(false);
        // MaskOBJ is activated before the tag search because FindGameObjectsWithTag returns only
        // active objects. Reversing the two lines would leave out masks that are inactive under
        // it.
        MaskOBJ.SetActive(true);
        Mask = GameObject.FindGameObjectsWithTag("Mask");
        Debug.Log(Mask.Length);

        // Character 1 (Hans) gets the boy grid and any other value the girl grid; the chosen grid
        // is shown and slid in.
        GameObject tattooGrid = GameManager.Instance.Character == 1 ? BoyTattooGrid : GirlTattooGrid;
        tattooGrid.SetActive(true);
        // Only x is tweened, to -2.21 over 0.7 s, so the grid keeps its y and z.
        iTween.MoveTo(tattooGrid, iTween.Hash("x", -2.21f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        // The search runs after the grid is activated, so tagged objects inside the active grid
        // are included.
        Colliders = GameObject.FindGameObjectsWithTag("Collider");
        Debug.Log(Colliders.Length);
    }

    /// <summary>
    /// GirlTattooN shows child N of GirlTattoos, for N from 0 to 11. GirlTattoo3, for example,
    /// hides all children and then turns on child 3. If the container has fewer than N + 1
    /// children, GetChild throws before ResetThings runs.
    /// </summary>
    public void GirlTattoo0()
    {
        for (int i = 0; i< GirlTattoos.transform.childCount;i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(0).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo1()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(1).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo2()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(2).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo3()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(3).gameObject.SetActive(true);
        ResetThings();
    }


    public void GirlTattoo4()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(4).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo5()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(5).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo6()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(6).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo7()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(7).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo8()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(8).gameObject.SetActive(true);
        ResetThings();
    }

    public void GirlTattoo9()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(9).gameObject.SetActive(true);
        ResetThings();
    }
    public void GirlTattoo10()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        GirlTattoos.transform.GetChild(10).gameObject.SetActive(true);
        ResetThings();
    }
    public void GirlTattoo11()
    {
        for (int i = 0; i < GirlTattoos.transform.childCount; i++)
        {
            GirlTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        // This is the highest girl index, so GirlTattoos needs at least 12 children.
        GirlTattoos.transform.GetChild(11).gameObject.SetActive(true);
        ResetThings();
    }

    /// <summary>
    /// The boy numbering starts at 1, so BoyTattooN shows child N - 1. BoyTattoo1 turns on child 0,
    /// and BoyTattoo12 turns on child 11.
    /// </summary>
    public void BoyTattoo1()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(0).gameObject.SetActive(true);
        ResetThings();
    }
    public void BoyTattoo2()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(1).gameObject.SetActive(true);
        ResetThings();
    }
    public void BoyTattoo3()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(2).gameObject.SetActive(true);
        ResetThings();
    }

    public void BoyTattoo4()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(3).gameObject.SetActive(true);
        ResetThings();
    }

    public void BoyTattoo5()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(4).gameObject.SetActive(true);
        ResetThings();
    }

    public void BoyTattoo6()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(5).gameObject.SetActive(true);
        ResetThings();
    }

    public void BoyTattoo7()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(6).gameObject.SetActive(true);
        ResetThings();
    }
    public void BoyTattoo8()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(7).gameObject.SetActive(true);
        ResetThings();
    }

    public void BoyTattoo9()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(8).gameObject.SetActive(true);
        ResetThings();
    }
  
    public void BoyTattoo10()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(9).gameObject.SetActive(true);
        ResetThings();
    }
    public void BoyTattoo11()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BoyTattoos.transform.GetChild(10).gameObject.SetActive(true);
        ResetThings();
    }
    public void BoyTattoo12()
    {
        for (int i = 0; i < BoyTattoos.transform.childCount; i++)
        {
            BoyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        // BoyTattoo12 reaches child 11, so BoyTattoos needs at least 12 children.
        BoyTattoos.transform.GetChild(11).gameObject.SetActive(true);
        ResetThings();
    }


}
