// Stand-in for the ads plugin (which can't be had here): there is no ad network, so a request
// loads at once and showing an interstitial prints `ad UNIT-ID`.
using System;

namespace GoogleMobileAds.Api {

public class InterstitialAd {
	readonly string adUnitId;
	bool loaded;

	public InterstitialAd (string adUnitId) {
		this.adUnitId = adUnitId;
	}

	public void LoadAd (AdRequest request) {
		loaded = true;
	}

	public bool IsLoaded () {
		return loaded;
	}

	public void Show () {
		UnityEngine.Debug.Log ("ad " + adUnitId);
	}
}

public class AdRequest {
	public class Builder {
		public AdRequest Build () {
			return new AdRequest ();
		}
	}
}

public class AdSize {
}

public class AdFailedToLoadEventArgs : EventArgs {
}

public class CustomNativeEventArgs : EventArgs {
}
}
