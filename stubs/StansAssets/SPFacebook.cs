// Stand-in for Stan's Assets Facebook wrapper (SPFacebook): no Facebook service. A local user whose numeric id is made once
// per data folder (fb_user.txt under Application.persistentDataPath); login, user data, app requests and posts succeed at once.
// The user's wall is fb_wall.txt in the same folder: one line per post or app request.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SPFacebook : SA_Singleton<SPFacebook>
{
	FacebookUserInfo localUser;

	FacebookUserInfo LocalUser()
	{
		if (localUser == null)
		{
			string path = Path.Combine(Application.persistentDataPath, "fb_user.txt");
			string id = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
			if (id == "")
			{
				System.Random rnd = new System.Random();
				id = "1000" + rnd.Next(10000000, 99999999) + rnd.Next(100, 999);
				File.WriteAllText(path, id);
			}
			localUser = new FacebookUserInfo(id, "Player " + id.Substring(id.Length - 4));
		}
		return localUser;
	}

	public void Init()
	{
		if (OnInitCompleteAction != null) OnInitCompleteAction();
	}
	/// <summary>
	/// Logs in at once with no dialog or Facebook call, and the auth callback runs before Login
	/// returns.
	/// </summary>
	public void Login(string scopes)
	{
		IsLoggedIn = true;
		if (OnAuthCompleteAction != null) OnAuthCompleteAction(new FBResult(null));
	}
	public void Logout()
	{
		IsLoggedIn = false;
	}
	public void LoadUserData()
	{
		if (!IsLoggedIn)
		{
			if (OnUserDataRequestCompleteAction != null) OnUserDataRequestCompleteAction(new FBResult("not logged in"));
			return;
		}
		userInfo = LocalUser();
		if (OnUserDataRequestCompleteAction != null) OnUserDataRequestCompleteAction(new FBResult(null));
	}
	/// <summary>
	/// Sends nothing. The message only goes as a line into the local wall file, and the result
	/// always reports success.
	/// </summary>
	public void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "")
	{
		if (!IsLoggedIn) Login("publish_actions");
		Wall("request\t" + message);
		if (OnAppRequestCompleteAction != null) OnAppRequestCompleteAction(new FBAppRequestResult(true));
	}
	public void PostImage(string caption, Texture2D image)
	{
		Posted(image != null, image == null ? null : "image\t" + image.width + "x" + image.height + "\t" + caption);
	}
	public void PostText(string message)
	{
		Posted(!string.IsNullOrEmpty(message), "text\t" + message);
	}
	public void PostWithAuthCheck(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string actionName = "", string actionLink = "", string reference = "")
	{
		Posted(true, "link\t" + link + "\t" + linkName);
	}
	/// <summary>
	/// Writes the post to the local wall file instead of Facebook. The post's id is the user id, an
	/// underscore and DateTime.Now.Ticks.
	/// </summary>
	void Posted(bool ok, string post)
	{
		if (!IsLoggedIn) Login("publish_actions");
		string postId = ok ? LocalUser().id + "_" + DateTime.Now.Ticks : null;
		if (ok) Wall(postId + "\t" + post);
		if (OnPostingCompleteAction != null) OnPostingCompleteAction(new FBPostResult(ok, postId));
	}
	void Wall(string line)
	{
		File.AppendAllText(Path.Combine(Application.persistentDataPath, "fb_wall.txt"), line.Replace('\n', ' ') + "\n");
	}
	public int GetCurrentPlayerIntScoreByAppId(string appId)
	{
		FB_Score score;
		return userScores.TryGetValue(appId, out score) ? score.value : 0;
	}
	public int GetScoreByUserId(string userId)
	{
		FB_Score score;
		return userId != null && appScores.TryGetValue(userId, out score) ? score.value : 0;
	}
	public bool IsLoggedIn { get; private set; }
	public Dictionary<string, FB_Score> appScores { get; private set; } = new Dictionary<string, FB_Score>();
	public List<FacebookUserInfo> friendsList { get; private set; } = new List<FacebookUserInfo>();
	public FacebookUserInfo userInfo { get; private set; }
	public Dictionary<string, FB_Score> userScores { get; private set; } = new Dictionary<string, FB_Score>();
	public Action<FBAppRequestResult> OnAppRequestCompleteAction;
	public Action<FB_APIResult> OnAppScoresRequestCompleteAction;
	public Action<FBResult> OnAuthCompleteAction;
	public Action<FB_APIResult> OnDeleteScoresRequestCompleteAction;
	public Action<bool> OnFocusChangedAction;
	public Action<FBResult> OnFriendsDataRequestCompleteAction;
	public Action OnInitCompleteAction;
	public Action<FB_APIResult> OnPlayerScoresRequestCompleteAction;
	public Action<FBPostResult> OnPostingCompleteAction;
	public Action<FB_APIResult> OnSubmitScoreRequestCompleteAction;
	public Action<FBResult> OnUserDataRequestCompleteAction;
}
