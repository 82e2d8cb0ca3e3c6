/*
 * Maps an attribute's CLR value type to the lookup module type that lists its allowed values. The
 * table is filled once, in the static constructor, with string, DateTime, bool and the integral
 * and floating numeric types. Any other type falls back to FakeAttributeGenericLookupModule, whose
 * value loading throws.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    internal static class SingleValueAttributeGenericLookupModuleHelper
    {
        /// <summary>
        /// Keys are exact Type objects, so there is no matching of base types or nullable types.
        /// </summary>
        private static Dictionary<Type, Type> _lookupTypes;

        static SingleValueAttributeGenericLookupModuleHelper()
        {
            _lookupTypes = new Dictionary<Type, Type>();
            _lookupTypes.Add(typeof(string), typeof(StringAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(DateTime), typeof(DateTimeAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(bool), typeof(BoolAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(double), typeof(DoubleAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(sbyte), typeof(SByteAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(byte), typeof(UByteAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(decimal), typeof(DecimalAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(int), typeof(IntAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(long), typeof(LongAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(short), typeof(ShortAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(ulong), typeof(ULongAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(uint), typeof(UIntAttributeGenericLookupModule));
            _lookupTypes.Add(typeof(ushort), typeof(UShortAttributeGenericLookupModule));
        }

        internal static Type GetSingleValueAttributeGenericLookupModuleTypeForValueType(Type type)
        {
            // For example, typeof(int) returns IntAttributeGenericLookupModule, while typeof(int?)
            // is a different Type and gets the fallback. A null type makes ContainsKey throw
            // ArgumentNullException.
            if (_lookupTypes.ContainsKey(type))
            {
                return _lookupTypes[type];
            }

            return typeof(FakeAttributeGenericLookupModule);
        }
    }
}
