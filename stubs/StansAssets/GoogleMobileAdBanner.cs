// Stand-in for Stan's Assets Google Mobile Ad banner (GoogleMobileAdBanner): the banner loads on the frame after it is made,
// keeps its shown/hidden state, and a click opens it and leaves the app for Host.PauseSeconds.
using System;
using UnityEngine;

public interface GoogleMobileAdBanner
{
	void Hide();
	void Show();
	Action<GoogleMobileAdBanner> OnClosedAction { get; set; }
	Action<GoogleMobileAdBanner> OnFailedLoadingAction { get; set; }
	Action<GoogleMobileAdBanner> OnLeftApplicationAction { get; set; }
	Action<GoogleMobileAdBanner> OnLoadedAction { get; set; }
	Action<GoogleMobileAdBanner> OnOpenedAction { get; set; }
	bool ShowOnLoad { get; set; }
}

public class GoogleMobileAdBannerView : MonoBehaviour, GoogleMobileAdBanner
{
	public bool IsLoaded { get; private set; }
	public bool IsVisible { get { return IsLoaded && shown; } }
	bool shown;

	void Start()
	{
		IsLoaded = true;
		shown = shown || ShowOnLoad;
		if (OnLoadedAction != null) OnLoadedAction(this);
	}
	public void Show()
	{
		shown = true;
	}
	public void Hide()
	{
		shown = false;
	}
	public void Click()
	{
		if (OnOpenedAction != null) OnOpenedAction(this);
		if (Host.PauseSeconds > 0)
		{
			if (OnLeftApplicationAction != null) OnLeftApplicationAction(this);
			Host.Pause(Host.PauseSeconds);
		}
		if (OnClosedAction != null) OnClosedAction(this);
	}
	public Action<GoogleMobileAdBanner> OnClosedAction { get; set; }
	public Action<GoogleMobileAdBanner> OnFailedLoadingAction { get; set; }
	public Action<GoogleMobileAdBanner> OnLeftApplicationAction { get; set; }
	public Action<GoogleMobileAdBanner> OnLoadedAction { get; set; }
	public Action<GoogleMobileAdBanner> OnOpenedAction { get; set; }
	public bool ShowOnLoad { get; set; } = true;
}
