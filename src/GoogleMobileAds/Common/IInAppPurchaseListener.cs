namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Used by the Google Mobile Ads Unity Plugin to listen for events that occur on ads.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Called when an inapp purchase is finished.
        /// </summary>
        /// <param name="result">InAppPurchaseResult Object.</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called when the game is checking to see if an InAppPurchase is valid.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase is fired, <c>false</c> otherwise.</returns>
        /// <param name="sku">String representing what the SKU is.</param>
        bool FireIsValidPurchase(string sku);
    }
}
