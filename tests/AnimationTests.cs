/*
 * Runs the game's animation scripts through the test host and checks scale, position, angle, alpha
 * and zoom at chosen times. Each test builds objects with the World helpers, advances simulated
 * time with Host.Run and Host.Frame, and reads the result at turning points or ends. Tweened
 * values come from the iTween stub, which moves each set axis linearly from start to end, so a
 * value part-way through is the elapsed share of the duration.
 */
using UnityEngine;
using Xunit;

public class AnimationTests : World
{
    [Fact]
    public void PingPongTweensSwingToTheirTargetAndBack()
    {
        GameObject pimple = Make("Pimple", 0, 0, null, typeof(PimpleScale));
        GameObject popper = Make("Popper", 0, 0, null, typeof(PimplePoperScale));
        GameObject hint = Make("Hint", 0, 0, null, typeof(ScaleUpdown));
        GameObject wheel = Make("Wheel", 0, 0, null, typeof(RotationItween));
        Host.Run(0.5f);
        Host.Frame();
        // Each script is read at a turning point. The pimple peaks at 1.4 and is back at 1 half a
        // second later. The wheel is at 90° after half a second and 180° after one, so it turns
        // 180° a second, and it is back at 0° after two.
        Near(1.4f, pimple.transform.localScale.x);
        Near(0.7f, popper.transform.localScale.y);
        Near(0.8f, hint.transform.localScale.x);
        Near(90f, wheel.transform.eulerAngles.z, 1f);
        Host.Run(0.5f);
        Near(1f, pimple.transform.localScale.x);
        Near(180f, wheel.transform.eulerAngles.z, 1f);
        Host.Run(1f);
        Near(1f, popper.transform.localScale.y);
        Near(0f, wheel.transform.eulerAngles.z, 1f);
    }

    [Fact]
    public void DropsLoopFromTheStartAndBalloonsRiseOnce()
    {
        GameObject drop = Make("Drop", 0, 2, null, typeof(WaterDrops));
        GameObject slowDrop = Make("SlowDrop", 0, 2, null, typeof(WaterDrops1));
        GameObject balloon = Make("Balloon", 0, -5, null, typeof(BaloonParticle));
        Host.Run(0.35f);
        // 1.05 s is three times 0.35 s, so the drop is expected at the same point of its fall
        // again instead of having drifted further down.
        Near(1.75f, drop.transform.position.y);
        Host.Run(0.7f);
        Near(1.75f, drop.transform.position.y);
        Assert.True(slowDrop.transform.position.y > 1.9f);
        Host.Run(0.5f);
        // By 1.55 s the balloon has risen from -5 to 16.8. Its one tween has ended, and the iTween
        // stub destroys a non-looping tween at its end, so no iTween component is found.
        Near(16.8f, balloon.transform.position.y, 0.001f);
        Assert.Null(balloon.GetComponent<iTween>());
    }

    [Fact]
    public void WobbleChainsItsTwoTurnsForever()
    {
        GameObject wobble = Make("Wobble", 0, 0, null, typeof(ItweenEffect));
        Host.Run(0.5f);
        Host.Frame();
        // The two chained turns alternate: -8° after about half a second, 8° after another half,
        // then -8° again. The chain restarts instead of stopping after its second turn.
        Near(-8f, wobble.transform.eulerAngles.z, 1f);
        Host.Run(0.5f);
        Near(8f, wobble.transform.eulerAngles.z, 1f);
        Host.Run(0.5f);
        Near(-8f, wobble.transform.eulerAngles.z, 1f);
    }

    [Fact]
    public void ScissorsSwapRenderersEveryFifthOfASecond()
    {
        GameObject scissors = Make("Scissors", 0, 0, null, typeof(MeshRenderer), typeof(ScissorAnim));
        GameObject closed = Make("Closed", 0, 0, scissors, typeof(MeshRenderer));
        Host.Frame();
        Assert.True(On<MeshRenderer>(scissors) && !On<MeshRenderer>(closed));
        Host.Run(0.2f);
        Assert.True(!On<MeshRenderer>(scissors) && On<MeshRenderer>(closed));
        Host.Run(0.2f);
        Assert.True(On<MeshRenderer>(scissors) && !On<MeshRenderer>(closed));
    }

    [Fact]
    public void FadeinOutFadesDownThenUp()
    {
        GameObject glow = Make("Glow", 0, 0, null, typeof(tk2dSprite), typeof(FadeinOut));
        Host.Run(0.5f);
        Near(0.7f, Alpha(glow));
        Host.Run(1.4f);
        Assert.InRange(Alpha(glow), 0.05f, 0.25f);
    }

    [Fact]
    public void MoveToMovesOrMovesByItsFlagsAndKeepsFrozenAxes()
    {
        GameObject parent = Make("Parent", 5, 0);
        // All six movers start at (1, 3) with the same target (2, -1) and time of 1 s, under a
        // parent at x = 5; only the flags set below differ.
        moveTo[] movers = new moveTo[6];
        for (int i = 0; i < movers.Length; i++)
        {
            movers[i] = Hidden("Mover" + i, 1, 3, parent).AddComponent<moveTo>();
            movers[i].xPos = 2;
            movers[i].yPos = -1;
            movers[i].time = 1;
        }
        movers[0].MoveToFlag = true;
        movers[1].MoveByFlag = movers[1].freezYpos = true;
        movers[2].MoveToFlagInLoop = movers[2].freezXpos = true;
        movers[3].MoveByFlagInLoop = movers[3].freezXpos = true;
        movers[4].setCustomStartingPosition = true;
        movers[4].CustomXPos = 1;
        movers[4].CustomYPos = 2;
        movers[5].MoveOutOfScreen = true;
        foreach (moveTo m in movers)
            m.gameObject.SetActive(true);
        Host.Run(1f);
        Host.Frame();
        // Worked ends: MoveTo reaches (2, -1). MoveBy with y frozen adds 2 to x, giving (3, 3).
        // The looping MoveTo with x frozen reaches y = -1. The looping MoveBy with x frozen moves
        // y by -1, to 2. The custom start (1, 2) reads as (6, 2), which matches an offset by the
        // parent's x of 5.
        NearAt(movers[0].gameObject, 2, -1);
        NearAt(movers[1].gameObject, 3, 3);
        NearAt(movers[2].gameObject, 1, -1);
        NearAt(movers[3].gameObject, 1, 2);
        NearAt(movers[4].gameObject, 6, 2);
        NearAt(movers[5].gameObject, -10, 3);
        Host.Run(1f);
        // A further second brings both looping movers back to (1, 3), so their loops swing back
        // rather than restart.
        NearAt(movers[2].gameObject, 1, 3);
        NearAt(movers[3].gameObject, 1, 3);
    }

    /// <summary>
    /// Gives a BoneCheckUpScene two hidden tools, so each callShowNextTool message it receives can
    /// be seen showing the next one.
    /// </summary>
    static BoneCheckUpScene Receiver()
    {
        BoneCheckUpScene scene = Make("Receiver").AddComponent<BoneCheckUpScene>();
        scene.gpTools = new[] { Hidden("Tool0"), Hidden("Tool1") };
        return scene;
    }

    [Fact]
    public void MoveToNewCallsTheTargetAtTheEndAndMovesOffScreenOnEnable()
    {
        BoneCheckUpScene receiver = Receiver();
        moveToNew[] movers = new moveToNew[8];
        for (int i = 0; i < movers.Length; i++)
        {
            movers[i] = Hidden("Mover" + i, 1, 3).AddComponent<moveToNew>();
            movers[i].xPos = 2;
            movers[i].yPos = -1;
            movers[i].time = 1;
        }
        movers[0].MoveToFlag = movers[0].callFuncOnEnd = true;
        movers[0].targetObject = receiver.gameObject;
        movers[0].targetFunction = "callShowNextTool";
        movers[1].MoveByFlag = movers[1].freezXpos = true;
        movers[2].MoveOutOfScreenRight = true;
        movers[3].MoveByFlag = movers[3].freezYpos = true;
        movers[4].MoveByFlagInLoop = movers[4].freezYpos = true;
        movers[5].MoveByFlagInLoop = movers[5].freezXpos = true;
        movers[6].MoveByFlag = movers[6].callFuncOnEnd = movers[6].freezYpos = true;
        movers[7].MoveByFlag = movers[7].callFuncOnEnd = movers[7].freezXpos = true;
        // Movers 6 and 7 report to a second receiver, so only mover 0 can change the first
        // receiver's tools.
        movers[6].targetObject = movers[7].targetObject = Receiver().gameObject;
        movers[6].targetFunction = movers[7].targetFunction = "callShowNextTool";
        foreach (moveToNew m in movers)
            m.gameObject.SetActive(true);
        // At 0.9 s mover 0 has not ended, so the first tool is still hidden. By 1.1 s its end has
        // shown the first tool, and only that one.
        Host.Run(0.9f);
        Assert.False(receiver.gpTools[0].activeSelf);
        Host.Run(0.2f);
        NearAt(movers[0].gameObject, 2, -1);
        Assert.True(receiver.gpTools[0].activeSelf);
        Assert.False(receiver.gpTools[1].activeSelf);
        // MoveBy applies the offset only on unfrozen axes. With x frozen, y goes 3 - 1 = 2; with y
        // frozen, x goes 1 + 2 = 3. Looping movers are checked only on their frozen axis.
        NearAt(movers[1].gameObject, 1, 2);
        NearAt(movers[2].gameObject, 5, 3);
        NearAt(movers[3].gameObject, 3, 3);
        Near(3f, movers[4].transform.position.y);
        Near(1f, movers[5].transform.position.x);
        NearAt(movers[6].gameObject, 3, 3);
        NearAt(movers[7].gameObject, 1, 2);
    }

    [Fact]
    public void ScaleUpDownNewScalesOnceOrPingPongsAndRestartsOnEnable()
    {
        BoneCheckUpScene receiver = Receiver();
        ScaleUpDownNew[] scalers = new ScaleUpDownNew[3];
        for (int i = 0; i < scalers.Length; i++)
        {
            scalers[i] = Make("Scaler" + i).AddComponent<ScaleUpDownNew>();
            scalers[i].xScale = scalers[i].yScale = 2;
            scalers[i].time = 1;
        }
        scalers[0].ScaleToOnceFlag = scalers[0].callFuncOnEnd = true;
        scalers[0].targetObject = receiver.gameObject;
        scalers[0].targetFunction = "callShowNextTool";
        scalers[1].ScaleByFlag = true;
        scalers[2].ScaleToFlag = true;
        Host.Run(1f);
        Host.Frame();
        foreach (ScaleUpDownNew s in scalers)
            Near(2f, s.transform.localScale.x);
        Assert.True(receiver.gpTools[0].activeSelf);
        Host.Run(1f);
        Near(2f, scalers[0].transform.localScale.x);
        Near(1f, scalers[1].transform.localScale.y);
        Near(1f, scalers[2].transform.localScale.y);

        // Resetting the scale and toggling the object off and on restarts the once-only scaler.
        // Its second end shows the receiver's next tool.
        scalers[0].transform.localScale = Vector3.one;
        scalers[0].gameObject.SetActive(false);
        scalers[0].gameObject.SetActive(true);
        Host.Run(1.05f);
        Near(2f, scalers[0].transform.localScale.x);
        Assert.True(receiver.gpTools[1].activeSelf);
    }

    [Fact]
    public void ZoomCameraZoomsInPastTheMaximumAndBackOut()
    {
        ZoomCamera zoom = Make("Camera2D", 0, 0, null, typeof(tk2dCamera)).AddComponent<ZoomCamera>();
        zoom.maxZoom = 1.5f;
        zoom.zooming_Rate = 0.25f;
        zoom.Zooming = Zoom.zoomIn;
        tk2dCamera camera = zoom.GetComponent<tk2dCamera>();
        Host.Frame();
        Assert.Equal(1.25f, camera.ZoomFactor);
        Host.Run(0.5f);
        // From the tk2dCamera stub's default ZoomFactor of 1, each step adds 0.25: 1.25 after one
        // frame, then 1.5, then 1.75, the first value past maxZoom 1.5, where zooming in stops.
        // Zooming out then returns to 1.
        Assert.Equal(1.75f, camera.ZoomFactor);
        zoom.Zooming = Zoom.zoomOut;
        Host.Run(0.5f);
        Assert.Equal(1f, camera.ZoomFactor);
    }
}
