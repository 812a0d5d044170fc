namespace GoogleMobileAds.Api
{
    /// <summary>
    /// IInAppPurchaseResult is a parameter you can use to complete a purchase if
    /// an AcquireInAppPurchase event has been triggered.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Call FinishPurchase to complete a purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        ///
        /// <value>
        /// Product's identifier.
        /// </value>
        string ProductId { get; }
    }

    /// <summary>
    /// IInAppPurchaseHandler allows you to attach delegates to your ad that
    /// allow you to create classes that are responsible for checking an
    /// InAppPurchases validity and supporting InAppPurchases on an ad.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Gets the Android license key of the application.
        /// </summary>
        ///
        /// <value>
        /// The license key string.
        /// </value>
        string AndroidPublicKey { get; }

        /// <summary>
        /// This handler function will be called whenever an inapp purchase has
        /// finished.
        /// </summary>
        ///
        /// <param name="result">
        /// Result.
        /// </param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// IsValidPurchase is called before an inapp purchase takes place to see
        /// if we still need to make the purchase.
        /// </summary>
        ///
        /// <returns>
        /// <c>true</c>, if the purchase is valid, <c>false</c> otherwise.
        /// </returns>
        ///
        /// <param name="sku">
        /// The product's SKU.
        /// </param>
        bool IsValidPurchase(string sku);
    }
}
