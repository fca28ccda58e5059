/*
 * States of the video capture overlay; Unknown is -1 and real states start at 1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureOverlayState
    {
        Unknown = -1, Shown = 1, Started = 2, Stopped = 3, Dismissed = 4
    }
}
