namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is zero, so an unset gender defaults to Unknown.
    /// </summary>
    public enum Gender { Unknown, Male, Female };

    // Defines what type of native template ad the adLoader supports
    public enum NativeAdType {
        CustomTemplate,
    };
}
