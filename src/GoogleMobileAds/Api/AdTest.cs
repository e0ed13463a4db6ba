using System;
using GoogleMobileAds.Api;

using UnityEngine;
using UnityEngine.SocialPlatforms;
/// <summary>
/// On-screen test harness: shows a smoothed FPS readout, one button per ad action, and the last
/// message set through OutputMessage.
/// </summary>
public class AdTest : MonoBehaviour
{
	private static string outputMessage = string.Empty;
    private float deltaTime = 0.0f;

    /// <summary>
    /// Write-only so other code can post status text without reading it back; it is static, so it
    /// survives across instances.
    /// </summary>
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }


    // Update is called once per frame
    void Update()
    {
        // Exponential moving average with weight 0.1: a 33 ms frame after a steady 16 ms moves the
        // estimate to about 17.7 ms, damping the readout.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

    }

    void OnGUI()
    {
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        GUIStyle style = new GUIStyle();

        style.alignment = TextAnchor.LowerRight;
        style.fontSize = (int)(Screen.height * 0.06);
        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);

        // Before the first Update deltaTime is 0, so this gives infinity for that frame.
        float fps = 1.0f / deltaTime;
        // The format "0." rounds to a whole number, e.g. 59.6 shows as "60 fps".
        string text = string.Format("{0:0.} fps", fps);
        GUI.Label(rect, text, style);


        // Font and button rectangles are fractions of the screen size, so the layout scales with
        // resolution; buttons sit 0.125 of the height apart.
        GUI.skin.button.fontSize = (int)(0.03f * Screen.height);
        Rect rcButton1 = new Rect(0.1f * Screen.width, 0.05f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(rcButton1, "Hide Banner"))
        {
            DMAD.Instance.HideBanner();
        }

        Rect rcButton2 = new Rect(0.1f * Screen.width, 0.175f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
     
        if (GUI.Button(rcButton2, "Show Banner"))
        {
            // LogScreen records the title as an analytics event.
            DMAD.Instance.LogScreen("Show Banner");
            DMAD.Instance.ShowBanner();
        }

        Rect rcButton3 = new Rect(0.1f * Screen.width, 0.3f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(rcButton3, "Show Interstitial"))
        {
            DMAD.Instance.ShowInterstitial();
        }

        Rect rcButton4 = new Rect(0.1f * Screen.width, 0.425f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(rcButton4, "Show Cross Promo"))
        {
            DMAD.Instance.ShowCrossPromotion();
        }

        Rect rcButton5 = new Rect(0.1f * Screen.width, 0.55f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(rcButton5, "Show Rewarded Video"))
        {
            DMAD.Instance.ShowRewardBasedVideo();
        }
       
        // Placed at 92.5% of the height, below the last button, which ends at 65%.
        Rect rcOutputLabel = new Rect(0.1f * Screen.width, 0.925f * Screen.height, 0.8f * Screen.width, 0.05f * Screen.height);
        GUI.Label(rcOutputLabel, outputMessage);


    }

   
}



namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Event args passed in the AdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string Message { get; set; }
    }

}


/// <summary>
/// In-app purchase processor for the ads plugin that accepts only the SKUs listed in validSkus.
/// </summary>
public class GoogleMobileAdsDemoHandler : GoogleMobileAds.Api.IDefaultInAppPurchaseProcessor
{
    // A sample array of hard-coded SKUs to consider valid in this implementation.
    private readonly string[] validSkus = new string[] { "android.test.purchased" };

    /// <summary>
    /// Called by the Google Mobile Ads Unity Plugin after an in-app purchase completes
    /// successfully.
    /// </summary>
    /// <param name="result">Result of the completed in-app purchase.</param>
    public void ProcessCompletedInAppPurchase(GoogleMobileAds.Api.IInAppPurchaseResult result)
    {
        // On iOS, this method has no effect.
        result.FinishPurchase();
    }

    /// <summary>
    /// Called by the Google Mobile Ads Unity Plugin to verify the validity of the provided SKU.
    /// </summary>
    /// <param name="sku">The sku to verify.</param>
    /// <returns></returns>
    public bool IsValidPurchase(string sku)
    {
        // Exact, case-sensitive match; a null sku matches nothing and returns false.
        foreach (string validSku in this.validSkus) {
            if (sku == validSku) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gets the Android application public key.
    /// </summary>
    /// <value>The public key.</value>
    public string AndroidPublicKey
    {
        get {
            // Returns null, so no Android public key is supplied to the plugin.
            return null;
        }
    }
}
