using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleMobileAd
{
	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) { throw new System.NotImplementedException(); }
	public static void Init() { }
	public static void LoadInterstitialAd() { }
	public static void ShowInterstitialAd() { }
	public static void StartInterstitialAd() { }
	public static Action OnInterstitialClosed;
	public static Action OnInterstitialFailedLoading;
	public static Action OnInterstitialLeftApplication;
	public static Action OnInterstitialLoaded;
	public static Action OnInterstitialOpened;
}
