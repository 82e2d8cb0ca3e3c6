using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Marque un contrat servi par une application tierce : il n'a pas de proxy ni d'hôte dans cette application.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
    public sealed class ExternalContractAttribute : Attribute
    {
    }
}
