namespace GoogleMobileAds.Api {
    /// <summary>
    /// Standard in-app purchase processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the android public key.
        /// </summary>
        /// <returns>BASE64-encoded Google Play public key for in-app purchase verification.</returns>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Method called after a purchase has completed.
        /// </summary>
        /// <param name="result">In App Purchase Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether a purchase product is valid.
        /// </summary>
        /// <returns><c>true</c> if the purchase produce is valid; otherwise, <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);
    }
}
