/*
 * Read-only view model for choosing sows for a sows group, with a list-to-list control fed by a
 * sow filter. Initialize must run first. It stores the navigation context and copies the selected
 * ids. It replaces the list-to-list module with a new one holding an empty selectable side and the
 * selected keys. It also sets a default filter for present sows of the current production unit.
 * Filter events are wired only once for each instance. Applying a filter loads breeders for the
 * farm and production unit and puts them on the selectable side. Clearing the filter empties that
 * side.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Module de sélection des truies
    /// </summary>
    public class SelectSowsModule : POCustomModule<SowsGroup>
    {
        /// <summary>
        /// Description
        /// </summary>
        public static new readonly ObjectDescription<SelectSowsModule> Description = new ObjectDescription<SelectSowsModule>(ObjectScope.ViewModel);

        /// <summary>
        /// Flag that stops repeated Initialize calls from adding the filter handlers again, which
        /// would load breeders once per extra subscription on each apply.
        /// </summary>
        private static readonly State AreEventsWired = new State("EventsWired");

        /// <summary>
        /// Le contexte de navigation
        /// </summary>
        public NavigationContext CurrentNavigationContext { get; set; }

        /// <summary>
        /// Les ids des reproducteurs sélectionnés
        /// </summary>
        public List<Guid> SelectedBreedersId { get; private set; }

        /// <summary>
        /// Transient-scoped description; the getter below caches what it returns in
        /// _listToListModule, and Initialize nulls that field to get another instance.
        /// </summary>
        private static ObjectDescription<Lanlavik.Porc.Common.Controls.ListToList.ListToListModule<SowsGroupBreeder, SowsGroupBreederView, Guid>> _listToListModuleDescription = new ObjectDescription<Lanlavik.Porc.Common.Controls.ListToList.ListToListModule<SowsGroupBreeder, SowsGroupBreederView, Guid>>(ObjectScope.Transient);

        private Lanlavik.Porc.Common.Controls.ListToList.ListToListModule<SowsGroupBreeder, SowsGroupBreederView, Guid> _listToListModule;

        /// <summary>
        /// Liste à liste
        /// </summary>
        public Lanlavik.Porc.Common.Controls.ListToList.ListToListModule<SowsGroupBreeder, SowsGroupBreederView, Guid> ListToListModule
        {
            get
            {
                if (_listToListModule == null)
                {
                    // Created on first access and kept until Initialize resets the field.
                    _listToListModule = InstanceFor(_listToListModuleDescription);
                }

                return _listToListModule;
            }
        }

        /// <summary>
        /// Module de du filtre de sélection des truies
        /// </summary>
        public Breeding.Controls.SowFilterModule FilterModule
        {
            get
            {
                // Resolved through InstanceFor on each read rather than cached in a field.
                return InstanceFor(Breeding.Controls.SowFilterModule.ModuleDescription);
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SelectSowsModule(): base(Windows.Data.UIModuleBaseOptions.ReadOnly)
        {
            this.SelectedBreedersId = new List<Guid>();
        }

        /// <summary>
        /// Permet de charger les truies
        /// </summary>
        /// <param name="id">l'id de la truie</param>
        /// <param name="br">Garde trace du résultat métier </param>
        /// <returns>La truie idendifié</returns>
        public SowsGroupBreeder LoadBreeder(Guid id, out BusinessResult br)
        {
            // br is always a new, empty result; the provider's breeder is returned as is. The
            // signature matches the LoadEntityFunc delegate assigned in Initialize.
            br = new BusinessResult();
            return this.InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).LoadBreeder(id);
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<Breeding.SowFilter> e)
        {
            // Farm and production unit come from POContext and are read through Value, so both
            // must be set.
            var poContext = this.CurrentNavigationContext.POContext;

            BusinessResult<List<SowsGroupBreeder>> loadBreederResult =
                this.InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description)
                .LoadBreeders(poContext.FarmId.Value, poContext.ProductionUnitId.Value, e.FilterEntity);

            // On failure the selectable side is left unchanged.
            if (loadBreederResult.IsSuccess)
            {
                ListToListModule.SetSelectableItems(loadBreederResult.Value);
            }
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<Breeding.SowFilter> e)
        {
            // Empties the selectable side, then removes any text filter from the list.
            ListToListModule.SetSelectableItems(new List<SowsGroupBreeder>());
            ListToListModule.ApplyFilter(null);
        }

        /// <summary>
        /// Initialise le module
        /// </summary>
        /// <param name="selectedIds">La liste des ids sélectionnées</param>
        /// <param name="navigationContext">Le contexte de navigation</param>
        public void Initialize(List<Guid> selectedIds, NavigationContext navigationContext)
        {
            this.CurrentNavigationContext = navigationContext;
            // Copies the caller's ids and then refills the existing list in place, so later
            // changes to selectedIds do not reach SelectedBreedersId. For example, [a, b] passed
            // in gives SelectedBreedersId [a, b].
            var ids = new List<Guid>(selectedIds);
            this.SelectedBreedersId.Clear();
            this.SelectedBreedersId.AddRange(ids);

            // Nulling the field makes the next ListToListModule read create a new module, which is
            // then given its loader, an empty selectable side and the selected keys.
            _listToListModule = null;
            ListToListModule.LoadEntity = new Lanlavik.Porc.Common.Controls.ListToList.ListToListModuleBase<Breeding.SowsGroups.SowsGroupBreeder, Breeding.SowsGroups.InputSowsGroup.SowsGroupBreederView, Guid, IList<Guid>>.LoadEntityFunc(this.LoadBreeder);
            ListToListModule.SetSelectableItems(new List<SowsGroupBreeder>());
            ListToListModule.SetSelectedKeys(SelectedBreedersId);

            SowFilter sowsFilter = new SowFilter();
            sowsFilter.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            // The default filter lists only present sows of the current production unit, whose
            // ProductionUnitId must have a value.
            sowsFilter.Presence = SowFilterPresence.Present;

            FilterModule.SetDefaultFilter(sowsFilter);

            // Only the first Initialize call on an instance subscribes the handlers.
            if (!States.IsActive(AreEventsWired))
            {
                States.Include(AreEventsWired);

                FilterModule.ClearFilters += FilterModule_ClearFilters;
                FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            }
        }
    }
}
