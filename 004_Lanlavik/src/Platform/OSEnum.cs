namespace Lanlavik.Platform
{
    /// <summary>
    /// The Windows versions the framework tells apart; Unknown for any other system.
    /// </summary>
    public enum OSEnum
    {
        Unknown,
        Xp,
        Vista,
        Seven,
        Server2008,
        Server2008R2
    }
}
