/*
 * Code-behind for the weaning worksheet filter control. Whenever its data context becomes the
 * filter module, it gives that module's navigation manager to both navigation elements.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    public partial class FilterWorkSheetBreedingWeaningControl : UIControl
    {
        #region CTOR

        public FilterWorkSheetBreedingWeaningControl()
        {
            InitializeComponent();

            DataContextChanged += FrameworkElement_DataContextChanged;
        }

        #endregion

        #region Event Handler

        void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other data context, including null, leaves both elements with whatever manager
            // they already had.
            if (e.NewValue != null && e.NewValue is FilterWorkSheetBreedingWeaningModule)
            {
                xNavigation.NavigationManager =
                    ((FilterWorkSheetBreedingWeaningModule)e.NewValue).NavigationManager;
                xNavigation2.NavigationManager =
                    ((FilterWorkSheetBreedingWeaningModule)e.NewValue).NavigationManager;
            }
        }

        #endregion
    }
}
