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

        // The next button goes to LevelSelection like back.
            Application.LoadLevel("LevelSelection");
    }

    // Update is called once per frame
    void Update()
    {

    }

}
