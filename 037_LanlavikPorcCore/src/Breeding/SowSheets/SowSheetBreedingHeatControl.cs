using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Logique d'interaction pour SowSheetBreedingHeatControl.xaml
    /// </summary>
    public partial class SowSheetBreedingHeatControl : UIControl
    {
        #region Member

        /// <summary>
        /// Holds the module only while the panel is loaded. It stays null unless the DataContext is
        /// a SowSheetBreedingHeatView whose Module is an InputSowSheetModule.
        /// </summary>
        private InputSowSheetModule _module;
        #endregion

        #region Constructeurs

        public SowSheetBreedingHeatControl()
        {
            InitializeComponent();
            // Subscription happens on Loaded, not in the constructor, because the DataContext is
            // not yet available there.
            this.Loaded += new RoutedEventHandler(SowSheetBreedingHeatControl_Loaded);
            this.Unloaded += new RoutedEventHandler(SowSheetBreedingHeatControl_Unloaded);
        }

        #endregion

        #region Méthodes

        #region Events

        /// <summary>
        /// Lorsque le DataContext est déchargé, on déjoint l'événement pour éviter une fuite mémoire
        /// </summary>
        private void SowSheetBreedingHeatControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_module != null)
            {
                // Removing the handler drops the module's reference to this panel. Setting the
                // field to null means a second Unloaded does nothing.
                _module.FocusOnEventDate -= new EventHandler(SowSheetBreedingHeatControl_FocusOnEventDate);
                _module = null;
            }
        }

        /// <summary>
        /// Au chargement du ViewModel, on récupère le module et son événement sur la demande du focus sur la date de l'evenemnt de reproduction
        /// </summary>
        private void SowSheetBreedingHeatControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The type test already excludes null. With another DataContext, no handler is
            // attached and requests to focus the date are not answered.
            if (DataContext != null && DataContext is InputSowSheet.SowSheetBreedingHeatView)
            {
                _module = (DataContext as InputSowSheet.SowSheetBreedingHeatView).Module as InputSowSheetModule;
                if (_module != null)
                {
                    // Reattached on each Loaded. The matching removal in Unloaded keeps the
                    // handler from being added twice.
                    _module.FocusOnEventDate += new EventHandler(SowSheetBreedingHeatControl_FocusOnEventDate);
                }
            }
        }

        /// <summary>
        /// Focus sur la date de l'evenemnt de reproduction
        /// </summary>
        private void SowSheetBreedingHeatControl_FocusOnEventDate(object sender, EventArgs e)
        {
            // The heat date is the field that receives the cursor when the sheet requests the
            // event date.
            UIFocusManager.SetFocus(xHeatDate);
        }

        #endregion

        #endregion
    }
}
