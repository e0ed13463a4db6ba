// The example does the engine's part: it sets the build list, builds the objects of the main menu,
// character selection, level map and check-up scenes as those scenes would hold them, and plays
// through them with presses and drags, printing the log as it goes.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Registers scenes and builders, then drives the game only through Host calls: LoadScene, Frame
/// and Run to pass time, and Key, Press, Drag and Release for input. It reads object state between
/// steps and prints it through Say.
/// </summary>
static class Program
{
    /// <summary>
    /// Filled by the scene builders and read by Main. Each field stays null until its scene has
    /// been built, and it still points at the old objects after a later load has destroyed them.
    /// </summary>
    static MainMenu menu;
    static GameObject music;
    static CharacterSelection characters;
    static LevelSelection levels;
    static GameObject stetho, cuff, thermometer, scanner, nextButton;
    static GameObject[] pimples;

    static void Main()
    {
        // Build indices follow this order, so index 0 is MainMenu. Only four of these names get a
        // builder, so any other scene loads with no objects apart from kept ones.
        Host.Scenes.AddRange(new[] { "MainMenu", "CharacterSelection", "Storyscene", "LevelSelection", "CheckupScene",
            "CleaningScene", "CleansingScene", "PimpleremovelScene", "WrinkleScene", "SkinPressing", "SkinCuttingScene",
            "BandageScene", "FinalScene" });
        Host.Builders["MainMenu"] = BuildMainMenu;
        // Every builder makes the camera first, because Camera.main is needed both to turn world
        // points into screen points and for the host to hit-test presses.
        Host.Builders["CharacterSelection"] = () => { Camera(); characters = Make("CharacterSelection").AddComponent<CharacterSelection>(); };
        Host.Builders["LevelSelection"] = BuildLevelSelection;
        Host.Builders["CheckupScene"] = BuildCheckup;

        SceneManager.LoadScene(0);
        Host.Frame();
        // At 60 frames per second, 3.5 seconds is 210 frames.
        Host.Run(3.5f);
        Say("loading overlay hidden: " + !menu.loading.activeSelf);

        menu.Soundoff();
        Say("music muted: " + music.GetComponent<AudioSource>().mute);
        // A key set with Host.Key counts only for the next frame, so each press is followed by one
        // Frame. The two Escape presses check the exit panel after each one.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Say("exit panel shown: " + menu.ExitMenu.activeSelf);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Say("exit panel shown: " + menu.ExitMenu.activeSelf);

        menu.LevelSelection();
        // At 60 frames per second, 0.1 seconds is six frames; this is the pause given after each
        // scene change before the next step.
        Host.Run(0.1f);
        characters.Hans();
        Host.Run(0.1f);
        // The story scene's script is not part of these sources; the host moves on to the level map.
        SceneManager.LoadScene("LevelSelection");
        Host.Run(0.1f);
        // Child 0 is the CheckupScene button, the first name that BuildLevelSelection makes.
        levels.LevelClick(levels.Levels.transform.GetChild(0).gameObject);
        Host.Run(0.1f);

        // Starting from the stethoscope at (-4, -3.5), this presses it, drags through the midpoint
        // (-2, -1.5) and ends on StethoPoint at (0, 0.5), one frame per step.
        DragOnto(stetho, 0f, 0.5f);
        Host.Release();
        Host.Run(6f);
        Say("stethoscope done, BP cuff unlocked: " + cuff.GetComponent<BoxCollider>().enabled);

        // The drag ends on BpPointer at (2, 0) by way of (0.7, -2.03).
        DragOnto(cuff, 2f, 0f);
        Host.Release();
        cuff.GetComponent<DragBpMachine>().ShowBpAnim();
        Host.Run(5f);
        Say("BP cuff done, thermometer unlocked: " + thermometer.GetComponent<BoxCollider>().enabled);

        DragOnto(thermometer, 0.5f, 0.5f);
        Host.Release();
        Host.Run(6f);
        Say("thermometer done, scanner unlocked: " + scanner.GetComponent<BoxCollider>().enabled);

        // The scanner is pressed where it rests, then dragged over the four pimple centres in
        // turn, one frame each, before the release.
        Press(scanner);
        foreach (GameObject pimple in pimples)
            Host.Drag(At(pimple.transform.position.x, pimple.transform.position.y));
        Host.Release();
        Host.Run(3f);
        Say("scanner done, Next button shown: " + nextButton.activeSelf);
    }

    static void Say(string text)
    {
        Debug.Log("[example] " + text);
    }

    /// <summary>
    /// Every object starts at z 0, so all hit boxes tie on depth and HitTest keeps whichever match
    /// it meets first.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Hidden(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject go = Make(name, x, y, parent);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The target is inactive until a script shows it, so HitTest ignores it until then. At scale 1
    /// its box spans 0.25 on either side of (x, y).
    /// </summary>
    static GameObject Target(string name, float x, float y)
    {
        GameObject go = Hidden(name, x, y);
        go.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1f);
        return go;
    }

    /// <summary>A tool with its collider and animator off until the tool before it unlocks it.</summary>
    static GameObject Tool(string name, float x, float y, bool unlocked)
    {
        GameObject go = Make(name, x, y);
        // With the collider off, HitTest skips the tool, so a locked tool cannot be pressed.
        go.AddComponent<BoxCollider>().enabled = unlocked;
        go.AddComponent<Animator>().enabled = unlocked;
        go.AddComponent<AudioSource>().enabled = false;
        go.AddComponent<MeshRenderer>();
        go.AddComponent<tk2dSprite>();
        return go;
    }

    static void Camera()
    {
        GameObject cam = Make("Main Camera");
        cam.tag = "MainCamera";
        // At z -10 the camera sits in front of the z 0 scene, and WorldToScreenPoint gives screen
        // points a z of 10.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
    }

    static Vector3 At(float x, float y)
    {
        // For example, on an 800 by 600 screen the default orthographic size of 5 gives 1/60 unit
        // per pixel, so world (0, 0.5) becomes screen (400, 330).
        return UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
    }

    static void Press(GameObject go)
    {
        Host.Press(At(go.transform.position.x, go.transform.position.y));
    }

    static void DragOnto(GameObject go, float x, float y)
    {
        Press(go);
        Host.Drag(At((go.transform.position.x + x) / 2, (go.transform.position.y + y) / 2));
        Host.Drag(At(x, y));
    }

    static void BuildMainMenu()
    {
        Camera();
        DMAD ads = Make("DMAD").AddComponent<DMAD>();
        ads.isTestAds = true;
        ads.gPBannerID = "ca-app-pub-3940256099942544/6300978111";
        ads.gPInterstitialID = "ca-app-pub-3940256099942544/1033173712";
        ads.gPCrossPromoID = "ca-app-pub-3940256099942544/1033173712";
        ads.gPRewardedID = "ca-app-pub-3940256099942544/5224354917";
        ads.bundleIdentifier = "com.example.kidsdoctor";
        music = Make("BgSound");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicControllar>();

        menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.BgSound = music;
        menu.MusicButton = Make("MusicButton");
        menu.SoundOffButton = Hidden("SoundOffButton");
        menu.ExitMenu = Hidden("ExitMenu");
        menu.loading = Make("Loading");
        menu.loading.AddComponent<LoadingScreen>().isInter = true;
        Make("Bar", 0, 0, menu.loading).transform.localScale = new Vector3(0, 1, 1);
    }

    static void BuildLevelSelection()
    {
        Camera();
        levels = Make("LevelSelection").AddComponent<LevelSelection>();
        levels.Levels = Make("Levels");
        string[] names = { "CheckupScene", "CleaningScene", "CleansingScene", "PimpleremovelScene", "WrinkleScene" };
        for (int i = 0; i < names.Length; i++)
            Make(names[i], -4 + 2 * i, 0, levels.Levels).AddComponent<tk2dButton>().enabled = false;
        levels.Shadow = Make("Shadow");
    }

    static void BuildCheckup()
    {
        Camera();
        GameObject looks = Make("Characters");
        checkupMainScript scene = Make("checkupMainScript").AddComponent<checkupMainScript>();
        scene.Character1 = Hidden("Anna", 0, 1, looks);
        scene.Character2 = Hidden("Hans", 0, 1, looks);
        // Each character gets a shown Look child and a hidden LookTreated child.
        foreach (GameObject character in new[] { scene.Character1, scene.Character2 })
        {
            Make("Look", 0, 1, character);
            Hidden("LookTreated", 0, 1, character);
        }
        GameObject stars = Hidden("StarParticles");
        nextButton = Hidden("NextButton", 5, -4);

        // Only the stethoscope starts unlocked. Each later tool is handed to the script of the
        // tool before it.
        stetho = Tool("Stethoscope", -4f, -3.5f, true);
        cuff = Tool("BPCuff", -0.6f, -4.059f, false);
        thermometer = Tool("Thermometer", 0f, -4.21f, false);
        scanner = Tool("Scanner", 3f, -3.5f, false);

        StethoScript s = stetho.AddComponent<StethoScript>();
        s.Charcaters = looks;
        s.StarParticles = stars;
        s.BPMachine = cuff;
        s.StethoMachine = Make("StethoMachine", 6, 2);
        Make("Pulse", 0, 0, s.StethoMachine);
        // StethoPoint, BpPointer and ThermaMeterPoint sit exactly where Main's DragOnto calls end.
        s.StethoPoint = Target("StethoPoint", 0f, 0.5f);

        DragBpMachine bp = cuff.AddComponent<DragBpMachine>();
        bp.Charcaters = looks;
        bp.Thermometer = thermometer;
        bp.StarParticle = stars;
        bp.Pointer = Target("BpPointer", 2f, 0f);
        bp.BpMachine = Hidden("BpMachine", 1.5f, 0.25f);
        Make("Dial", 0, 0, bp.BpMachine);
        Make("Pulse", 0, 0, bp.BpMachine);

        ThermaMeterScript t = thermometer.AddComponent<ThermaMeterScript>();
        t.Charcaters = looks;
        t.Starpaticles = stars;
        t.Scanner = scanner;
        t.ThermaMeterPoint = Target("ThermaMeterPoint", 0.5f, 0.5f);
        Make("Reading", 0, 0, thermometer).transform.localScale = new Vector3(1, 0.1f, 1);

        ScannerScript sc = scanner.AddComponent<ScannerScript>();
        // The scanner gets a hidden Tip child with its own smaller box at the scanner's position.
        Hidden("Tip", 3f, -3.5f, scanner).AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1f);
        sc.Charcaters = looks;
        sc.Scannerpointer = Hidden("ScannerPointer");
        sc.baloonParticles = Hidden("Balloons");
        sc.NextButton = nextButton;
        sc.Screen = Hidden("ScanScreen", -2, 3);
        sc.ScreenImage = Hidden("ScanImageGirl");
        sc.ScreenimageBoy = Hidden("ScanImageBoy");
        pimples = new[] { Target("Pimple1", -1.5f, 1.5f), Target("Pimple2", 1.5f, 1.5f), Target("Pimple3", -1.5f, -1f), Target("Pimple4", 1.5f, -1f) };
        // Target leaves the pimples inactive; they are shown here so that HitTest can find them
        // during the scanner drag.
        foreach (GameObject pimple in pimples)
            pimple.SetActive(true);
        sc.Pimple1 = pimples[0];
        sc.Pimple2 = pimples[1];
        sc.Pimple3 = pimples[2];
        sc.Pimple4 = pimples[3];
    }
}
