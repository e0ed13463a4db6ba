namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    using GoogleMobileAds.Api;

    // Represents native ad containing information.
    public interface ICustomNativeTemplateClient
    {
        // Gets the template Id.
        string GetTemplateId();

        // Gets image asset of native ad with the given key.
        byte[] GetImageByteArray(string key);

        // Gets a a list of all avaiable asset names
        List<string> GetAvailableAssetNames();

        // Gets a string asset with the given key.
        string GetText(string key);

        // Performs the click action with the given key.
        void PerformClick(string assetName);

        // Record the impresion with a given AdLoader instance
        void RecordImpression();
    }
}
