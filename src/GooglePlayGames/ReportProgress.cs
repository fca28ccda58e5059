/*
 * Reports a progress value for an id and calls back with a bool result.
 */
namespace GooglePlayGames
{
    using System;

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
