// Stand-in for Stan's Assets Google Mobile Ad (GoogleMobileAd): no ad service. Ads load; a shown interstitial is clicked through
// when Host.PauseSeconds > 0 (the app leaves for that long), else closed. ClickBanner() is the host's tap on the shown banner.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleMobileAd
{
	static bool interstitialLoaded;
	static List<GoogleMobileAdBannerView> banners = new List<GoogleMobileAdBannerView>();

	public static void Init() { }
	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GameObject go = new GameObject("GoogleMobileAdBanner");
		UnityEngine.Object.DontDestroyOnLoad(go);
		GoogleMobileAdBannerView banner = go.AddComponent<GoogleMobileAdBannerView>();
		banners.Add(banner);
		return banner;
	}
	public static void LoadInterstitialAd()
	{
		interstitialLoaded = true;
		if (OnInterstitialLoaded != null) OnInterstitialLoaded();
	}
	public static void ShowInterstitialAd()
	{
		if (!interstitialLoaded)
			return;
		interstitialLoaded = false;
		if (OnInterstitialOpened != null) OnInterstitialOpened();
		if (Host.PauseSeconds > 0)
		{
			if (OnInterstitialLeftApplication != null) OnInterstitialLeftApplication();
			Host.Pause(Host.PauseSeconds);
		}
		if (OnInterstitialClosed != null) OnInterstitialClosed();
	}
	public static void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}
	// The host's tap on the banner on screen: opens it and leaves the app for Host.PauseSeconds. False when no banner is shown.
	public static bool ClickBanner()
	{
		GoogleMobileAdBannerView banner = banners.FindLast(b => b != null && b.IsVisible);
		if (banner == null)
			return false;
		banner.Click();
		return true;
	}
	public static Action OnInterstitialClosed;
	public static Action OnInterstitialFailedLoading;
	public static Action OnInterstitialLeftApplication;
	public static Action OnInterstitialLoaded;
	public static Action OnInterstitialOpened;
}
