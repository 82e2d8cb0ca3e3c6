/*
 * Describes one owner type through its member descriptors, Try lookups of property descriptors and
 * PropertyInfo by name, and a ContainsKey check. It also creates or reuses fast accessors and fast
 * property descriptors, registers descriptors, and creates instances with zero to five constructor
 * arguments.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.ComponentModel
{
    public interface ITypeDescriptor
    {
        Type OwnerType { get; }
        /// <summary>
        /// Returning an array from this property is allowed by suppressing CA1819.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        IMemberDescriptor[] MemberDescriptors { get;}

        bool TryGetDescriptor(string propertyName, out PropertyDescriptor descriptor);
        bool TryGetPropertyInfo(string propertyName, out System.Reflection.PropertyInfo propertyInfo);
        bool ContainsKey(string propertyName);
        Lanlavik.Reflection.IFastPropertyAccessor GetOrCreateAccessor(System.Reflection.PropertyInfo propertyInfo);
        void RegisterDescriptor(FastPropertyDescriptor descriptor);
        FastPropertyDescriptor GetOrCreateFastPropertyDescriptor(System.Reflection.PropertyInfo propertyInfo);
        /// <summary>
        /// Arguments are passed as separate objects; no overload takes more than five.
        /// </summary>
        Object CreateInstance();
        Object CreateInstance(Object args1);
        Object CreateInstance(Object args1, Object args2);
        Object CreateInstance(Object args1, Object args2, Object args3);
        [SuppressMessage("Microsoft.Design", "CA1025:ReplaceRepetitiveArgumentsWithParamsArray")]
        Object CreateInstance(Object args1, Object args2, Object args3, Object args4);
        [SuppressMessage("Microsoft.Design", "CA1025:ReplaceRepetitiveArgumentsWithParamsArray")]
        Object CreateInstance(Object args1, Object args2, Object args3, Object args4, Object args5);
    }
}
