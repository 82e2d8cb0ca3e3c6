namespace Lanlavik.IO.Ionic
{
    /// <summary>
    /// How a compound criterion joins its left and right criteria; NONE when it has no right one.
    /// </summary>
    internal enum LogicalConjunction
    {
        NONE,
        AND,
        OR,
        XOR
    }
}
