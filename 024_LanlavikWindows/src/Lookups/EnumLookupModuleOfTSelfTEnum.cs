/*
 * Shortcut for enum lookup modules that take no parameters, with the parameter type fixed to
 * LookupParamsEmpty.
 */
using Lanlavik.Windows.Lookups.Internal;
namespace Lanlavik.Windows.Lookups
{
    public class EnumLookupModule<TSelf, TEnum> : EnumLookupModule<TSelf, TEnum, LookupParamsEmpty>
    where TSelf : EnumLookupModule<TSelf, TEnum, LookupParamsEmpty>, new()
    {
    }
}
