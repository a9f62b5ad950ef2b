namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Interface for Banner related callback methods
    internal interface IBannerClient
    {
        // Sends notification when a banner ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Sends notification when a banner ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Sends notification when a full screen view is presented.
        event EventHandler<EventArgs> OnAdOpening;

        // Sends notification when the full screen view is dismissed.
        event EventHandler<EventArgs> OnAdClosed;

        // Sends notification when the application will be left in response to an user action.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view with the specified ad unit ID, AdSize, and position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view with the specified ad unit ID, AdSize and position.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad with the specified ad request.
        void LoadAd(AdRequest request);

        // Shows the banner view that is hidden.
        void ShowBannerView();

        // Hides the banner view while keeping it loaded.
        void HideBannerView();

        // Destroys the banner view and releases its resources.
        void DestroyBannerView();
    }
}
