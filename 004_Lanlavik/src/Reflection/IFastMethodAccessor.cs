using System;
using System.Reflection;

namespace Lanlavik.Reflection
{
    /// <summary>
    /// Calls one method with at most one parameter through a compiled delegate.
    /// </summary>
    public interface IFastMethodAccessor
    {
        string Name { get; }
        MethodInfo MethodInfo { get; }
        /// <summary>
        /// Calls the method on source with value as its parameter (ignored when it takes none).
        /// </summary>
        object Execute(object source, object value);
    }
}
