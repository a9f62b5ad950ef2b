namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Custom in-app purchase processor is a superset of standard
    /// in-app purchase processor which gives your implementation access to
    /// more information about the Custom In-App Purchase and the way your
    /// code has responded.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Method called when either of your third party Custom In-App Purchases are faced.
        /// </summary>
        /// <param name="purchase">Custom In-App Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
