namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum used to define the type of NativeAdLoader.
    /// <c>CustomTemplate</c>: Custom Native Template Ad format.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only native ad loader type defined.
        /// </summary>
        CustomTemplate,
    }
}
