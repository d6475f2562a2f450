using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing, so callers learn the outcome only through these two events.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Occurs when an ad loader has received a custom template ad.
        event EventHandler<CustomNativeEventArgs>
                OnCustomNativeTemplateAdLoaded;

        // Occurs when an ad loader has failed to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Requests an ad to be loaded with specified targeting information.
        void LoadAd(AdRequest request);
    }
}
