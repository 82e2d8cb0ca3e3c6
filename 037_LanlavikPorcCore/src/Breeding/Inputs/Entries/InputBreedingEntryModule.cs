/*
 * Loads, edits and saves the breeding entries of the farm and production unit in the navigation
 * context through IBreedingEntryService. OnInitialized hooks the view's default-value event and
 * the period filter's apply and clear events, then reads the user's default entry values. A
 * navigation change clears the filter and reads those defaults again. Applying or clearing the
 * filter first saves pending edits and goes on only if that save succeeds. Save sends additions,
 * updates and deletions in one call and returns the deletions the server refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Module of the breeding entries input (InputBreedingEntryForm): the entries of the current
    /// production unit over the filter's period, saved through IBreedingEntryService.
    /// </summary>
    public class InputBreedingEntryModule : POInputListModule<BreedingEntry, BreedingEntryView>
    {
        #region Static fields

        public static readonly ObjectDescription<InputBreedingEntryModule> InputBreedingEntryModuleDescription = new ObjectDescription<InputBreedingEntryModule>(ObjectScope.Context);

        /// <summary>
        /// Active while the entries are being loaded (the views skip their business checks).
        /// </summary>
        public static readonly State PreLoadState = new State("PreLoad");

        #endregion

        #region Constructors

        public InputBreedingEntryModule()
            : base(POModuleOptions.EnableNavigation)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Default values of the entries, edited by InputDefaultValueBreedingEntryForm.
        /// </summary>
        public DefaultValueBreedingEntry InputDefaultValue { get; set; }

        /// <summary>
        /// Values preset on the breeder of a new entry when the form adds a single animal.
        /// </summary>
        public EntrySingleAddModeDefaultValue SingleAddModeDefaultValue { get; private set; }

        /// <summary>
        /// Property of the lookup that opened the form, to which the added entry is returned.
        /// </summary>
        public InputPropertyDescriptor AddPropertyCaller { get; set; }

        /// <summary>
        /// Source of <see cref="AddPropertyCaller"/>.
        /// </summary>
        public object AddSourceCaller { get; set; }

        public FilterPeriodModule FilterModule
        {
            get { return InstanceFor<FilterPeriodModule>(FilterPeriodModule.Description); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the module up before the form reads its navigation manager and filter module.
        /// </summary>
        public void Initialize(EntrySingleAddModeDefaultValue singleAddModeDefaultValue)
        {
            SingleAddModeDefaultValue = singleAddModeDefaultValue;
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            // These handlers are attached here, not in the constructor, so the filter module is
            // resolved once the module is initialized.
            BreedingEntryView.BreedingEntryViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<BreedingEntry, BreedingEntryView>>(BreedingEntryViewInstance_SetDefaultValues);
            FilterModule.ApplyFilters += new EventHandler<ApplyFiltersEventArgs<FilterPeriod>>(FilterModule_ApplyFilters);
            FilterModule.ClearFilters += new EventHandler<ClearFiltersEventArgs<FilterPeriod>>(FilterModule_ClearFilters);

            // Like every service call here, this reads FarmId.Value and ProductionUnitId.Value, so
            // both must be set in the navigation context; a null one throws
            // InvalidOperationException.
            LoadDefaultValues();
        }

        protected override void OnNavigationContextChanged()
        {
            FilterModule.ClearFiltersCommand.Execute(null);
            // The defaults are read again because the service keys them by the farm, production
            // unit and user of the new context.
            LoadDefaultValues();
        }

        private void LoadDefaultValues()
        {
            // Resetting first means a failed or empty load leaves a fresh default object rather
            // than the previous context's values.
            InputDefaultValue = new DefaultValueBreedingEntry();
            var brDefaultValue = ServiceProviderHelper<IBreedingEntryService>.Instance.LoadDefaultValue(
                UserContext.Current.Specification.Id,
                CurrentNavigationContext.FarmId.Value,
                CurrentNavigationContext.ProductionUnitId.Value,
                CurrentNavigationContext.POContext.UserId);
            // CheckBusinessResult reports any messages; a failed result or a null value keeps the
            // empty defaults set above.
            if (CheckBusinessResult(brDefaultValue) && brDefaultValue.Value != null)
            {
                InputDefaultValue = brDefaultValue.Value;
            }
        }

        private void FilterModule_ApplyFilters(object sender, EventArgs e)
        {
            // A refused save keeps the current rows and their pending edits, which a reload would
            // throw away.
            if (Manager.SaveExecutedDefault(this))
            {
                Manager.LoadExecutedDefault(this);
            }
        }

        private void FilterModule_ClearFilters(object sender, EventArgs e)
        {
            if (Manager.SaveExecutedDefault(this))
            {
                // The grid is emptied locally without a service call, which matches what Load
                // returns when the filter has no date.
                CurrentEntities.LoadFrom(new List<BreedingEntry>());
            }
        }

        private void BreedingEntryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingEntry, BreedingEntryView> e)
        {
            // A new entry gets a client-made id, since Save's deletions and the NotDeletedIds
            // match work by Id.
            if (e.NewEntity.Id == Guid.Empty)
            {
                e.NewEntity.Id = Guid.NewGuid();
            }
            // Presets apply only after Initialize received values and only when the new entry has
            // a breeder.
            if (SingleAddModeDefaultValue != null && e.NewEntity.Breeder != null)
            {
                if (SingleAddModeDefaultValue.Sex.HasValue)
                {
                    e.NewEntity.Breeder.Sex = SingleAddModeDefaultValue.Sex.Value;
                }
                // Unlike Sex, register number and name are copied even when null, which overwrites
                // any breeder default.
                e.NewEntity.Breeder.RegisterNo = SingleAddModeDefaultValue.RegisterNo;
                e.NewEntity.Breeder.Name = SingleAddModeDefaultValue.Name;
            }
        }

        /// <summary>
        /// Loads the entries of the production unit over the filter's period; without a date the
        /// grid stays empty.
        /// </summary>
        protected override BusinessResult<IList<BreedingEntry>> Load()
        {
            BusinessResult<IList<BreedingEntry>> brResult = new BusinessResult<IList<BreedingEntry>>();
            // One bound is enough to load, and the missing bound is passed to the service as null.
            if (FilterModule.CurrentItem.DateFrom.HasValue || FilterModule.CurrentItem.DateTo.HasValue)
            {
                States.Include(PreLoadState);
                // The finally block removes PreLoadState even when the service call throws, so the
                // views do not stay in the preload state.
                try
                {
                    BusinessResult<List<BreedingEntry>> brEntries = ServiceProviderHelper<IBreedingEntryService>.Instance.LoadBreedingEntries(
                        CurrentNavigationContext.FarmId.Value,
                        CurrentNavigationContext.ProductionUnitId.Value,
                        FilterModule.CurrentItem.DateFrom,
                        FilterModule.CurrentItem.DateTo);
                    brResult.Merge(brEntries);
                    // On failure or a null list, Value stays null and the merged messages carry
                    // the outcome.
                    if (brResult.IsSuccess && brEntries.Value != null)
                    {
                        brResult.Value = brEntries.Value;
                    }
                }
                finally
                {
                    States.Exclude(PreLoadState);
                }
            }
            else
            {
                brResult.Value = new List<BreedingEntry>();
            }
            return brResult;
        }

        /// <summary>
        /// Saves the added, updated and deleted entries; the entries the server refused to delete
        /// are returned so that they stay pending.
        /// </summary>
        protected override BusinessResult<IList<BreedingEntry>> Save(IList<BreedingEntry> addedEntities, IList<BreedingEntry> updatedEntities, IList<BreedingEntry> deletedEntities)
        {
            BusinessResult<IList<BreedingEntry>> brResult = new BusinessResult<IList<BreedingEntry>>();
            // Deleted entries are sent by Id only, while added and updated entries are passed as
            // full lists.
            BusinessResult<BreedingEntrySaved> brSave = ServiceProviderHelper<IBreedingEntryService>.Instance.SaveBreedingEntries(
                UserContext.Current.Specification.Id,
                CurrentNavigationContext.FarmId.Value,
                CurrentNavigationContext.ProductionUnitId.Value,
                addedEntities.ToList(),
                updatedEntities.ToList(),
                deletedEntities.Select(entity => entity.Id).ToList(),
                DateTime.Today);
            brResult.Merge(brSave);
            // Value stays null unless the server refused some deletions. For example, deleting A,
            // B and C with NotDeletedIds holding only B's id returns a list holding B alone.
            if (brResult.IsSuccess && brSave.Value != null && brSave.Value.NotDeletedIds != null && brSave.Value.NotDeletedIds.Any())
            {
                brResult.Value = (from entity in deletedEntities
                                  where brSave.Value.NotDeletedIds.Contains(entity.Id)
                                  select entity).ToList();
            }
            return brResult;
        }

        #endregion
    }
}
