using System;

namespace Lanlavik.ServiceModel.Runtime
{
    /// <summary>
    /// Désigne, dans une assembly, la classe d'initialisation (dérivée de ServiceApplicationInitBase) de l'application de services.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class ServiceApplicationInitAttribute : Attribute
    {
        public ServiceApplicationInitAttribute(Type serviceApplicationInitType)
        {
            ServiceApplicationInitType = serviceApplicationInitType;
        }

        public Type ServiceApplicationInitType { get; private set; }
    }
}
