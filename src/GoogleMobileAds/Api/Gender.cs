namespace GoogleMobileAds.Api
{
    // Values for demographic gender information.
    public enum Gender
    {
        /// <summary>
        /// Demographic gender value.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
