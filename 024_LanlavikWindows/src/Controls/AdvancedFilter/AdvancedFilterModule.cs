/*
 * A list module for editing a set of filter elements, each shown through a FilterElementView.
 * Initialize passes the allowed fields and the incoming filters through CloneableManager.DeepCopy
 * into new lists. It then sets the two view flags and loads the copied filters into the current
 * entities. Before a save, the filters are cleaned with AdvancedFilterHelper and written back into
 * the current items. Once editing is over, GetCurrentFilterElements returns the cleaned entities,
 * or null when nothing meaningful was entered.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    public class AdvancedFilterModule : UIListModule<FilterElement, FilterElementView>
    {
        private IUIModule _moduleOwner;
        private List<FilterField> _allowedFields;
        private OtherFieldsChoice _otherFieldsChoice;

        public AdvancedFilterModule()
        {

        }

        public AdvancedFilterModule(UIModuleOption[] options)
            : base(options)
        {
        }

        public override void OnInitialized()
        {
            base.OnInitialized();
            // Initialize calls AddRange on this list without a null check, so OnInitialized must
            // run before Initialize.
            _allowedFields = new List<FilterField>();
        }

        public void InitializeModuleOwner(IUIModule module)
        {
            _moduleOwner = module;
            // The owner is set only when the module was built with the EditingParent option, as
            // EditingParentDescription does. The cast yields null when the module is not an
            // OwnedEditableObjectBase.
            if (Options.Contains(EditingParent))
                SetOwner(module as OwnedEditableObjectBase);
        }

        protected override IHandlersRepository ParentHandlersRepository
        {
            get
            {
                // Null when no owner was given or the owner does not implement
                // IHandlersRepository.
                return _moduleOwner as IHandlersRepository;
            }
        }

        internal readonly static UIModuleOption EditingParent = new UIModuleOption("EditingParent", true);

        public readonly static UIModuleDescription<AdvancedFilterModule> DefaultDescription =
                    new UIModuleDescription<AdvancedFilterModule>(ObjectScope.Instance);

        public readonly static UIModuleDescription<AdvancedFilterModule> EditingParentDescription =
            new UIModuleDescription<AdvancedFilterModule>(ObjectScope.Instance, EditingParent);

        public List<FilterField> AllowedFields
        {
            get { return _allowedFields; }
        }

        public OtherFieldsChoice OtherFieldsChoice
        {
            get { return _otherFieldsChoice; }      
        }

        public static readonly ViewValueProperty<AdvancedFilterModule, bool> IsOtherFieldsVisibleProperty = new ViewValueProperty<AdvancedFilterModule, bool>("IsOtherFieldsVisible", defaultValue: true);

        public bool IsOtherFieldsVisible
        {
            get { return GetValue(IsOtherFieldsVisibleProperty); }
            set { SetValue(IsOtherFieldsVisibleProperty, value); }
        }

        public static readonly ViewValueProperty<AdvancedFilterModule, bool> UseDefaultSortingOnFilterFieldsProperty = new ViewValueProperty<AdvancedFilterModule, bool>("UseDefaultSortingOnFilterFields", defaultValue: true);
        public bool UseDefaultSortingOnFilterFields
        {
            get { return GetValue(UseDefaultSortingOnFilterFieldsProperty); }
            set { SetValue(UseDefaultSortingOnFilterFieldsProperty, value); }
        }

        public void Initialize(IList<FilterElement> filters, IList<FilterField> allowedFields, bool isOtherFieldsVisible, OtherFieldsChoice otherFieldsChoice = null,  bool useDefaultSortingOnFilterFields = true)
        {
            // Clearing first makes a repeated Initialize replace the allowed fields instead of
            // appending to them.
            if ((AllowedFields != null) && AllowedFields.Count > 0)
                AllowedFields.Clear();

            List<FilterField> cloneAllowedFilterFields = new List<FilterField>();
            CloneableManager.DeepCopy(allowedFields, cloneAllowedFilterFields);
            AllowedFields.AddRange(cloneAllowedFilterFields);

            // A null choice is allowed and is stored as is.
            _otherFieldsChoice = otherFieldsChoice;
            IsOtherFieldsVisible = isOtherFieldsVisible;
            UseDefaultSortingOnFilterFields = useDefaultSortingOnFilterFields;

            // A null filters list leaves the current entities unchanged.
            InitializeFilters(filters);
        }

        public void InitializeFilters(IList<FilterElement> filters)
        {
            if (filters != null)
            {
                List<FilterElement> cloneFilters = new List<FilterElement>();
                CloneableManager.DeepCopy(filters, cloneFilters);
                CurrentEntities.LoadFrom(cloneFilters);
            }
        }

        protected override bool BeforeSaveExecuted()
        {
            // With no items there is nothing to clean, so the helper and the write-back are
            // skipped.
            if (CurrentItems.Count > 0)
            {
                EntityCollection<FilterElement> filterEntities = UpdatingEntity.CurrentItems;
                AdvancedFilterHelper.CleanFilters(filterEntities);
                // The cleaned entities are copied back so the items hold the cleaned state before
                // the base save runs.
                CurrentItems.SetValues(filterEntities, isDeepCopy: true);
            }

            return base.BeforeSaveExecuted();
        }

        private bool IsFilterEmpty()
        {
            // Detects the single blank placeholder. One element whose group holds exactly one
            // filter with a null or empty FilterFieldId counts as empty. Two elements, or a group
            // with two filters, do not count as empty.
            return CurrentItems.Count == 1
                && CurrentItems[0].Group != null && CurrentItems[0].Group.Filters != null
                && CurrentItems[0].Group.Filters.Count == 1
                && CurrentItems[0].Group.Filters[0].Filter != null
                && string.IsNullOrEmpty(CurrentItems[0].Group.Filters[0].Filter.FilterFieldId);
        }

        public IList<FilterElement> GetCurrentFilterElements
        {
            get
            {
                List<FilterElement> filters = null;
                // While editing, the views' entities are not yet up to date, so reading them here
                // would return stale filters.
                if (IsEditing)
                    throw new InvalidOperationException("Filtre avancé - Méthode appelée alors que le module est encore en Edit. Entity n'est donc pas à jour");

                // Returns null rather than an empty list when there are no items or only the blank
                // placeholder.
                if ((CurrentItems.Count > 0) && (!IsFilterEmpty()))
                {
                    filters = new List<FilterElement>();
                    foreach (FilterElementView filterView in CurrentItems)
                        filters.Add(filterView.Entity);
                    AdvancedFilterHelper.CleanFilters(filters);
                }
                return filters;
            }
        }
    }
}
