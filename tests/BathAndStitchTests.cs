/*
 * Plays the bath, stitch and paint tools through press, drag and release on the test host, and
 * checks what each shows, hides, unlocks or destroys once its work is done. Tools come from World
 * helpers and are wired to objects the tests make. Most tests first check that an early release
 * sends the tool back to its rest point, then drop it on its target and wait out the work with
 * Host.Run. Progress bars are built by Bar here, with the fill held as the y scale of the bar's
 * one child.
 */
using System;
using UnityEngine;
using Xunit;

public class BathAndStitchTests : World
{
    /// <summary>A parent at (x, y) with n sprites around it, each with a collider and the given alpha.</summary>
    static GameObject Sprites(string name, float x, float y, int n, float alpha)
    {
        // With n = 3 the children sit at x = -0.3, -0.1 and 0.1 around the parent; with n = 4 a
        // fourth sits at 0.3. Boxes 0.2 wide, spaced 0.2 apart, touch edge to edge without
        // overlapping.
        GameObject parent = Children(Make(name, x, y), n, typeof(BoxCollider), typeof(tk2dSprite));
        for (int i = 0; i < n; i++)
        {
            Transform child = parent.transform.GetChild(i);
            child.localPosition = new Vector3(i * 0.2f - 0.3f, 0, 0);
            child.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
            SetAlpha(child.gameObject, alpha);
        }
        return parent;
    }

    static float MinAlpha(GameObject parent)
    {
        // Starts at 1, so a parent with no children gives 1, and no alpha above 1 is ever
        // reported.
        float min = 1;
        for (int i = 0; i < parent.transform.childCount; i++)
            min = Math.Min(min, Alpha(parent.transform.GetChild(i).gameObject));
        return min;
    }

    static GameObject Bar(GameObject bar, float fill)
    {
        // The fill is stored as the y scale of the first child of the bar.
        Children(bar, 1).transform.GetChild(0).localScale = new Vector3(1, fill, 1);
        return bar;
    }

    [Fact]
    public void SoapLathersEverySpriteThenUnlocksTheShower()
    {
        DragSoap s = Script<DragSoap>(Tool("Soap", 1.9f, 1.329f));
        // The soap effect is three sprites at alpha 0, so lathering is read as their lowest alpha
        // rising.
        s.SoapEffect = Sprites("Soap", 0, 0, 3, 0);
        Bar(s.ProgressBar, 0);
        s.ShampooEffect.SetActive(true);
        s.Shower = Locked("Shower");
        Host.Frame();
        // A press shows the bar and the pointer. A release off target sends the soap back to its
        // rest point within 0.4 s and hides the pointer.
        Press(s.gameObject);
        Assert.True(s.ProgressBar.activeSelf && s.Pointer.activeSelf);
        Host.Release();
        Host.Run(0.4f);
        NearAt(s.gameObject, 1.9f, 1.329f);
        Assert.False(s.Pointer.activeSelf);

        DragOnto(s.gameObject, 0, 0);
        Host.Run(0.2f);
        Assert.True(s.BubbleParticle.activeSelf && Bar(s.ProgressBar) > 0);
        // After 0.2 s of scrubbing, the faintest sprite is partly lathered, between 0.3 and 0.89.
        // By 0.5 s every sprite is at 0.9 or more, and the soap hands over to the shower.
        Assert.InRange(MinAlpha(s.SoapEffect), 0.3f, 0.89f);
        Host.Run(0.3f);
        Host.Release();
        Assert.True(MinAlpha(s.SoapEffect) >= 0.9f);
        Assert.True(s.ShowerEffect.activeSelf && Unlocked(s.Shower));
        Assert.False(s.ShampooEffect.activeSelf || s.ProgressBar.activeSelf);
        Assert.Null(s.gameObject.GetComponent<DragSoap>());
    }

    [Fact]
    public void ShowerRinsesTheSoapBringsDropsThenUnlocksTheTowel()
    {
        DragShower s = Script<DragShower>(Tool("Shower", 3.01f, 1.254f));
        // The spray is a hidden child with a collider at the shower's own point. Picking up the
        // shower shows the spray and hides the shower's renderer.
        s.ShowerAfterPick = Hidden("Spray", 3.01f, 1.254f, s.gameObject, typeof(BoxCollider));
        s.SoapEffect = Sprites("Soap", 0, 0, 3, 0.9f);
        // The soap sprites start at 0.9, the level the soap test ends with. The two drop sprites
        // sit fully transparent at y = 2 until the rinse brings them in.
        s.Drops = Sprites("Drops", 0, 2, 2, 0);
        Bar(s.ProgressBar, 0);
        s.Towel = Locked("Towel");
        Host.Frame();
        Press(s.gameObject);
        Assert.True(s.ShowerAfterPick.activeSelf);
        Assert.False(On<MeshRenderer>(s.gameObject));
        Host.Release();
        Host.Run(0.4f);
        NearAt(s.gameObject, 3.01f, 1.254f);
        Assert.False(s.ShowerAfterPick.activeSelf);

        DragOnto(s.gameObject, 0, 0);
        Host.Run(0.2f);
        Assert.True(Alpha(s.Drops.transform.GetChild(0).gameObject) > 0);
        Assert.True(s.SoapEffect.activeSelf);
        Host.Run(0.4f);
        Host.Release();
        Assert.False(s.SoapEffect.activeSelf || s.ProgressBar.activeSelf);
        Assert.True(Unlocked(s.Towel));
        Assert.Null(s.gameObject.GetComponent<DragShower>());
    }

    [Fact]
    public void TowelWipesTheBubblesThenSlidesNextIn()
    {
        DragTowel t = Script<DragTowel>(Tool("Towel", 2.45f, 0.34f));
        t.TowelAfterPick = Hidden("Wiping", 2.45f, 0.34f, t.gameObject, typeof(BoxCollider));
        t.BubblesEffect = Sprites("Bubbles", 0, 0, 4, 1);
        Bar(t.ProgressBar, 0);
        t.NextButton = Make("Next", 8, -4);
        Host.Frame();
        Press(t.gameObject);
        Host.Release();
        Host.Run(0.4f);
        NearAt(t.gameObject, 2.45f, 0.34f);
        Assert.False(t.TowelAfterPick.activeSelf);

        DragOnto(t.gameObject, 0, 0);
        // The wipe takes longer than the soap or the shower: it is still in progress after 1 s and
        // done after 2 s.
        Host.Run(1f);
        Assert.True(t.BubblesEffect.activeSelf && Bar(t.ProgressBar) > 0);
        Host.Run(1f);
        Host.Release();
        Assert.False(t.BubblesEffect.activeSelf || t.ProgressBar.activeSelf);
        Assert.True(t.Baloons.activeSelf);
        Host.Run(0.4f);
        // 0.4 s after the wipe ends, the next button has slid in from x = 8 to 4.22.
        Near(4.22f, X(t.NextButton));
        Assert.Null(t.gameObject.GetComponent<DragTowel>());
    }

    [Fact]
    public void DryerDriesTheBubblesThenUnlocksTheTowel()
    {
        DragDryer d = Script<DragDryer>(Tool("Dryer", 1.312067f, 0.5389963f));
        d.DryerAfterPick = Hidden("Blowing", 1.312067f, 0.5389963f, d.gameObject, typeof(BoxCollider));
        d.BubblesEffect = Sprites("Bubbles", 0, 0, 4, 1);
        Bar(d.ProgressBar, 0);
        d.Towel = Locked("Towel");
        Host.Frame();
        Press(d.gameObject);
        Host.Release();
        Host.Run(0.4f);
        NearAt(d.gameObject, 1.312067f, 0.5389963f);

        DragOnto(d.gameObject, 0, 0);
        Host.Run(1f);
        Assert.True(Bar(d.ProgressBar) > 0);
        Host.Run(1f);
        Host.Release();
        Assert.Equal(0f, Bar(d.ProgressBar));
        Assert.False(d.ProgressBar.activeSelf || d.BubblesEffect.activeSelf);
        Assert.True(Unlocked(d.Towel));
        Assert.Null(d.gameObject.GetComponent<DragDryer>());
    }

    [Fact]
    public void MarkerDrawsFourSidesThenBringsTheMachine()
    {
        DragMarker m = Script<DragMarker>(Tool("Marker", 0, -4.19f, typeof(ScaleTo)));
        m.Pointer.AddComponent<BoxCollider>();
        m.MarkerLines = Children(Make("Lines"), 4);
        // The four lines start at zero scale and grow one at a time.
        for (int i = 0; i < 4; i++)
            m.MarkerLines.transform.GetChild(i).localScale = Vector3.zero;
        m.CottonEffect.AddComponent<tk2dSprite>();
        Host.Frame();
        Press(m.gameObject);
        Assert.False(On<ScaleTo>(m.gameObject));
        NearAt(m.Pointer, -0.9f, 1.6f);
        Host.Release();
        Assert.True(On<ScaleTo>(m.gameObject));
        Host.Run(0.3f);
        NearAt(m.gameObject, 0, -4.19f);

        GameObject marker = m.gameObject;
        // Dropped on the pointer at (-0.9, 1.6), the marker draws on its own after the release.
        DragOnto(marker, -0.9f, 1.6f);
        Host.Release();
        Host.Run(2.05f);
        // At 2.05 s the marker is at y = -1.22 and the first line has full y scale. At 8.05 s it
        // is at 1.13 and the fourth line has full x scale. Meanwhile the cotton effect's alpha
        // stays between 0.7 and 0.8.
        Near(-1.22f, marker.transform.position.y, 0.001f);
        Assert.Equal(1f, m.MarkerLines.transform.GetChild(0).localScale.y);
        Assert.InRange(Alpha(m.CottonEffect), 0.7f, 0.8f);
        Host.Run(6f);
        Near(1.13f, marker.transform.position.y, 0.001f);
        Assert.Equal(1f, m.MarkerLines.transform.GetChild(3).localScale.x);
        Host.Run(0.4f);
        // marker still holds the GameObject, so its destruction can be checked after the last
        // side. The machine then shows and has come down to y = -3.14 a second later.
        Assert.True(marker == null);
        Assert.True(m.Machine.activeSelf);
        Host.Run(1f);
        Near(-3.14f, m.Machine.transform.position.y);
    }

    [Fact]
    public void NeedleSewsEightStitchesThenBringsTheBandage()
    {
        NeedleScript n = Script<NeedleScript>(Tool("Needle", 0, -4.07f, typeof(ScaleTo)));
        n.Pointer.AddComponent<BoxCollider>();
        n.Stitches = Children(Make("Stitches"), 8);
        // Stitches are laid 1 apart, from x = -3.5 to 3.5 at y = 1, all hidden until sewn.
        for (int i = 0; i < 8; i++)
        {
            n.Stitches.transform.GetChild(i).position = new Vector3(i - 3.5f, 1, 0);
            n.Stitches.transform.GetChild(i).gameObject.SetActive(false);
        }
        n.Bandage = Make("Bandage", 8, 0);
        Host.Frame();
        Press(n.gameObject);
        Host.Release();
        Assert.True(On<ScaleTo>(n.gameObject));
        Assert.False(n.Pointer.activeSelf);
        Host.Run(0.3f);

        for (int i = 0; i < 8; i++)
        {
            GameObject stitch = n.Stitches.transform.GetChild(i).gameObject;
            // Each drop on a stitch raises the count of "plays RotateNeedle" to i + 1 and parks
            // the needle 0.4 below the stitch, at y = 0.6. The stitch shows only after the 1.3 s
            // wait.
            DragOnto(n.gameObject, i - 3.5f, 1);
            Host.Release();
            Assert.Equal(i + 1, Count("plays RotateNeedle"));
            NearAt(n.gameObject, i - 3.5f, 0.6f);
            Assert.False(stitch.activeSelf);
            Host.Run(1.3f);
            Assert.True(stitch.activeSelf);
            // Only the first seven stitches are checked for the return to the rest point and the
            // ScaleTo pulse. After the eighth, the needle leaves to x = -8 and the bandage arrives
            // at x = 0.
            if (i < 7)
            {
                NearAt(n.gameObject, 0, -4.07f);
                Assert.True(On<ScaleTo>(n.gameObject));
            }
        }
        Host.Run(1f);
        Near(-8f, X(n.gameObject));
        Near(0f, X(n.Bandage));
    }

    [Fact]
    public void BandageSnapsOnGrowsThenSlidesTheSmallOneIn()
    {
        DragBandage b = Script<DragBandage>(Tool("Bandage", 0, -4.18f, typeof(ScaleTo)));
        // 0.4 is the resting scale the pulse grows from, so after 0.25 s the scale is above 0.41.
        b.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        b.Pointer.AddComponent<BoxCollider>();
        b.SmallBandage.transform.position = new Vector3(8, -2, 0);
        Host.Frame();
        Host.Run(0.25f);
        Assert.True(b.transform.localScale.x > 0.41f);
        Press(b.gameObject);
        Host.Run(0.25f);
        // While held, the bandage is exactly 0.7 with its pulse off. Released off target, it drops
        // back to exactly 0.4 with the pulse on again.
        Assert.Equal(0.7f, b.transform.localScale.x);
        Assert.False(On<ScaleTo>(b.gameObject));
        Host.Release();
        Assert.Equal(0.4f, b.transform.localScale.x);
        Assert.True(On<ScaleTo>(b.gameObject));
        Host.Run(0.3f);

        // Dropped near the wound at (0, 0.36), it snaps to (0, 0.47), grows to full size 1 within
        // 0.6 s, and brings the small bandage in from x = 8 to 0.
        DragOnto(b.gameObject, 0, 0.36f);
        Host.Release();
        NearAt(b.gameObject, 0, 0.47f);
        Host.Run(0.6f);
        Assert.Equal(1f, b.transform.localScale.x);
        Assert.True(b.SmallBandage.activeSelf);
        Host.Run(1f);
        Near(0f, X(b.SmallBandage));
    }

    [Fact]
    public void WoundBandageCoversTheWoundThenShowsNext()
    {
        WoundBandage w = Script<WoundBandage>(Tool("WoundBandage", 0, -3.99f, typeof(ScaleTo)));
        w.Pointer.AddComponent<BoxCollider>();
        // The skin is placed at (1, 1), the same spot the pointer is expected at and the drop
        // target below.
        Place(w.Skin, 1, 1).SetActive(true);
        w.Wound.SetActive(true);
        w.Stitches.SetActive(true);
        Host.Frame();
        for (int miss = 0; miss < 3; miss++)
        {
            // Picked up half way up the pulse and dropped short: the pulse keeps the resting size.
            Host.Run(0.3f);
            Press(w.gameObject);
            // 1.05 to 1.07 fits a linear rise from 1 to 1.1 over 0.5 s, read at 0.3 s: 1 + 0.1 ×
            // 0.3 / 0.5 = 1.06.
            Assert.InRange(w.transform.localScale.x, 1.05f, 1.07f);
            NearAt(w.Pointer, 1, 1);
            Assert.False(On<ScaleTo>(w.gameObject));
            Host.Release();
            Assert.False(w.Pointer.activeSelf);
            Assert.True(On<ScaleTo>(w.gameObject));
        }
        Host.Run(0.5f);
        Near(1.1f, w.transform.localScale.x, 0.005f);

        GameObject bandage = w.gameObject;
        DragOnto(bandage, 1, 1);
        Host.Release();
        Assert.True(w.BandageApply.activeSelf);
        // A hit hides the bandage's renderer and shows the applied bandage. 1.1 s later the scene
        // has moved on and the bandage is destroyed.
        Assert.False(On<MeshRenderer>(bandage));
        Host.Run(1.1f);
        Assert.True(w.Baloons.activeSelf && w.Next.activeSelf);
        Assert.False(w.Skin.activeSelf || w.Wound.activeSelf || w.Stitches.activeSelf);
        Assert.True(bandage == null);
    }

    [Fact]
    public void BottleCapTapArmsThePicker()
    {
        BottleCap c = Script<BottleCap>(Make("Cap", 0, 0, null, typeof(BoxCollider)));
        c.Picker.AddComponent<BoxCollider>().enabled = false;
        c.Picker.AddComponent<ScaleTo>().enabled = false;
        c.Pointer.SetActive(true);
        Host.Frame();
        Press(c.gameObject);
        Assert.True(On<BoxCollider>(c.Picker) && On<ScaleTo>(c.Picker));
        Assert.False(c.Pointer.activeSelf || c.gameObject.activeSelf);
    }

    /// <summary>Drags the tool's tip over a tagged mask and five tagged end colliders, one twice.</summary>
    static void PaintsMasksAndCountsEachEndOnce<T>(string maskTag, string endTag) where T : MonoBehaviour
    {
        GameObject tool = Tool("Brush", 2.7f, -2.61f);
        // The tip is a 0.2 square collider at the tool's rest point. With the ends 1 apart, each
        // drag step below touches one collider at a time.
        Make("Tip", 2.7f, -2.61f, tool, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
        GameObject mask = Make("Mask", -3, 2, null, typeof(BoxCollider));
        mask.tag = maskTag;
        for (int i = 0; i < 5; i++)
            Make("End" + i, i - 2, 2, null, typeof(BoxCollider)).tag = endTag;
        T script = Script<T>(tool);
        // The two scripts share the PBar and CameraButton field names but no type, so the fields
        // are read by reflection. The bar starts full so that the script emptying it by the first
        // frame can be seen.
        GameObject bar = Bar((GameObject)typeof(T).GetField("PBar").GetValue(script), 1);
        GameObject camera = (GameObject)typeof(T).GetField("CameraButton").GetValue(script);
        Host.Frame();
        Assert.Equal(0f, Bar(bar));
        Press(tool);
        foreach (float x in new[] { -3f, -2f, -1f, -2f, -1f })
            Host.Drag(At(x, 2));
        Host.Release();
        Assert.False(mask.activeSelf);
        // The first drag touches the ends at -2 and -1 twice each, but each counts once: 2 / 5 =
        // 0.4. The second drag adds 0, 1 and 2, giving 5 / 5 = 1, which shows the camera.
        Near(0.4f, Bar(bar), 0.001f);
        Assert.False(camera.activeSelf);
        NearAt(tool, 2.7f, -2.61f);

        Press(tool);
        foreach (float x in new[] { 0f, 1f, 2f })
            Host.Drag(At(x, 2));
        Host.Release();
        Near(1f, Bar(bar), 0.001f);
        Assert.True(camera.activeSelf);
    }

    [Fact]
    public void TattooMachineHidesMasksAndOpensTheCameraAtFiveEnds()
    {
        PaintsMasksAndCountsEachEndOnce<TattooMachine>("Mask", "Collider");
    }

    [Fact]
    public void EyeShadeBrushHidesMasksAndOpensTheCameraAtFiveEnds()
    {
        PaintsMasksAndCountsEachEndOnce<EyeShadeTool>("EyeShadeMask", "EyeshadeCollider");
    }

    [Fact]
    public void BoneCheckUpAnimationEventsDriveTheScene()
    {
        BoneCheckUpScene scene = Script<BoneCheckUpScene>();
        scene.gel.AddComponent<FadeInOut>();
        // The gel starts invisible with a FadeInOut, and the gel bottle carries a moveTo, so each
        // event's effect on them can be read.
        SetAlpha(Place(scene.gel, 0, 0, typeof(tk2dSprite)), 0);
        scene.picker.AddComponent<tk2dSprite>();
        scene.picker.SetActive(true);
        scene.gelBottle = Make("GelBottle", 2, 1, null, typeof(moveTo));
        scene.gpTools = new[] { Hidden("Tool0"), Hidden("Tool1"), Hidden("Tool2", 0, 0, null, typeof(AudioSource)) };
        BCUAnimationMethods events = Make("Animation").AddComponent<BCUAnimationMethods>();
        events.CheckUpScene_Objects = scene;
        Host.Frame();

        // The events are called directly, one after another. cottonIsColliding shows the gel and
        // fades it in to about 0.3 within 0.5 s.
        events.cottonIsColliding();
        Host.Run(0.5f);
        Assert.True(scene.gel.activeSelf);
        Assert.InRange(Alpha(scene.gel), 0.25f, 0.35f);
        events.changeCottonImage();
        Assert.Equal("picker3", scene.picker.GetComponent<tk2dSprite>().SpriteName);
        // changeCottonImage sets the picker's sprite to picker3 and leaves the gel bottle's moveTo
        // off.
        Assert.False(On<moveTo>(scene.gelBottle));
        events.PickerIsInTray();
        Assert.False(scene.picker.activeSelf);
        Assert.True(scene.pickerDrag.activeSelf);
        events.StopRubSound();
        Host.Run(1.1f);
        // After these events and 1.1 s, the bottle has left to x = -10 and the gel has faded back
        // out. MoveBackTeeth plays the audio of the third tool, the only one with an AudioSource.
        Near(-10f, X(scene.gelBottle));
        Assert.InRange(Alpha(scene.gel), -0.01f, 0.01f);

        events.MoveBackTeeth();
        Assert.True(scene.gpTools[2].GetComponent<AudioSource>().isPlaying);
        events.ShowNextTool();
        Assert.True(scene.gpTools[0].activeSelf);
        Assert.False(scene.gpTools[1].activeSelf);
        events.ShowNextTool();
        Assert.True(scene.gpTools[1].activeSelf);
        events.ShowNextBtn();
        Assert.True(scene.Balloons.activeSelf && scene.nextButton.activeSelf);
    }
}
