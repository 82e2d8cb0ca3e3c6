using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Marks a property as (part of) the key of an entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class KeyAttribute : Attribute
    {
    }
}
