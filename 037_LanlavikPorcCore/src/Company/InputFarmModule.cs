/*
 * Drives the farm list-editing screen: farms are loaded, added, updated and deleted through
 * FarmDataProvider within the current navigation context, one item at a time (ItemSaveMode).
 * Static properties derived from the global navigation level decide the navigator buttons, whether
 * adding and deleting are allowed, and the rights on the active flag and the farm group type.
 * OnInitialized restricts the farm-group lookup to Field groups, hooks the manager's delete
 * enablement and refresh events, and clears both providers before base initialization runs. A
 * separate command opens the production-unit form for the current farm, then reloads that farm and
 * writes its active flag and production units back into the row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.Porc.Core.Company.InputFarm;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Common.Administration;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Saisie des fermes.
    /// </summary>
    public class InputFarmModule : POInputListModule<Farm, FarmView>
    {
        #region Public properties

        /// <summary>
        /// The command lists the current item's name and position as dependencies, the same values
        /// its CanExecute reads.
        /// </summary>
        [DependOn("CurrentItems.CurrentItem.Name")]
        [DependOn("CurrentItems.CurrentPosition")]
        public ViewCommand ManageProductionUnitCommand
        {
            get { return this.GetValue<ViewCommand>(ManageProductionUnitCommandProperty); }
        }

        #endregion

        #region ManageProductionUnitCommandProperty

        /// <summary>
        /// Description de la commande de gestion des unités de productions d'une exploitation.
        /// </summary>
        public static readonly ViewCommandProperty<InputFarmModule> ManageProductionUnitCommandProperty = new ViewCommandProperty<InputFarmModule>("ManageProductionUnitCommand", ManageProductionUnitCommandProperty_Execute, ManageProductionUnitCommandProperty_CanExecute);

        /// <summary>
        /// Exécution de la commande de gestion des unités de productions d'une exploitation.
        /// </summary>
        /// <param name="sender">L'émetteur de l'évènement.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private static void ManageProductionUnitCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputFarmModule> e)
        {
            // The modal form receives only the farm's Id and is disposed on exit, so the farm is
            // reloaded afterwards to pick up what the form changed.
            using (InputProductionUnitForm form = new InputProductionUnitForm())
            {
                form.ShowDialog(e.EntityView.CurrentItems.CurrentItem.Id);
            }

            // The reload uses the same POContext as the list; on failure or a null farm the row is
            // left exactly as it was.
            BusinessResult<Farm> brFarm = e.EntityView.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(e.EntityView.CurrentNavigationContext.POContext, e.EntityView.CurrentItems.CurrentItem.Id);
            if (brFarm.IsSuccess && brFarm.Value != null)
            {
                // Values are written without starting an edit on the row, then Refresh is called
                // once after both writes.
                e.EntityView.CurrentItems.CurrentItem.SetValueWithoutEdit(FarmView.IsActiveProperty, brFarm.Value.IsActive);
                // DeepCopy gives the row its own production-unit list, separate from the reloaded
                // entity, as Load does for every farm.
                e.EntityView.CurrentItems.CurrentItem.SetValueWithoutEdit(FarmView.ProductionUnitsProperty, brFarm.Value.ProductionUnits.DeepCopy());
                e.EntityView.CurrentItems.CurrentItem.Refresh();
            }
        }

        /// <summary>
        /// Gère le CanExecute de la commande de gestion des unités de productions d'une exploitation.
        /// </summary>
        /// <param name="sender">L'émetteur de l'évènement.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private static void ManageProductionUnitCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputFarmModule> e)
        {
            // Needs a non-empty list, a current item and a non-empty name; for example a newly
            // added row with no name yet cannot open its production units.
            e.CanExecute = !e.EntityView.CurrentItems.IsNullOrEmpty() && e.EntityView.CurrentItems.CurrentItem != null && !string.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.Name);
        }

        #endregion

        #region Rights

        [Browsable(false)]
        public static RightType IsActiveRightType
        {
            get
            {
                // The active flag is visible only at Exploitation or Site level, so at Group level
                // it is hidden.
                return RightTypeHelper.VisibilityToRightType(Level == AppLevel.Exploitation || Level == AppLevel.Site);
            }
        }

        [Browsable(false)]
        public static RightType FarmGroupTypeRightType
        {
            get
            {
                // The farm group type is editable only at Exploitation level and only when the
                // installed licence holds GlobalAccounting or DevGestion; either module is enough.
                return RightTypeHelper.EnableToRightType(Level == AppLevel.Exploitation && (LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.GlobalAccounting) || LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.DevGestion)));
            }
        }

        #endregion

        #region Niveau de navigation

        /// <summary>
        /// Gets le niveau de navigation actuel.
        /// </summary>
        /// <value>
        /// Le niveau de navigation actuel.
        /// </value>
        [Browsable(false)]
        public static AppLevel Level
        {
            get
            {
                // Read from the global navigation context on every access, so each level-based
                // property reflects the level at the moment it is read.
                return NavigationDataProvider.GlobalNavigationContext.Level;
            }
        }

        #endregion

        [Browsable(false)]
        public static NavigatorButtons NavigatorButtons
        {
            get
            {
                // Group gets Left plus StandardStored, Site gets Left plus Standard, and any other
                // level gets All.
                if (Level == AppLevel.Group)
                {
                    return NavigatorButtons.Left | NavigatorButtons.StandardStored;
                }
                if (Level == AppLevel.Site)
                {
                    return NavigatorButtons.Left | NavigatorButtons.Standard;
                }
                return NavigatorButtons.All;
            }
        }

        [Browsable(false)]
        public static bool CanAdd
        {
            // Adding and deleting are blocked at Group level only.
            get { return Level != AppLevel.Group; }
        }

        [Browsable(false)]
        public static bool CanDelete
        {
            get { return Level != AppLevel.Group; }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InputFarmModule"/> class.
        /// </summary>
        public InputFarmModule()
            : base(UIListModuleOptions.ItemSaveMode)
        {
        }

        public override void OnInitialized()
        {
            // The Initialize handler for the FarmGroupId column's lookup sets the group types that
            // lookup keeps.
            LookupFarmGroupModule.LookupEvents[FarmView.FarmGroupIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FarmGroupParams>>(this.LookupFarmGroupModule_Initialize);

            Manager.PreviewCommandCanExecute += new EventHandler<PreviewCommandEventArgs>(this.Manager_PreviewCommandCanExecute);
            Manager.RefreshExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_RefreshExecuted);
            // Both providers are cleared before base.OnInitialized, so the clearing happens before
            // the base initialization runs.
            InstanceFor<FarmDataProvider>(FarmDataProvider.Description).Clear();
            InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).Clear();

            base.OnInitialized();
        }

        /// <summary>
        /// Initialisation du lookup des groupes de fermes.
        /// </summary>
        private void LookupFarmGroupModule_Initialize(object sender, InitializeLookupModuleEventArgs<FarmGroupParams> e)
        {
            // LookupFarmGroupModule.LoadEntities then keeps only groups whose type is in this
            // list, here Field alone.
            e.Params.FarmGroupTypes = new List<FarmGroupType>
            {
                FarmGroupType.Field
            };
        }
        #endregion

        #region Manager

        private void Manager_RefreshExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            // After a refresh, the manager's default load-executed handling is applied again for
            // this module.
            Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// Gère le CanExecute de la commande Delete.
        /// </summary>
        private void Manager_PreviewCommandCanExecute(object sender, PreviewCommandEventArgs e)
        {
            if (e.Command == UIModuleManager.DeleteCommand && CurrentItems.SelectedItems != null) // Rappel : pas de test sur HasChanges car il y a de toute façon une confirmation
            {
                // When CanDelete is false (Group level) this handler leaves CanExecute as it
                // already was.
                if (CanDelete)
                {
                    // Delete is enabled as soon as one selected farm is not read-only; for example
                    // two read-only farms and one editable one enable it, while an empty selection
                    // leaves it false.
                    e.CanExecute = false;
                    foreach (FarmView view in CurrentItems.SelectedItems)
                    {
                        if (!view.IsReadOnly)
                        {
                            e.CanExecute = true;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region DatabaseService

        protected override BusinessResult Add(Farm entity)
        {
            return InstanceFor<FarmDataProvider>(FarmDataProvider.Description).AddFarm(entity);
        }

        protected override BusinessResult<IList<Farm>> Delete(IList<Farm> entities)
        {
            // Value starts null so a failed delete returns no entities.
            var businessResult = new BusinessResult<IList<Farm>>
            {
                Value = null
            };

            var ids = entities.Select(entity => entity.Id);
            // The provider's Value is read as the ids it actually deleted.
            var brDelete = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).DeleteFarms(ids.ToList());
            businessResult.Merge(brDelete);

            if (businessResult.IsSuccess && brDelete.Value != null)
            {
                // Only entities whose ids the provider reports come back; for example three farms
                // requested and two ids returned gives two farms.
                businessResult.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }

            return businessResult;
        }

        protected override BusinessResult Update(Farm entity)
        {
            return InstanceFor<FarmDataProvider>(FarmDataProvider.Description).UpdateFarm(entity);
        }

        protected override BusinessResult<IList<Farm>> Load()
        {
            // Farms are loaded for the POContext of this module's current navigation context.
            BusinessResult<IList<Farm>> brFarms = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarms(this.CurrentNavigationContext.POContext);

            if (brFarms.IsSuccess)
            {
                foreach (Farm farm in brFarms.Value)
                {
                    // Each farm gets its own copy of its production units before the list receives
                    // it.
                    farm.ProductionUnits = farm.ProductionUnits.DeepCopy();
                }
            }
            else
            {
                // On failure Value is cleared so no partial list reaches the caller.
                brFarms.Value = null;
            }

            return brFarms;
        }

        #endregion

        #region EntityToText

        /// <summary>
        /// A farm's text is its name; a null entity throws.
        /// </summary>
        protected override string EntityToText(Farm entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.Name;
        }

        #endregion
    }
}
