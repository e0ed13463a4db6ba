/*
 * Moves the object with iTween as a one-shot or looping move chosen by inspector flags, and can
 * message another object when a one-shot move ends. Only Start runs the main modes, in the order
 * MoveByFlag, MoveByFlagInLoop, MoveToFlagInLoop, MoveToFlag, then the callback versions of
 * MoveByFlag and MoveToFlag. OnEnable only applies the custom start position and the off-screen
 * moves. Re-enabling the object therefore replays an off-screen move but never a main mode; both
 * paths end in CallTargetFunctionMT when a callback variant runs.
 */
using UnityEngine;

public class moveToNew : MonoBehaviour
{
    /// <summary>
    /// Local x for the custom start; OnEnable sets z to 1 with it.
    /// </summary>
    public float CustomXPos;
    public float CustomYPos;
    /// <summary>
    /// Offset for the MoveBy modes, absolute world x for the MoveTo modes.
    /// </summary>
    public float xPos;
    public float yPos;
    /// <summary>
    /// Seconds per leg of the main modes; the off-screen moves always take 1 s.
    /// </summary>
    public float time;
    public bool setCustomStartingPosition;
    /// <summary>
    /// When both freeze flags are true, freezYpos wins and only x moves.
    /// </summary>
    public bool freezYpos;
    public bool freezXpos;
    public bool MoveToFlag;
    public bool MoveByFlag;
    /// <summary>
    /// Ignored by Start; only OnEnable reads it.
    /// </summary>
    public bool MoveOutOfScreen;
    public bool MoveOutOfScreenRight;
    /// <summary>
    /// The looping branches pass no oncomplete, so they never send the callback, even with
    /// callFuncOnEnd on.
    /// </summary>
    public bool MoveByFlagInLoop;
    public bool MoveToFlagInLoop;
    /// <summary>
    /// Switches MoveByFlag, MoveToFlag and the off-screen moves to their callback versions, which
    /// end by calling CallTargetFunctionMT.
    /// </summary>
    public bool callFuncOnEnd;
    /// <summary>
    /// Method name sent to targetObject by SendMessage; it is called with no argument.
    /// </summary>
    public string targetFunction;
    /// <summary>
    /// Receiver of the completion message; used only when a callback branch runs.
    /// </summary>
    public GameObject targetObject;


    void Start()
    {


        // Plain offset move, chosen only without the callback; with callFuncOnEnd on, control
        // falls through to the later branches.
        if (MoveByFlag && !callFuncOnEnd)
        {
            if (freezYpos)
            {
                // The y offset is 0: an xPos of 3 from x = 1 ends at x = 4, with y unchanged.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", 0f,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                           ));
            }

            else if (freezXpos)
            {
                // Only y shifts, by yPos.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                           "x", 0f,
                                                           "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                           ));
            }

            else
            {
                // Both offsets add to the start: (0, 0) with xPos 2 and yPos -1 ends at (2, -1).
                iTween.MoveBy(this.gameObject, iTween.Hash(


                                                             "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                            ));
            }
        }


        else if (MoveByFlagInLoop)
        {
            // Looping offset move, tried before the callback branches: with MoveByFlag,
            // callFuncOnEnd and this flag all true, this loop runs and no callback is ever sent.
            if (freezYpos)
            {
                // Loops along x only: xPos 2 with time 1 moves 2 units out and back every 2 s.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", 0f,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong

                                                           ));
            }

            else if (freezXpos)
            {
                // Loops along y only by yPos, with an x offset of 0.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                             "x", 0f,
                                                             "y", yPos,
                                                             "time", time,
                                                             "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong

                                                           ));
            }


            else
            {
                // Runs between the start and start + (xPos, yPos), one round trip every 2 × time
                // seconds.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                             "x", xPos,
                                                             "y", yPos,
                                                             "time", time,
                                                             "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong
                                                           ));
            }
        }


        else if (MoveToFlagInLoop)
        {
            // The frozen y is the current world y, read when the tween is built.
            if (freezYpos)
            {
                // Loops to the absolute x, with y held at its value when Start ran.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                             "x", xPos,
                                                             "y", this.gameObject.transform.position.y,
                                                             "time", time,
                                                             "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong

                                                           ));
            }

            else if (freezXpos)
            {
                // x is pinned to the current world x, and y loops to the absolute yPos.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                             "x", this.gameObject.transform.position.x,
                                                             "y", yPos,
                                                             "time", time,
                                                             "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong

                                                           ));
            }

            else
            {
                // Ping-pongs between the current position and the absolute point (xPos, yPos).
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong
                                                           ));
            }
        }


        else if (MoveToFlag && !callFuncOnEnd)
        {
            // One-shot absolute move without a callback; an xPos of 4 from (1, 2) with y frozen
            // ends at (4, 2).
            if (freezYpos)
            {
                // y is fed back as its own current value, so only x travels.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                           "y", this.gameObject.transform.position.y,
                                                           "time", time,
                                                           "easeType", iTween.EaseType.linear
                                                           ));
            }

            else if (freezXpos)
            {
                // x is fed back as its current value, so only y travels to yPos.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", this.gameObject.transform.position.x,
                                                           "y", yPos,
                                                           "time", time,
                                                           "easeType", iTween.EaseType.linear
                                                           ));
            }

            else
            {
                // No loop type and no callback: runs once and leaves the object at (xPos, yPos).
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear));
            }

        }

        else if (MoveByFlag && callFuncOnEnd)
        {
            // Reached only when MoveByFlag and callFuncOnEnd are set and both looping flags are
            // false; the same offsets as above, plus a completion message.
            if (freezYpos)
            {
                // oncompletetarget is this object, so iTween calls CallTargetFunctionMT here,
                // which forwards the call to targetObject.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", 0f,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "oncompletetarget",this.gameObject,
                                                            "oncomplete","CallTargetFunctionMT"
                                                           ));
            }

            else if (freezXpos)
            {
                // Callback variant moving only along y by yPos.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", 0f,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "oncompletetarget", this.gameObject,
                                                            "oncomplete", "CallTargetFunctionMT"
                                                           ));
            }

            else
            {
                // Both axes are offset; targetObject is messaged once when the move ends.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "oncompletetarget", this.gameObject,
                                                            "oncomplete", "CallTargetFunctionMT"
                                                            ));
            }
        }

        else if (MoveToFlag && callFuncOnEnd)
        {
            // Last option in Start; when no mode flag is set, Start starts no tween.
            if (freezYpos)
            {
                // Only x moves to xPos; the callback fires on arrival.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                                "x", xPos,
                                                               "y", this.gameObject.transform.position.y,
                                                               "time", time,
                                                               "easeType", iTween.EaseType.linear,
                                                                "oncompletetarget", this.gameObject,
                                                                "oncomplete", "CallTargetFunctionMT"
                                                           ));
            }

            else if (freezXpos)
            {
                // Only y moves to yPos; the callback fires on arrival.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                                 "x", this.gameObject.transform.position.x,
                                                                 "y", yPos,
                                                                 "time", time,
                                                                 "easeType", iTween.EaseType.linear,
                                                                 "oncompletetarget", this.gameObject,
                                                                "oncomplete", "CallTargetFunctionMT"
                                                           ));
            }

            else
            {
                // With time 2, targetFunction fires about 2 s after the start, once the object
                // reaches (xPos, yPos).
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "oncompletetarget", this.gameObject,
                                                                "oncomplete", "CallTargetFunctionMT"
                                                           ));
            }

        }
    }
    /// <summary>
    /// Runs on each activation, including the first, but only for placement and the off-screen
    /// moves.
    /// </summary>
    void OnEnable()
    {
        if (setCustomStartingPosition)
        {
            // Local position with z 1; it is set before the off-screen moves, so the y they keep
            // comes from this placement.
            this.gameObject.transform.localPosition = new Vector3(CustomXPos, CustomYPos, 1);

        }

        // The four off-screen branches form one else-if chain: left beats right, and callFuncOnEnd
        // picks the callback version.
        if (MoveOutOfScreen && !callFuncOnEnd)
        {
            // Fixed target x = -10 at the current y over 1 s, ignoring time.
            iTween.MoveTo(this.gameObject, iTween.Hash(
                                                          "x", -10f,
                                                          "y", this.gameObject.transform.position.y,
                                                          "time", 1f,
                                                          "easeType", iTween.EaseType.linear));
        }

       else if (MoveOutOfScreenRight && !callFuncOnEnd)
        {
            // Fixed target x = 5 at the current y.
            iTween.MoveTo(this.gameObject, iTween.Hash(
                                                         "x", 5f,
                                                         "y", this.gameObject.transform.position.y,
                                                         "time", 1f,
                                                         "easeType", iTween.EaseType.linear));
        }

       else if (MoveOutOfScreen && callFuncOnEnd)
        {
            // Left move whose end calls CallTargetFunctionMT, so targetObject is messaged about 1
            // s after each enable.
            iTween.MoveTo(this.gameObject, iTween.Hash(
                                                          "x", -10f,
                                                          "y", this.gameObject.transform.position.y,
                                                          "time", 1f,
                                                          "easeType", iTween.EaseType.linear,
                                                          "oncompletetarget", this.gameObject,
                                                          "oncomplete", "CallTargetFunctionMT"
                                                          ));
        }

        else if (MoveOutOfScreenRight && callFuncOnEnd)
        {
            // Right-side counterpart, also messaging targetObject when it arrives.
            iTween.MoveTo(this.gameObject, iTween.Hash(
                                                         "x", 5f,
                                                         "y", this.gameObject.transform.position.y,
                                                         "time", 1f,
                                                         "easeType", iTween.EaseType.linear,
                                                         "oncompletetarget", this.gameObject,
                                                          "oncomplete", "CallTargetFunctionMT"
                                                          ));
        }
    }

    /// <summary>
    /// Public and named in the oncomplete entries; targetObject must be assigned, and SendMessage
    /// by default logs an error if nothing on it has targetFunction.
    /// </summary>
    public void CallTargetFunctionMT()
    {
        targetObject.SendMessage(targetFunction);
    }
}
