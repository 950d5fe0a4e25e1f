namespace GoogleMobileAds.Common {
    // Abstract interface for banner ad event listener.
    internal interface IAdListener {

        // Called when an ad is received and the banner is made visible.
        void FireAdLoaded();

        // Called when an ad request failed.
        void FireAdFailedToLoad(string message);

        // Called when an ad is clicked and going to start a modal or new
        // application like the app store.
        void FireAdOpened();

        // Called when the modal is closing and control is returning to the
        // application.
        void FireAdClosing();

        // Called when the modal/new application is closed and control has
        // returned to the application.
        void FireAdClosed();

        // Called when control of the application has transferred to a modal or
        // new application like the app store.
        void FireAdLeftApplication();
    }
}
