namespace GoogleMobileAds.Common
{
    #region Listener Interface

    /// <summary>
    /// Ad listener interface. Used to handle event messages from a base ad object.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed. The error code is passed through as a string.
        /// </summary>
        /// <param name="message">The error code.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is in the process of closing the overlay.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an overlay opened by a user's click on the ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the application (e.g., to go to the browser).
        /// </summary>
        void FireAdLeftApplication();
    }

    #endregion
}
