/*
 * Drives each treatment tool script through a press, a drag and a release, and checks what it
 * shows and hides as time passes. Each test builds its tool with the World helpers. Script gives
 * the script's unset public GameObject fields hidden objects named after them. Locked builds the
 * next tool of the chain with its collider and animator off, so Unlocked tells whether the tool
 * under test handed on control. Many tests first drop the tool away from its target and expect it
 * back home, then drop it on the target and follow the sequence until the tool slides off.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so World's constructor runs each time: it resets the
/// host, registers the scene names, clears the GameManager singleton and adds a main camera at z =
/// -10.
/// </summary>
public class ToolTests : World
{
    /// <summary>
    /// The stethoscope is dropped on the chest point; the character shows its treated look until
    /// the cuff is unlocked.
    /// </summary>
    [Fact]
    public void StethoscopeListensThenUnlocksTheCuff()
    {
        StethoScript s = Script<StethoScript>(Tool("Stethoscope", -4, -3));
        s.Charcaters = Characters();
        s.BPMachine = Locked("Cuff");
        Children(s.StethoMachine, 1);
        s.StethoMachine.SetActive(true);
        Place(s.StethoPoint, 0, 1, typeof(BoxCollider));
        // A frame runs before the first press, so the objects built above are in place when input
        // starts.
        Host.Frame();
        Press(s.gameObject);
        Assert.True(s.StethoPoint.activeSelf);
        Host.Release();
        // The point is still shown right after the release and hidden after 0.3 s, which brackets
        // a delayed hide.
        Host.Run(0.3f);
        Assert.False(s.StethoPoint.activeSelf);
        NearAt(s.gameObject, -2.11f, -7.72f);

        // The middle drag step is halfway from home to the target: ((-2.11 + 0) / 2, (-7.72 + 1) /
        // 2) = (-1.055, -3.36).
        DragOnto(s.gameObject, 0, 1);
        Host.Release();
        Assert.True(Treated(s.Charcaters));
        Assert.NotNull(s.StethoMachine.transform.GetChild(0).GetComponent<iTween>());
        // Run(4.9) then Run(0.2) put the two star checks on either side of about 5 s after the
        // drop.
        Host.Run(4.9f);
        Assert.False(s.StarParticles.activeSelf);
        Host.Run(0.2f);
        Assert.True(s.StarParticles.activeSelf && Unlocked(s.BPMachine));
        Assert.False(Treated(s.Charcaters));
        Host.Run(1f);
        Assert.False(s.gameObject.activeSelf);
        NearAt(s.gameObject, -8f, -2.6f);
    }

    /// <summary>
    /// The cuff drop shows the BP machine, whose needle and second child animate before the
    /// thermometer is unlocked.
    /// </summary>
    [Fact]
    public void BloodPressureCuffShowsTheMachineThenUnlocksTheThermometer()
    {
        DragBpMachine bp = Script<DragBpMachine>(Tool("Cuff", -0.6f, -4.059f));
        bp.Charcaters = Characters();
        bp.Thermometer = Locked("Thermometer");
        Children(bp.BpMachine, 2);
        Place(bp.Pointer, 2, 2, typeof(BoxCollider));
        Host.Frame();
        Press(bp.gameObject);
        NearAt(bp.Pointer, 1.06f, -1.39f);
        // Dragging to the origin, away from the pointer, then releasing must send the tool home
        // and hide the Pointer.
        Host.Drag(At(0, 0));
        Host.Release();
        NearAt(bp.gameObject, -0.6f, -4.059f);
        Assert.False(bp.Pointer.activeSelf);

        DragOnto(bp.gameObject, 1.06f, -1.39f);
        Host.Release();
        Assert.True(bp.BpMachine.activeSelf && Treated(bp.Charcaters));
        NearAt(bp.BpMachine, 1.47f, 0.25f);
        Assert.False(On<MeshRenderer>(bp.gameObject));
        // The animation is started by calling ShowBpAnim directly, not through input.
        bp.ShowBpAnim();
        Host.Run(3.6f);
        Near(-87f, bp.BpMachine.transform.GetChild(0).eulerAngles.z);
        Assert.NotNull(bp.BpMachine.transform.GetChild(1).GetComponent<iTween>());
        Host.Run(0.5f);
        Assert.True(bp.StarParticle.activeSelf && On<MeshRenderer>(bp.gameObject));
        Assert.False(bp.BpMachine.activeSelf || Treated(bp.Charcaters));
        Host.Run(1.5f);
        // After 5.6 s in all the script is expected to be gone from the tool, while the tool
        // itself slides to x = -8.
        Assert.Null(bp.gameObject.GetComponent<DragBpMachine>());
        Assert.True(Unlocked(bp.Thermometer));
        Near(-8f, X(bp.gameObject));
    }

    /// <summary>
    /// The thermometer reading is a child whose y scale grows from 0.2 to exactly 1 before the
    /// scanner is unlocked.
    /// </summary>
    [Fact]
    public void ThermometerReadingGrowsThenUnlocksTheScanner()
    {
        ThermaMeterScript t = Script<ThermaMeterScript>(Tool("Thermometer", 0, -4.21f));
        t.Charcaters = Characters();
        t.Scanner = Locked("Scanner");
        Place(t.ThermaMeterPoint, 1, 1, typeof(BoxCollider));
        // Made under the tool, so its scale is local to the tool; the test reads only
        // localScale.y.
        GameObject reading = Make("Reading", 0, 0, t.gameObject);
        reading.transform.localScale = new Vector3(1, 0.2f, 1);
        Host.Frame();
        Press(t.gameObject);
        Host.Release();
        Assert.False(t.ThermaMeterPoint.activeSelf);

        DragOnto(t.gameObject, 1, 1);
        Host.Release();
        Host.Run(2.5f);
        // Halfway from 0.2 to 1 is 0.6, which lies in the 0.5 to 0.7 range checked 2.5 s after the
        // drop.
        Assert.InRange(reading.transform.localScale.y, 0.5f, 0.7f);
        Assert.False(t.Starpaticles.activeSelf);
        Host.Run(2.6f);
        Assert.Equal(1f, reading.transform.localScale.y);
        Assert.True(t.Starpaticles.activeSelf && Unlocked(t.Scanner));
        Host.Run(1f);
        Near(-7f, X(t.gameObject));
    }

    /// <summary>
    /// The scanner tip must pass over four distinct pimples; passing a pimple again adds nothing.
    /// </summary>
    [Fact]
    public void ScannerCountsEachPimpleOnceAndShowsNextAfterAllFour()
    {
        // Set before the scanner exists, on the GameManager singleton that the World constructor
        // cleared.
        GameManager.Instance.Character = 1;
        ScannerScript sc = Script<ScannerScript>(Tool("Scanner", 3, -3));
        // The tip is a hidden child at the tool's position with a 0.4-wide collider. The pimples
        // are 2 apart, so the tip can touch only one at a time.
        Hidden("Tip", 3, -3, sc.gameObject, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1);
        sc.Charcaters = Characters();
        // Pimple x positions; all sit at y = 1.
        float[] xs = { -2, 0, 2, 4 };
        GameObject[] pimples = { sc.Pimple1, sc.Pimple2, sc.Pimple3, sc.Pimple4 };
        for (int i = 0; i < 4; i++)
        {
            // Script made the pimples hidden, so each is shown once it is placed.
            Place(pimples[i], xs[i], 1, typeof(BoxCollider)).SetActive(true);
            pimples[i].GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1);
        }
        Host.Frame();
        Press(sc.gameObject);
        Assert.True(sc.Screen.activeSelf);
        foreach (int i in new[] { 0, 1, 0, 1, 0 })
            Host.Drag(At(xs[i], 1));
        NearAt(sc.ScreenimageBoy, -1.98f, 3.22f);
        Assert.True(Treated(sc.Charcaters));
        Assert.False(sc.ScreenImage.activeSelf);
        Host.Release();
        Host.Run(2f);
        Assert.False(sc.NextButton.activeSelf);
        // The scanner returns to (2.36591, -7.8795), not to the (3, -3) it was built at.
        NearAt(sc.gameObject, 2.36591f, -7.8795f);

        Press(sc.gameObject);
        // The second pass covers only pimples 2 and 3, which completes the set of four.
        Host.Drag(At(xs[2], 1));
        Host.Drag(At(xs[3], 1));
        NearAt(sc.ScreenimageBoy, -2.93f, 0.63f);
        Host.Release();
        Host.Run(2f);
        Assert.True(sc.NextButton.activeSelf && sc.baloonParticles.activeSelf);
        Assert.False(sc.Screen.activeSelf || sc.ScreenimageBoy.activeSelf);
        Host.Run(1f);
        Near(-5f, X(sc.gameObject));
    }

    /// <summary>
    /// The spray is dropped on its point and the spray effect's alpha rises from 0 to 1 before the
    /// tissue is unlocked.
    /// </summary>
    [Fact]
    public void SprayFadesTheEffectInThenUnlocksTheTissue()
    {
        SprayScript s = Script<SprayScript>(Tool("Spray", -1.617f, -4.023f));
        Hidden("Mist", 0, 0, s.gameObject);
        s.Tissue = Locked("Tissue");
        Place(s.SprayPoint, 1, 1, typeof(BoxCollider));
        // The effect starts fully transparent so that the fade can be measured.
        SetAlpha(Place(s.SprayEffect, 1, 1, typeof(tk2dSprite)), 0);
        Host.Frame();
        Press(s.gameObject);
        Assert.True(s.SprayPoint.activeSelf && s.transform.GetChild(0).gameObject.activeSelf);
        Host.Release();
        Assert.False(s.SprayPoint.activeSelf);

        DragOnto(s.gameObject, 1, 1);
        Host.Release();
        NearAt(s.gameObject, 1.04f, 1.24f);
        Host.Run(1f);
        // One second in, the alpha lies between 0.2 and 0.3; a quarter of the way to 1, 0.25, fits
        // this range. By 4.5 s it is exactly 1.
        Assert.InRange(Alpha(s.SprayEffect), 0.2f, 0.3f);
        Host.Run(3.5f);
        Assert.Equal(1f, Alpha(s.SprayEffect));
        Host.Run(0.6f);
        // By 5.1 s the tool is back home, with the stars due 1.5 s later.
        NearAt(s.gameObject, -1.617f, -4.023f);
        Assert.False(s.StarPart.activeSelf);
        Host.Run(1.5f);
        Assert.True(s.StarPart.activeSelf && Unlocked(s.Tissue));
        Near(-7f, X(s.gameObject));
    }

    /// <summary>
    /// Builds a wiping tool with child 0 "Held" and child 1 "Used", whose sprite starts at alpha 0.
    /// The children are made before the script is added so that their indices are fixed.
    /// </summary>
    static GameObject Wiper<T>(float x, float y, out T script) where T : MonoBehaviour
    {
        GameObject tool = Tool("Wiper", x, y);
        Make("Held", x, y, tool);
        Make("Used", x, y, tool, typeof(tk2dSprite));
        SetAlpha(tool.transform.GetChild(1).gameObject, 0);
        script = Script<T>(tool);
        return tool;
    }

    /// <summary>Picks the character as the player does; the camera is kept across the load.</summary>
    static void Choose(Func<CharacterSelection, Action> button)
    {
        // The camera is kept so that Camera.main still answers after Storyscene loads; At and
        // Press depend on it.
        UnityEngine.Object.DontDestroyOnLoad(Camera.main.gameObject);
        // The lambda returns a CharacterSelection handler. Loads calls it, runs a frame and
        // returns the loaded scene's name.
        Assert.Equal("Storyscene", Loads(button(Make("CharacterSelection").AddComponent<CharacterSelection>())));
    }

    /// <summary>
    /// Shows the object and places it at (1, 1) with a collider and a sprite, so it can be both hit
    /// and faded.
    /// </summary>
    static GameObject Spot(GameObject go)
    {
        go.SetActive(true);
        return Place(go, 1, 1, typeof(BoxCollider), typeof(tk2dSprite));
    }

    /// <summary>
    /// The tissue fills the bar only over a spray point whose collider is on, and it wipes the
    /// point's alpha to 0.
    /// </summary>
    [Fact]
    public void TissueWipesTheSprayFillsTheBarThenUnlocksTheForceps()
    {
        GameObject tool = Wiper(-0.09f, -4.2f, out TissueDrag t);
        Children(t.Pbar, 1);
        // With the collider off, wiping at the point must leave the bar at 0 and the alpha at 1.
        Spot(t.SprayPoint).GetComponent<BoxCollider>().enabled = false;
        t.forcep = Locked("Forceps");
        Host.Frame();
        DragOnto(tool, 1, 1);
        Host.Run(0.5f);
        Assert.Equal(0f, Bar(t.Pbar));
        Assert.Equal(1f, Alpha(t.SprayPoint));
        Host.Release();
        NearAt(tool, -0.09f, -4.2f);
        Assert.False(t.Pbar.activeSelf);

        // The collider is turned on again so that the same drag now counts.
        t.SprayPoint.GetComponent<BoxCollider>().enabled = true;
        DragOnto(tool, 1, 1);
        Host.Run(1.5f);
        Assert.True(t.Pbar.activeSelf);
        // Half a second earlier the bar was still empty. After 1.5 s on the point it shows and
        // sits between 0.4 and 0.6, about midway.
        Assert.InRange(Bar(t.Pbar), 0.4f, 0.6f);
        Host.Run(2f);
        Host.Release();
        Assert.InRange(Alpha(t.SprayPoint), -0.01f, 0.01f);
        Host.Run(1.5f);
        Assert.True(t.StarParti.activeSelf && Unlocked(t.forcep));
        // Once the stars show, the bar is back at 0.
        Assert.Equal(0f, Bar(t.Pbar));
        Near(-7f, X(tool));
    }

    /// <summary>
    /// The second tissue fills the bar to at least 0.995 and hides it while still held.
    /// </summary>
    [Fact]
    public void SecondTissueFillsTheBarThenSlidesOff()
    {
        GameObject tool = Wiper(-0.09f, -4.2f, out Tissue2Drag t);
        Children(t.Pbar, 1);
        Spot(t.SprayPoint);
        Host.Frame();
        DragOnto(tool, 1, 1);
        Host.Run(3.5f);
        Assert.False(t.Pbar.activeSelf);
        Assert.True(Bar(t.Pbar) >= 0.995f);
        Host.Release();
        Host.Run(1.5f);
        Near(-7f, X(tool));
    }

    /// <summary>
    /// Choosing Anna through CharacterSelection decides which lip pair swaps. Here smileLips
    /// replaces sadLips and sadLips1 stays; the laser test with Hans expects the opposite pair.
    /// </summary>
    [Fact]
    public void PimpleTissueFillsTheBarThenTheLipsSmile()
    {
        Choose(select => select.Anna);
        GameObject tool = Wiper(2.027f, -4.2f, out TissuePimple t);
        Children(t.Pbar, 1);
        Spot(t.SprayPoint);
        t.sadLips.SetActive(true);
        t.sadLips1.SetActive(true);
        Host.Frame();
        DragOnto(tool, 1, 1);
        Host.Run(3.5f);
        Host.Release();
        Host.Run(0.6f);
        Assert.True(t.smileLips.activeSelf && t.sadLips1.activeSelf && t.baloonParticles.activeSelf && t.NextButton.activeSelf);
        Assert.False(t.sadLips.activeSelf || t.smileLips1.activeSelf);
    }

    /// <summary>
    /// Forceps held over the dettol point raise its alpha and then leave with the tray.
    /// </summary>
    [Fact]
    public void ForcepsRaiseTheDettolThenLeaveWithTheTrayAndUnlockTheLight()
    {
        GameObject tool = Wiper(2.3f, -3.18f, out ForcepsDrag f);
        // Children returns the bar, so its new child can be set to y scale 0 and the bar starts
        // empty.
        Children(f.Pbar, 1).transform.GetChild(0).localScale = new Vector3(1, 0, 1);
        SetAlpha(Spot(f.DetolEffect), 0);
        f.Light = Locked("Light");
        f.Tray = Make("Tray", 3, -3);
        Host.Frame();
        Press(tool);
        // Pressing shows the pointer and the bar; releasing away from the spot hides both again.
        Assert.True(f.Pointer.activeSelf && f.Pbar.activeSelf);
        Host.Release();
        Assert.False(f.Pointer.activeSelf || f.Pbar.activeSelf);

        DragOnto(tool, 1, 1);
        Host.Run(3.5f);
        Host.Release();
        Assert.True(Alpha(f.DetolEffect) > 0.99f);
        NearAt(tool, 2.3f, -3.18f);
        Host.Run(1.5f);
        Assert.True(f.StarParticles.activeSelf && Unlocked(f.Light));
        Near(-7f, X(tool));
        Near(-7f, X(f.Tray));
    }

    /// <summary>
    /// A tap on the light shows its beam child, and the tool then moves in by itself with no drag.
    /// </summary>
    [Fact]
    public void LightMovesInThenShowsNext()
    {
        LightScript l = Script<LightScript>(Tool("Light", -3, -3));
        Hidden("Beam", 0, 0, l.gameObject);
        Host.Frame();
        Press(l.gameObject);
        Host.Release();
        Assert.True(l.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(l.NextButton.activeSelf);
        Host.Run(1f);
        // The light arrives at (1.91, 2.53) one second after the release.
        NearAt(l.gameObject, 1.91f, 2.53f);
        Assert.True(l.NextButton.activeSelf && l.BaloonParticles.activeSelf);
    }

    /// <summary>
    /// Builds a syringe with three children. Child 1's y scale and child 2's local y are checked
    /// later as the dose empties.
    /// </summary>
    static T Syringe<T>(float x, float y) where T : MonoBehaviour
    {
        GameObject tool = Tool("Syringe", x, y);
        Children(tool, 3);
        return Script<T>(tool);
    }

    /// <summary>
    /// The syringe dropped on its point empties child 1 and moves child 2 before the forceps are
    /// unlocked.
    /// </summary>
    [Fact]
    public void InjectionEmptiesThePlungerThenUnlocksTheForceps()
    {
        InjectionScript s = Syringe<InjectionScript>(-2.496f, -4.035f);
        s.Forcep = Locked("Forceps");
        Place(s.InjectionPoint, 1, 0, typeof(BoxCollider));
        Host.Frame();
        Press(s.gameObject);
        Assert.True(s.InjectionPoint.activeSelf);
        Host.Release();
        Assert.False(s.InjectionPoint.activeSelf);

        DragOnto(s.gameObject, 1, 0);
        Host.Release();
        // When dropped, the syringe snaps to (1.27, -0.99) and not to the point at (1, 0).
        NearAt(s.gameObject, 1.27f, -0.99f);
        Host.Run(2.1f);
        // After 2.1 s child 1's y scale is exactly 0 and child 2's local y is -0.45.
        Assert.Equal(0f, s.transform.GetChild(1).localScale.y);
        Near(-0.45f, s.transform.GetChild(2).localPosition.y);
        Assert.False(s.InjectionPoint.activeSelf || s.StarPart.activeSelf);
        Host.Run(1.5f);
        Assert.True(s.StarPart.activeSelf && Unlocked(s.Forcep));
        Near(-7f, X(s.gameObject));
    }

    /// <summary>
    /// The eye syringe hides the eye circle and slides the wrinkle screen in from x = 9.
    /// </summary>
    [Fact]
    public void EyeInjectionHidesTheCircleThenBringsTheWrinkleScreen()
    {
        EyeinjectionScript s = Syringe<EyeinjectionScript>(-1.52f, -4.34f);
        Place(s.InjectionPoint, 2, -1, typeof(BoxCollider));
        s.eyeCircle.SetActive(true);
        s.WrinkleScreen = Make("WrinkleScreen", 9, 0);
        Host.Frame();
        Press(s.gameObject);
        // Dragging to (-1, -3), off the point at (2, -1), must leave the syringe at home after the
        // release.
        Host.Drag(At(-1, -3));
        Host.Release();
        NearAt(s.gameObject, -1.52f, -4.34f);

        DragOnto(s.gameObject, 2, -1);
        Host.Release();
        // The circle is still shown at 1.9 s and hidden at 2.1 s, which brackets a step at about 2
        // s.
        Host.Run(1.9f);
        Assert.True(s.eyeCircle.activeSelf);
        Host.Run(0.2f);
        // Child 2 ends at a local y of -0.85, where the other injection ends at -0.45.
        Near(-0.85f, s.transform.GetChild(2).localPosition.y);
        Assert.False(s.eyeCircle.activeSelf);
        Host.Run(1.5f);
        Assert.True(s.StarPart.activeSelf);
        Near(0.0102f, X(s.WrinkleScreen));
        Near(-7f, X(s.gameObject));
    }

    /// <summary>
    /// Reads the fields by name through reflection, so any T with public fields WoundAfter1,
    /// TubePointer and tissue works; a T that lacks one throws here when GetField returns null.
    /// </summary>
    static T Tube<T>(float x, float y) where T : MonoBehaviour
    {
        GameObject tool = Tool("Tube", x, y);
        // A hidden cream child at index 0; the drop on an armed pointer must show it.
        Hidden("Cream", x, y, tool);
        T script = Script<T>(tool);
        SetAlpha(Place((GameObject)typeof(T).GetField("WoundAfter1").GetValue(script), 0, 0, typeof(BoxCollider), typeof(tk2dSprite)), 0);
        Place((GameObject)typeof(T).GetField("TubePointer").GetValue(script), 1, 1, typeof(BoxCollider));
        // This replaces the hidden object that Script gave to tissue with a locked tool, so
        // Unlocked can check it.
        typeof(T).GetField("tissue").SetValue(script, Locked("Tissue"));
        return script;
    }

    /// <summary>
    /// The drop counts only while the tube pointer's collider is on; a counted drop shows the cream
    /// and fades the wound in.
    /// </summary>
    [Fact]
    public void TubeOnlyDropsOnAnArmedPointerThenFadesTheWoundIn()
    {
        TubeDrag t = Tube<TubeDrag>(-0.9f, -4.15f);
        Host.Frame();
        Assert.True(On<BoxCollider>(t.WoundAfter1));
        Press(t.gameObject);
        // The collider is turned off after the press, so the drag that follows lands on a pointer
        // with no live collider.
        t.TubePointer.GetComponent<BoxCollider>().enabled = false;
        Host.Drag(At(1, 1));
        Assert.False(t.transform.GetChild(0).gameObject.activeSelf);
        Host.Release();
        NearAt(t.gameObject, -0.9f, -4.15f);
        Assert.False(t.TubePointer.activeSelf);

        t.TubePointer.GetComponent<BoxCollider>().enabled = true;
        DragOnto(t.gameObject, 1, 1);
        Host.Release();
        Assert.True(t.transform.GetChild(0).gameObject.activeSelf);
        NearAt(t.gameObject, -0.34f, 1.17f);
        Host.Run(3.1f);
        // 3.1 s after the drop, the wound's alpha lies between 0.85 and 0.95 and the tube is
        // already home.
        Assert.InRange(Alpha(t.WoundAfter1), 0.85f, 0.95f);
        NearAt(t.gameObject, -0.9f, -4.15f);
        Host.Run(1.5f);
        Assert.True(t.StarPart.activeSelf && Unlocked(t.tissue));
        Near(-7f, X(t.gameObject));
    }

    [Fact]
    public void LotionOnlyDropsOnAnArmedPointerThenFadesTheWoundIn()
    {
        LotionScript t = Tube<LotionScript>(-2.364f, -2.406f);
        Host.Frame();
        Press(t.gameObject);
        t.TubePointer.GetComponent<BoxCollider>().enabled = false;
        Host.Drag(At(1, 1));
        Host.Release();
        NearAt(t.gameObject, -2.364f, -2.406f);

        t.TubePointer.GetComponent<BoxCollider>().enabled = true;
        DragOnto(t.gameObject, 1, 1);
        Host.Release();
        // The lotion snaps to (0.28, 2.07), where the tube snapped to (-0.34, 1.17).
        NearAt(t.gameObject, 0.28f, 2.07f);
        Host.Run(3.1f);
        Assert.InRange(Alpha(t.WoundAfter1), 0.85f, 0.95f);
        Host.Run(1.5f);
        Assert.True(t.StarPart.activeSelf && Unlocked(t.tissue));
        Near(-7f, X(t.gameObject));
    }

    /// <summary>
    /// The cucumber acts at once on reaching the pointer. The checks come right after DragOnto,
    /// with no release.
    /// </summary>
    [Fact]
    public void CucumberOnThePointerShowsThePlacedOneAndUnlocksTheLotion()
    {
        CucumberScript c = Script<CucumberScript>(Tool("Cucumber", -2.39f, -1.192f));
        Place(c.Pointer, 1, 1, typeof(BoxCollider));
        c.Lotion = Locked("Lotion");
        Host.Frame();
        Press(c.gameObject);
        Host.Drag(At(0, 0));
        Host.Release();
        NearAt(c.gameObject, -2.39f, -1.192f);
        Assert.False(c.Pointer.activeSelf);

        DragOnto(c.gameObject, 1, 1);
        Assert.True(c.CucumberObj.activeSelf && Unlocked(c.Lotion));
        Assert.False(c.gameObject.activeSelf || c.Pointer.activeSelf);
    }

    /// <summary>
    /// The towel wipes its spot, then leaves with the cucumber set earlier, which also ends at x =
    /// -7.
    /// </summary>
    [Fact]
    public void TowelFillsTheBarThenLeavesWithTheCucumberAndShowsNext()
    {
        GameObject tool = Wiper(-2.54f, -3.8f, out TowelScript t);
        Children(t.Pbar, 1);
        Spot(t.SprayPoint);
        t.Cucumber = Make("Cucumber", 0, 2);
        Host.Frame();
        Press(tool);
        Host.Release();
        NearAt(tool, -2.54f, -3.8f);

        DragOnto(tool, 1, 1);
        Host.Run(3.5f);
        Host.Release();
        Host.Run(1.5f);
        Assert.True(t.BaloonParticles.activeSelf && t.StarParti.activeSelf && t.NextButton.activeSelf);
        Assert.Equal(0f, Bar(t.Pbar));
        Near(-7f, X(tool));
        Near(-7f, X(t.Cucumber));
    }

    /// <summary>
    /// The laser shrinks the scars to half width by 1.35 s and hides them by 2.75 s. With Hans,
    /// smileLips1 replaces sadLips1.
    /// </summary>
    [Fact]
    public void LaserShrinksTheScarsThenTheLipsSmile()
    {
        Choose(select => select.Hans);
        Laserdrag l = Script<Laserdrag>(Tool("Laser", 2.268f, -6.62f));
        Hidden("Beam", 0, 0, l.gameObject);
        Place(l.Scars, 0, 1, typeof(BoxCollider)).SetActive(true);
        l.sadLips.SetActive(true);
        l.sadLips1.SetActive(true);
        Host.Frame();
        Press(l.gameObject);
        // A drag to (2, -4), away from the scars, must not count.
        Host.Drag(At(2, -4));
        Host.Release();
        NearAt(l.gameObject, 2.268f, -6.62f);

        DragOnto(l.gameObject, 0, 1);
        Host.Release();
        Host.Run(1.35f);
        Near(0.5f, l.Scars.transform.localScale.x);
        Host.Run(1.4f);
        Assert.False(l.Scars.activeSelf || l.sadLips1.activeSelf || l.smileLips.activeSelf);
        Assert.True(l.smileLips1.activeSelf && l.baloonParticles.activeSelf && l.Nextbutton.activeSelf);
        Host.Run(1f);
        Near(-7f, X(l.gameObject));
    }

    /// <summary>
    /// The machine's on and off handlers are called directly, and the off handler unlocks the
    /// wrinkle tool.
    /// </summary>
    [Fact]
    public void WrinkleMachineOnShowsTheWrinklesAndOffUnlocksTheTool()
    {
        MachineScript m = Script<MachineScript>(Make("Machine", 0, 3, null, typeof(AudioSource)));
        m.GetComponent<AudioSource>().enabled = false;
        m.onbutton.SetActive(true);
        m.ScreenDark.SetActive(true);
        m.OffButton.AddComponent<ScaleUpdown>();
        m.WrinkleTool = Locked("WrinkleTool");
        Host.Frame();
        m.onButton();
        Assert.True(m.Wrinkles.activeSelf && m.ScreenFade.activeSelf && m.OffButton.activeSelf && On<AudioSource>(m.gameObject));
        Assert.False(m.onbutton.activeSelf || m.ScreenDark.activeSelf);
        m.offButton();
        Assert.False(On<AudioSource>(m.gameObject) || On<ScaleUpdown>(m.OffButton) || m.ScreenFade.activeSelf);
        Assert.True(m.ScreenDark.activeSelf && Unlocked(m.WrinkleTool));
        Host.Run(0.8f);
        Near(-7f, X(m.gameObject));
    }

    /// <summary>
    /// The remover's tip child shows while it is held, and wiping fades the spot to 0 before the
    /// light is unlocked.
    /// </summary>
    [Fact]
    public void WrinkleRemoverTipFadesThePointThenUnlocksTheLight()
    {
        WrinkleRemover w = Script<WrinkleRemover>(Tool("Remover", 2.0356f, -6.833f));
        Hidden("Tip", 2.0356f, -6.833f, w.gameObject, typeof(BoxCollider));
        Children(w.Pbar, 1);
        Spot(w.SprayPoint);
        w.Light = Locked("Light");
        Host.Frame();
        Press(w.gameObject);
        Assert.True(w.Pbar.activeSelf && w.transform.GetChild(0).gameObject.activeSelf);
        Host.Release();
        Assert.False(w.Pbar.activeSelf || w.transform.GetChild(0).gameObject.activeSelf);

        DragOnto(w.gameObject, 1, 1);
        Host.Run(3.5f);
        Host.Release();
        Assert.InRange(Alpha(w.SprayPoint), -0.01f, 0.01f);
        Host.Run(1.5f);
        Assert.True(Unlocked(w.Light));
        Near(-7f, X(w.gameObject));
    }

    /// <summary>
    /// The remover pops each pimple under its own drop and removes its own script after the last
    /// one.
    /// </summary>
    [Fact]
    public void PimpleRemoverPopsEachPimpleThenUnlocksThePatchRemover()
    {
        GameObject tool = Tool("PimpleRemover", -3.03f, -3.993f, typeof(PimplePoperScale));
        DragPimpleRemover p = Script<DragPimpleRemover>(tool);
        p.pimpleCollider = Make("Tip", -3.03f, -3.993f, tool, typeof(BoxCollider));
        // Children returns the parent; both pimples start at (0, 1), then child 1 moves to (2, 1).
        p.pimples = Children(Make("Pimples", 0, 1), 2, typeof(BoxCollider));
        p.pimples.transform.GetChild(1).position = new Vector3(2, 1, 0);
        p.Patchremover = Locked("PatchRemover");
        Host.Frame();
        Press(tool);
        Assert.False(tool.GetComponent<iTween>().isRunning);
        Host.Release();
        Assert.True(tool.GetComponent<iTween>().isRunning);
        NearAt(tool, -3.03f, -3.993f);

        for (int i = 0; i < 2; i++)
        {
            GameObject pimple = p.pimples.transform.GetChild(i).gameObject;
            // For the first pimple the drag goes from home (-3.03, -3.993) through (-1.515,
            // -1.4965) to (0, 1).
            DragOnto(tool, pimple.transform.position.x, 1);
            Host.Release();
            NearAt(tool, pimple.transform.position.x, 1);
            Assert.True(On<Animator>(tool));
            Assert.False(tool.GetComponent<iTween>().isRunning);
            Host.Run(2.1f);
            Assert.False(pimple.activeSelf);
        }
        Assert.True(p.StarPart.activeSelf && Unlocked(p.Patchremover));
        Assert.Null(tool.GetComponent<DragPimpleRemover>());
        Host.Run(0.6f);
        Near(-8f, X(tool));
    }

    /// <summary>
    /// Each dark spot is cleared by its own drop, and the hint with the same index hides.
    /// </summary>
    [Fact]
    public void PatchRemoverClearsEachDarkSpotThenUnlocksTheTissue()
    {
        PatchRemoverDrag p = Script<PatchRemoverDrag>(Tool("PatchRemover", -0.76f, -3.76f));
        Hidden("Glow", 0, 0, p.gameObject);
        p.darkSpot = Children(Make("Spots", 0, 1), 2, typeof(BoxCollider));
        p.darkSpot.transform.GetChild(1).position = new Vector3(2, 1, 0);
        p.DarkSpotPointer = Children(Make("Hints", 0, 1), 2);
        p.Tissue = Locked("Tissue");
        Host.Frame();
        Press(p.gameObject);
        Host.Release();
        NearAt(p.gameObject, -0.76f, -3.76f);

        for (int i = 0; i < 2; i++)
        {
            GameObject spot = p.darkSpot.transform.GetChild(i).gameObject;
            DragOnto(p.gameObject, spot.transform.position.x, 1);
            Host.Release();
            Assert.False(p.DarkSpotPointer.transform.GetChild(i).gameObject.activeSelf);
            NearAt(p.gameObject, spot.transform.position.x, 1);
            Host.Run(2.1f);
            Assert.False(spot.activeSelf);
        }
        Assert.True(p.Starparticles.activeSelf && Unlocked(p.Tissue));
        Host.Run(0.6f);
        Near(-8f, X(p.gameObject));
    }

    /// <summary>
    /// The dropper tilts to 30 degrees, drops, and fades the red area before sliding off and
    /// bringing Next in.
    /// </summary>
    [Fact]
    public void EyeDropperTiltsDropsAndFadesTheRedThenShowsNext()
    {
        DragEyeDroper d = Script<DragEyeDroper>(Tool("Dropper", -2.24f, -1.79f));
        // The red area is shown at full alpha, so the fade goes down from 1.
        SetAlpha(Spot(d.EyeRedArea), 1);
        d.EyeBlinking.SetActive(true);
        d.EyeDroperButton.AddComponent<tk2dButton>();
        d.NextButton = Make("Next", 8, -4);
        Host.Frame();
        Press(d.gameObject);
        Assert.True(d.pointer.activeSelf);
        Assert.False(d.EyeBlinking.activeSelf);
        Host.Release();
        Host.Run(0.4f);
        NearAt(d.gameObject, -2.24f, -1.79f);
        Assert.True(d.EyeBlinking.activeSelf);

        DragOnto(d.gameObject, 1, 1);
        Host.Release();
        Host.Run(0.6f);
        Near(30f, d.transform.eulerAngles.z);
        Assert.True(d.DropsParticle.activeSelf);
        Host.Run(2f);
        // At 2.6 s after the drop the red area is partly faded; by 5.1 s it is hidden.
        Assert.InRange(Alpha(d.EyeRedArea), 0.2f, 0.8f);
        Host.Run(2.5f);
        Assert.False(d.EyeRedArea.activeSelf || On<tk2dButton>(d.EyeDroperButton));
        Assert.True(d.BaloonParticle.activeSelf);
        Near(4.18f, X(d.NextButton));
        Near(-8f, X(d.gameObject));
    }

    /// <summary>
    /// The magnifier shows the bugs on the pan, and each tapped bug hides; after the fifth the pan
    /// hides and balloons show.
    /// </summary>
    [Fact]
    public void MagnifierRevealsTheBugsAndTappingEachSquashesItThenShowsNext()
    {
        DragMagnifier m = Script<DragMagnifier>(Tool("Magnifier", -2.050405f, -1.487f));
        m.MagnifierButton.AddComponent<tk2dButton>();
        // The pan's 5 by 3 collider at (1, 1) spans all five bugs.
        Place(m.bugsmashingpan, 1, 1, typeof(BoxCollider), typeof(MeshRenderer), typeof(Animator)).GetComponent<BoxCollider>().size = new Vector3(5, 3, 1);
        GameObject[] bugs = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            bugs[i] = Make("Bug" + i, i - 1, 1, m.bugsmashingpan, typeof(MeshRenderer), typeof(BoxCollider));
            // The local x of i - 2 under the pan at x = 1 gives a world x of i - 1, as Make set; z
            // = -1 puts each bug in front of the pan.
            bugs[i].transform.localPosition = new Vector3(i - 2, 0, -1);
        }
        GameObject next = Make("Next", 8, -4);
        GameObject balloons = Hidden("Balloons");
        foreach (GameObject bug in bugs)
        {
            BugSmashing b = Script<BugSmashing>(bug);
            b.bugeffect = Make("Squash", 0, 0, null, typeof(MeshRenderer));
            // Every bug script gets all five bugs and the shared pan, balloons and Next button.
            b.bug1 = bugs[0]; b.bug2 = bugs[1]; b.bug3 = bugs[2]; b.bug4 = bugs[3]; b.bug5 = bugs[4];
            b.bugsmashingpan = m.bugsmashingpan;
            b.Baloons = balloons;
            b.NextButton = next;
        }
        Host.Frame();
        Press(m.gameObject);
        Assert.True(m.bugsmashingpan.activeSelf && m.Pointer.activeSelf);
        Assert.False(On<MeshRenderer>(m.bugsmashingpan) || On<MeshRenderer>(bugs[0]));
        Host.Release();
        Host.Run(0.5f);
        NearAt(m.gameObject, -2.050405f, -1.487f);

        DragOnto(m.gameObject, 1, 1);
        Host.Release();
        Assert.True(On<MeshRenderer>(m.bugsmashingpan) && On<MeshRenderer>(bugs[4]));
        Assert.False(On<tk2dButton>(m.MagnifierButton));
        Host.Run(0.3f);
        Near(-8f, X(m.gameObject));

        foreach (GameObject bug in bugs)
        {
            Press(bug);
            Host.Release();
            Host.Run(0.3f);
            Assert.False(bug.activeSelf);
        }
        Assert.False(m.bugsmashingpan.activeSelf);
        Assert.True(balloons.activeSelf);
        Host.Run(0.3f);
        Near(4.22f, X(next));
    }

    /// <summary>
    /// The tissue fades the mud spots, then enables the pimple button, disables its own button and
    /// removes its script.
    /// </summary>
    [Fact]
    public void MudTissueFadesTheFirstFourSpotsThenEnablesThePimpleButton()
    {
        DragTissue1 t = Script<DragTissue1>(Tool("Tissue", -2.050405f, -1.787607f));
        t.MudEffect = Children(Make("Mud", 1, 1), 4, typeof(BoxCollider), typeof(tk2dSprite));
        for (int i = 0; i < 4; i++)
            t.MudEffect.transform.GetChild(i).localPosition = new Vector3(i * 0.2f - 0.3f, 0, 0);
        t.TissueButton.AddComponent<tk2dButton>();
        t.PimpleButton.AddComponent<tk2dButton>().enabled = false;
        Host.Frame();
        Press(t.gameObject);
        Assert.True(t.pointer.activeSelf);
        Host.Release();
        Host.Run(0.4f);
        NearAt(t.gameObject, -2.050405f, -1.787607f);
        Assert.False(t.pointer.activeSelf);

        DragOnto(t.gameObject, 1, 1);
        Host.Run(1f);
        Assert.InRange(Alpha(t.MudEffect.transform.GetChild(0).gameObject), 0.3f, 0.6f);
        Host.Run(1f);
        Host.Release();
        Assert.True(t.ToolParticle.activeSelf && On<tk2dButton>(t.PimpleButton));
        Assert.False(On<tk2dButton>(t.TissueButton));
        Assert.Null(t.gameObject.GetComponent<DragTissue1>());
        Host.Run(0.4f);
        Near(-8f, X(t.gameObject));
    }
}
