/*
 * Starts one iTween movement from inspector flags, choosing either an offset move or a move to
 * fixed world coordinates, run once or looping. Start and OnEnable check the mode flags in the
 * same order (MoveByFlag, MoveByFlagInLoop, MoveToFlagInLoop, MoveToFlag), so the first true one
 * wins; inside each mode freezYpos is checked before freezXpos. OnEnable can also first place the
 * object at a custom local position and, after the mode tween, add a fixed one-second move toward
 * the left or right. No state is kept between calls; every tween is built fresh from the current
 * fields and transform.
 */
using UnityEngine;

public class moveTo : MonoBehaviour 
{
    /// <summary>
    /// Local x used by OnEnable when setCustomStartingPosition is on; z is set to 0 there.
    /// </summary>
    public float CustomXPos;
    public float CustomYPos;
    /// <summary>
    /// Target x: an offset for the MoveBy modes and an absolute world x for the MoveTo modes.
    /// </summary>
    public float xPos;
    public float yPos;
    /// <summary>
    /// Duration in seconds of each leg; in the looping modes one there-and-back cycle takes twice
    /// this.
    /// </summary>
    public float time;
    public bool setCustomStartingPosition;
    /// <summary>
    /// Freezes y; if freezXpos is also true, this flag wins and only x moves.
    /// </summary>
    public bool freezYpos;
    public bool freezXpos;
    public bool MoveToFlag;
    public bool MoveByFlag;
    /// <summary>
    /// Checked apart from the mode flags and only in OnEnable, so it can add a second tween on top
    /// of a mode tween.
    /// </summary>
    public bool MoveOutOfScreen;
    public bool MoveOutOfScreenRight;
    /// <summary>
    /// The looping variants use pingPong, so the object runs to the end point and back without
    /// stopping.
    /// </summary>
    public bool MoveByFlagInLoop;
    public bool MoveToFlagInLoop;


    void Start()
    {
        

        // Highest-priority mode; any other mode flags set with it are ignored.
        if (MoveByFlag)
        {
            // MoveBy with y 0 moves along x only: an xPos of 3 from x = 1 ends at x = 4 while y
            // stays put.
            if (freezYpos)
            {
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y",0f,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                           ));
            }

            else if (freezXpos)
            {
                // The mirror case: the x offset is 0, so only y shifts by yPos.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                           "x", 0f,
                                                           "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                           ));
            }

            else 
            {
                // Both offsets apply: xPos 2 and yPos -1 from (0, 0) end at (2, -1).
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                              
                                                             "x",xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                            ));
            }
        }


        else if (MoveByFlagInLoop)
        {
            // Looping offset move: pingPong carries the object by xPos and back to its start, one
            // round trip every 2 × time seconds.
            if (freezYpos)
            {
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", 0f,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "loopType",iTween.LoopType.pingPong

                                                           ));
            }

            else if (freezXpos)
            {
                // Looping y-only offset: a yPos of 1.5 with time 0.75 rises 1.5 units and falls
                // back, taking 1.5 s per cycle.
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
                // Both axes loop: with xPos 2, yPos 1 and time 1, the object shuttles between its
                // start and start + (2, 1), one round trip every 2 s.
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
            // Absolute looping move; the frozen y is pinned to the current world y, read once when
            // the tween is built.
            if (freezYpos)
            {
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
                // Here x is pinned to the current world x and y travels to the absolute yPos.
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
                // Both axes absolute: the object ping-pongs between where it stands now and (xPos,
                // yPos).
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear,
                                                            "loopType", iTween.LoopType.pingPong
                                                           ));
            }
        }


        else if (MoveToFlag)
        {
            // Lowest-priority mode, reached only when the three flags above are false; a one-shot
            // move that stops at the target.
            if (freezYpos)
            {
                // An xPos of 4 from (1, 2) ends at (4, 2), because y is fed back as its own
                // current value.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                           "y", this.gameObject.transform.position.y,
                                                           "time", time,
                                                           "easeType", iTween.EaseType.linear
                                                           ));
            }

            else if (freezXpos)
            {
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", this.gameObject.transform.position.x,
                                                           "y", yPos,
                                                           "time", time,
                                                           "easeType", iTween.EaseType.linear
                                                           ));
            }

            else
            {
                // No loop type, so iTween runs it once and leaves the object at (xPos, yPos).
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear));
            }

        }
    }
    /// <summary>
    /// Runs every time the object becomes active, so re-enabling a moved object replays its
    /// movement from wherever it now stands.
    /// </summary>
    void OnEnable()
    {
        // Placing first matters: the MoveBy offsets and frozen-axis reads below start from this
        // custom position rather than from where the object was left.
        if (setCustomStartingPosition)
        {
            // Sets local, not world, coordinates, so under a parent the world position depends on
            // the parent's transform; z is reset to 0 each time.
            this.gameObject.transform.localPosition = new Vector3(CustomXPos,CustomYPos,0);

        }

        // Same mode selection as in Start, in the same priority order.
        if (MoveByFlag)
        {
            if (freezYpos)
            {
                // With time 0.5 and xPos -2, re-enabling at x = 3 moves the object to x = 1 in
                // half a second.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", 0f,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                           ));
            }

            else if (freezXpos)
            {
                // The x offset is 0 here, so only y moves by yPos from the re-enabled position.
                iTween.MoveBy(this.gameObject, iTween.Hash(

                                                            "x", 0f,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear
                                                           ));
            }

            else
            {
                // Both offsets add to the current position, so each enable shifts the object again
                // from wherever it was left, unless a custom start was just set.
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
            if (freezYpos)
            {
                // Loop and freeze rules match Start; only the starting point differs if the object
                // was moved or placed since then.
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
                // Two-axis loop as in Start; a fresh tween begins each time the object is
                // re-enabled.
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
            if (freezYpos)
            {
                // The pinned y is read after any custom placement above, so it equals the placed
                // world y.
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
                // x is pinned to the current world x; y loops to the absolute yPos and back.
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
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                             "x", xPos,
                                                             "y", yPos,
                                                             "time", time,
                                                             "easeType", iTween.EaseType.linear,
                                                             "loopType", iTween.LoopType.pingPong
                                                           ));
            }
        }

        else if (MoveToFlag)
        {
            if (freezYpos)
            {
                // One-shot absolute move: every enable sends the object to the same target, so
                // repeated enables end in the same spot.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                                "x", xPos,
                                                               "y", this.gameObject.transform.position.y,
                                                               "time", time,
                                                               "easeType", iTween.EaseType.linear
                                                           ));
            }

            else if (freezXpos)
            {
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                                 "x", this.gameObject.transform.position.x,
                                                                 "y", yPos,
                                                                 "time", time,
                                                                 "easeType", iTween.EaseType.linear
                                                           ));
            }

            else
            {
                // Lands on (xPos, yPos) and stays there.
                iTween.MoveTo(this.gameObject, iTween.Hash(

                                                            "x", xPos,
                                                            "y", yPos,
                                                            "time", time,
                                                            "easeType", iTween.EaseType.linear));
            }

        }

        // Not part of the else-if chain: this runs after any mode tween, so enabling with both a
        // mode flag and this flag issues two moves.
        if (MoveOutOfScreen)
        {
            // Fixed target x = -10 at the current y, always over 1 s regardless of time.
            iTween.MoveTo(this.gameObject, iTween.Hash(
                                                          "x", -10f,
                                                          "y", this.gameObject.transform.position.y,
                                                          "time", 1f,
                                                          "easeType", iTween.EaseType.linear));
        }

        // Also separate from the left move; with both flags set, both MoveTo calls are issued,
        // left first.
        if (MoveOutOfScreenRight)
        {
            // Fixed target x = 5, keeping y, in 1 s.
            iTween.MoveTo(this.gameObject, iTween.Hash(
                                                         "x", 5f,
                                                         "y", this.gameObject.transform.position.y,
                                                         "time", 1f,
                                                         "easeType", iTween.EaseType.linear));
        }
    }
}
