using System.Collections.Generic;

namespace GoogleMobileAds.Common {
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        /// <summary>
        /// Image assets come back as raw bytes, keyed by names from GetAvailableAssetNames.
        /// </summary>
        byte[] GetImageByteArray(string key);
        // GetAvailableAssetNames returns a list of all available string, image, and video asset names.
        List<string> GetAvailableAssetNames();

        // GetText returns a CSharp string for a corresponding string asset key.
        string GetText(string key);

        // PerformClick notifies the underlying UIView that an asset view was clicked.
        void PerformClick(string assetName);

        /// <summary>
        /// Impressions are reported separately from clicks, through this call.
        /// </summary>
        void RecordImpression();
    }
}
