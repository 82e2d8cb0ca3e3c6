using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
    /// <summary>
    /// Cette classe est le contrôle d'affichage du filtre de résultats élevage par localisation
    /// </summary>
    public partial class FilterLocalizationFollowUpControl
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public FilterLocalizationFollowUpControl()
        {
            InitializeComponent();
            // The module arrives later as the DataContext, so the manager can only be wired once
            // that change fires.
            this.DataContextChanged += FilterLocalizationFollowUpControl_DataContextChanged;
        }

        /// <summary>
        /// Méthode appelée à chaque changement de "DataContext" (à l'affichage du contrôle)
        /// </summary>
        private void FilterLocalizationFollowUpControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Null or any other DataContext type leaves the manager already on xNavigation
            // unchanged.
            if (e.NewValue != null && e.NewValue is FilterLocalizationFollowUpModule)
            {
                // The control and the module share one manager, so a unit picked in the control
                // reaches the module's ChangeExecute handler.
                xNavigation.NavigationManager = ((FilterLocalizationFollowUpModule)e.NewValue).NavigationManager;
            }
        }
    }
}
