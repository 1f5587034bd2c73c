namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a native ad's ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Defines a custom native template ad.
        /// </summary>
        CustomTemplate
    }
} 
