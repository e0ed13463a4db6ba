/// <summary>
/// Names banner ad sizes with fixed integer values from 0 to 4.
/// </summary>
public enum BannerType
{
    BANNER = 0,
    MEDIUM_RECTANGLE = 1,
    IAB_BANNER = 2,
    LEADERBOARD = 3,
    SMART_BANNER = 4
}
