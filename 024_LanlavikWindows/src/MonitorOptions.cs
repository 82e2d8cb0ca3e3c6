namespace Lanlavik.Windows
{
    /// <summary>
    /// The monitor MonitorFromWindow answers for a window on no monitor.
    /// </summary>
    internal enum MonitorOptions
    {
        MONITOR_DEFAULTTONULL = 0,
        MONITOR_DEFAULTTOPRIMARY = 1,
        MONITOR_DEFAULTTONEAREST = 2,
    }
}
