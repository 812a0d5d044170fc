namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contains ad parameters that can help determine the ads served to the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The gender is unknown.
        /// </summary>
        Unknown, // default

        /// <summary>
        /// Male.
        /// </summary>
        Male,

        /// <summary>
        /// Female.
        /// </summary>
        Female
    }
}
