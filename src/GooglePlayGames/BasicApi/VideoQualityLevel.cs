/*
 * Video quality levels ordered from SD at 0 up to FullHD, with Unknown at -1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoQualityLevel
    {
        Unknown = -1, SD = 0, HD = 1, XHD = 2, FullHD = 3,
    }
}
