namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Interface for Native Express Ad related callback methods.
    internal interface INativeExpressAdClient
    {
        // Sends notification when a banner ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Sends notification when an Native Express ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Sends notification when a full screen view is presented.
        event EventHandler<EventArgs> OnAdOpening;

        // Sends notification when the full screen view is dismissed.
        event EventHandler<EventArgs> OnAdClosed;

        // Sends notification when the application will be left in response to an user action.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an native express ad view with specified native template, AdSize and AdPosition.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates an native express ad view with specified parameters.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the Native Express view that is hidden.
        void ShowNativeExpressAdView();

        // Hides the Native Express view while keeping it loaded.
        void HideNativeExpressAdView();

        // Destroys the native express view and releases its resources.
        void DestroyNativeExpressAdView();
    }
}
