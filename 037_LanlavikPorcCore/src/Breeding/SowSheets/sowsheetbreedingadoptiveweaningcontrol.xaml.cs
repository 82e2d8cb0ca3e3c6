using System;
using System.Windows;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Logique d'interaction pour SowSheetBreedingAdoptiveWeaningControl.xaml
    /// </summary>
    public partial class SowSheetBreedingAdoptiveWeaningControl : UIControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SowSheetBreedingAdoptiveWeaningControl()
        {
            InitializeComponent();

            // Subscription to the module happens on Loaded rather than here, because DataContext
            // is normally not yet set while the constructor runs.
            this.Loaded += new RoutedEventHandler(SowSheetBreedingAdoptiveWeaningControl_Loaded);
            this.Unloaded += new RoutedEventHandler(SowSheetBreedingAdoptiveWeaningControl_Unloaded);
        }

        /// <summary>
        /// Processes when the control is unloaded.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event.</param>
        private void SowSheetBreedingAdoptiveWeaningControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloaded may fire without a prior successful subscription, for example when the
            // DataContext was not a weaning view, so _module can be null here.
            if (_module != null)
            {
                // Detaching keeps the module from holding this control alive and from moving focus
                // into a form that is no longer shown.
                _module.FocusOnEventDate -= SowSheetBreedingAdoptiveWeaningControl_FocusOnEventDate;
                // Clearing the field lets a later Loaded subscribe again without adding a second
                // handler.
                _module = null;
            }
        }

        /// <summary>
        /// Processes when the control is loaded.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event.</param>
        private void SowSheetBreedingAdoptiveWeaningControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Any other DataContext leaves the control without a module, so focus requests are
            // simply never received.
            if (DataContext != null && DataContext is SowSheetBreedingAdoptiveWeaningView)
            {
                // The view's module may be of another type; the as-cast then yields null and
                // nothing is subscribed.
                _module = (DataContext as SowSheetBreedingAdoptiveWeaningView).Module as InputSowSheetModule;

                if (_module != null)
                {
                    _module.FocusOnEventDate += SowSheetBreedingAdoptiveWeaningControl_FocusOnEventDate;
                }
            }
        }

        /// <summary>
        /// Processes when the data module to want to focus on the event date field
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Parameters</param>
        private void SowSheetBreedingAdoptiveWeaningControl_FocusOnEventDate(object sender, EventArgs e)
        {
            UIFocusManager.SetFocus(xWeaningDate);
        }

        InputSowSheetModule _module;
    }
}
