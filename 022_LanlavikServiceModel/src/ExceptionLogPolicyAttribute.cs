using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Marks a service whose unhandled exceptions are traced (the error handler of <see cref="ServiceBase"/> traces them for every service).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ExceptionLogPolicyAttribute : Attribute
    {
    }
}
