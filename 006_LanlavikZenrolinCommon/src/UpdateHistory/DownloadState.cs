namespace Lanlavik.Zenrolin.Common.UpdateHistory
{
    /// <summary>
    /// State of the download of an update file (<see cref="UpdateDescription.DownloadState"/>).
    /// </summary>
    public enum DownloadState
    {
        DownloadInProgress,
        DownloadOK,
        DownloadKO,
    }
}
