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
    /// Logique d'interaction pour SowSheetBreedingUltrasonographyControl.xaml
    /// </summary>
    public partial class SowSheetBreedingUltrasonographyControl : UIControl
    {
        #region Member

        /// <summary>
        /// Set only while the panel is loaded. It stays null if the DataContext is not a
        /// SowSheetBreedingUltrasonographyView or its Module is not an InputSowSheetModule.
        /// </summary>
        private InputSowSheetModule _module;
        #endregion

        #region Constructeurs

        public SowSheetBreedingUltrasonographyControl()
        {
            InitializeComponent();
            // Waits for Loaded because the DataContext that supplies the module is not set when
            // the constructor runs.
            this.Loaded += new RoutedEventHandler(SowSheetBreedingUltrasonographyControl_Loaded);
            this.Unloaded += new RoutedEventHandler(SowSheetBreedingUltrasonographyControl_Unloaded);
        }

        #endregion

        #region Méthodes

        #region Events

        /// <summary>
        /// Lorsque le DataContext est déchargé, on déjoint l'événement pour éviter une fuite mémoire
        /// </summary>
        private void SowSheetBreedingUltrasonographyControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_module != null)
            {
                // Unsubscribes so the module no longer holds this panel. The null assignment makes
                // repeated Unloaded calls harmless and prepares for a fresh subscription on the
                // next Loaded.
                _module.FocusOnEventDate -= new EventHandler(SowSheetBreedingUltrasonographyControl_FocusOnEventDate);
                _module = null;
            }
        }

        /// <summary>
        /// Au chargement du ViewModel, on récupère le module et son événement sur la demande du focus sur la date de l'evenemnt de reproduction
        /// </summary>
        private void SowSheetBreedingUltrasonographyControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The type test fails on null, so the explicit null check only repeats it. A different
            // DataContext leaves the panel deaf to focus requests.
            if (DataContext != null && DataContext is InputSowSheet.SowSheetBreedingUltrasonographyView)
            {
                _module = (DataContext as InputSowSheet.SowSheetBreedingUltrasonographyView).Module as InputSowSheetModule;
                if (_module != null)
                {
                    // Subscribed again on every Loaded. Since Unloaded always removes it, only one
                    // handler is attached at a time.
                    _module.FocusOnEventDate += new EventHandler(SowSheetBreedingUltrasonographyControl_FocusOnEventDate);
                }
            }
        }

        /// <summary>
        /// Focus sur la date de l'evenemnt de reproduction
        /// </summary>
        private void SowSheetBreedingUltrasonographyControl_FocusOnEventDate(object sender, EventArgs e)
        {
            // The scan date, first in the ultrasonography panel, receives the cursor when the
            // sheet asks for the event date.
            UIFocusManager.SetFocus(xUltrasonographyDate);
        }

        #endregion

        #endregion
    }
}
