namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// An in-app purchase processor intended to be implemented by a customized in-game in-app
    /// purchase processor.
    /// 
    /// The customized implementation will be instantiated through customized instructions
    /// determined by the platform. Once instantiated, it will be passed to the AdLoader through
    /// its builder.
    /// 
    /// Implementors must also be sure to record their purchase decision in a finishes state
    /// to the passed in IInAppPurchaseResult (ICustomInAppPurchase). That will allow any
    /// eventually purchasing Google Ad to be credited for deriving the purchase from a native ad,
    /// and ensures that no conflicts occur between the customized game code purchase resolution
    /// and the acceptance or denial of a default game code purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase is initiated in the ad.
        /// </summary>
        /// <param name="purchase">
        /// The purchase associated with the ad.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
