/*
 * Log module whose entity is an ItemOfEntity wrapper around one TEntity. CurrentEntity reads and
 * writes the wrapped entity and raises the change under the CurrentItem property name. CurrentItem
 * exposes the same entity as a TEntityView through CurrentItemProperty. After base initialisation,
 * print preview, print with settings, quick print and PDF export are enabled only while
 * CurrentItem is non-null, and Excel export adds the same condition to the base check.
 */
using Lanlavik.Data.MetaData;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Common.Modules
{
    public class POLogItemModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TFilterModule> : POLogModule<ItemOfEntity<TEntity>, TFilterEntity, TFilterEntityView, TFilterModule>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TFilterEntity : class, new()
        where TFilterEntityView : ViewBase<TFilterEntity>
        where TFilterModule : POFilterBreedingModule<TFilterEntity, TFilterEntityView>
    {
        /// <summary>
        /// The property is registered under the name CurrentItem, and the CurrentEntity setter
        /// raises that name so views bound to CurrentItem refresh.
        /// </summary>
        public static readonly EntityReferenceProperty<POLogItemModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TFilterModule>, TEntity, TEntityView> CurrentItemProperty = new EntityReferenceProperty<POLogItemModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TFilterModule>, TEntity, TEntityView>("CurrentItem");

        [NotifyPropertyChangedOptions(false)]
        public TEntity CurrentEntity
        {
            get
            {
                return this.Entity.CurrentItem;
            }
            set
            {
                // TEntity is constrained only to class, so this is a reference comparison.
                // Assigning the same instance again raises no notification.
                if (this.Entity.CurrentItem != value)
                {
                    this.Entity.CurrentItem = value;
                    RaisePropertyChanged(CurrentItemProperty.Name);
                }
            }
        }

        public TEntityView CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
        }

        public POLogItemModule() : this(new UIModuleOption[0])
        {
        }

        public POLogItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            // Each lambda is re-evaluated whenever the command state is queried, so the print and
            // export buttons follow the current item as it changes.
            this.ReportManager.PrintPreviewCommandCanExecute = () => this.CurrentItem != null;
            this.ReportManager.PrintWithSettingsCommandCanExecute = () => this.CurrentItem != null;
            this.ReportManager.QuickPrintCommandCanExecute = () => this.CurrentItem != null;
            this.ReportManager.ExportToPdfCommandCanExecute = () => this.CurrentItem != null;
        }

        protected override bool OnSaveToExcelCanExecute()
        {
            return base.OnSaveToExcelCanExecute() && this.CurrentItem != null;
        }
    }
}
