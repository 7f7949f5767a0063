namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The <c>AdPosition</c> indicates where the <c>BannerView</c> should be placed on the
    /// screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Places <c>BannerView</c> at the top and horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// Places <c>BannerView</c> at the bottom of the screen and horizontally centered.
        /// </summary>
        Bottom
    }

    /// <summary>
    /// The <c>Gender</c> indicates a user's gender when submitted in an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// A value that indicates that a user's gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// A value that indicates that a user's gender is male.
        /// </summary>
        Male,

        /// <summary>
        /// A value that indicates that a user's gender is female.
        /// </summary>
        Female
    }
}
