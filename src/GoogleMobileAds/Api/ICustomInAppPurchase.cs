namespace GoogleMobileAds.Api
{
    /// <summary>
    /// ICustomInAppPurchase supports customized in-app purchase processing by the game's code.
    /// It will be returned by the ICustomInAppPurchaseProcessor's
    /// ProcessInAppPurchase(ICustomInAppPurchase) method.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the SKU (e.g. product ID or name) of the in-app purchase.
        /// 
        /// This purchase should still be recorded to the associated ad using the RecordResolution
        /// method.
        /// </summary>
        string ProductId
        {
            // Reading the SKU does not complete the purchase. The implementer still reports the
            // outcome through RecordResolution as Failure, Success, Cancelled or InvalidProduct.
            get;
        }

        /// <summary>
        /// Records the customized game code's resolution of the in-app purchase for
        /// reporting purchases made from an ad.
        /// </summary>
        /// <param name="resolution">
        /// The resolution of the purchase.
        /// </param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
