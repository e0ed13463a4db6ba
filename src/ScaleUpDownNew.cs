/*
 * Starts one iTween scale animation chosen by inspector flags and can notify another object when a
 * one-shot scale ends. Start and OnEnable test the same flags in the same order, so the object
 * replays its animation each time it is re-enabled. startActivated keeps OnEnable idle until Start
 * has run, because Unity calls OnEnable before Start on first activation; without it, the first
 * activation would start two tweens.
 */
using UnityEngine;

public class ScaleUpDownNew : MonoBehaviour 

{

    public float xScale;
    public float yScale;
    public float time;
    public bool ScaleToFlag;
    /// <summary>
    /// Takes priority over the other modes; with callFuncOnEnd set it is skipped and a later flag
    /// decides.
    /// </summary>
    public bool ScaleByFlag;
    public bool ScaleToOnceFlag;
    /// <summary>
    /// Only affects the one-shot ScaleTo mode; no callback fires from either looping mode.
    /// </summary>
    public bool callFuncOnEnd;
    public string targetFunction;
    public GameObject targetObject;
    bool startActivated=false;
 
    void Start ()
    {
        if (ScaleByFlag && !callFuncOnEnd)
        {
            // ScaleBy multiplies the current scale: an xScale of 1.5 on a scale of 2 reaches 3,
            // and pingPong then swings between 2 and 3 every time seconds.
            iTween.ScaleBy(this.gameObject, iTween.Hash(

                                                         "x",xScale,
                                                         "y",yScale,
                                                         "time",time,
                                                         "easeType",iTween.EaseType.linear,
                                                        "loopType", iTween.LoopType.pingPong));
        }

        else if (ScaleToOnceFlag && !callFuncOnEnd)
        {
            // One-shot: scales to the absolute x and y values and stops, leaving z unchanged.
            iTween.ScaleTo(this.gameObject, iTween.Hash(

                                                            "x", xScale,
                                                            "y", yScale,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                         ));
        }

        else if (ScaleToOnceFlag && callFuncOnEnd)
        {
            // Same one-shot scale, but on completion iTween messages this object to run
            // CallTargetFunctionST.
            iTween.ScaleTo(this.gameObject, iTween.Hash(

                                                            "x", xScale,
                                                            "y", yScale,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                           "oncompletetarget",this.gameObject,
                                                          "oncomplete","CallTargetFunctionST"
                                                         ));
        }

        else if (ScaleToFlag)
        {
            // Reached only when none of the earlier branches match; with no flag set, no tween
            // starts.
            iTween.ScaleTo(this.gameObject, iTween.Hash(

                                                            "x", xScale,
                                                            "y", yScale,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                           "loopType", iTween.LoopType.pingPong));
        }

        // Set even when no flag matched, so every later enable runs the same selection.
        startActivated = true;
    }

    void OnEnable()
    {
        if (startActivated)
        {
            // Repeats Start's selection so a re-enabled object animates again from whatever scale
            // it has now.
            if (ScaleByFlag && !callFuncOnEnd)
            {
                iTween.ScaleBy(this.gameObject, iTween.Hash(

                                                             "x", xScale,
                                                             "y", yScale,
                                                             "time", time,
                                                             "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong));
            }


          else if(ScaleToOnceFlag && !callFuncOnEnd)
            {
                iTween.ScaleTo(this.gameObject, iTween.Hash(

                                                                "x", xScale,
                                                                "y", yScale,
                                                                "time", time,
                                                                "easeType", iTween.EaseType.linear
                                                             ));
            }

            else if (ScaleToOnceFlag && callFuncOnEnd)
            {
                iTween.ScaleTo(this.gameObject, iTween.Hash(

                                                                "x", xScale,
                                                                "y", yScale,
                                                                "time", time,
                                                                "easeType", iTween.EaseType.linear,
                                                               "oncompletetarget",this.gameObject,
                                                              "oncomplete","CallTargetFunctionST"
                                                             ));
            }

            else if (ScaleToFlag)
            {
                iTween.ScaleTo(this.gameObject, iTween.Hash(

                                                                "x", xScale,
                                                                "y", yScale,
                                                                "time", time,
                                                                "easeType", iTween.EaseType.linear,
                                                               "loopType", iTween.LoopType.pingPong));
            }
        }
    }


    void CallTargetFunctionST()
    {
        Debug.Log("CallingFunction");
        // targetFunction is sent by name with no argument; targetObject must be assigned, and
        // SendMessage by default logs an error if nothing on it has that method.
        targetObject.SendMessage(targetFunction);
    }

}
