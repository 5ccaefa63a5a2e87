using System;
using System.Collections;
using System.Collections.Generic;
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
