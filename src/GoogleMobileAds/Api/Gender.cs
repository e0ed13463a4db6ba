namespace GoogleMobileAds.Api
{
    // An enum representing the users gender. Can be used to assist in
    // ad targeting.
    public enum Gender
    {
        // The users gender is unknown.
        Unknown,

        // Male
        Male,

        // Female
        Female
    }
}
