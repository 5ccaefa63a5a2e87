using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FacebookUserInfo
{
	public Texture2D GetProfileImage(FacebookProfileImageSize size) { throw new System.NotImplementedException(); }
	public void LoadProfileImage(FacebookProfileImageSize size) { }
	public string id { get; }
	public string name { get; }
	public string profile_url { get; }
}
