using System.Resources;
using System.Windows;
using Lanlavik.Resources;

namespace Lanlavik
{
    /// <summary>
    /// Donne accès à l'instance partagée de <see cref="ResourceHelper"/>.
    /// </summary>
    public class FrameworkResources
    {
        #region Constructeurs

        /// <summary>
        /// Construit un nouvelle instance de <see cref="FrameworkResources"/>.
        /// </summary>
        private FrameworkResources()
        {
        }

        #endregion

        /// <summary>
        /// Created on the first read of Instance and reused afterwards. The private constructor
        /// keeps this class from being instantiated.
        /// </summary>
        static ResourceHelper _instance;
        public static ResourceHelper Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new Resources.ResourceHelper();
                }

                return _instance;
            }
        }
}
}
