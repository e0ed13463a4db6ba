// Stand-in for the 2D Toolkit (tk2d) plug-in: a sprite with a colour, a sprite name and a sorting
// order, a button that is only enabled or not, a camera zoom and the sprite collection type.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public int SortingOrder;

    /// <summary>The name last given to SetSprite.</summary>
    public string SpriteName { get; private set; }

    public void SetSprite(string name)
    {
        SpriteName = name;
    }
}

public class tk2dButton : MonoBehaviour
{
}

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor = 1f;
}

public class tk2dSpriteCollectionData : Object
{
}
