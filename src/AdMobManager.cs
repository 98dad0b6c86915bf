/*
 * Shows a bottom banner ad and keeps one interstitial ad loaded, using a fetch of the Google
 * homepage as a network check. Start retries that fetch every 120 seconds until it succeeds, then
 * creates the banner and launches BufferInterstialAd, which makes the same check before loading an
 * interstitial. Other code calls the static ShowInterstialAd, which reaches the scene object
 * through _instance set in Awake. The two event handlers destroy the used or failed ad and start
 * buffering again, with isLoading deciding which of them reloads.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour {  
	
	/// <summary>
	/// Set in Awake so the static ShowInterstialAd can reach this object's interstitial.
	/// </summary>
	private static AdMobManager _instance;

	private InterstitialAd interstitialAd;
	
	private AdRequest interstitalRequest;
	
	/// <summary>
	/// One cached 120-second wait, reused by both retry loops.
	/// </summary>
	private static WaitForSeconds PING_WAIT = new WaitForSeconds(120F);
	
	public static BannerView bannerView = null;
	
	/// <summary>
	/// True from the start of a load until ShowInterstialAd shows the ad.
	/// </summary>
	private static bool isLoading = false;
	
	void Awake ()
	{
		_instance = this;
	}
	
	private IEnumerator Start()
	{
		while(true)
		{
			WWW www = new WWW( "http://www.google.com" );
			yield return www;
			if ( www.error != null )
			{
				// On a failed check, wait two minutes before looping back to try again.
				yield return PING_WAIT;
				
				Debug.Log ("Request TimeOut banner: " + www.bytesDownloaded);
				
				continue;
			}
			
			bannerView  = new BannerView(
			"ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID",
			AdSize.Banner,
			AdPosition.Bottom);
			
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();

			// Load the banner with the request.

			bannerView.LoadAd(request);
			
			// Started by name, so the string must match the coroutine's method name.
			StartCoroutine("BufferInterstialAd");
			
			yield break;
		}
	}


    //Buffering Ad
	private IEnumerator BufferInterstialAd()
	{
		while(true)
		{
			WWW www = new WWW( "http://www.google.com" );
			yield return www;
			
			if ( www.error != null )
			{
				yield return PING_WAIT;
			
				Debug.Log ("Request TimeOut Interstial Buffer: " + www.bytesDownloaded);
				
				continue;
			}
			
			Debug.Log ("Interstial Buffer");
			isLoading = true;
			
			interstitialAd = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID");
			
			interstitialAd.AdFailedToLoad += HandleInterstialFailedToLoad;

			interstitialAd.AdClosed += HandleInterstialClosed;
			
			// Create an empty ad request.
			interstitalRequest = new AdRequest.Builder().Build();
			
			// Load the interstitial with the request.
			interstitialAd.LoadAd(interstitalRequest);
			
			yield break;
		}
    }
	
	public static void ShowInterstialAd()
	{
		// Does nothing if no ad exists yet or it has not finished loading.
		if(_instance.interstitialAd != null && _instance.interstitialAd.IsLoaded())
		{
			isLoading = false;
			_instance.interstitialAd.Show();
		}
	}

	public void HandleInterstialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {

		Debug.Log("Interstitial Failed to load: " + args.Message);
		interstitialAd.Destroy();
		interstitialAd = null;
		
		// Reloads only while the ad was never shown.
		if(isLoading) StartCoroutine("BufferInterstialAd");
	}

	public void HandleInterstialClosed(object sender, System.EventArgs args) {
		
		Debug.Log("Interstitial closed");
		interstitialAd.Destroy();
		interstitialAd = null;
		
		// After Show has cleared isLoading, closing the ad buffers the next one.
		if(!isLoading) StartCoroutine("BufferInterstialAd");
	}
}
