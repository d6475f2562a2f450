/*
 * Distinguishes the two native ad kinds: full native ads and native banners.
 */
namespace AudienceNetwork
{
    internal enum NativeAdType
    {
        NativeAd, NativeBannerAd
    };
}
