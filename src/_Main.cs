using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class _Main
{
	public static _Main._Main_iMusic_Placeholder g_iMusic;
	public static string g_str_FB_LinkContent;
	public static string g_str_FB_LinkURL;
	public class _Main_iMusic_Placeholder
	{
		public bool muteMusic(int n) { throw new System.NotImplementedException(); }
	}
}
