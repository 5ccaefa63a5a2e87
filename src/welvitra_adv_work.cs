/*
 * Wraps the Google Mobile Ad plugin in static entry points and static status fields that other
 * scripts call and poll. Start initialises the plugin, attaches the interstitial and banner events
 * to handlers, creates one top-centre smart banner that stays hidden until Act_Show_Banner, and
 * requests the first interstitial. Handlers do nothing but write a static int flag: 1 when an ad
 * is received, opened or makes the user leave the app, and -1 on a failure or dismissal. Callers
 * therefore read these flags instead of getting callbacks. Update runs a small timer that reloads
 * the interstitial once after g_f_Time2ReloadInterAdv is reset below 2.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class welvitra_adv_work : MonoBehaviour
{
    /// <summary>
    /// Turns on the Debug.Log tracing in the handlers; the two failure handlers never log.
    /// </summary>
    private bool debug = false;
    private static bool _instanceFound = false;

    public static string g_str_Admob_event_msg00 = null;
    public static string g_str_Admob_event_msg01 = null;
    public static string g_str_Admob_event_msg02 = null;
    public static string g_str_Admob_event_msg03 = null;
    public static string g_str_Admob_event_msg04 = null;
    public static string g_str_Admob_event_msg05 = null;
    public static string g_str_Admob_event_msg06 = null;
    public static string g_str_Admob_event_msg07 = null;
    public static string g_str_Admob_event_msg08 = null;
    public static string g_str_Admob_event_msg09 = null;
    public static long g_l_time_leave = 0;
    public static long g_l_time_back = 0;
    /// <summary>
    /// OnApplicationPause writes these as whole seconds, so resume minus pause gives the time the
    /// app spent paused.
    /// </summary>
    public static long g_l_time_app_pause = 0;
    public static long g_l_time_app_resume = 0;


    /// <summary>
    /// Timer state for Update. A value below 2.0 counts toward an interstitial reload, 2.0 up to
    /// 5.0 counts toward parking, and 5.0 or above is idle. The starting value of 3.0 skips the
    /// reload and simply runs out to 10.0 about 2 seconds after start.
    /// </summary>
    public static float g_f_Time2ReloadInterAdv = 3.0f;

    /// <summary>
    /// Each flag stays 0 until its first event; after that it holds the 1 or -1 its handler last
    /// wrote and is never reset here.
    /// </summary>
    public static int g_n_BannerReceive = 0;
    public static int g_n_BannerPresentScreen = 0;
    public static int g_n_BannerLeaveApp = 0;
    public static int g_n_BannerShow = 0;
    public static int g_n_InterReceive = 0;
    public static int g_n_InterPresentScreen = 0;
    public static int g_n_InterLeaveApp = 0;

    /// <summary>
    /// Static so the static Act_ methods can reach it. It stays null until Start runs, so calling
    /// Act_Show_Banner or Act_Hide_Banner earlier throws.
    /// </summary>
    static GoogleMobileAdBanner banner1;

    // Use this for initialization
    private void Start()
    {
        GoogleMobileAd.Init();

        // Listen to all the Interstitial events.
        GoogleMobileAd.OnInterstitialLoaded += OnReceiveAdInterstitial;
        GoogleMobileAd.OnInterstitialOpened += OnPresentScreenInterstitial;
        GoogleMobileAd.OnInterstitialFailedLoading += OnFailedToReceiveAdInterstitial;
        GoogleMobileAd.OnInterstitialLeftApplication += OnLeaveApplicationInterstitial;
        GoogleMobileAd.OnInterstitialClosed += OnDismissScreenInterstitial;

        // Create an adview at the top of the screen.
        banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);

        // Subscribe to banner events.
        banner1.OnLoadedAction += OnReceiveAd;
        banner1.OnClosedAction += OnDismissScreen;
        banner1.OnFailedLoadingAction += OnFailedToReceiveAd;
        banner1.OnLeftApplicationAction += OnLeaveApplication;
        banner1.OnOpenedAction += OnPresentScreen;

        // The banner does not appear when it loads; it becomes visible only through
        // Act_Show_Banner.
        banner1.ShowOnLoad = false;

        // Request the ad to be loaded.
        GoogleMobileAd.LoadInterstitialAd();
    }

    private void OnReceiveAd(GoogleMobileAdBanner banner)
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnReceiveAd() Fired.");
        g_n_BannerReceive = 1;
    }

    private void OnFailedToReceiveAd(GoogleMobileAdBanner banner)
    {
        // A failed load overwrites an earlier success, so the flag reflects only the most recent
        // banner load.
        g_n_BannerReceive = -1;
    }

    private void OnPresentScreen(GoogleMobileAdBanner banner)
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnPresentScreen() Fired.");
        g_n_BannerPresentScreen = 1;
    }

    private void OnDismissScreen(GoogleMobileAdBanner banner)
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnDismissScreen() Fired.");

        // Opening and dismissal share one flag: 1 while the banner's screen is presented, -1 after
        // it closes.
        g_n_BannerPresentScreen = -1;
    }
    private void OnLeaveApplication(GoogleMobileAdBanner banner)
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnLeaveApplication() Fired.");
        g_n_BannerLeaveApp = 1;

    }

    // Interstitial event handler methods.
    private void OnReceiveAdInterstitial()
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
        g_n_InterReceive = 1;
    }

    private void OnFailedToReceiveAdInterstitial()
    {
        g_n_InterReceive = -1;
    }

    private void OnPresentScreenInterstitial()
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
        g_n_InterPresentScreen = 1;
    }

    private void OnDismissScreenInterstitial()
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
        // Same pattern as the banner: 1 while the interstitial is open, -1 once it is closed.
        g_n_InterPresentScreen = -1;
    }

    private void OnLeaveApplicationInterstitial()
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
        g_n_InterLeaveApp = 1;
    }

    private void OnAdShown()
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnAdShown() Fired.");
        // g_n_BannerShow follows the same 1 and -1 convention for shown and hidden.
        g_n_BannerShow = 1;

    }

    private void OnAdHidden()
    {
        if (debug)
            Debug.Log(this.GetType().ToString() + " - OnAdHidden() Fired.");
        g_n_BannerShow = -1;
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // DateTime ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds. For
            // example, a 15-second pause makes resume minus pause equal 15.
            g_l_time_app_pause = DateTime.Now.Ticks / 10000000;
        }
        else
        {
            g_l_time_app_resume = DateTime.Now.Ticks / 10000000;
        }
    }


    public static void Act_Show_Banner()
    {
        banner1.Show();
    }

    public static void Act_Hide_Banner()
    {
        banner1.Hide();
    }

    public static void Act_Load_Banner()
    {
    }

    public static void Act_Show_InterAd()
    {
        GoogleMobileAd.ShowInterstitialAd();
    }

    public static void Act_LoadShow_InterAd()
    {
        // A fresh load is requested only when the last interstitial event was not a successful
        // load. Show is then called right away in the same call, without waiting for that load
        // event.
        if (g_n_InterReceive != 1)
            GoogleMobileAd.LoadInterstitialAd();
        GoogleMobileAd.ShowInterstitialAd();
    }

    public static void Act_Start_InterAd()
    {
        GoogleMobileAd.StartInterstitialAd();
    }


    void Update()
    {
        // Reload phase: a value reset below 2.0, for example to 0, grows by frame time and
        // requests one interstitial load on the frame it reaches 2.0.
        if (g_f_Time2ReloadInterAdv < 2.0f)
        {
            g_f_Time2ReloadInterAdv += Time.deltaTime;
            if (g_f_Time2ReloadInterAdv >= 2.0f)
            {
                GoogleMobileAd.LoadInterstitialAd();
            }
        }

        // On that same frame the value is already 2.0 or more, so it also advances here. Once it
        // reaches 5.0 it is parked at 10.0, which neither branch touches, so no further loads
        // happen until something resets it below 2.0.
        if (g_f_Time2ReloadInterAdv >= 2.0f && g_f_Time2ReloadInterAdv < 5.0f)
        {
            g_f_Time2ReloadInterAdv += Time.deltaTime;
            if (g_f_Time2ReloadInterAdv >= 5.0f)
            {
                g_f_Time2ReloadInterAdv = 10.0f;
            }
        }

    }
}
