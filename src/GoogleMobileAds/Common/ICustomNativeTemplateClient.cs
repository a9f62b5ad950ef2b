namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;

    // Interface for Native Custom Template Ad related callback methods from Custom Native Templates.
    internal interface ICustomNativeTemplateClient
    {
        // Gets the ID of the template for this ad.
        string GetTemplateId();

        // Gets the image corresponding to the provided key if available and
        // as a byte array. The array will be empty if the decoded array is
        // empty, null if the decoded array is null, or if the decoding failed.
        byte[] GetImageByteArray(string key);

        // Retrieves the available asset names for your |CustomNativeAd|.
        List<string> GetAvailableAssetNames();

        // Gets the string value corresponding with the method name. Returns null if there is no
        // asset with the defined method name.
        string GetText(string key);

        // Signals the SDK that a click CustomNativeEvent has occurred on
        // the CustomNativeAd based on the String in the template the asset is found.
        void PerformClick(string assetName);

        // Signals the SDK that a impression event has occurred on
        // the Custom Native Ad.
        void RecordImpression();
    }
}
