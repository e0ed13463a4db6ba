/*
 * Drives each gameplay scene script through its button handlers and timed motion. Script<T>
 * supplies a scene component, Host.Frame and Host.Run advance time, and Loads checks which scene a
 * handler leads to. Host.Builders registers setup for a scene name so the following load
 * configures the script before it runs. Progress is saved under LevelId in PlayerPrefs, and
 * several tests confirm each scene writes its own level number there and often in
 * GameManager.Instance. Child-selection screens are checked with OnlyChild.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : World
{
    /// <summary>
    /// True when the child at index is the only active one. With no children, All is true
    /// vacuously, and an index out of range passes only if every child is inactive.
    /// </summary>
    static bool OnlyChild(GameObject parent, int index)
    {
        return Enumerable.Range(0, parent.transform.childCount).All(i => parent.transform.GetChild(i).gameObject.activeSelf == (i == index));
    }

    [Fact]
    public void CheckupShowsTheCharacterLogsAndNavigates()
    {
        // Character 1 shows Character2 and hides Character1, so the index is offset by one.
        GameManager.Instance.Character = 1;
        checkupMainScript scene = Script<checkupMainScript>();
        Host.Frame();
        Assert.True(scene.Character2.activeSelf);
        Assert.False(scene.Character1.activeSelf);
        Assert.True(Logged("[analytics] event OnCheckUpscene"));
        Assert.Equal("CleaningScene", Loads(scene.nextButton));
        // A fresh script is used so the back handler runs on an unused component.
        Assert.Equal("LevelSelection", Loads(Script<checkupMainScript>().backButton));
    }

    [Fact]
    public void CleaningSceneRaisesSavedLevelOnlyAndNavigates()
    {
        CleaningSceneMain scene = Script<CleaningSceneMain>();
        Host.Frame();
        Assert.True(scene.Character1.activeSelf);
        Assert.Equal("LevelSelection", Loads(scene.Nextbutton));
        // Starting from nothing saved, Nextbutton stores level 1 in both PlayerPrefs and
        // GameManager.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelId"));
        Assert.Equal(1, GameManager.Instance.LevelId);

        // With 4 already saved the value stays 4, so this scene only raises progress and never
        // lowers it.
        PlayerPrefs.SetInt("LevelId", 4);
        Script<CleaningSceneMain>().Nextbutton();
        Assert.Equal(4, PlayerPrefs.GetInt("LevelId"));
        Assert.Equal("CheckupScene", Loads(Script<CleaningSceneMain>().BackButton));
    }

    [Fact]
    public void CleansingSceneNavigates()
    {
        // Cleansing has no progress check here, only its forward and back targets.
        Assert.Equal("PimpleremovelScene", Loads(Script<cleansingScriptmain>().nextButton));
        Assert.Equal("LevelSelection", Loads(Script<cleansingScriptmain>().backButton));
    }

    [Fact]
    public void PimpleSceneSavesLevelTwoAndNavigates()
    {
        Assert.Equal("LevelSelection", Loads(Script<PimpleMainScript>().nextButton));
        // Pimple writes level 2, Wrinkle 3, Bandage 4 and afterCleaning 5, one step per finished
        // scene.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelId"));
        Assert.Equal("CleansingScene", Loads(Script<PimpleMainScript>().backButton));
    }

    [Fact]
    public void WrinkleSceneSavesLevelThreeAndNavigates()
    {
        Assert.Equal("LevelSelection", Loads(Script<WrinkleSceneMain>().nextButton));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelId"));
        Assert.Equal(3, GameManager.Instance.LevelId);
        Assert.Equal("LevelSelection", Loads(Script<WrinkleSceneMain>().backButton));
    }

    [Fact]
    public void BandageSceneSetsTheWoundSlidesInAndNavigates()
    {
        GameManager.Instance.Character = 1;
        BandageScene scene = null;
        // The builder runs during the BandageScene load, giving the wound a sprite and placing
        // skin and needle at x = 5.
        Host.Builders["BandageScene"] = () =>
        {
            scene = Script<BandageScene>();
            scene.LegWound.AddComponent<tk2dSprite>();
            scene.Skin = Make("Skin", 5, -1);
            scene.Needle = Make("Needle", 5, 2);
        };
        Assert.Equal("BandageScene", Loads(() => Application.LoadLevel("BandageScene")));
        // After 1.1 s, character 1 has the "wound2" sprite, the skin has slid from 5 to about 0.46
        // and the needle from 5 to 0.
        Host.Run(1.1f);
        Assert.Equal("wound2", scene.LegWound.GetComponent<tk2dSprite>().SpriteName);
        Near(0.46f, scene.Skin.transform.position.x, 0.001f);
        Near(0f, scene.Needle.transform.position.x, 0.001f);

        // Going back resets ToolCounter from 3 to 0 before SkinCuttingScene loads.
        GameManager.Instance.ToolCounter = 3;
        Assert.Equal("SkinCuttingScene", Loads(scene.PreviousScene));
        Assert.Equal(0, GameManager.Instance.ToolCounter);
        GameManager.Instance.Character = 0;
        Assert.Equal("LevelSelection", Loads(Script<BandageScene>().NextScene));
        Assert.Equal(4, PlayerPrefs.GetInt("LevelId"));
    }

    [Fact]
    public void AfterCleaningCucumberUnlocksTheLotion()
    {
        afterCleaningMain scene = Script<afterCleaningMain>();
        scene.TableCuCumber.SetActive(true);
        // The lotion's Animator and collider start disabled so the test can see the cucumber
        // handler enable them.
        scene.Lotion.AddComponent<Animator>().enabled = false;
        scene.Lotion.AddComponent<BoxCollider>().enabled = false;
        Host.Frame();
        // The cucumber moves from the table to the active CuCumber object and unlocks the lotion.
        scene.Cucumber();
        Assert.True(scene.CuCumber.activeSelf);
        Assert.False(scene.TableCuCumber.activeSelf);
        Assert.True(On<Animator>(scene.Lotion) && On<BoxCollider>(scene.Lotion));
        Assert.Equal("LevelSelection", Loads(scene.nextButton));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelId"));
        Assert.Equal(5, GameManager.Instance.LevelId);
    }

    [Fact]
    public void SkinPressingSqueezesThenShowsNext()
    {
        SkinPressing scene = null;
        Host.Builders["SkinPressing"] = () =>
        {
            scene = Script<SkinPressing>();
            scene.PressedSkin = Make("PressedSkin", 0, 0, null, typeof(AudioSource));
            scene.PressedSkin.GetComponent<AudioSource>().enabled = false;
            scene.PressedSkin.transform.localScale = new Vector3(0, 1, 1);
            scene.UnpressedSkin = Make("UnpressedSkin");
            // The pointer starts active so the machine button can be seen hiding it.
            scene.Pointer.SetActive(true);
        };
        Loads(() => Application.LoadLevel("SkinPressing"));
        scene.MachineButton();
        Assert.True(On<AudioSource>(scene.PressedSkin));
        Assert.False(scene.Pointer.activeSelf);
        // At 2.9 s the squeeze is still running; by 3.1 s the skins have swapped scale, balloons
        // and Next appear, and the sound is off.
        Host.Run(2.9f);
        Assert.False(scene.Next.activeSelf);
        Host.Run(0.2f);
        Assert.Equal(0f, scene.UnpressedSkin.transform.localScale.x);
        Assert.Equal(1f, scene.PressedSkin.transform.localScale.x);
        Assert.True(scene.Baloons.activeSelf && scene.Next.activeSelf);
        Assert.False(On<AudioSource>(scene.PressedSkin));
        Assert.Equal("WrinkleScene", Loads(scene.PreviousScene));
        Assert.Equal("SkinCuttingScene", Loads(Script<SkinPressing>().NextScene));
    }

    [Fact]
    public void SkinCuttingShowsLoadingLogsAndNavigates()
    {
        SkinCuttingScript scene = null;
        Host.Builders["SkinCuttingScene"] = () => scene = Script<SkinCuttingScript>();
        Loads(() => Application.LoadLevel("SkinCuttingScene"));
        // One frame after loading, the loading image is up and the scene is logged to analytics.
        Host.Frame();
        Assert.True(scene.lodingImage.activeSelf);
        Assert.True(Logged("[analytics] event SkinCuttingScene"));
        Assert.Equal("SkinPressing", Loads(scene.PreviousScene));
        Assert.Equal("BandageScene", Loads(Script<SkinCuttingScript>().NextScene));
    }

    [Fact]
    public void FinalSceneAsksThenStartsOver()
    {
        GameManager.Instance.Character = 1;
        GameManager.Instance.LevelId = 5;
        FinalSceneScript scene = Script<FinalSceneScript>();
        // NextButton starts active so nextButton can be seen replacing it with the popup.
        scene.NextButton.SetActive(true);
        Host.Frame();
        Assert.True(scene.Baloonpart.activeSelf && scene.Character2.activeSelf);
        scene.nextButton();
        Assert.False(scene.NextButton.activeSelf);
        Assert.True(scene.popUp.activeSelf);
        // Yes starts over: Character and LevelId both return to 0 before CharacterSelection loads.
        Assert.Equal("CharacterSelection", Loads(scene.Yes));
        Assert.Equal(0, GameManager.Instance.Character);
        Assert.Equal(0, GameManager.Instance.LevelId);
        Assert.Equal("WrinkleScene", Loads(Script<FinalSceneScript>().backButton));
    }

    [Fact]
    public void MakeupTabsAndColoursShowOneChoiceAndResetTheMasks()
    {
        Makeupmain scene = Script<Makeupmain>();
        // ColorsBtns gets four tab buttons and each colour group gets five entries. The tabs map
        // EyeLenses 0, EyeShade 1, lipStick 2 and FaceShade 3.
        foreach (GameObject group in new[] { scene.ColorsBtns, scene.Lenses, scene.FaceShades, scene.LipsColor, scene.EyeShades })
            Children(group, group == scene.ColorsBtns ? 4 : 5);
        Children(scene.Liptool, 6);
        Children(scene.Eyeshadetool, 6);
        Children(scene.pbar, 1);
        // Objects are found through the tags Mask, Collider and EyeShadeMask, so the tags are
        // required for the resets checked below.
        GameObject mask = Make("Mask");
        mask.tag = "Mask";
        GameObject collider = Make("Collider", 0, 0, null, typeof(BoxCollider));
        collider.tag = "Collider";
        GameObject shadeMask = Make("ShadeMask");
        shadeMask.tag = "EyeShadeMask";
        Host.Frame();

        scene.EyeLenses();
        Assert.True(OnlyChild(scene.ColorsBtns, 0));
        scene.y();
        Assert.True(OnlyChild(scene.Lenses, 2));
        scene.FaceShade();
        Assert.True(OnlyChild(scene.ColorsBtns, 3));
        scene.blueShade();
        Assert.True(OnlyChild(scene.FaceShades, 3));

        scene.lipStick();
        Assert.True(OnlyChild(scene.ColorsBtns, 2));
        // The mask is disabled, the collider switched off and the bar set to 0.6 so that
        // PinkLipstick can be seen restoring all three. The bar drops back to 0.
        mask.SetActive(false);
        collider.GetComponent<BoxCollider>().enabled = false;
        scene.pbar.transform.GetChild(0).localScale = new Vector3(1, 0.6f, 1);
        scene.PinkLipstick();
        Assert.True(OnlyChild(scene.LipsColor, 1));
        // Tool children are offset by one from colours: pink is colour 1 and lights tool child 2,
        // while green is colour 4 and lights Eyeshadetool child 5.
        Assert.True(scene.Liptool.activeSelf && scene.Liptool.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(scene.Liptool.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(mask.activeSelf && On<BoxCollider>(collider));
        Assert.Equal(0f, Bar(scene.pbar));

        scene.EyeShade();
        Assert.True(OnlyChild(scene.ColorsBtns, 1));
        shadeMask.SetActive(false);
        scene.GreenEyeShade();
        Assert.True(OnlyChild(scene.EyeShades, 4));
        Assert.True(scene.Eyeshadetool.transform.GetChild(5).gameObject.activeSelf && shadeMask.activeSelf);
        // Choosing an eye shade hides the lipstick tool.
        Assert.False(scene.Liptool.activeSelf);
        Assert.True(scene.EyeShadeMaskOBJ.activeSelf);
        Assert.Equal("FinalScene", Loads(scene.nextButton));
    }

    [Fact]
    public void CleaningToolButtonsBringEachToolInAndBothScenesGoBack()
    {
        CleaningScene scene = Script<CleaningScene>();
        // The tissue starts away from its target so the fly-in is measurable.
        scene.Tissue.transform.position = new Vector3(5, 5, 0);
        Host.Frame();
        scene.onTissueClick();
        scene.onMagnifierClick();
        scene.onLeafPickerClick();
        scene.onPimpleRemoverClick();
        // After 0.6 s each tool has reached its spot: the tissue is turned 90 degrees at y ≈
        // -1.788, the magnifier at y ≈ -1.487 and the leaf picker at x ≈ -2.050.
        Host.Run(0.6f);
        Assert.True(scene.Tissue.activeSelf);
        Near(90f, scene.Tissue.transform.eulerAngles.z);
        Near(-1.787607f, scene.Tissue.transform.position.y, 0.001f);
        Near(-1.487f, scene.Magnifier.transform.position.y, 0.001f);
        Near(-2.050405f, scene.Leafpicker.transform.position.x, 0.001f);
        Assert.True(scene.PimpleRemover.activeSelf);
        Assert.Equal("LevelSelection", Loads(scene.onNextButtonClick));
        // Loading build index 0 returns to MainMenu between scene checks.
        Assert.Equal("MainMenu", Loads(() => Application.LoadLevel(0)));
        Assert.Equal("LevelSelection", Loads(Script<CleaningScene>().onBackButtonClick));
        Assert.Equal("LevelSelection", Loads(Script<BathScene>().onBackButtonClick));
        Assert.Equal("MainMenu", Loads(() => Application.LoadLevel(0)));
        Assert.Equal("LevelSelection", Loads(Script<BathScene>().onNextButtonClick));
    }

    [Fact]
    public void TattooSceneDesignsPicksATattooAndTakesThePhoto()
    {
        // The scene logs its analytics event on start, so an ad manager is placed first.
        Make("DMAD", 0, 0, null, typeof(DMAD));
        CleaningMainScript scene = Script<CleaningMainScript>();
        Children(scene.GirlTattoos, 12);
        Children(scene.BoyTattoos, 12);
        Children(scene.PBar, 1);
        // The mask and end collider sit under MaskOBJ with their tags, so DesignTattoo can collect
        // exactly these two into Mask and Colliders.
        GameObject mask = Make("Mask", 0, 0, scene.MaskOBJ);
        mask.tag = "Mask";
        GameObject end = Make("End", 0, 0, scene.MaskOBJ, typeof(BoxCollider));
        end.tag = "Collider";
        scene.Table.SetActive(true);
        Host.Frame();
        Assert.True(Logged("[analytics] event Cleaning And Tattoo Making Scene"));

        scene.DesignTattoo();
        Assert.True(scene.GridBg.activeSelf && scene.MaskOBJ.activeSelf && scene.GirlTattooGrid.activeSelf);
        Assert.False(scene.Table.activeSelf);
        Assert.Equal(new[] { mask }, scene.Mask);
        Assert.Equal(new[] { end }, scene.Colliders);

        // Disabling them and filling the bar lets the tattoo choice be seen re-enabling them and
        // emptying the bar to 0.
        mask.SetActive(false);
        end.GetComponent<BoxCollider>().enabled = false;
        scene.PBar.transform.GetChild(0).localScale = Vector3.one;
        // GirlTattoo3 selects child 3 while BoyTattoo12 selects child 11.
        scene.GirlTattoo3();
        Assert.True(OnlyChild(scene.GirlTattoos, 3));
        Assert.True(mask.activeSelf && On<BoxCollider>(end) && scene.TattooMachine.activeSelf && scene.StarPart.activeSelf);
        Assert.Equal(0f, Bar(scene.PBar));
        scene.BoyTattoo12();
        Assert.True(OnlyChild(scene.BoyTattoos, 11));
        // After 1.1 s the machine reaches x ≈ -1.43 and the star effect is gone.
        Host.Run(1.1f);
        Near(-1.43f, scene.TattooMachine.transform.position.x, 0.001f);
        Assert.False(scene.StarPart.activeSelf);

        // The photo sets GameManager.Cp, shows the frame and next-body button, and hides the
        // machine and camera button.
        scene.CameraBtn();
        Assert.True(GameManager.Instance.Cp && scene.frame.activeSelf && scene.NextBodyButton.activeSelf);
        Assert.False(scene.TattooMachine.activeSelf || scene.CameraButton.activeSelf);
        Assert.Equal("CharacterSelection", Loads(scene.NextCustomer));
        Assert.Equal("Storyscene", Loads(Script<CleaningMainScript>().NextTattoo));
        Assert.Equal("Storyscene", Loads(Script<CleaningMainScript>().BackButton));
        Assert.Equal("MainMenu", Loads(Script<CleaningMainScript>().Home));

        // Character 1 uses the boy grid, which slides to x ≈ -2.21 within 0.8 s.
        GameManager.Instance.Character = 1;
        CleaningMainScript boy = Script<CleaningMainScript>();
        boy.DesignTattoo();
        Assert.True(boy.BoyTattooGrid.activeSelf);
        Assert.False(boy.GirlTattooGrid.activeSelf);
        Host.Run(0.8f);
        Near(-2.21f, X(boy.BoyTattooGrid));
    }
}
