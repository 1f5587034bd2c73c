namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the resolution of an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase failed.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase succeeded.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase was cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The purchase was invalid (e.g. by SKU name).
        /// </summary>
        InvalidProduct
    }
} 
