/*
 * Runs a makeup screen in which category buttons show one panel of color buttons and each color
 * button picks one option within that category. On start it activates the character that matches
 * the GameManager choice and collects all tagged mask and collider objects. The reset helpers turn
 * these back on so that a newly chosen lipstick or eye shade is applied from scratch. Every
 * selector follows one pattern: deactivate every child of a container, then activate the child at
 * a fixed index. Child order in the scene hierarchy therefore decides what each button shows.
 * Lipstick and eye shade choices also pick the matching tool child and empty the shared progress
 * bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Makeupmain : MonoBehaviour {

    public GameObject Character1, Character2 , pbar;
    public GameObject EyeShadeMaskOBJ, FaceShades, EyeShadeColors, EyeShades, LipsColor, Lenses, ColorsBtns, LipsStickbtns, Liptool, Eyeshadetool;
    public GameObject[] Mask, Colliders,EyeShadeMask,EyeShadeColliders;

    void Start ()
    {
        // A Character value other than 0 or 1 activates neither character.
        if(GameManager.Instance.Character == 0)
        {
            Character1.SetActive(true);
        }
        if(GameManager.Instance.Character == 1)
        {
            Character2.SetActive(true);
        }


    // FindGameObjectsWithTag returns only active objects, so a mask or collider already inactive
    // at Start is left out of every later reset.
    Mask = GameObject.FindGameObjectsWithTag("Mask");
    Debug.Log(Mask.Length);
    Colliders = GameObject.FindGameObjectsWithTag("Collider");
    Debug.Log(Colliders.Length);

    EyeShadeMask = GameObject.FindGameObjectsWithTag("EyeShadeMask");
    Debug.Log(EyeShadeMask.Length);
    // The tag here is "EyeshadeCollider", spelled differently from the field name; scene objects
    // must use this exact tag to be found.
    EyeShadeColliders = GameObject.FindGameObjectsWithTag("EyeshadeCollider");
    Debug.Log(EyeShadeColliders.Length);
    }
    void Update ()
    {

    }

    public void nextButton ()
    {
        // This scene is loaded by name, while BackButton uses build index 3, which is the same
        // index BandageScene loads after the bandage step.
        SceneManager.LoadScene("FinalScene");
    }

    public void BackButton ()
    {
        SceneManager.LoadScene(3);
    }

    /// <summary>
    /// ColorsBtns children map to categories by index: 0 lenses, 1 eye shade, 2 lipstick, 3 face
    /// shade.
    /// </summary>
    public void EyeLenses ()
    {
        for (int i = 0; i < ColorsBtns.transform.childCount; i++)
        {
        ColorsBtns.transform.GetChild(i).gameObject.SetActive(false);
        }
        ColorsBtns.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// r, p, y, b and g show Lenses children 0 to 4 in that order; a container with fewer than five
    /// children makes the higher indices throw.
    /// </summary>
    public void r ()
    {
        for (int i = 0; i < Lenses.transform.childCount; i++)
        {
            Lenses.transform.GetChild(i).gameObject.SetActive(false);
        }
        Lenses.transform.GetChild(0).gameObject.SetActive(true);
    }
    public void p ()
    {
        for (int i = 0; i < Lenses.transform.childCount; i++)
        {
            Lenses.transform.GetChild(i).gameObject.SetActive(false);
        }
        Lenses.transform.GetChild(1).gameObject.SetActive(true);
    }
    public void y ()
    {
        for (int i = 0; i < Lenses.transform.childCount; i++)
        {
            Lenses.transform.GetChild(i).gameObject.SetActive(false);
        }
        Lenses.transform.GetChild(2).gameObject.SetActive(true);
    }
    public void b ()
    {
        for (int i = 0; i < Lenses.transform.childCount; i++)
        {
            Lenses.transform.GetChild(i).gameObject.SetActive(false);
        }
        Lenses.transform.GetChild(3).gameObject.SetActive(true);
    }
    public void g ()
    {
        for (int i = 0; i < Lenses.transform.childCount; i++)
        {
            Lenses.transform.GetChild(i).gameObject.SetActive(false);
        }
        Lenses.transform.GetChild(4).gameObject.SetActive(true);
    }


    public void FaceShade ()
    {
        for (int i = 0; i < ColorsBtns.transform.childCount; i++)
        {
            ColorsBtns.transform.GetChild(i).gameObject.SetActive(false);
        }
        ColorsBtns.transform.GetChild(3).gameObject.SetActive(true);
    }

    /// <summary>
    /// The shade buttons follow the same order as the lenses: red, purple, yellow, blue and green
    /// map to FaceShades children 0 to 4.
    /// </summary>
    public void redShade ()
    {
        for (int i = 0; i < FaceShades.transform.childCount; i++)
        {
            FaceShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        FaceShades.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void purpleShade ()
    {
        for (int i = 0; i < FaceShades.transform.childCount; i++)
        {
            FaceShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        FaceShades.transform.GetChild(1).gameObject.SetActive(true);
    }

    public void yellowShade ()
    {
        for (int i = 0; i < FaceShades.transform.childCount; i++)
        {
            FaceShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        FaceShades.transform.GetChild(2).gameObject.SetActive(true);
    }

    public void blueShade ()
    {
        for (int i = 0; i < FaceShades.transform.childCount; i++)
        {
            FaceShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        FaceShades.transform.GetChild(3).gameObject.SetActive(true);
    }

    public void greenShade ()
    {
        for (int i = 0; i < FaceShades.transform.childCount; i++)
        {
            FaceShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        FaceShades.transform.GetChild(4).gameObject.SetActive(true);
    }

    /// <summary>
    /// This brings back the lipstick masks and their colliders and empties the progress bar, so a
    /// new lipstick color starts with nothing applied.
    /// </summary>
    public void ResetThings ()
    {
        for (int i = 0; i < Mask.Length; i++)
        {
            Mask[i].gameObject.SetActive(true);
        }


        for (int i = 0; i < Colliders.Length; i++)
        {
            // Each object tagged Collider must carry a BoxCollider, otherwise GetComponent returns
            // null here and this line throws.
            Colliders[i].GetComponent<BoxCollider>().enabled = true; 
        }

        // Setting the first child's y scale to 0 collapses the bar's fill while keeping its width.
        pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1,0,1);

    } 

    public void lipStick ()
    {
        for (int i = 0; i < ColorsBtns.transform.childCount; i++)
        {
            ColorsBtns.transform.GetChild(i).gameObject.SetActive(false);
        }
        ColorsBtns.transform.GetChild(2).gameObject.SetActive(true);
        // Hiding the eye shade tool and its mask container leaves only the lip items interactive,
        // which is the reverse of what ResetshadeMask turns on.
        Eyeshadetool.SetActive(false);
        EyeShadeMaskOBJ.SetActive(false);
    }

    /// <summary>
    /// Each lipstick color uses LipsColor child n and Liptool child n + 1, for example red 0 and 1,
    /// pink 1 and 2, green 4 and 5.
    /// </summary>
    public void RedLipstick ()
    {
        for (int i = 0; i < LipsColor.transform.childCount; i++)
        {
            LipsColor.transform.GetChild(i).gameObject.SetActive(false);
        }
        LipsColor.transform.GetChild(0).gameObject.SetActive(true);
        Liptool.SetActive(true);

        // The loop starts at 1, so Liptool's child 0 stays in whatever state it has, and only the
        // color children are switched.
        for (int i = 1; i < Liptool.transform.childCount; i++)
        {
            Liptool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Liptool.transform.GetChild(1).gameObject.SetActive(true);
        // The reset runs after the tool switch, so masks removed with the previous color are
        // restored before the new one is applied.
        ResetThings ();
    }

    public void PinkLipstick ()
    {
        for (int i = 0; i < LipsColor.transform.childCount; i++)
        {
            LipsColor.transform.GetChild(i).gameObject.SetActive(false);
        }
        LipsColor.transform.GetChild(1).gameObject.SetActive(true);
        Liptool.SetActive(true);

        for (int i = 1; i < Liptool.transform.childCount; i++)
        {
            Liptool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Liptool.transform.GetChild(2).gameObject.SetActive(true);
        ResetThings();
    }

    public void yellowLipstick ()
    {
        for (int i = 0; i < LipsColor.transform.childCount; i++)
        {
            LipsColor.transform.GetChild(i).gameObject.SetActive(false);
        }
        LipsColor.transform.GetChild(2).gameObject.SetActive(true);
        Liptool.SetActive(true);

        for (int i = 1; i < Liptool.transform.childCount; i++)
        {
            Liptool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Liptool.transform.GetChild(3).gameObject.SetActive(true);
        ResetThings();
    }

    public void BlueLipstick ()
    {
        for (int i = 0; i < LipsColor.transform.childCount; i++)
        {
            LipsColor.transform.GetChild(i).gameObject.SetActive(false);
        }
        LipsColor.transform.GetChild(3).gameObject.SetActive(true);
        Liptool.SetActive(true);

        for (int i = 1; i < Liptool.transform.childCount; i++)
        {
            Liptool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Liptool.transform.GetChild(4).gameObject.SetActive(true);
        ResetThings();
    }

    public void greenLipstcik ()
    {
        for (int i = 0; i < LipsColor.transform.childCount; i++)
        {
            LipsColor.transform.GetChild(i).gameObject.SetActive(false);
        }
        LipsColor.transform.GetChild(4).gameObject.SetActive(true);
        Liptool.SetActive(true);

        for (int i = 1; i < Liptool.transform.childCount; i++)
        {
            Liptool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Liptool.transform.GetChild(5).gameObject.SetActive(true);
        ResetThings();
    }

    /// <summary>
    /// This opens the eye shade color panel, ColorsBtns child 1, without changing any tool.
    /// </summary>
    public void EyeShade ()
    {
        for (int i = 0; i < ColorsBtns.transform.childCount; i++)
        {
            ColorsBtns.transform.GetChild(i).gameObject.SetActive(false);
        }
        ColorsBtns.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Eye shades use the same offset as lipsticks: EyeShades child n and Eyeshadetool child n + 1,
    /// for example red 0 and 1, blue 3 and 4.
    /// </summary>
    public void RedEyeShade ()
    {
        for (int i = 0; i < EyeShades.transform.childCount; i++)
        {
            EyeShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        EyeShades.transform.GetChild(0).gameObject.SetActive(true);
        Eyeshadetool.SetActive(true);

        // As with Liptool, child 0 of Eyeshadetool is skipped and keeps its state.
        for (int i = 1; i < Eyeshadetool.transform.childCount; i++)
        {
            Eyeshadetool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Eyeshadetool.transform.GetChild(1).gameObject.SetActive(true);
        // ResetshadeMask, not ResetThings, is called here, so the lipstick masks keep their
        // current state while eye shade is being used.
        ResetshadeMask();
    }

    public void PurpleEyeShade ()
    {
        for (int i = 0; i < EyeShades.transform.childCount; i++)
        {
            EyeShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        EyeShades.transform.GetChild(1).gameObject.SetActive(true);
        Eyeshadetool.SetActive(true);

        for (int i = 1; i < Eyeshadetool.transform.childCount; i++)
        {
            Eyeshadetool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Eyeshadetool.transform.GetChild(2).gameObject.SetActive(true);
        ResetshadeMask();
    }

    public void YellowEyeShade ()
    {
        for (int i = 0; i < EyeShades.transform.childCount; i++)
        {
            EyeShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        EyeShades.transform.GetChild(2).gameObject.SetActive(true);
        Eyeshadetool.SetActive(true);

        for (int i = 1; i < Eyeshadetool.transform.childCount; i++)
        {
            Eyeshadetool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Eyeshadetool.transform.GetChild(3).gameObject.SetActive(true);
        ResetshadeMask();
    }

    public void BlueEyeShade ()
    {
        for (int i = 0; i < EyeShades.transform.childCount; i++)
        {
            EyeShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        EyeShades.transform.GetChild(3).gameObject.SetActive(true);
        Eyeshadetool.SetActive(true);

        for (int i = 1; i < Eyeshadetool.transform.childCount; i++)
        {
            Eyeshadetool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Eyeshadetool.transform.GetChild(4).gameObject.SetActive(true);
        ResetshadeMask();
    }

    public void GreenEyeShade ()
    {
        for (int i = 0; i < EyeShades.transform.childCount; i++)
        {
            EyeShades.transform.GetChild(i).gameObject.SetActive(false);
        }
        EyeShades.transform.GetChild(4).gameObject.SetActive(true);
        Eyeshadetool.SetActive(true);

        for (int i = 1; i < Eyeshadetool.transform.childCount; i++)
        {
            Eyeshadetool.transform.GetChild(i).gameObject.SetActive(false);
        }
        Eyeshadetool.transform.GetChild(5).gameObject.SetActive(true);
        ResetshadeMask();
    }

    /// <summary>
    /// This restores every eye shade mask and its collider, empties the shared bar, hides the lip
    /// tool and shows the eye shade mask container, which undoes what lipStick turned off.
    /// </summary>
    public void ResetshadeMask()
    {
        /////////////////for EyeShade//////////////////////

        for (int i = 0; i < EyeShadeMask.Length; i++)
        {
            EyeShadeMask[i].gameObject.SetActive(true);
        }


        for (int i = 0; i < EyeShadeColliders.Length; i++)
        {
            // As in ResetThings, each object tagged EyeshadeCollider must have a BoxCollider for
            // this line not to throw.
            EyeShadeColliders[i].GetComponent<BoxCollider>().enabled = true;
        }

          // The same progress bar serves both lipstick and eye shade, so switching to either one
          // resets progress made with the other.
          pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
        Liptool.SetActive(false);
        EyeShadeMaskOBJ.SetActive(true);
    }
}
