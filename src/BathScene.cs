using UnityEngine;

public class BathScene : MonoBehaviour
{

    public GameObject Chracter1, chracter2, ShampooEffect;

    // Use this for initialization
    void Start()
    {
    
    }
  

    public void onBackButtonClick()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void onNextButtonClick()
    {

        // The saved level is read but not used, and the next button goes to LevelSelection like
        // back.
        var counter_ = PlayerPrefs.GetInt("GameLevel");
            Application.LoadLevel("LevelSelection");
    }

    // Update is called once per frame
    void Update()
    {

    }

}
