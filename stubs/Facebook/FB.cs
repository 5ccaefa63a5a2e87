using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class FB : UnityEngine.ScriptableObject
{
	public static void AppRequest(string message, string[] to = null, string filters = "", string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null) { }
	public static string AppId { get; }
	public static string UserId { get; }
}
