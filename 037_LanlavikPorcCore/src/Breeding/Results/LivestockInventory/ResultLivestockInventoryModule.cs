using System;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    /// Module of the livestock inventory form: the inventory by parity, by batch and by animal of
    /// the production unit chosen in its filter, at the filter's date.
    /// </summary>
    public class ResultLivestockInventoryModule : POItemModule<EntityLivestockInventory, EntityLivestockInventoryView>
    {
        /// <summary>
        /// Identifies the IsGrid property.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<EntityLivestockInventory>>.ViewValueProperty<ResultLivestockInventoryModule, bool> IsGridProperty =
            new ViewBase<ItemOfEntity<EntityLivestockInventory>>.ViewValueProperty<ResultLivestockInventoryModule, bool>("IsGrid");

        /// <summary>
        /// Gets or sets whether the form shows its grids (otherwise its charts).
        /// </summary>
        public bool IsGrid
        {
            get { return GetValue(IsGridProperty); }
            set { SetValue(IsGridProperty, value); }
        }

        /// <summary>
        /// Gets or sets the print manager of the form.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// Gets the filter module.
        /// </summary>
        public FilterLivestockInventoryModule FilterModule
        {
            get { return InstanceFor(FilterLivestockInventoryModule.Description); }
        }

        public ResultLivestockInventoryModule()
            : this(new UIModuleOption[0])
        {
        }

        public ResultLivestockInventoryModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// The default filter is the navigated production unit at today's date; without the
        /// LoadWithFilter option the inventory is loaded with it at once.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            ReportManager = InstanceFor(ReportManager.Description);

            FilterModule.Initialize(this);
            Guid? productionUnitId = InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId.HasValue)
            {
                FilterLivestockInventory defaultFilter = new FilterLivestockInventory();
                defaultFilter.ProductionUnitId = productionUnitId.Value;
                defaultFilter.Date = DateTime.Today;
                FilterModule.SetDefaultFilter(defaultFilter);
                if (!Options.Contains(POModuleOptions.LoadWithFilter))
                {
                    ApplyFilter(defaultFilter);
                }
            }
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterLivestockInventory> e)
        {
            ApplyFilter(e.FilterEntity);
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterLivestockInventory> e)
        {
            ApplyFilter(e.FilterEntity);
        }

        /// <summary>
        /// Loads the inventory of the filter's production unit at the filter's date; a filter
        /// without a production unit empties the form.
        /// </summary>
        public void ApplyFilter(FilterLivestockInventory filter)
        {
            if (filter == null || filter.ProductionUnitId == Guid.Empty)
            {
                CurrentEntity = new EntityLivestockInventory();
                return;
            }
            Guid farmGroupId = InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId ?? UserContext.Current.UserFarmGroupId.GetValueOrDefault();
            var result = ServiceProviderHelper<ILivestockInventoryService>.Instance.LoadLivestockInventory(UserContext.Current.Specification.Id, farmGroupId, filter, DateTime.Today);
            if (CheckBusinessResult(result))
            {
                CurrentEntity = result.Value.Inventory;
            }
        }
    }
}
