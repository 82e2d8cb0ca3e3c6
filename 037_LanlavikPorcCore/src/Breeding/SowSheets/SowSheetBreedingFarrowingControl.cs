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
    /// Logique d'interaction pour SowSheetBreedingFarrowingControl.xaml
    /// </summary>
    public partial class SowSheetBreedingFarrowingControl : UIControl
    {
        #region Member

        /// <summary>
        /// Holds the module only between Loaded and Unloaded. It stays null when the DataContext is
        /// not a SowSheetBreedingFarrowingView or its Module is not an InputSowSheetModule.
        /// </summary>
        private InputSowSheetModule _module;
        #endregion

        #region Constructeurs

        public SowSheetBreedingFarrowingControl()
        {
            InitializeComponent();
            // Subscription waits for Loaded because the DataContext, and so the module, is not yet
            // known in the constructor.
            this.Loaded += new RoutedEventHandler(SowSheetBreedingFarrowingControl_Loaded);
            this.Unloaded += new RoutedEventHandler(SowSheetBreedingFarrowingControl_Unloaded);
        }

        #endregion

        #region Méthodes

        #region Events

        /// <summary>
        /// Lorsque le DataContext est déchargé, on déjoint l'événement pour éviter une fuite mémoire
        /// </summary>
        private void SowSheetBreedingFarrowingControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_module != null)
            {
                // Unhooks with an equivalent delegate so the module no longer references this
                // control. Clearing the field makes a later Unloaded a no-op and lets a new Loaded
                // subscribe afresh.
                _module.FocusOnEventDate -= new EventHandler(SowSheetBreedingFarrowingControl_FocusOnEventDate);
                _module = null;
            }
        }

        /// <summary>
        /// Au chargement du ViewModel, on récupère le module et son événement sur la demande du focus sur la date de l'evenemnt de reproduction
        /// </summary>
        private void SowSheetBreedingFarrowingControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The type test also rejects null. Any other DataContext leaves the panel without a
            // handler, so focus requests are ignored.
            if (DataContext != null && DataContext is InputSowSheet.SowSheetBreedingFarrowingView)
            {
                _module = (DataContext as InputSowSheet.SowSheetBreedingFarrowingView).Module as InputSowSheetModule;
                if (_module != null)
                {
                    // Every Loaded after an Unloaded subscribes again. Because Unloaded always
                    // removes the handler, at most one handler is attached at a time.
                    _module.FocusOnEventDate += new EventHandler(SowSheetBreedingFarrowingControl_FocusOnEventDate);
                }
            } 
        }

        /// <summary>
        /// Focus sur la date de l'evenemnt de reproduction
        /// </summary>
        private void SowSheetBreedingFarrowingControl_FocusOnEventDate(object sender, EventArgs e)
        {
            // The date picker is the first field of the farrowing tab, and it is the target when
            // the sheet asks for the event date.
            UIFocusManager.SetFocus(xFarrowingDate);
        }

        #endregion

        #endregion
    }
}
