namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An in-app purchase result for in-app purchase.
    /// 
    /// To use IInAppPurchaseResult, developers should utilize the platform's equivalent
    /// method for accepting an in-app purchase. This result is passed to the processCompletedInAppPurchase
    /// method in <see cref="GoogleMobileAds.Api.IDefaultInAppPurchaseProcessor"/>
    /// for default results. This result is passed to the ProcessInAppPurchase method in
    /// <see cref="GoogleMobileAds.Api.ICustomInAppPurchaseProcessor"/> for custom results.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the in-app purchase product ID.
        /// </summary>
        /// <value>
        /// The SKU of the in-app purchase acquired by the user (e.g. product ID or name).
        /// </value>
        string ProductId
        {
            // This is the SKU the user acquired. FinishPurchase must still be called afterwards,
            // or the purchase is not attributed to the native ad that was displayed.
            get;
        }

        /// <summary>
        /// Finishes the purchase, marking it as completed by the IDefaultInAppPurchaseProcessor.
        ///
        /// This must be called in order to attribute the purchase to the native Google ad
        /// displayed.
        /// </summary>
        void FinishPurchase();
    }
} 
