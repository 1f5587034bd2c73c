namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// An in-app purchase processor intended to be implemented by a customized in-game in-app
    /// purchase processor that simply overrides isValidPurchase and processCompletedInAppPurchase.
    /// In the batching of in-app purchase commands together with ads, the Mobile Ads SDK supports
    /// overridable in-app purchase processing through this implementation of
    /// <see cref ="GoogleMobileAds.Api.ICustomInAppPurchaseProcessor"/>.
    ///
    /// This is the most common form of game code overriding that should be utilized. It simply
    /// accepts or rejects an in-app purchase based upon a provided public key and approval of
    /// the in-app purchase's SKU (usually this confiuration is done through the developer console
    /// tools and a custom IDefaultInAppPurchaseProcessor implementation).
    /// 
    /// 
    /// Most important, when paired with an AdLoader, implementers of IDefaultInAppPurchaseProcessor
    /// support additional information in the eventual purchase. By knowing about the processor,
    /// which has knwledge about the ad, a completed purchase can be credited to the native
    /// Google Ad that steered the game to the eventual store to purchase.
    /// 
    /// The customized implementation will be instantied through customzed instructions
    /// determined by the platform. Once instantiated, it will be passed to the AdLoader through
    /// its bulider.
    /// 
    /// Implementors must return a non-null and valid public key. On Android, this value is
    /// available from the developer console when signing an APK. (https://github.com/googlesamples/unity-iab-sample/blob/master/Assets/SimpleIAB/Scripts/UnityInAppBilling.cs)
    /// implementing Android's IAB
    /// programming. If these keys are altered, the game code will not successfully acknowledge
    /// purchases as accepted. On iOS, this field is null and not used.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Called once an ad has requested to purchase an item via in-app purchase.
        /// </summary>
        /// <param name="result">
        /// The purchase result.
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Confirms whether or not a provided SKU is valid to purchase.
        /// </summary>
        /// <param name="sku">
        /// The SKU to be purchased.
        /// </param>
        /// <returns>
        /// <c>true</c>, if valid is valid purchase, <c>false</c> otherwise.
        /// </returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <value>
        /// The Android public key.
        /// </value>
        string AndroidPublicKey
        {
            // On Android this must not be null. If it differs from the developer console key,
            // purchases are not acknowledged as accepted. On iOS the value is null and unused, so
            // an implementation may return null there. IsValidPurchase approves or rejects by SKU
            // alone. After a purchase, ProcessCompletedInAppPurchase receives the result, and
            // FinishPurchase must be called on it, or the purchase is not credited to the native
            // ad that led to the store.
            get;
        }
    }
}
