namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for Unity to show banners.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Internal call to display a banner ad.
        /// </summary>
        ///
        /// <param name="adUnitId">
        /// Ad unit identifier.
        /// </param>
        ///
        /// <param name="adSize">
        /// Ad size in pixels.
        /// </param>
        ///
        /// <param name="position">
        /// Position on the screen to display the ad.
        /// </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Internal call when ad is loaded.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Internal call to show banner.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Internal call to hide banner.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Internal call to destroy banner.
        /// </summary>
        void DestroyBannerView();
    }
}
