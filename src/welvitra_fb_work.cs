/*
 * Connects the game to Facebook through the SPFacebook singleton and exposes the results as static
 * fields and static Act_ methods. Awake attaches the init, focus, auth, post, app request, user
 * data and score events, then calls Init. When init or login reports a logged-in user, the
 * handlers set IsAuthenticated and g_n_login and load the user data. The user data handler copies
 * the id, name and profile URL into statics and into XML_DB. Post, app request and login outcomes
 * become int flags for other scripts to poll, while score results only update the status bar text.
 */
using UnityEngine;
using System.Collections.Generic;



public class welvitra_fb_work : MonoBehaviour
{

    private bool _debug = false;
    private static bool _instanceFound = false;

    public static string g_str_userInfo = "none";
    /// <summary>
    /// -1 until init reports, 1 once init or login finds a logged-in user, and 0 when they find
    /// none. g_n_loginFail holds the opposite value, 0 or 1.
    /// </summary>
    public static int g_n_login = -1;
    /// <summary>
    /// Set to 1 by a successful app request and never cleared here.
    /// </summary>
    public static int g_n_storypost = 0;
    /// <summary>
    /// OnPost writes this pair: 1 and 0 on success, 0 and 1 on failure.
    /// </summary>
    public static int g_n_imagepost = 0;
    public static int g_n_imagepostfail = 0;
    public static int g_n_loginFail = 0;
    /// <summary>
    /// Becomes 1 after the first successful user data load.
    /// </summary>
    public static int g_n_UserInfoArrived = 0;

    public static string g_str_User_ID = string.Empty;
    public static string g_str_User_Name;
    public static string g_str_User_Profile;


    public static bool IsUserInfoLoaded;
    private static bool IsFriendsInfoLoaded;
    /// <summary>
    /// Set true by OnInit or OnAuth when a session is logged in, and set false only by Act_Logout.
    /// The Act_ methods check it to decide whether to call Login first.
    /// </summary>
    private static bool IsAuthenticated;

    private void Awake()
    {
        // Every handler is attached before Init is called at the end, so OnInit is already in
        // place when Init reports completion.
        SA_Singleton<SPFacebook>.instance.OnInitCompleteAction += OnInit;
        SA_Singleton<SPFacebook>.instance.OnFocusChangedAction += OnFocusChanged;

        SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction += OnAuth;

        SA_Singleton<SPFacebook>.instance.OnPostingCompleteAction += OnPost;

        SA_Singleton<SPFacebook>.instance.OnAppRequestCompleteAction += OnAppRequestComplete;


        SA_Singleton<SPFacebook>.instance.OnUserDataRequestCompleteAction += OnUserDataLoaded;


        SA_Singleton<SPFacebook>.instance.OnPlayerScoresRequestCompleteAction += OnPlayerScoreRequestComplete;
        SA_Singleton<SPFacebook>.instance.OnAppScoresRequestCompleteAction += OnAppScoreRequestComplete;
        SA_Singleton<SPFacebook>.instance.OnSubmitScoreRequestCompleteAction += OnSubmitScoreRequestComplete;
        SA_Singleton<SPFacebook>.instance.OnDeleteScoresRequestCompleteAction += OnDeleteScoreRequestComplete;

        SA_Singleton<SPFacebook>.instance.Init();
        SA_StatusBar.text = "initializing Facebook";
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    public static bool Act_Check_Valid_ID()
    {
        string uid = SA_Singleton<SPFacebook>.instance.userInfo.id;
        // True when the id contains at least one decimal digit, for example "12a" gives true and
        // "abc" gives false.
        if (uid.Contains("0") || uid.Contains("1") || uid.Contains("2") || uid.Contains("3") || uid.Contains("4") || uid.Contains("5") || uid.Contains("6") || uid.Contains("7") || uid.Contains("8") || uid.Contains("9"))
            return true;
        return false;
    }

    public static string Act_Get_ID()
    {
        return SA_Singleton<SPFacebook>.instance.userInfo.id;
    }

    public static void Act_Login()
    {
        // A login is started only when no session is known; its outcome arrives later through
        // OnAuth.
        if (!IsAuthenticated)
        {
            SA_Singleton<SPFacebook>.instance.Login("email,publish_actions");
        }
    }


    /// <summary>
    /// LoadUserData is requested straight after Login without waiting for OnAuth, so on a fresh
    /// login both requests run at once. OnInit and OnAuth also call this method, so a login can
    /// issue a further data request. Only the first result reaches OnUserDataLoaded, because that
    /// handler detaches itself.
    /// </summary>
    public static void Act_LoadUserData()
    {
        if (!IsAuthenticated)
        {
            SA_Singleton<SPFacebook>.instance.Login("email,publish_actions");
        }

        SA_Singleton<SPFacebook>.instance.LoadUserData();
    }

    public static Texture2D Act_GetFBImage()
    {
        // OnUserDataLoaded requests the large image, but only after user data has loaded
        // successfully.
        return SA_Singleton<SPFacebook>.instance.userInfo.GetProfileImage(FacebookProfileImageSize.large);
    }

    public static void Act_Send_App_Request()
    {
        if (!IsAuthenticated)
        {
            SA_Singleton<SPFacebook>.instance.Login("email,publish_actions");
        }
        // Sends the request to people who do not use the app yet; success sets g_n_storypost
        // through OnAppRequestComplete.
        SA_Singleton<SPFacebook>.instance.AppRequest("Come play this great game!", null, new List<object>() { "app_non_users" });
    }


    public static void Act_Logout()
    {
        // Only IsAuthenticated is cleared; g_n_login and the copied user fields keep their old
        // values.
        SA_Singleton<SPFacebook>.instance.Logout();
        IsAuthenticated = false;
    }

    public static void Act_Post_Image(Texture2D ImageToShare)
    {
        // The result comes back through OnPost, which sets g_n_imagepost or g_n_imagepostfail.
        SA_Singleton<SPFacebook>.instance.PostImage(string.Empty, ImageToShare);
    }


    public static void PostMessage(int n_Platform)
    {
        // Platform code 0 posts a fixed text; 2, 4 and any other code post nothing.
        switch (n_Platform)
        {
            case 0:
                SA_Singleton<SPFacebook>.Instance.PostText("I am playing air combat racing. https://play.google.com/store/apps/details?id=com.wellador.aircombatracing");
                break;
            case 2:
                break;
            case 4:
                break;
        }

    }

    public static void ShareMessage(int n_Platform)
    {
        // Codes 0, 2 and 4 use the same title, captions and picture and differ only in the store
        // link, which is passed twice. Any other code posts nothing.
        switch (n_Platform)
        {
            case 0:
                SA_Singleton<SPFacebook>.Instance.PostWithAuthCheck(null, "https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd", "Come play this game ::: Air Combat Racing :::", @"This is really an awesome racing game", @"Air Combat Racing is including bluetooth, WiFi and online multiplayer mode.",
                @"https://lh3.ggpht.com/c7rC1otjSZEgCZzFcTwlNtNMhYIn82s77DMf7D7VxDWFK8bKCQXat3-ku6sed9bVEFs=w200", string.Empty, @"https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd", string.Empty);
                break;
            case 2:
                SA_Singleton<SPFacebook>.Instance.PostWithAuthCheck(null, "https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8", "Come play this game ::: Air Combat Racing :::", @"This is really an awesome racing game", @"Air Combat Racing is including bluetooth, WiFi and online multiplayer mode.",
               @"https://lh3.ggpht.com/c7rC1otjSZEgCZzFcTwlNtNMhYIn82s77DMf7D7VxDWFK8bKCQXat3-ku6sed9bVEFs=w200", string.Empty, @"https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8", string.Empty);
                break;
            case 4:
                SA_Singleton<SPFacebook>.Instance.PostWithAuthCheck(null, "http://www.amazon.com/gp/product/B00JIKF6HA", "Come play this game ::: Air Combat Racing :::", @"This is really an awesome racing game", @"Air Combat Racing is including bluetooth, WiFi and online multiplayer mode.",
                 @"https://lh3.ggpht.com/c7rC1otjSZEgCZzFcTwlNtNMhYIn82s77DMf7D7VxDWFK8bKCQXat3-ku6sed9bVEFs=w200", string.Empty, @"http://www.amazon.com/gp/product/B00JIKF6HA", string.Empty);
                break;
        }
    }

    public static void PostStoryWithFeedDialog(int n_Platform)
    {
    }

    void OnFocusChanged(bool focus)
    {
        Debug.Log("FB OnFocusChanged: " + focus);
        // Losing focus stops game time by setting timeScale to 0, and regaining focus sets it back
        // to 1, replacing whatever timeScale was in use before.
        if (!focus)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    void OnUserDataLoaded(FBResult result)
    {
        // The handler detaches itself first, so it handles only the first user data result; later
        // LoadUserData calls reach no handler in this class.
        SA_Singleton<SPFacebook>.instance.OnUserDataRequestCompleteAction -= OnUserDataLoaded;

        if (result.Error == null)
        {
            SA_StatusBar.text = "User data loaded";

            IsUserInfoLoaded = true;


            // The profile image load starts only after a successful data load; Act_GetFBImage
            // reads its result.
            SA_Singleton<SPFacebook>.instance.userInfo.LoadProfileImage(FacebookProfileImageSize.large);
            g_n_UserInfoArrived = 1;

            g_str_User_ID = SA_Singleton<SPFacebook>.instance.userInfo.id;
            g_str_User_Name = SA_Singleton<SPFacebook>.instance.userInfo.name;
            g_str_User_Profile = SA_Singleton<SPFacebook>.instance.userInfo.profile_url;

            // Passes the id on to XML_DB for use outside this class.
            XML_DB.g_strFBUserID = g_str_User_ID;

        }
        else
        {
            SA_StatusBar.text = "Opps, user data load failed, something was wrong";
            Debug.Log("Opps, user data load failed, something was wrong");
        }
    }
    void OnFriendsDataLoaded(FBResult res)
    {
        // Detaches itself in the same way as OnUserDataLoaded, so only one friends result is
        // processed.
        SA_Singleton<SPFacebook>.instance.OnFriendsDataRequestCompleteAction -= OnFriendsDataLoaded;

        if (res.Error == null)
        {
            foreach (FacebookUserInfo fui in SA_Singleton<SPFacebook>.instance.friendsList)
            {
                fui.LoadProfileImage(FacebookProfileImageSize.square);
            }

            IsFriendsInfoLoaded = true;


        }
        else
        {
            Debug.Log("Opps, friends data load failed, something was wrong");
        }
    }
    void OnInit()
    {

        // A session that is already logged in at init skips the login step and goes straight to
        // loading user data.
        if (SA_Singleton<SPFacebook>.instance.IsLoggedIn)
        {
            IsAuthenticated = true;
            g_n_login = 1;
            g_n_loginFail = 0;
            Act_LoadUserData();
        }
        else
        {
            SA_StatusBar.text = "user Login -> fale";
            g_n_loginFail = 1;
            g_n_login = 0;
        }
    }
    void OnAuth(FBResult result)
    {
        // Mirrors OnInit, so a login that succeeds after init reaches the same flags and the same
        // data load.
        if (SA_Singleton<SPFacebook>.instance.IsLoggedIn)
        {
            IsAuthenticated = true;
            SA_StatusBar.text = "user Login -> true";
            g_n_login = 1;
            g_n_loginFail = 0;
            Act_LoadUserData();            
        }
        else
        {
            Debug.Log("Failed to log in");
            g_n_loginFail = 1;
            g_n_login = 0;
        }
    }

    void OnPost(FBPostResult res)
    {

        if (res.IsSucceeded)
        {
            Debug.Log("Posting complete");

            Debug.Log("Posy id: " + res.PostId);
            SA_StatusBar.text = "Posting complete";
            g_n_imagepost = 1;
            g_n_imagepostfail = 0;

        }
        else
        {
            SA_StatusBar.text = "Oops, post failed, something was wrong";
            Debug.Log("Oops, post failed, something was wrong");
            g_n_imagepost = 0;
            g_n_imagepostfail = 1;
        }
    }

    void OnAppRequestComplete(FBAppRequestResult result)
    {

        if (result.IsSucceeded)
        {
            g_n_storypost = 1;
        }
    }

    void OnPlayerScoreRequestComplete(FB_APIResult result)
    {
        if (result.IsSucceeded)
        {
            string text = "Player has scores in " + SA_Singleton<SPFacebook>.instance.userScores.Count + " apps\n";
            // Shows how many apps the player has scores in, plus the player's score for this app
            // id.
            text += "Current Player Score = " + SA_Singleton<SPFacebook>.instance.GetCurrentPlayerIntScoreByAppId(FB.AppId);
            SA_StatusBar.text = text;
        }
        else
        {
            // On failure, the raw response text goes to the status bar; the other score handlers
            // do the same.
            SA_StatusBar.text = result.responce;
        }
    }
    void OnAppScoreRequestComplete(FB_APIResult result)
    {
        if (result.IsSucceeded)
        {
            string text = "Loaded " + SA_Singleton<SPFacebook>.instance.appScores.Count + " scores results\n";

            // Looks up the current user's score among the loaded app scores.
            text += "Current Player Score = " + SA_Singleton<SPFacebook>.instance.GetScoreByUserId(FB.UserId);
            SA_StatusBar.text = text;
        }
        else
        {
            SA_StatusBar.text = result.responce;
        }

    }
    void OnSubmitScoreRequestComplete(FB_APIResult result)
    {
        if (result.IsSucceeded)
        {
            string text = "Score successfully submited\n";

            text += "Current Player Score = " + SA_Singleton<SPFacebook>.instance.GetScoreByUserId(FB.UserId);
            SA_StatusBar.text = text;
        }
        else
        {
            SA_StatusBar.text = result.responce;
        }
    }
    void OnDeleteScoreRequestComplete(FB_APIResult result)
    {
        if (result.IsSucceeded)
        {
            string text = "Score successfully deleted\n";

            text += "Current Player Score = " + SA_Singleton<SPFacebook>.instance.GetScoreByUserId(FB.UserId);
            SA_StatusBar.text = text;
        }
        else
        {
            SA_StatusBar.text = result.responce;
        }
    }
}
