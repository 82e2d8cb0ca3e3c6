using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security; // for SecurityCritical
using System.Security.Permissions;
using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Classe publique d'accès au splash screen.
    /// </summary>
    [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
    public class SplashScreen
    {

        /// <summary>
        /// All display work is delegated to this instance; this class only adds the command-line
        /// opt-out.
        /// </summary>
        InternalSplashScreen _internalSplash;
        /// <summary>
        /// Construit un splash screen.
        /// 
        /// L'assembly de l'image utilisée sera recherchée parmi les manifest resources
        /// de l'assembly de lancement de l'application.
        /// </summary>
        /// <param name="resourceName">Chemin de l'image pour la résource de l'assembly
        /// de lancement de l'application.</param>
        public SplashScreen(string resourceName)
            : this(Assembly.GetEntryAssembly(), resourceName)
        {
        }

        /// <summary>
        /// Construit un Splash Screen.
        /// </summary>
        /// <param name="resourceAssembly">Assembly contenant l'image à afficher
        /// au démarrage de l'application.</param>
        /// <param name="resourceName">Chemin de l'image.</param>
        [SecurityCritical]
        public SplashScreen(Assembly resourceAssembly, string resourceName)
        {
            // A null entry assembly, as can happen when hosted from unmanaged code, is passed
            // through unchanged by the single-argument constructor.
            _internalSplash = new InternalSplashScreen(resourceAssembly, resourceName);
        }

        /// <summary>
        /// Fermeture du splashscreen.
        /// </summary>
        /// <param name="fadeoutDuration"></param>
        public void Close(TimeSpan fadeoutDuration)
        {
            // Close is not gated by the "nosplashscreen" flag, so it also runs on a splash screen
            // that was never shown.
            _internalSplash.Close(fadeoutDuration);
        }

        /// <summary>
        /// Affichage du splash screen.
        /// </summary>
        /// <param name="autoClose">Si true, le splash screen sera automatiquement fermé
        /// quand la main application window sera afficher pour la premiere fois.</param>
        public void Show(bool autoClose)
        {
		// Passing "nosplashscreen" on the command line suppresses the splash entirely, and
		// autoClose is then ignored.
		if(!CommandLineHelper.GetBooleanFlag("nosplashscreen", false) ) {
            _internalSplash.Show(autoClose);
		}
        }
    }
}
