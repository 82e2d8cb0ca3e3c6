namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// Level of an update.
    /// </summary>
    public enum SetupUpdateLevel
    {
        Normal,
        Urgent
    }
}
