/*
 * Declares the covering input module as a list input module over BreedingCovering rows, their
 * views and a covering navigation manager; its constructor enables navigation, and it exposes a
 * command that previews the breeding data sheet for the sows of the selected rows.
 */
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Host;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Common.Localizations;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Input covering module
    /// </summary>
    public partial class InputBreedingCoveringModule : POInputListModule<BreedingCovering, BreedingCoveringView, CoveringNavigationManager>
    {
        /// <summary>
        /// Instance du champ provenant d'une commande "Voir la fiche carrire de la truie"
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingCoveringModule> ShowSowCareerSheetPreviewCommandProperty =
            new ViewCommandProperty<InputBreedingCoveringModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Initializes a new instance of the module with navigation enabled.
        /// </summary>
        public InputBreedingCoveringModule()
            : base(new UIModuleOption[] { POModuleOptions.EnableNavigation })
        {
        }

        /// <summary>
        /// Accs  la commande "Voir la fiche carrire de la truie".
        /// </summary>
        public Lanlavik.Windows.Input.ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get
            {
                // The command object is read from ShowSowCareerSheetPreviewCommandProperty, whose
                // execute handler is below.
                return GetValue<Lanlavik.Windows.Input.ViewCommand>(ShowSowCareerSheetPreviewCommandProperty);
            }
        }

        /// <summary>
        /// Commande "Voir la fiche carrire de la truie"
        /// </summary>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingCoveringModule> e)
        {
            // Does nothing on an empty grid or when no selected row has a sow. Otherwise the
            // preview receives the sow ids of the selected rows, and any error from
            // BreedingReportManager is reported on the module.
            if (!e.EntityView.CurrentItems.IsNullOrEmpty())
            {
                // Any() only checks that at least one selected row has a sow; rows without one are
                // filtered out again when the id list is built.
                if (e.EntityView.CurrentItems.SelectedItems.Any(item => item.Sow != null))
                {
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.BreedingDataSheet, e.EntityView.CurrentItems.SelectedItems.Where(item =>
                                                        item.Sow != null).Select(item => item.Sow.Id).ToList(), null));

                }
            }
        }
    }
}
