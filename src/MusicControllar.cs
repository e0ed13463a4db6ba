/*
 * Keeps one music object across scenes: each new instance, on waking, destroys every other
 * instance's object and marks itself persistent, so the most recently loaded one survives.
 */
using UnityEngine;

public class MusicControllar : MonoBehaviour
{
    public static MusicControllar Instance;
    MusicControllar[] controllers;



    private void Awake()
    {

        // FindObjectsOfType returns only active objects, so an inactive copy is left alone.
        controllers = FindObjectsOfType<MusicControllar>();

        for (int i = 0; i < controllers.Length; i++)
        {

            if (controllers[i] != this)
            {
                Destroy(controllers[i].gameObject);
            }
        }
        DontDestroyOnLoad(this.gameObject);
    }
    void InstantiateController()
    {

        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

        if (this != Instance)
        {
            Destroy(Instance.gameObject);
        }

    }
}
