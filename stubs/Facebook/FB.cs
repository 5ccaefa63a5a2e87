// Stand-in for the Facebook SDK for Unity (FB): no Facebook service; the app id is local and the user is SPFacebook's local user.
using UnityEngine;
using Facebook;

public class FB : UnityEngine.ScriptableObject
{
	public static void AppRequest(string message, string[] to = null, string filters = "", string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		if (callback != null)
			callback(new FBResult(null));
	}
	public static string AppId { get { return "local"; } }
	public static string UserId { get { return SPFacebook.instance.userInfo != null ? SPFacebook.instance.userInfo.id : ""; } }
}
