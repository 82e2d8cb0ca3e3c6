namespace Lanlavik.Windows.Lookups.Internal.Events
{
    /// <summary>
    /// A lookup module or manager that owns the lookup events (<c>LookupEvents</c>) raised for its type.
    /// </summary>
    public interface ILookupEventOwner
    {
    }
}
