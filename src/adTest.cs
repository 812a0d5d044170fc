using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests one interstitial on Start. ShowInterstitial displays it only if that request has
/// finished loading.
/// </summary>
public class adTest : MonoBehaviour {
    InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
        RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Handlers are attached before LoadAd so that load events, including a fast failure, reach
    /// them. An InterstitialAd is single-use, so showing another ad needs a new request.
    /// </summary>
    private void RequestInterstitial()
    {

        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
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

    // Returns an ad request with default targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();
    }



    private void ShowInterstitial()
    {
        // Show is called only once loading has finished. Otherwise the attempt is just logged, and
        // nothing is queued or retried.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    }

    // Called when an ad request has successfully loaded.
    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    // Called when an ad request failed to load.
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the SDK's failure reason. There is no retry here.
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    // Called when an ad is shown.
    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    // Called when the ad is closing.
    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    // Called when the ad is closed.
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    // Called when the ad click caused the user to leave the application.
    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }



   
}
