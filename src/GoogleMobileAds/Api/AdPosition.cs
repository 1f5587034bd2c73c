namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a banner ad's position on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions an BannerView at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions an BannerView at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions an BannerView at the top-left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions an BannerView at the top-right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions an BannerView at the bottom-left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions an BannerView at the bottom-right of the screen.
        /// </summary>
        BottomRight,
    }
}
