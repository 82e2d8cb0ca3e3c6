namespace Lanlavik.Porc.Common.DefaultValues
{
    /// <summary>
    /// Report setting whose default values are stored; its name is the concept id
    /// </summary>
    public enum DefaultValueReport
    {
        /// <summary>Default print settings of the reports</summary>
        PrintSettings,
    }
}
