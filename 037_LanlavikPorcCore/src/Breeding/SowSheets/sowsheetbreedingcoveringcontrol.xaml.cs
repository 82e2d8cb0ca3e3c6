namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
    using Lanlavik.Windows;

    using System.Diagnostics.CodeAnalysis; 

    /// <summary>
    /// Logique d'interaction pour SowSheetBreedingCoveringControl.xaml
    /// </summary>
    public partial class SowSheetBreedingCoveringControl : UIControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SowSheetBreedingCoveringControl()
        {
            this.InitializeComponent();

            // Hooking on Loaded, not in the constructor, waits until the DataContext holding the
            // covering view is available.
            this.Loaded += new RoutedEventHandler(SowSheetBreedingCoveringControl_Loaded);
            this.Unloaded += new RoutedEventHandler(SowSheetBreedingCoveringControl_Unloaded);
        }
        #region Event Management

        /// <summary>
        /// Processes when the control is unloaded.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event.</param>
        private void SowSheetBreedingCoveringControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloaded may run when Loaded never subscribed, because the DataContext was wrong or
            // the module missing, so the guard avoids a null dereference.
            if (_module != null)
            {
                // Removing the handler stops the module from keeping this control alive and from
                // focusing a date picker that is off screen.
                _module.FocusOnEventDate -= SowSheetBreedingCoveringControl_FocusOnEventDate;
                // Nulling the field pairs each Loaded with one subscription; a reload then
                // attaches exactly one handler again.
                _module = null;
            }
        }

        /// <summary>
        /// Processes when the control is loaded.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event.</param>
        private void SowSheetBreedingCoveringControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext != null && DataContext is SowSheetBreedingCoveringView)
            {
                // The as-cast returns null for a module of any other type, which leaves the form
                // without focus requests rather than failing.
                _module = (DataContext as SowSheetBreedingCoveringView).Module as InputSowSheetModule;

                if (_module != null)
                {
                    _module.FocusOnEventDate += SowSheetBreedingCoveringControl_FocusOnEventDate;
                }
            }
        }

        /// <summary>
        /// Processes when the data module to want to focus on the event date field
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Parameters</param>
        private void SowSheetBreedingCoveringControl_FocusOnEventDate(object sender, EventArgs e)
        {
            // The covering date is the field focused whenever the module raises FocusOnEventDate.
            UIFocusManager.SetFocus(xCoveringDate);
        }
        #endregion

        /// <summary>
        /// Current module.
        /// </summary>
        InputSowSheetModule _module;        
    }
}
