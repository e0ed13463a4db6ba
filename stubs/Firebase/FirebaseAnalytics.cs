// Stand-in for the Firebase Analytics service: it records nothing remotely and prints what it is
// asked to record.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            Debug.Log("[analytics] event " + name);
        }

        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Debug.Log("[analytics] screen " + screenName + " (" + screenClass + ")");
        }
    }
}
