namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for Unity to show interstitials.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        ///
        /// <param name="adUnitId">
        /// Ad unit ID.
        /// </param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        ///
        /// <param name="request">
        /// Ad request with targeting information.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Indicates whether an ad has loaded.
        /// </summary>
        ///
        /// <returns>
        /// <c>true</c> when ad has loaded; otherwise, <c>false</c>.
        /// </returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitital.
        /// </summary>
        void DestroyInterstitial();

        // Set InAppPurchase handlers
        // <param name="listener">
        // The listener to set.
        // </param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
