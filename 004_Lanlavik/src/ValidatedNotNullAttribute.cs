using System;

namespace Lanlavik
{
    /// <summary>
    /// Tells code analysis that the marked parameter has been checked against null by the method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class ValidatedNotNullAttribute : Attribute
    {
    }
}
