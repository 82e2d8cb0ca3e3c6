using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Marque une assembly qui déclare des contrats d'applications tierces.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class AssemblyExternalContractsAttribute : Attribute
    {
    }
}
