namespace GoogleMobileAds.Api
{
    // Asks the ad network for an ad; the glue sets no targeting.
    public class AdRequest
    {
    }
}
