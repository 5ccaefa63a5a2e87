using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "") { }
	public int GetCurrentPlayerIntScoreByAppId(string appId) { throw new System.NotImplementedException(); }
	public int GetScoreByUserId(string userId) { throw new System.NotImplementedException(); }
	public void Init() { }
	public void LoadUserData() { }
	public void Login(string scopes) { }
	public void Logout() { }
	public void PostImage(string caption, Texture2D image) { }
	public void PostText(string message) { }
	public void PostWithAuthCheck(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string actionName = "", string actionLink = "", string reference = "") { }
	public bool IsLoggedIn { get; }
	public Dictionary<string, FB_Score> appScores { get; }
	public List<FacebookUserInfo> friendsList { get; }
	public FacebookUserInfo userInfo { get; }
	public Dictionary<string, FB_Score> userScores { get; }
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
