namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the in-app purchase.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
