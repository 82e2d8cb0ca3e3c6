namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// One property that differs between two versions of a resource
    /// </summary>
    public class Difference
    {
        /// <summary>
        /// Property name
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Old value
        /// </summary>
        public object OldValue { get; set; }

        /// <summary>
        /// New value
        /// </summary>
        public object NewValue { get; set; }
    }
}
