namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender enum for Instream
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
