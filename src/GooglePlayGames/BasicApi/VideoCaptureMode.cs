/*
 * Video capture modes, with Unknown at -1 below the real modes.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        Unknown = -1, File = 0, Stream = 1,
    }
}
