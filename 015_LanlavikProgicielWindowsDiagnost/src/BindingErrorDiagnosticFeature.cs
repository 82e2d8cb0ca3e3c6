#region Using Directives

using System;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Progiciel.Windows.Diagnostics.BindingAudit;
using System.Windows.Threading;

#endregion

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Toggles binding-error display on the current tab; a second click hides it and removes the
    /// markers.
    /// </summary>
    class BindingErrorDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        public BindingErrorDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            ButtonTitle = "//DiagnosticFeatureResources.Common.BindingError";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.BindingErrorHelpHeader";
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevBinding"] as System.Windows.Media.ImageSource;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            UIFormBase form = UIManager.Instance.CurrentForm;
            // Works only on an open tab; without one it shows a message and does nothing.
            if( form == null )
            {
                MessageBox.Show("Pour exploiter cet outils, il faut avoir un onglet ouvert ...");
                return;
            }

            Wait.ShowWaitStatus();
            if (BindingErrorHelper.GetShowErrors(form))
            {
                BindingErrorHelper.SetShowErrors(form, false);
                BindingErrorHelper.CleanResultByAdorner(form);
            }
            else
            {
                BindingErrorHelper.SetShowErrors(form, true);
                // The count is read again when the markers are drawn at Loaded priority,
                // after the work queued by SetShowErrors has run.
                Int32 nbre = BindingErrorHelper.GetErrorsCount(form);
                // Le comptage est non lisible suite à acivation... donc avec un "BeginInvoke" on retombe après le traitement interne de BindingErrorHelper.SetShowErrors 
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    nbre = BindingErrorHelper.GetErrorsCount(form);
                    BindingErrorHelper.ShowResultByAdorner(form, nbre);
                }), System.Windows.Threading.DispatcherPriority.Loaded);
            }

        }
    }
}
