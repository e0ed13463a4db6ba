/*
 * Keeps session-wide flags and counters in one lazily created object; as a plain class rather than
 * a component, its values survive scene loads but are gone when the app quits.
 */
using UnityEngine;

public class GameManager 
{
    private static GameManager instance;

  
    public bool isBody;
    public int Legs;
    public bool stictch;
    public int Character;
    public bool Cp;
    public bool Home;
    public bool isMute;
    public int ToolCounter;
    public int LevelId;
    public bool isFirst=true;

    private GameManager()
    {
    }

  public  static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }

            return instance;
        }
    }


}
