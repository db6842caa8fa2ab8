using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    // Represents the position of an ad on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Where the banner sits on screen.
        /// </summary>
        Top,
        Bottom,
    }
}
