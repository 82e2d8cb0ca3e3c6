using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Classe contenant les membres communs/de base pour un objet <see cref="ServiceProviderHelper"/>. 
    /// </summary>
    public abstract class ServiceProviderHelperBase
    {
        /// <summary>
        /// Static, not ThreadStatic: one value is seen by every thread in the application domain.
        /// </summary>
        private static IServiceProvider _testServiceProvider;

        /// <summary>
        /// Internal accessor only; no logic, the value is stored and returned as is.
        /// </summary>
        internal static IServiceProvider TestServiceProvider
        {
            get { return ServiceProviderHelperBase._testServiceProvider; }
            set { ServiceProviderHelperBase._testServiceProvider = value; }
        }

    }
}
