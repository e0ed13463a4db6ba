// Stand-in for the Unity engine's static services that the game's scripts use: time, input, screen,
// log, saved preferences, scene loading, URLs and the immediate-mode GUI.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == Host.keyThisFrame;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1024;
        public static int height { get; internal set; } = 768;
    }

    public static class Debug
    {
        /// <summary>Writes to the console and to Host.Log.</summary>
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Host.Log.Add(text);
            if (Host.Echo)
                System.Console.WriteLine(text);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, unlike Unity, which keeps PlayerPrefs on disk
        /// between sessions.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = string.Empty;

        public static void LoadLevel(int index)
        {
            Host.pendingLoad = index;
        }

        public static void LoadLevel(string name)
        {
            Host.pendingLoad = name;
        }

        public static void OpenURL(string url)
        {
            // OpenURL and Quit only log a line here; Unity opens the address or closes the player.
            Debug.Log("[app] OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("[app] Quit");
        }
    }

    public sealed class GUIStyleState
    {
        public Color textColor;
    }

    public sealed class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public sealed class GUISkin
    {
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; internal set; } = new GUISkin();

        /// <summary>True in the frame of a press inside the rect; GUI y runs down from the top.</summary>
        public static bool Button(Rect position, string text)
        {
            return Host.pressThisFrame && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        }

        public static void Label(Rect position, string text)
        {
            // Both Label overloads ignore the rect and style and only record the text, while Unity
            // draws it.
            Host.Labels.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.Labels.Add(text);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingLoad = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            Host.pendingLoad = sceneName;
        }
    }
}
