namespace Lanlavik
{
    /// <summary>
    /// Extensions on any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Whether the reference is null.
        /// </summary>
        public static bool IsNull(this object value)
        {
            return value == null;
        }
    }
}
