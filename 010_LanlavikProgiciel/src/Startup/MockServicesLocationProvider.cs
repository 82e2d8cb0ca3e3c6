using System;
using Lanlavik.ComponentModel;
using Lanlavik.Startup;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Mock of <see cref="IServicesLocationProvider"/>
    /// </summary>
    public sealed class MockServicesLocationProvider : IServicesLocationProvider
    {
        #region Properties
        /// <summary>
        /// Indique si l'on doit réussir ou non le démarrage. Le démarrage n'échoue que quand on a besoin de relancer le service d'auth
        /// </summary>
        public static bool IsSrok { get; set; }
        #endregion

        #region Ctor
        /// <summary>
        /// Constructeur
        /// </summary>
        public MockServicesLocationProvider()
        {
            // Each construction resets the static flag to success, so a test must set IsSrok to
            // false after the mock is created for a failure to happen.
            IsSrok = true;
        }
        #endregion

        #region IServicesLocationProvider Members
        void IServicesLocationProvider.InitializeServices()
        {
            // When IsSrok is false, initialization throws a plain Exception to simulate a failed
            // service start.
            if (!IsSrok)
            {
                throw new Exception();
            }
        }

        #endregion Methods

        #region Description
        /// <summary>
        /// Déclaration
        /// </summary>
        public static ObjectDescription<MockServicesLocationProvider> Description = new ObjectDescription<MockServicesLocationProvider>(ObjectScope.Document);
        #endregion Description
    }
}
