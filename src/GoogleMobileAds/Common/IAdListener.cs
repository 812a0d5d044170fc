namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Used by the Google Mobile Ads Unity Plugin to listen for events that occur on ads.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        ///
        /// <param name="message">
        /// The description of the ad failed to load event.
        /// </param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad is leaving the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
