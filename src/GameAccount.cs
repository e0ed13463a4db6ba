using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public enum GameAccount
{
    /// <summary>
    /// OXOGAME is 0 and the default, and the other two take 1 and 2 by order.
    /// </summary>
    OXOGAME=0,
    NORBEVIO,
    SYNELIO3D
}
