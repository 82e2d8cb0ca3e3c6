namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// How a business violation is shown on the control in violation.
    /// </summary>
    public enum ShowTypes
    {
        /// <summary>Marked on the control and listed with the messages.</summary>
        Visual = 0,
        /// <summary>Shown as a tool tip only.</summary>
        OnlyToolTip = 1,
    }
}
