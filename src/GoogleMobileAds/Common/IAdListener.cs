namespace GoogleMobileAds.Common
{
    // Listener for ad events.
    internal interface IAdListener
    {
        // Called when an ad has been successfully loaded.
        void FireAdLoaded();

        // Called when an ad failed to load. An error message is provided.
        void FireAdFailedToLoad(string message);

        // Called when an ad opens an overlay that covers the screen.
        void FireAdOpened();

        // Called when an ad is about to close.
        void FireAdClosing();

        // Called when an ad closes the associated overlay.
        void FireAdClosed();

        // Called when an ad leaves the application (e.g., to go to the browser).
        void FireAdLeftApplication();
    }
}
