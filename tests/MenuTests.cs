/*
 * Exercises the menu-side components and the ad manager inside the World harness. Each test builds
 * game objects by hand, wires their fields, then steps frames or simulated time through Host. It
 * then checks object state, PlayerPrefs, GameManager.Instance and strings recorded in the log. Ads
 * are observed only through log lines such as "interstitial inter-id shown", so the ids set in Ads
 * are also the text the assertions search for. Scene changes are checked by comparing the result
 * of Loads with the expected scene name.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    /// <summary>
    /// Builds the ad manager on an inactive object so every field is assigned before the component
    /// comes alive. Changing any id or name here means changing the matching log strings in the
    /// tests below.
    /// </summary>
    static DMAD Ads(bool hideAds = false, BannerType banner = BannerType.SMART_BANNER)
    {
        GameObject go = new GameObject("DMAD");
        go.SetActive(false);
        DMAD ads = go.AddComponent<DMAD>();
        ads.isHideAds = hideAds;
        ads.admobBannerType = banner;
        // These ids reappear verbatim in log checks, e.g. "banner banner-id created" and
        // "interstitial promo-id shown".
        ads.gPBannerID = "banner-id";
        ads.gPInterstitialID = "inter-id";
        ads.gPCrossPromoID = "promo-id";
        ads.gPRewardedID = "video-id";
        ads.bundleIdentifier = "com.example.doctor";
        ads.gameAccount = GameAccount.NORBEVIO;
        // Activation comes last so startup work sees the values above rather than component
        // defaults.
        go.SetActive(true);
        return ads;
    }

    [Fact]
    public void MainMenuTogglesSoundAndExitPanelOpensLinksAndPlays()
    {
        // The menu's store links are expected to carry the bundle id and account set on this ad
        // manager, so it has to exist first.
        Ads();
        GameObject music = Make("BgSound", 0, 0, null, typeof(AudioSource));
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.BgSound = music;
        menu.MusicButton = Make("MusicButton");
        // Panels start inactive so the assertions can see the handlers switch them.
        menu.SoundOffButton = Hidden("SoundOffButton");
        menu.ExitMenu = Hidden("ExitMenu");
        menu.loading = Hidden("Loading");
        // One frame lets the components start before any handler is called.
        Host.Frame();

        // Muting is checked in three places at once: the AudioSource, the swapped buttons and the
        // shared GameManager flag.
        menu.Soundoff();
        Assert.True(music.GetComponent<AudioSource>().mute);
        Assert.True(menu.SoundOffButton.activeSelf);
        Assert.False(menu.MusicButton.activeSelf);
        Assert.True(GameManager.Instance.isMute);
        menu.SoundOn();
        Assert.False(music.GetComponent<AudioSource>().mute);
        Assert.False(menu.SoundOffButton.activeSelf);
        Assert.True(menu.MusicButton.activeSelf);
        Assert.False(GameManager.Instance.isMute);

        // The first Escape opens the exit panel and the second closes it; a frame after each key
        // lets the menu poll input.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.ExitMenu.activeSelf);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.ExitMenu.activeSelf);

        // These handlers have no visible state, so they are checked through OpenURL and quit lines
        // in the log.
        menu.RateUs();
        menu.MoreFun();
        menu.ShareFunc();
        menu.Exit();
        Assert.True(Logged("OpenURL market://details?id=com.example.doctor"));
        Assert.True(Logged("OpenURL market://search?q=NorbeVio&c=apps"));
        Assert.True(Logged("OpenURL https://www.facebook.com/"));
        Assert.True(Logged("[app] Quit"));
        Assert.Equal("CharacterSelection", Loads(menu.LevelSelection));
    }

    [Fact]
    public void CharacterSelectionSetsTheCharacterAndLoadsTheStory()
    {
        CharacterSelection select = Make("CharacterSelection").AddComponent<CharacterSelection>();
        Host.Frame();
        // Hans stores character 1 and Anna character 0; both continue to Storyscene.
        Assert.Equal("Storyscene", Loads(select.Hans));
        Assert.Equal(1, GameManager.Instance.Character);

        select = Make("CharacterSelection").AddComponent<CharacterSelection>();
        Assert.Equal("Storyscene", Loads(select.Anna));
        Assert.Equal(0, GameManager.Instance.Character);
        Assert.Equal("MainMenu", Loads(Make("CharacterSelection").AddComponent<CharacterSelection>().backButton));
    }

    /// <summary>
    /// Four locked buttons sit at x = i, y = -i, so the shadow's x coordinate shows which button it
    /// marks. The frame lets LevelSelection read the progress and unlock buttons.
    /// </summary>
    static LevelSelection LevelMap()
    {
        LevelSelection map = Make("LevelSelection").AddComponent<LevelSelection>();
        map.Levels = Make("Levels");
        string[] names = { "CheckupScene", "CleaningScene", "CleansingScene", "PimpleremovelScene" };
        for (int i = 0; i < names.Length; i++)
            Make(names[i], i, -i, map.Levels).AddComponent<tk2dButton>().enabled = false;
        map.Shadow = Make("Shadow");
        Host.Frame();
        return map;
    }

    [Fact]
    public void LevelSelectionUnlocksSavedLevelsAndPlacesTheHighlight()
    {
        // With LevelId 2 saved, buttons 0 to 2 unlock, button 3 stays locked, and the shadow lands
        // at x = 2.
        PlayerPrefs.SetInt("LevelId", 2);
        LevelSelection map = LevelMap();
        for (int i = 0; i < 4; i++)
            Assert.Equal(i <= 2, map.Levels.transform.GetChild(i).GetComponent<tk2dButton>().enabled);
        Assert.Equal(2f, map.Shadow.transform.position.x);

        // Button 1 is named CleaningScene, and that is the scene the click loads.
        Assert.Equal("CleaningScene", Loads(() => map.LevelClick(map.Levels.transform.GetChild(1).gameObject)));
        // PlayerPrefs still holds 2, yet a fresh map puts the shadow at x = 1, so the highlight
        // follows GameManager.Instance.LevelId.
        GameManager.Instance.LevelId = 1;
        map = LevelMap();
        Assert.Equal(1f, map.Shadow.transform.position.x);
        Assert.Equal("Storyscene", Loads(map.onBackClick));
    }

    [Fact]
    public void LoadingScreenAsksForAnAdThenHidesWhenTheBarIsFull()
    {
        // The overlay starts hidden and is switched on only after its bar exists at scale 0.
        // isInter selects the interstitial id.
        Ads();
        GameObject overlay = Hidden("Loading");
        overlay.AddComponent<LoadingScreen>().isInter = true;
        GameObject bar = Make("Bar", 0, 0, overlay);
        bar.transform.localScale = new Vector3(0, 1, 1);
        overlay.SetActive(true);
        // The ad is absent at 0.4 s but shown by 0.6 s. By 3.1 s the bar reaches full scale 1 and
        // the overlay has deactivated itself.
        Host.Run(0.4f);
        Assert.False(Logged("interstitial inter-id shown"));
        Host.Run(0.2f);
        Assert.True(Logged("interstitial inter-id shown"));
        Host.Run(2.5f);
        Assert.Equal(1f, bar.transform.localScale.x);
        Assert.False(overlay.activeSelf);

        // Without isInter, the screen shows the cross-promotion id instead.
        GameObject promo = Make("Loading", 0, 0, null, typeof(LoadingScreen));
        Make("Bar", 0, 0, promo);
        Host.Run(0.6f);
        Assert.True(Logged("interstitial promo-id shown"));
    }

    [Fact]
    public void AdManagerFirstDontDestroyAndNewestMusicSurviveASceneLoad()
    {
        // Slots 0 to 2 hold the first copies and slots 3 to 5 hold the copies the CheckupScene
        // builder makes during the load.
        GameObject[] built = new GameObject[6];
        Host.Builders["CheckupScene"] = () =>
        {
            built[3] = Ads().gameObject;
            built[4] = Make("Keep", 0, 0, null, typeof(DontDestoryObject));
            built[5] = Make("Music", 0, 0, null, typeof(MusicControllar));
        };
        built[0] = Ads().gameObject;
        built[1] = Make("Keep", 0, 0, null, typeof(DontDestoryObject));
        built[2] = Make("Music", 0, 0, null, typeof(MusicControllar));
        Host.Frame();
        Assert.Equal("CheckupScene", Loads(() => Application.LoadLevel("CheckupScene")));
        Host.Frame();

        // Destroyed Unity objects convert to false, so these checks separate survivors from
        // removed copies. The first ad manager and keep object survive, but for music only the
        // newer copy does.
        Assert.True(built[0] && built[1] && built[5]);
        Assert.False(built[2] || built[3] || built[4]);
        Assert.Same(built[0].GetComponent<DMAD>(), DMAD.Instance);
    }

    [Fact]
    public void AdManagerRequestsShowsAndReloadsAds()
    {
        // LEADERBOARD is logged as "Leaderboard" when the banner is created.
        DMAD ads = Ads(banner: BannerType.LEADERBOARD);
        Host.Frame();
        Assert.True(Logged("banner banner-id created Leaderboard"));
        Assert.True(Logged("interstitial inter-id load") && Logged("interstitial promo-id load") && Logged("rewarded video video-id load"));

        // The load counts trace the reload: 1 at startup, 2 after the first ad is shown, 3 once
        // 0.1 s passes. The second call finds nothing ready.
        ads.ShowInterstitial();
        ads.ShowInterstitial();
        Assert.Equal(1, Count("interstitial inter-id shown"));
        Assert.True(Logged("Interstitial is not ready yet."));
        Assert.Equal(2, Count("interstitial inter-id load"));
        Host.Run(0.1f);
        Assert.Equal(3, Count("interstitial inter-id load"));

        // Hiding destroys the banner and showing creates it again, giving two creations in total.
        ads.HideBanner();
        Assert.True(Logged("banner banner-id destroyed"));
        ads.ShowBanner();
        Assert.Equal(2, Count("banner banner-id created"));
        ads.LogScreen("Level Map");
        Assert.True(Logged("[analytics] event Level Map"));
        ads.gameAccount = GameAccount.OXOGAME;
        Assert.Equal("market://search?q=oxoapps&c=apps", ads.ShowMoreFun());

        // Each completed rewarded video adds 500 to EarnMoney: 500, then 1000.
        ads.ShowRewardBasedVideo();
        Host.Run(0.1f);
        Assert.Equal(500, PlayerPrefs.GetInt("EarnMoney"));
        ads.ShowRewardBasedVideo();
        Host.Run(0.1f);
        Assert.Equal(1000, PlayerPrefs.GetInt("EarnMoney"));
    }

    [Fact]
    public void AdManagerHidingAdsRequestsNoBannerAndShowsNothing()
    {
        // With ads hidden, no banner is made and nothing is shown, yet the interstitial still
        // loads.
        DMAD ads = Ads(hideAds: true);
        Host.Frame();
        ads.ShowInterstitial();
        ads.ShowCrossPromotion();
        ads.ShowRewardBasedVideo();
        Assert.False(Logged("banner"));
        Assert.False(Logged("shown"));
        Assert.True(Logged("interstitial inter-id load"));
    }

    [Fact]
    public void AdManagerRetriesFailedLoadsTenTimesUntilALoadResetsTheCount()
    {
        DMAD ads = Ads();
        Host.Frame();
        AdFailedToLoadEventArgs noFill = new AdFailedToLoadEventArgs { Message = "No fill" };
        // Eleven failures raise the count to 1 startup load plus 10 retries; the eleventh adds
        // none. After a successful load the counter is reset, so the following calls add 2 more,
        // 13 in total.
        for (int i = 0; i < 11; i++)
        {
            ads.ShowInterstitial();
            ads.HandleInterstitialFailedToLoad(this, noFill);
        }
        Assert.Equal(1 + 10, Count("interstitial inter-id load"));
        ads.HandleInterstitialLoaded(this, EventArgs.Empty);
        ads.ShowInterstitial();
        ads.ShowInterstitial();
        ads.HandleInterstitialFailedToLoad(this, noFill);
        Assert.Equal(1 + 10 + 2, Count("interstitial inter-id load"));
    }

    [Fact]
    public void AdTestButtonsCallTheAdManagerAndTheLabelShowsTheMessage()
    {
        Ads();
        Make("AdTest", 0, 0, null, typeof(AdTest));
        Host.Frame();
        // The static message is expected to appear among the drawn labels.
        AdTest.OutputMessage = "reward granted";
        string[] expected = { "banner banner-id destroyed", "banner banner-id created", "interstitial inter-id shown", "interstitial promo-id shown", "rewarded video shown" };
        for (int i = 0; i < 5; i++)
        {
            // Presses go to screen centre at heights 0.9, 0.775, 0.65, 0.525 and 0.4 of the
            // screen, one per expected log line in order.
            Host.Press(new Vector3(Screen.width / 2f, Screen.height * (1 - (0.1f + 0.125f * i)), 0));
            Host.Release();
            Assert.True(Logged(expected[i]), expected[i]);
        }
        Assert.True(Logged("[analytics] event Show Banner"));
        Assert.Contains("reward granted", Host.Labels);
        Assert.Contains(Host.Labels, l => l.EndsWith(" fps"));
    }

    /// <summary>
    /// Stub purchase that records whether the handler finished it.
    /// </summary>
    sealed class Purchase : IInAppPurchaseResult
    {
        public bool finished;
        public string ProductId { get { return "android.test.purchased"; } }
        public void FinishPurchase() { finished = true; }
    }

    [Fact]
    public void PurchaseHandlerAcceptsOnlyTheTestSkuAndFinishesPurchases()
    {
        GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
        // Only the exact, case-sensitive test SKU is accepted; null is rejected.
        Assert.True(handler.IsValidPurchase("android.test.purchased"));
        Assert.False(handler.IsValidPurchase("ANDROID.TEST.PURCHASED"));
        Assert.False(handler.IsValidPurchase(null));
        Purchase purchase = new Purchase();
        handler.ProcessCompletedInAppPurchase(purchase);
        Assert.True(purchase.finished);
    }
}
