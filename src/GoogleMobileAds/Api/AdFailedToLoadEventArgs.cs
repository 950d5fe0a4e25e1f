using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contains information sent from an Ad Loader
    /// when an ad fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message
        {
            // Holds the failure reason passed to load-failure handlers.
            get;
            set;
        }
    }
}
