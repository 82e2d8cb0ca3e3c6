using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Classe regroupant toutes les méthodes pour manipuler l'éditeur d'états
    /// </summary>
    public class ReportingFormManager : NativeFormManagersBase
    {
        /// <summary>
        /// Retourne le nom complet de la dll native
        /// </summary>
        public override string DllName {
            get
            {
                // The DLL path is shared with the rest of the reporting code, so every form
                // manager loads the same native library.
                return NativeReportPath.DefaultNativeReportDllPath;
            }
        }
    }
}
