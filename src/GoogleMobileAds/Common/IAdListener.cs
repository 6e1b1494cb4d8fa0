namespace GoogleMobileAds.Common
{
    // This is the interface used to propagate AdMob events to consumers.
    interface IAdListener
    {
        void FireAdLoaded();

        /// <summary>
        /// Receives the failure reason as a message string.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
