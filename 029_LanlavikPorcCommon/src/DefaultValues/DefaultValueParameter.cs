namespace Lanlavik.Porc.Common.DefaultValues
{
    /// <summary>
    /// Parameter whose default values are stored; its name is the concept id
    /// </summary>
    public enum DefaultValueParameter
    {
        /// <summary>Configuration of the career integrity frame</summary>
        IntegrityFrameConfiguration,
    }
}
