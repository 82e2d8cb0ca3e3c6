/*
 * Displays the violations of a BusinessResult by feeding it to one shared dummy view built over an
 * empty entity type. ShowViolations sets the view's immediate-display flag for the call and
 * restores it afterwards. The view then shows violations not handled visually either at once in an
 * error or warning dialog, or through the base view's handling.
 */
using Lanlavik.Data;
using System.Windows;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.MetaData;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Classe d'extension pour Lanlavik.Data.BusinessResult dealant avec les données de l'interface utilisateur.
    /// </summary>
    public static class UIBusinessResultHelper
    {
        static BusinessResultDummyEntityView _manager;

        static BusinessResultDummyEntityView Manager
        {
            get
            {
                // Created on first use and reused by every later call.
                if (_manager == null)
                {
                    _manager = new BusinessResultDummyEntityView();
                }

                return _manager;
            }
        }

        /// <summary>
        /// Permet de simuler une entité pour que les contrôles de l'IHM arrive à produire une UI lorsque l'on affiche un résultat de contrôle.
        /// </summary>
        public static void ShowViolations(this BusinessResult businessResult, bool immediateDisplay = false)
        {
            // A null result shows nothing.
            if (businessResult == null)
            {
                return;
            }

            var previousImmediateDisplay = Manager.ImmediateDisplayViolations;

            Manager.ImmediateDisplayViolations = immediateDisplay;

            try
            {
                Manager.CheckBusinessResult(businessResult);
            }
            finally
            {
                // Restoring in finally keeps the flag of one call from leaking into later calls
                // even when the check throws.
                Manager.ImmediateDisplayViolations = previousImmediateDisplay;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        class BusinessResultDummyEntity
        {
        }

        class BusinessResultDummyEntityView : Internal.ViewBase<BusinessResultDummyEntity>
        {
            internal bool ImmediateDisplayViolations { get; set; }

            public override bool AuthorizedDeferDisplayViolations()
            {
                // The dummy view never allows violations to be deferred.
                return false;
            }

            internal override bool BeforeDisplayViolationNotManagedVisually()
            {
                return true;
            }

            internal override void DisplayViolationNotManagedVisually(string message, int countViolationWarning, int countViolationError)
            {
                if (ImmediateDisplayViolations)
                {
                    // Errors outrank warnings: one error and three warnings give an error dialog,
                    // while no errors and no warnings show nothing.
                    if (countViolationError > 0)
                        DialogBox.Error(message);
                    else if (countViolationWarning > 0)
                        DialogBox.Warning(message);
                }
                else
                {
                    // Without immediate display the base view decides how the message is shown.
                    base.DisplayViolationNotManagedVisually(message, countViolationWarning, countViolationError);
                }
            }
        }
    }
}
