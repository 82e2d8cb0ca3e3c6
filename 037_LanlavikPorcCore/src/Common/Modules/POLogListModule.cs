/*
 * Log module whose entity is a ListOfEntities of TEntity. It exposes the raw collection as
 * CurrentEntities and the view list as CurrentItems through CurrentItemsProperty. Report and Excel
 * commands keep the base conditions and also require a non-null view list with at least one item
 * left after filtering.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Common.Modules
{
    public class POLogListModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TFilterModule> : POLogModule<ListOfEntities<TEntity>, TFilterEntity, TFilterEntityView, TFilterModule>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TFilterEntity : class, new()
        where TFilterEntityView : ViewBase<TFilterEntity>
        where TFilterModule : POFilterBreedingModule<TFilterEntity, TFilterEntityView>
    {
        public static readonly EntityListProperty<POLogListModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TFilterModule>, TEntity, TEntityView> CurrentItemsProperty = new EntityListProperty<POLogListModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TFilterModule>, TEntity, TEntityView>("CurrentItems");

        protected EntityCollection<TEntity> CurrentEntities
        {
            get
            {
                return this.Entity.CurrentItems;
            }
        }

        public ListView<TEntityView> CurrentItems
        {
            get { return GetValue(CurrentItemsProperty); }
        }

        public POLogListModule() : this(new UIModuleOption[0])
        {
        }

        public POLogListModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        protected override bool OnReportCommandCanExecute()
        {
            // The count is taken after filtering. For example, ten loaded rows that are all
            // filtered out give FilteredCount 0, so reporting is disabled.
            return base.OnReportCommandCanExecute() && this.CurrentItems != null && this.CurrentItems.FilteredCount > 0;
        }

        protected override bool OnSaveToExcelCanExecute()
        {
            return base.OnSaveToExcelCanExecute() && this.CurrentItems != null && this.CurrentItems.FilteredCount > 0;
        }

    }
}
