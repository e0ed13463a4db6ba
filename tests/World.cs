using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a clean world with a main camera, and the host's part of building a scene.
/// </summary>
public abstract class World
{
    protected World()
    {
        Host.Reset();
        Host.Echo = false;
        Host.Scenes.AddRange(new[] { "MainMenu", "CharacterSelection", "Storyscene", "LevelSelection", "CheckupScene",
            "CleaningScene", "CleansingScene", "PimpleremovelScene", "WrinkleScene", "SkinPressing", "SkinCuttingScene",
            "BandageScene", "FinalScene" });
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameObject cam = Make("Main Camera", 0, 0);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
    }

    /// <summary>An object at (x, y), optionally under a parent, with the named components.</summary>
    protected static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0);
        foreach (Type t in components)
            go.AddComponent(t);
        return go;
    }

    /// <summary>Adds the script and gives each of its unset GameObject fields a hidden object of that name.</summary>
    protected static T Script<T>(GameObject go = null) where T : MonoBehaviour
    {
        T script = (go ?? Make(typeof(T).Name)).AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null)
                f.SetValue(script, Hidden(f.Name));
        }
        return script;
    }

    /// <summary>Gives the object n children, named after it with their index.</summary>
    protected static GameObject Children(GameObject go, int n, params Type[] components)
    {
        for (int i = 0; i < n; i++)
            Make(go.name + i, go.transform.position.x, go.transform.position.y, go, components);
        return go;
    }

    protected static GameObject Hidden(string name, float x = 0, float y = 0, GameObject parent = null, params Type[] components)
    {
        GameObject go = Make(name, x, y, parent, components);
        go.SetActive(false);
        return go;
    }

    /// <summary>A tool as a scene holds one: collider, animator, sound and sprite.</summary>
    protected static GameObject Tool(string name, float x, float y, params Type[] scripts)
    {
        GameObject go = Make(name, x, y, null, typeof(BoxCollider), typeof(Animator), typeof(AudioSource), typeof(tk2dSprite), typeof(MeshRenderer));
        foreach (Type t in scripts)
            go.AddComponent(t);
        return go;
    }

    /// <summary>The next tool of a chain: its collider and animator off until unlocked.</summary>
    protected static GameObject Locked(string name)
    {
        GameObject go = Tool(name, 6, -6);
        go.GetComponent<BoxCollider>().enabled = false;
        go.GetComponent<Animator>().enabled = false;
        return go;
    }

    protected static bool Unlocked(GameObject go)
    {
        return On<BoxCollider>(go) && On<Animator>(go);
    }

    /// <summary>Moves the object to (x, y) and gives it the components, shown or not as it was.</summary>
    protected static GameObject Place(GameObject go, float x, float y, params Type[] components)
    {
        go.transform.position = new Vector3(x, y, 0);
        foreach (Type t in components)
            go.AddComponent(t);
        return go;
    }

    /// <summary>The characters root: child 0 is the character, with its plain and treated looks.</summary>
    protected static GameObject Characters()
    {
        GameObject root = Make("Characters");
        GameObject character = Make("Character", 0, 0, root);
        Make("Look", 0, 0, character);
        Hidden("TreatedLook", 0, 0, character);
        return root;
    }

    protected static bool Treated(GameObject characters)
    {
        Transform c = characters.transform.GetChild(0);
        return !c.GetChild(0).gameObject.activeSelf && c.GetChild(1).gameObject.activeSelf;
    }

    protected static Vector3 At(float x, float y)
    {
        return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
    }

    protected static void Press(GameObject go)
    {
        Host.Press(At(go.transform.position.x, go.transform.position.y));
    }

    /// <summary>Presses the object and drags it onto the point, in two steps.</summary>
    protected static void DragOnto(GameObject go, float x, float y)
    {
        Press(go);
        Vector3 from = go.transform.position;
        Host.Drag(At((from.x + x) / 2, (from.y + y) / 2));
        Host.Drag(At(x, y));
    }

    /// <summary>Clicks a button handler and returns the scene loaded at the end of the frame.</summary>
    protected static string Loads(Action click)
    {
        click();
        Host.Frame();
        return Application.loadedLevelName;
    }

    protected static bool Logged(string text)
    {
        return Host.Log.Any(l => l.Contains(text));
    }

    protected static int Count(string text)
    {
        return Host.Log.Count(l => l.Contains(text));
    }

    protected static float X(GameObject go)
    {
        return go.transform.position.x;
    }

    protected static float Alpha(GameObject go)
    {
        return go.GetComponent<tk2dSprite>().color.a;
    }

    protected static void SetAlpha(GameObject go, float a)
    {
        go.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, a);
    }

    protected static float Bar(GameObject bar)
    {
        return bar.transform.GetChild(0).localScale.y;
    }

    protected static bool On<T>(GameObject go) where T : Behaviour
    {
        return go.GetComponent<T>().enabled;
    }

    protected static void NearAt(GameObject go, float x, float y)
    {
        Near(x, go.transform.position.x, 0.01f);
        Near(y, go.transform.position.y, 0.01f);
    }

    protected static void Near(float expected, float actual, float tolerance = 0.02f)
    {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }
}
