/*
 * Moves keyboard focus to the weaning date field whenever the sow sheet module raises
 * FocusOnEventDate. The control subscribes on Loaded, through the module of its weaning view data
 * context, and unsubscribes on Unloaded, so the handler stays attached only while loaded.
 */
using System;
using System.Windows;
using Lanlavik.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Représente le contrôle WPF utilisé pour représenter le sevrage dans la fiche truie
    /// </summary>
    public partial class SowSheetBreedingWeaningControl : UIControl
    {
        #region Fields
        /// <summary>
        /// Module holding the subscription; non-null only between a successful Loaded and the next
        /// Unloaded.
        /// </summary>
        private InputSowSheetModule _module;
        #endregion // Fields

        #region Constructors
        /// <summary>
        /// Créé une instance de la classe SowSheetBreedingWeaningControl
        /// </summary>
        public SowSheetBreedingWeaningControl()
        {
            InitializeComponent();
            // Load and unload handlers pair up so each subscription made on load is removed on
            // unload.
            this.Loaded += new RoutedEventHandler(SowSheetBreedingWeaningControl_Loaded);
            this.Unloaded += new RoutedEventHandler(SowSheetBreedingWeaningControl_Unloaded);
        }
        #endregion

        #region Private Methods
        private void SowSheetBreedingWeaningControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_module != null)
            {
                _module.FocusOnEventDate -= new EventHandler(SowSheetBreedingWeaningControl_FocusOnEventDate);
                // Clearing the reference lets a later Loaded subscribe again cleanly.
                _module = null;
            }
        }

        private void SowSheetBreedingWeaningControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext != null && DataContext is InputSowSheet.UISowSheetBreedingWeaningView)
            {
                // If Module is not an InputSowSheetModule, the cast yields null and no handler is
                // attached.
                _module = (DataContext as InputSowSheet.UISowSheetBreedingWeaningView).Module as InputSowSheetModule;
                if (_module != null)
                {
                    _module.FocusOnEventDate += new EventHandler(SowSheetBreedingWeaningControl_FocusOnEventDate);
                }
            }
        }

        private void SowSheetBreedingWeaningControl_FocusOnEventDate(object sender, EventArgs e)
        {
            UIFocusManager.SetFocus(xWeaningDate);
        }
        #endregion
    }
}
