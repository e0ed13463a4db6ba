/*
 * Runs the main menu: it logs an analytics event on entry, applies the session's mute state and
 * Home flag, toggles the exit panel with the Escape key, and routes buttons to scene loads,
 * quitting and external pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
    public GameObject loading;
    public GameObject MusicButton;
    public GameObject BgSound;
    public GameObject SoundOffButton;
    public GameObject ExitMenu;

    
	// Use this for initialization
	void Start ()
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent("OnMainMenu");

        // When the shared Home flag is true, the loading object is shown on entry.
        if(GameManager.Instance.Home)
        {
            loading.SetActive(true);
        }
        // Re-applying the stored flag keeps the buttons and the music in step with the choice made
        // on an earlier visit.
        if(GameManager.Instance.isMute)
        {
            Soundoff();
        }
        else
        {
            SoundOn();
        }
	}
    public void LevelSelection()
    {
        SceneManager.LoadScene("CharacterSelection");
    }

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ExitMenu.activeSelf)
            {
                ExitMenu.SetActive(false);
            }
            else
            {
                ExitMenu.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Exactly one of the two sound buttons is visible at a time, and the choice is written to the
    /// shared GameManager so it outlives this scene.
    /// </summary>
    public void Soundoff()
    {
        SoundOffButton.SetActive(true);
        BgSound.GetComponent<AudioSource>().mute = true;
        MusicButton.SetActive(false);
        GameManager.Instance.isMute = true;
    }

    public void SoundOn()
    {
        SoundOffButton.SetActive(false);
        MusicButton.SetActive(true);
        BgSound.GetComponent<AudioSource>().mute = false;
        GameManager.Instance.isMute = false;
    }

    public void ExitPanel()
    {
        ExitMenu.SetActive(false);
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void RateUs()
    {
        Debug.Log("RateUs");
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }

    public void MoreFun()
    {
        Debug.Log("More Fun");
        Application.OpenURL(DMAD.Instance.ShowMoreFun());
    }
    public void ShareFunc()
    {
        Application.OpenURL("https://www.facebook.com/taldefen");
    }

}
