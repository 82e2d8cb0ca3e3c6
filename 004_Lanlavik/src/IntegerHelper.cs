namespace Lanlavik
{
    /// <summary>
    /// Integer constants named for their use in comparisons.
    /// </summary>
    public static class IntegerHelper
    {
        /// <summary>
        /// One (a single item).
        /// </summary>
        public const int One = 1;
    }
}
