namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Lookup module of the values of an enum, as an <see cref="EnumLookupKind"/> builds it from its enum type.
    /// </summary>
    public class EnumLookupModule<TEnum> : EnumLookupModule<EnumLookupModule<TEnum>, TEnum>
    {
    }
}
