using System;
using UnityEngine;
using GoogleMobileAds.Api;


/// <summary>
/// Persistent ad manager: one instance owns the banner, two interstitials and the shared
/// rewarded-video object, and keeps them across scene loads.
/// </summary>
public class DMAD : MonoBehaviour
{

    private static DMAD instance = null;

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private InterstitialAd interstitialDirect;
    private RewardBasedVideoAd rewardBasedVideo;


	[Header("Norbevio Mediation 1.0.4")]
	public bool isHideAds = false;
	public bool isTestAds = false;

	[Header("Google Play IDs")]
	public string gPBannerID = string.Empty;
	public string gPInterstitialID = string.Empty;
	public string gPCrossPromoID = string.Empty;
	public string gPRewardedID = string.Empty;

    [Space(10)]
	public string bundleIdentifier = string.Empty;


	[Header("iOS Ad IDs")]
	public string iOSBannerID = string.Empty;
	public string iOSInterstitialID = string.Empty;
	public string iOSCrossPromoID = string.Empty;
	public string iOSRewardedID = string.Empty;

    [Space(10)]
	public string iOSGameURL = string.Empty;

	[Space(10)]
    public bool showBannerOnStart = true;
    public AdPosition bannerPosition;
    public BannerType admobBannerType = BannerType.SMART_BANNER;

    public GameAccount gameAccount;

    private GameObject noAd;

    public static DMAD Instance
    {
        get
        {
            // Lazy lookup for callers that run before Awake; it returns null if no DMAD exists in
            // the scene.
            if (instance == null)
            {

                instance = FindObjectOfType<DMAD>();


                if (instance && instance.gameObject)
                {
                    // Marking persistence here as well means a lazily found instance survives
                    // scene loads even if Awake has not run yet.
                    DontDestroyOnLoad(instance.gameObject);
                }
            }

            return instance;
        }
    }

    void Awake()
    {
        // The first instance to wake up claims the singleton and starts ad loading.
        if (instance == null)
        {
            instance = this;
            initializeAds();
            DontDestroyOnLoad(this);
        }
        else
        {
            Debug.Log("DMAD: Instance not null");
            // A second DMAD from a reloaded scene is destroyed so that handlers are not registered
            // twice.
            if (this != instance)
            {
                Debug.Log("DMAD: != instance");
                Destroy(this.gameObject);
            }
            else
            {
                // This branch runs when the lazy getter already stored this object before its
                // Awake, so ads still get initialized once.
                instance = this;
                initializeAds();
                DontDestroyOnLoad(this);
            }
        }
    }

    void initializeAds()
    {
#if UNITY_IOS
        // iOS builds request the iOS ad units through the same fields as the other platforms.
        gPBannerID = iOSBannerID;
        gPInterstitialID = iOSInterstitialID;
        gPCrossPromoID = iOSCrossPromoID;
        gPRewardedID = iOSRewardedID;
#endif
        // The rewarded-video object is a plugin-wide singleton; handlers are attached once here
        // and the ad is reloaded through that same object.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        if (showBannerOnStart)
        {
            RequestBanner();
        }

        // Full-screen ads are always requested, even when showBannerOnStart is false.
        RequestInterstitial();
        RequestCrossPromo();
        RequestRewardBasedVideo();
    }

    public void LogScreen(string title)
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(title);
    }

    //________________________________________________________banners____________________________________________________________________________

    void RequestBanner()
    {
        if (isTestAds == true)
        {
            Debug.Log("Banner ID: " + gPBannerID);
        }

        // Banners alone check isHideAds at request time; the other formats check it only when
        // shown. On iOS initializeAds has put the iOS IDs in these fields.
        if (gPBannerID != string.Empty && isHideAds == false)
        {
            // An enum value outside these cases leaves bannerView unchanged, and it may still be
            // null on the next line.
            switch (admobBannerType)
            {

                case BannerType.BANNER:
                    {
                        bannerView = new BannerView(gPBannerID, AdSize.Banner, bannerPosition);
                    }
                    break;
                case BannerType.IAB_BANNER:
                    {
                        bannerView = new BannerView(gPBannerID, AdSize.IABBanner, bannerPosition);
                    }
                    break;
                case BannerType.LEADERBOARD:
                    {
                        bannerView = new BannerView(gPBannerID, AdSize.Leaderboard, bannerPosition);
                    }
                    break;
                case BannerType.MEDIUM_RECTANGLE:
                    {
                        bannerView = new BannerView(gPBannerID, AdSize.MediumRectangle, bannerPosition);
                    }
                    break;
                case BannerType.SMART_BANNER:
                    {
                        bannerView = new BannerView(gPBannerID, AdSize.SmartBanner, bannerPosition);
                    }
                    break;

            }

            // Register for ad events.
            bannerView.OnAdLoaded += this.HandleAdLoaded;
            bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
            bannerView.OnAdOpening += this.HandleAdOpened;
            bannerView.OnAdClosed += this.HandleAdClosed;
            bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

            // Load a banner ad.
            bannerView.LoadAd(createAdRequest());
            // Show banner ad.
            bannerView.Show();
        }
    }

    public void HideBanner()
    {
        if (bannerView != null)
        {
            // Hiding destroys the native view rather than hiding it, so the next ShowBanner builds
            // and loads a new one.
            bannerView.Destroy();
            bannerView = null;
        }
    }

    public void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
        else
        {
            RequestBanner();
        }
    }




    //________________________________________________________Interstitials____________________________________________________________________________

    void RequestInterstitial()
    {

        if (isTestAds == true)
        {
            Debug.Log("Interstitial ID: " + gPInterstitialID);
        }

        if (gPInterstitialID != string.Empty)
        {
            // Create an interstitial.
            interstitial = new InterstitialAd(gPInterstitialID);

           
            // Register for ad events.
            interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening += this.HandleInterstitialOpened;
            interstitial.OnAdClosed += this.HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
            // Load an interstitial ad.
            Debug.Log("Request for Interstitial");
            interstitial.LoadAd(createAdRequest());
        }
        else
        {
            Debug.Log("Provide Interstitial Id");
        }
    }


    void RequestCrossPromo()
    {
        if (isTestAds == true)
        {
            Debug.Log("CrossPromo ID: " + gPCrossPromoID);
        }

        // The cross-promo ad reuses the interstitial handlers, so both share one interRetry
        // counter and one retry path.
        if (gPCrossPromoID != string.Empty)
        {
            // Create an interstitial.
            interstitialDirect = new InterstitialAd(gPCrossPromoID);

            
            // Register for ad events.
            interstitialDirect.OnAdLoaded += this.HandleInterstitialLoaded;
            interstitialDirect.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
            interstitialDirect.OnAdOpening += this.HandleInterstitialOpened;
            interstitialDirect.OnAdClosed += this.HandleInterstitialClosed;
            interstitialDirect.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
            interstitialDirect.LoadAd(createAdRequest());
            Debug.Log("Request for CrossPromo");
        }
        else
        {
            Debug.Log("Provide Cross Promotion Id");
        }
    }

    //________________________________________________________Rewarded Videos____________________________________________________________________________

    void RequestRewardBasedVideo()
    {
        if (isTestAds == true)
        {
            Debug.Log("RewardBasedVideo ID: " + gPRewardedID);
        }

        if (gPRewardedID != string.Empty)
        {
            // A request is sent even when ads are hidden; isHideAds only blocks Show.
            rewardBasedVideo.LoadAd(createAdRequest(), gPRewardedID);
        }
        else
        {
            Debug.Log("Provide Rewarded Video Id");
        }
    }

    private AdRequest createAdRequest()
    {
        // Create an empty ad request.
        if (isTestAds == true)
        {
            // In test mode, requests name the simulator and fixed device IDs so those devices get
            // test ads.
            return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("5C27DED3AA6C37DE23D521C05CF90AE2")       // My test device
                .AddTestDevice("e22a79d7e11ad0c754b1b87e1d693ea8")       // My Ipod Touch
                .AddTestDevice("E292FEC11356BFC4332FA4DC269CD503")       // My Iphone 5
                .Build();
        }
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .Build();
    }

    //________________________________________________________Admob Interstitial____________________________________________________________________________

    public void ShowInterstitial()
    {
        if (isHideAds == false && interstitial != null)
        {
            // Load an interstitial ad.
            if (interstitial.IsLoaded())
            {
                interstitial.Show();

                // Flags a shown ad so RetryInterstitial requests a replacement; a used
                // interstitial cannot be shown again.
                isInterShow = true;
                
            }
            else
            {
                print("Interstitial is not ready yet.");
                // When no ad is ready, the tap only starts a new load, so a later tap can show it.
                RequestInterstitial();
            }
        }

    }

    public void ShowCrossPromotion()
    {
        if (isHideAds == false && interstitialDirect != null)
        {
            // Load an interstitial ad.
            if (interstitialDirect.IsLoaded())
            {
                interstitialDirect.Show();

                isCPShow = true;
                
            }
            else
            {
                print("Cross Promo is not ready yet.");
                RequestCrossPromo();
            }

        }
    }

    //________________________________________________________Admob Rewarded Video Ads____________________________________________________________________________

    public void ShowRewardBasedVideo()
    {
        // Does nothing if no video has loaded yet; no new request is made here.
        if (isHideAds == false && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }



    bool isInterShow = false;
    bool isCPShow = false;
    /// <summary>
    /// Retry counters are capped at 10 by the handlers and reset to 0 on a successful load.
    /// </summary>
    int interRetry = 0;
    int  rewardedRetry = 0;

    /// <summary>
    /// Reloads only the formats flagged as shown, then clears each flag so a single show causes a
    /// single reload.
    /// </summary>
    void RetryInterstitial()
    {
        if (isInterShow == true)
        {
            RequestInterstitial();
            isInterShow = false;
        }
        if (isCPShow == true)
        {
            RequestCrossPromo();
            isCPShow = false;
        }
    }

    /// <summary>
    /// Returns a store search URL for the selected account, or an empty string if none matches.
    /// </summary>
    public string ShowMoreFun()
    {
        string strURL = string.Empty;
        if (gameAccount == GameAccount.OXOGAME)
        {
            strURL = "market://search?q=oxoapps&c=apps";
        }
        else if (gameAccount == GameAccount.NORBEVIO)
        {
            strURL = "market://search?q=NorbeVio&c=apps";
        }
        else if (gameAccount == GameAccount.SYNELIO3D)
        {
            strURL = "market://search?q=SYNELIO+3D+Studio+-+Free+Action+and+Simulator+Games&c=apps";
        }
        return strURL;

    }

    public string ShowRateUs()
    {
        string strURL = string.Empty;
        // iOS uses the configured game URL; elsewhere it is built from bundleIdentifier, and an
        // empty identifier gives a URL with no id.
#if UNITY_IOS
        strURL = iOSGameURL;
#else
        strURL = "market://details?id=" + bundleIdentifier;
#endif
        return strURL;
    }

    #region admobBannerHandlers
    // Returns when an ad request has successfully loaded an ad.
    public void HandleAdLoaded(object sender, EventArgs args)
    {
       
       

        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    // Returns when an ad request fails to load.
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

        
        MonoBehaviour.print( "HandleFailedToReceiveAd event received with message: " + args.Message);

    }

    // Returns when an ad has displayed a full-screen view and the user is about to leave the app.
    public void HandleAdOpened(object sender, EventArgs args)
    {
      
        
        MonoBehaviour.print("HandleAdOpened event received");

    }

    // Returns when the ad has closed any full-screen view it opened and the user is about to return to your app.
    void HandleAdClosing(object sender, EventArgs args)
    {
      
        MonoBehaviour.print("HandleAdClosing event received");
    }

    // Returns when an ad has closed any full-screen view it opened and the user is about to return to your app.
    public void HandleAdClosed(object sender, EventArgs args)
    {

        
        MonoBehaviour.print( "HandleAdClosed event received");


    }

    // Returns when an ad caused the user to leave the app.
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    
        
        MonoBehaviour.print("HandleAdLeftApplication event received");


    }
    #endregion

    #region admobInterstetialHandlers
    // Returns when an ad request has successfully loaded an ad.
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

        interRetry = 0;
        
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    // Returns when an ad request fails to load.
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);

        // Failures stop retrying after 10 attempts until a load succeeds; a failure with no show
        // flag set only increments the counter.
        if (interRetry < 10)
        {
            interRetry = interRetry + 1;
            RetryInterstitial();
        }
    }

    // Returns when an ad has displayed a full-screen view and the user is about to leave the app.
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {

        MonoBehaviour.print("HandleInterstitialOpened event received");

        // Opening is when the shown ad is used up, so the reload starts here, sharing the failure
        // cap.
        if (interRetry < 10)
        {
            interRetry = interRetry + 1;
            RetryInterstitial();
        }
    }

    // Returns when the ad has closed any full-screen view it opened and the user is about to return to your app.
    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    // Returns when an ad has closed any full-screen view it opened and the user is about to return to your app.
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");

    }

    // Returns when an ad caused the user to leave the app.
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region EventHandlersVideoAds

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {

        rewardedRetry = 0;

        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received.");

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);

        // Up to 10 immediate reloads after failures, with no delay between them.
        if (rewardedRetry < 10)
        {
           
            rewardedRetry = rewardedRetry + 1;
            RequestRewardBasedVideo();
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");

        // Requests the next video as soon as one opens, so another is loading while this one
        // plays.
        if (rewardedRetry < 10)
        {

            rewardedRetry = rewardedRetry + 1;
            RequestRewardBasedVideo();
        }

    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "Ad HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " Test Coins" + type);


        
        // The grant is a fixed 500 coins whatever amount the ad reports; a missing key reads as 0.
        int playerCoins = PlayerPrefs.GetInt("EarnMoney");
        playerCoins += 500;

        PlayerPrefs.SetInt("EarnMoney", playerCoins);

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
