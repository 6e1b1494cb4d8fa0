/*
 * Manages one shared banner ad and one shared interstitial ad through the Google Mobile Ads Unity
 * plugin. Each instance counts itself in CommonScript.interStitialFlg on Awake: the first load
 * requests an interstitial, and the banner is created only while the static bannerView is null.
 * Start shows the banner and shows the interstitial on every tenth load. On the 29th load it
 * offers a one-time review prompt that adds 100000 to the stored expSum and opens a store page.
 * OnDestroy hides the banner and, on tenth loads, replaces the shown interstitial with a newly
 * requested one.
 */
using System;
using UnityEngine;

[AddComponentMenu("GoogleMobileAds/Demo")]
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	
	private const string IMOBILE_INTERSTITIAL_PID = "YOUR_IMOBILE_PID";
	private const string IMOBILE_INTERSTITIAL_MID = "YOUR_IMOBILE_MID";
	private const string IMOBILE_INTERSTITIAL_SID = "YOUR_IMOBILE_SID";

	/// <summary>
	/// Static so the banner survives scene changes; Awake creates it only when null, and later
	/// instances reuse it.
	/// </summary>
	public static GoogleMobileAds.Api.BannerView bannerView = null;
	public static GoogleMobileAds.Api.InterstitialAd interstitial;

	private int loadNumber = 0;

	/// Creates the banner view and loads a banner ad.

	void Awake(){
		// Shared counter across scenes; loadNumber keeps this load's number for the Start and
		// OnDestroy checks.
		CommonScript.interStitialFlg++;
		loadNumber = CommonScript.interStitialFlg;

		// Only the first load requests here; later interstitials are requested by OnDestroy after
		// each tenth load shows one.
		if (loadNumber == 1) {
			RequestInterstitial ();
		}

		if (bannerView == null){
			this.RequestBanner();
		}
	}

	void Start(){

		bannerView.Show();

		// Loads 10, 20, 30 and so on show the interstitial requested earlier; for example, load 10
		// shows the ad requested on load 1.
		if (loadNumber % 10 == 0) {
			//インタースティシャル広告を表示
			ShowInterstitial ();
		}

		string koumaurl = "https://play.google.com/store/apps/details?id=com.jalsavex.koumadeffence";

		// Both conditions first hold at load 29; reviewFlg is set before the dialog, so declining
		// still prevents a repeat.
		if (loadNumber % 29 == 0 && PlayerPrefs.GetInt ("reviewFlg", 0) == 0) {
			PlayerPrefs.SetInt("reviewFlg",1);

			DialogManager.Instance.SetLabel ("レビューをする","今はしない", "Close");

			DialogManager.Instance.ShowSelectDialog ("東方紅防録にレビューをして頂けたら\n100,000EXPプレゼント！", (bool result) =>
			                                      	{
				if(result){
					// expSum is stored as a decimal string; for example, "100" becomes "100100".
					PlayerPrefs.SetString("expSum",(long.Parse (PlayerPrefs.GetString ("expSum", "0"))+100000).ToString("D"));
					Application.OpenURL(koumaurl);
				}
			});
		}
	}
		
	void OnDestroy() {
		// Matches the Start check, so the interstitial shown in this scene is disposed and the
		// next one starts loading before load n+10.
		if (loadNumber % 10 == 0) {
			interstitial.Destroy ();
			RequestInterstitial ();
		}
		bannerView.Hide ();
	}
	

	
	/// Creates a banner view and loads an ad.

	private void RequestBanner()
	{
		string bannerAdUnit = "YOUR_BANNER_AD_UNIT_ID";

		// Create a smart banner at the bottom of the screen.
		bannerView = new GoogleMobileAds.Api.BannerView(bannerAdUnit, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	/// Creates an interstitial view and loads an ad.
	private void RequestInterstitial()
	{
		string interstitialAdUnit = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial.
		interstitial = new GoogleMobileAds.Api.InterstitialAd(interstitialAdUnit);
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	
	/// Returns an `AdRequest` object.
	private GoogleMobileAds.Api.AdRequest createAdRequest()
	{

		return new GoogleMobileAds.Api.AdRequest.Builder()
			.Build();
	}

	private void ShowInterstitial()
	{
		// If the ad has not finished loading, this tenth load skips it, and nothing retries until
		// the next multiple of 10.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}else {
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers
	
	/// <summary>
	/// The banner and interstitial handlers only log their events; none of them changes state.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion

}
