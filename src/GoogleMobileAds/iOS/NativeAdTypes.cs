namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Represents a native ad's ad type.
    /// </summary>
    public struct NativeAdTypes
    {
        /// <summary>
        /// Defines a custom native ad.
        /// </summary>
        public bool CustomTemplateAd;

        /// <summary>
        /// Defines a native app install ad.
        /// </summary>
        public bool AppInstallAd;

        /// <summary>
        /// Defines a native content ad.
        /// </summary>
        public bool ContentAd;
    }
} 
