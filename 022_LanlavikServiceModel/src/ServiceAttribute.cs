using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Marks a class as the implementation of the given service contract.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ServiceAttribute : Attribute
    {
        /// <summary>
        /// Marks the class as the implementation of <paramref name="contractType"/>.
        /// </summary>
        public ServiceAttribute(Type contractType)
        {
            ContractType = contractType;
        }

        /// <summary>
        /// The service contract the class implements.
        /// </summary>
        public Type ContractType { get; private set; }
    }
}
