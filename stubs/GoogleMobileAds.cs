// Stand-in for the GoogleMobileAds plug-in: ads are printed, not shown.
using System;

namespace GoogleMobileAds.Api;

public enum AdSize { Banner }
public enum AdPosition { Bottom }

public class AdRequest {
	public class Builder { public AdRequest Build() => new(); }
}

public class AdFailedToLoadEventArgs { public string Message; }

public class BannerView(string adUnitId, AdSize size, AdPosition position) {
	public void LoadAd(AdRequest request) => Console.WriteLine($"Banner loaded: {size}, {position}");
}

public class InterstitialAd(string adUnitId) {
	bool loaded;
	public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
	public event EventHandler AdClosed;

	public void LoadAd(AdRequest request) => loaded = true;
	public bool IsLoaded() => loaded;
	public void Destroy() => loaded = false;

	/// <summary>
	/// Raises AdClosed at once; the plug-in raises it only after the user dismisses the ad.
	/// </summary>
	public void Show() {
		Console.WriteLine("Interstitial shown");
		AdClosed?.Invoke(this, EventArgs.Empty);
	}
}
