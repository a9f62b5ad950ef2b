namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase failure type.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase success type.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase cancelled type.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The purchase invalid product type.
        /// </summary>
        InvalidProduct
    }
}
