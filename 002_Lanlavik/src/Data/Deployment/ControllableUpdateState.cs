namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// State of an update the user controls: from available to installed, or where it failed.
    /// </summary>
    public enum ControllableUpdateState
    {
        Available,
        Local,
        DownloadAccepted,
        Downloaded,
        DownloadFailed,
        Installed,
        InstallationFailed,
        InstallationImpossible,
        Failed,
        Error
    }
}
