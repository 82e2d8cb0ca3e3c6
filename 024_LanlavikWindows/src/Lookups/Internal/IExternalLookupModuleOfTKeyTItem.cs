namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>
    /// External lookup module with typed keys and items.
    /// </summary>
    internal interface IExternalLookupModule<TKey, TItem> : IExternalLookupModule, ILookupModule<TKey, TItem>, IInternalLookupModule
    {
    }
}
