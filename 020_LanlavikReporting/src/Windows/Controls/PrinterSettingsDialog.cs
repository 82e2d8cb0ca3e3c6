using System;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Reporting.Windows.Internal;
using System.Security;

namespace Lanlavik.Reporting.Windows.Controls
{
    /// <summary>
    /// Permet d'afficher la boîte de dialogue de paramétrage de l'imprimante
    /// </summary>
    public static class PrinterSettingsDialog
    {
        #region methods
        /// <summary>
        /// Affiche la boîte de dialogue de paramétrage de l'imprimante
        /// </summary>
        /// <param name="printerSettings">Les paramètres d'impression</param>
        /// <returns>Vrai si le dialogue a été validé par l'utilisateur</returns>
        [SecurityCritical]
        public static bool ShowDialog( PrinterSettings printerSettings )
        {
            if ( printerSettings == null )
            {
                throw new ArgumentNullException( "printerSettings" );
            }
            // The dialog opens on the printer and ticket already held, so the user edits the
            // current choice instead of starting from defaults.
            Win32PrinterSetupDialog printerSetupDialog = new Win32PrinterSetupDialog()
            {
                PrintQueue = printerSettings.PrintQueue,
                PrintTicket = printerSettings.PrintTicket
            };
            bool result = printerSetupDialog.ShowDialog();
            // Settings change only when the user confirms; a cancelled dialog leaves the caller's
            // printer and ticket untouched.
            if ( result )
            {
                printerSettings.PrintQueue = printerSetupDialog.PrintQueue;
                printerSettings.PrintTicket = printerSetupDialog.PrintTicket;
            }

            return result;
        }
        #endregion methods
    }
}
