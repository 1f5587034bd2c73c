namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender attribute of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female,
    }
}
