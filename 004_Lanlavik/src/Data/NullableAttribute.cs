using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Marks a property whose value may be absent (null) in the data it describes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class NullableAttribute : Attribute
    {
    }
}
