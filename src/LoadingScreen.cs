/*
 * Runs a timed loading display while an ad is requested. The first child's x scale grows to 1 over
 * 3 s, then the whole screen hides itself; half a second in, CallAds picks which ad to show.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
    public bool isInter;
    // Use this for initialization
    void Start()
    {
       
    
        iTween.ScaleTo(gameObject.transform.GetChild(0).gameObject, iTween.Hash(
                                                                                      "x", 1,
                                                                                      "time", 3f,
                                                                                      "easetype", iTween.EaseType.linear,
                                                                                     "oncompletetarget", gameObject,
                                                                                    "oncomplete", "SetLoadingFalse")
                                                                          );
        Invoke("CallAds", 0.5f);
    }

    public void CallAds()
    {
        Debug.Log("Ads");
        // isInter, set per instance, chooses an interstitial; otherwise a cross promotion is
        // requested.
        if (isInter)
        {
            DMAD.Instance.ShowInterstitial();
        }
        else
        {
            DMAD.Instance.ShowCrossPromotion();
        }
    }
    public void SetLoadingFalse()
    {
        gameObject.SetActive(false);
    }
}
