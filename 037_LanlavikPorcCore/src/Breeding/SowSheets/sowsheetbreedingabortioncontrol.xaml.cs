using System;
using System.Windows;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Logique d'interaction pour SowSheetBreedingAbortionControl.xaml
    /// </summary>
    public partial class SowSheetBreedingAbortionControl : UIControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SowSheetBreedingAbortionControl()
        {
            InitializeComponent();

            // Loaded and Unloaded can fire more than once when the control is re-parented; the
            // pair keeps exactly one FocusOnEventDate subscription at a time.
            this.Loaded += new RoutedEventHandler(SowSheetBreedingAbortionControl_Loaded);
            this.Unloaded += new RoutedEventHandler(SowSheetBreedingAbortionControl_Unloaded);
        }

        /// <summary>
        /// Processes when the control is unloaded.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event.</param>
        private void SowSheetBreedingAbortionControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A null _module means Loaded found no abortion view or no input module, so there is
            // nothing to detach.
            if (_module != null)
            {
                // Without this the module would keep a reference to the unloaded control and keep
                // steering focus into it.
                _module.FocusOnEventDate -= SowSheetBreedingAbortionControl_FocusOnEventDate;
                // Reset so the next Loaded subscribes afresh instead of stacking a duplicate
                // handler.
                _module = null;
            }
        }

        /// <summary>
        /// Processes when the control is loaded.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event.</param>
        private void SowSheetBreedingAbortionControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Only an abortion view provides the module whose focus requests this form answers.
            if (DataContext != null && DataContext is SowSheetBreedingAbortionView)
            {
                // A module that is not an InputSowSheetModule gives null and the control stays
                // unsubscribed.
                _module = (DataContext as SowSheetBreedingAbortionView).Module as InputSowSheetModule;

                if (_module != null)
                {
                    _module.FocusOnEventDate += SowSheetBreedingAbortionControl_FocusOnEventDate;
                }
            }
        }

        /// <summary>
        /// Processes when the data module to want to focus on the event date field
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Parameters</param>
        private void SowSheetBreedingAbortionControl_FocusOnEventDate(object sender, EventArgs e)
        {
            UIFocusManager.SetFocus(xAbortionDate);
        }

        InputSowSheetModule _module;
    }
}
