// Stand-in for Stan's Assets Facebook wrapper (FacebookUserInfo): the local user; the profile picture is a blank image.
using System.Collections.Generic;
using UnityEngine;

public class FacebookUserInfo
{
	Dictionary<FacebookProfileImageSize, Texture2D> images = new Dictionary<FacebookProfileImageSize, Texture2D>();

	public FacebookUserInfo(string id, string name)
	{
		this.id = id;
		this.name = name;
		profile_url = "https://www.facebook.com/" + id;
	}
	public Texture2D GetProfileImage(FacebookProfileImageSize size)
	{
		Texture2D tex;
		return images.TryGetValue(size, out tex) ? tex : null;
	}
	/// <summary>
	/// Stores a blank texture, 200 pixels wide for large and 50 otherwise, and downloads no
	/// picture.
	/// </summary>
	public void LoadProfileImage(FacebookProfileImageSize size)
	{
		Texture2D tex = new Texture2D(size == FacebookProfileImageSize.large ? 200 : 50, size == FacebookProfileImageSize.large ? 200 : 50);
		tex.name = id + "_" + size;
		images[size] = tex;
	}
	public string id { get; private set; }
	public string name { get; private set; }
	public string profile_url { get; private set; }
}
