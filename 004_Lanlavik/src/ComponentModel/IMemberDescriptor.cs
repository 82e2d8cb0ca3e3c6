using System;
namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Undefined has the value 4 (Property, for a property described at run time, comes after it). default(MemberType) is Value.
    /// </summary>
    public enum MemberType
    {
        Value,
        Reference,
        List,
        Dictionary,
        Undefined,
        Property
    }


    public interface IMemberDescriptor
    {
        MemberType MemberType {get;}
        Type   ComponentType { get;}
        string Name { get;}
        string DisplayName { get;}
        string TypeFullName { get; }
        bool   IsCloneableOrRestaurable { get; }
        /// <summary>
        /// Same shape as ICustomAttributeProvider: attribute type plus an inherit flag.
        /// </summary>
        Object[] GetCustomAttributes(Type attributeType, bool inherit);
        Object GetValue(Object source);
        void SetValue(Object destination, Object value);
    }

	
}
