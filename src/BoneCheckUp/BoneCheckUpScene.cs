using UnityEngine;

/// <summary>
/// Holds the bone check-up scene's objects for BCUAnimationMethods and shows the tools of gpTools
/// one after another.
/// </summary>
public class BoneCheckUpScene : MonoBehaviour
{
    public GameObject gel;
    public GameObject picker;
    public GameObject gelBottle;
    public GameObject pickerDrag;
    public GameObject[] gpTools;
    public GameObject Balloons;
    public GameObject nextButton;
    int nextTool;

    /// <summary>
    /// Each call shows the next tool of gpTools in order; once all are shown it does nothing.
    /// </summary>
    public void callShowNextTool()
    {
        if (nextTool < gpTools.Length)
        {
            gpTools[nextTool].SetActive(true);
            nextTool++;
        }
    }
}
