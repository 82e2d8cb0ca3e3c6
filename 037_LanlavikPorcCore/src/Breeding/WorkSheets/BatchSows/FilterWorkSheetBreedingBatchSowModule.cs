using System;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSow;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows {
    /// <summary>
    /// Module de l'écran de filtre des travaux de saisie des hors bande
    /// </summary>
    public class FilterWorkSheetBreedingBatchSowModule : POFilterBreedingNavigationModule<
      FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, BatchNavigationManager> {
        #region Override methods

        /// <summary>
        /// Permet d'affecter le NavigationManager avec le module
        /// </summary>
        /// <param name="module">Le module</param>
        public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module) {
            // The base call must run first; NavigationManager is only subscribed to after it, so a
            // manager set up there is what this handler listens on.
            base.Initialize(module);
            // Each call adds another subscription; initializing the same module twice would run
            // the handler twice per navigation change.
            this.NavigationManager.ChangeExecute += new EventHandler<Lanlavik.Porc.Core.Company.Navigations.NavigationExecuteEventArgs>(this.NavigationManager_ChangeExecute);
        }

        /// <summary>
        /// Navigation manager call back
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Navigation argument</param>
        private void NavigationManager_ChangeExecute(object sender, Lanlavik.Porc.Core.Company.Navigations.NavigationExecuteEventArgs e) {
            ((OwnedEditableObjectBase)this.CurrentItem).BeginEdit();
            // BeginEdit is opened before the write so the change to the production unit goes
            // through the filter's edit cycle; the handler assumes the event always carries a
            // production unit, since .Value throws on an empty one.
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
        }

        #endregion

        #region Description

        /// <summary>
        /// Descriptif du FilterWorkSheetBreedingBatchSowModule
        /// </summary>
        public static readonly ObjectDescription<FilterWorkSheetBreedingBatchSowModule> Description = new ObjectDescription<FilterWorkSheetBreedingBatchSowModule>(ObjectScope.View);
        #endregion
    }
}
