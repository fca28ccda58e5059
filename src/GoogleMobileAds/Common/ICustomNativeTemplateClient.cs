using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Custom Native Template client interface.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the templateId.
        /// </summary>
        /// <returns>The templateId of the associated native ad.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets an image for a particular asset.
        /// Notes: can return null if the requested asset is not an image nor valid.
        /// </summary>
        /// <param name="key">Image asset name.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the list of available assets supported by this template.
        /// </summary>
        /// <returns>List of available asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets a string for a particular asset.
        /// Notes: can return null if the requested asset does not exist or is invalid.
        /// </summary>
        /// <returns>The string for the specified asset.</returns>
        /// <param name="key">String asset name.</param>
        string GetText(string key);

        /// <summary>
        /// Performs a click action on the provided asset.
        /// If the assetName param does not belong to this template, this operation is no-op.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression to SDK.
        /// Informs the SDK that the ad displayed on screen.
        /// </summary>
        void RecordImpression();
    }
}
