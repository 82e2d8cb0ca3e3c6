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

        /// <summary>
        /// The object seen as <typeparamref name="T"/> (null when it is not one).
        /// </summary>
        public static T As<T>(this object value) where T : class
        {
            return value as T;
        }
    }
}
