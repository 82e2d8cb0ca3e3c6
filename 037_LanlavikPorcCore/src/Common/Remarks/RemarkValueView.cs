/*
 * Presents one RemarkValue for editing: a remark identifier, a value whose type depends on the
 * remark's kind, and an editor cell shaped to that kind. Most read-only properties resolve the
 * remark by asking RemarkValuesPreviewedDataProvider first and falling back to RemarkDataProvider.
 * Nothing is cached, so every read queries the providers again. DynamicCell is built lazily from
 * Kind the first time it is read. When RemarkId changes, the static Changed hook routes to
 * RemarkIdProperty_Changed, which clears Value and reconfigures that same cell in place for the
 * new remark, while the Initialized hook drops the cached cell so the next read rebuilds it.
 */
using System;
using System.Linq;
using System.Windows.Threading;

using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.LookupKinds;
using Lanlavik.Windows.Rights;

using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    public class RemarkValueView : EntityViewBase<RemarkValue>
    {
        /// <summary>
        /// These static descriptors are shared by all instances. Per-instance values are read and
        /// written through GetValue and SetValue in the accessors at the end of the class, keyed by
        /// these descriptors.
        /// </summary>
        public static readonly ViewValueProperty<RemarkValueView, RightType> PreviewedValueRightTypeProperty;
        public static readonly EntityInstanceProperty<RemarkValue, RemarkValueView> RemarkValueViewInstance;
        public static readonly EntityValueProperty<RemarkValue, RemarkValueView, Guid> RemarkIdProperty;
        public static readonly EntityValueProperty<RemarkValue, RemarkValueView, Object> ValueProperty;
        public static readonly EntityValueProperty<RemarkValue, RemarkValueView, RemarkKind> ValueKindProperty;

        /// <summary>
        /// Registers each descriptor by name and subscribes the two static event hooks once for the
        /// type. The names "RemarkId" and "Value" given here are the same strings used in the
        /// DependOn attributes below.
        /// </summary>
        static RemarkValueView()
        {
            PreviewedValueRightTypeProperty = new ViewValueProperty<RemarkValueView, RightType>("PreviewedValueRightType", RightType.Edition);
            RemarkValueViewInstance = new EntityInstanceProperty<RemarkValue, RemarkValueView>();
            RemarkIdProperty = new EntityValueProperty<RemarkValue, RemarkValueView, Guid>("RemarkId");
            ValueProperty = new EntityValueProperty<RemarkValue, RemarkValueView, Object>("Value");
            ValueKindProperty = new EntityValueProperty<RemarkValue, RemarkValueView, RemarkKind>("ValueKind");
            // The handler clears the cached cell of the view named in the event args, so a later
            // DynamicCell read builds a fresh one.
            RemarkValueViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<RemarkValue, RemarkValueView>>(RemarkValueViewInstance_Initialized);
            // Because the event is static, the handler receives the view in e.EntityView and
            // forwards to that view's instance method.
            RemarkIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RemarkValue, RemarkValueView, Guid>>(OnRemarkIdProperty_Changed);
        }

        /// <summary>
        /// The static event takes no lambda, so the change is handled by the view that raised it
        /// through this static method.
        /// </summary>
        private static void OnRemarkIdProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<RemarkValue, RemarkValueView, Guid> e)
        {
            e.EntityView.RemarkIdProperty_Changed(sender, e);
        }

        /// <summary>
        /// Resolved on each read from the NavigationDataProvider instance found through Module's
        /// object provider.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return Module.As<IObjectProvider>().InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        /// <summary>
        /// These are plain auto-properties with no change notification. CategoryName passes both to
        /// LoadRemarkValuesPreviewed and the list lookup receives ConceptKind, so they affect only
        /// reads made after they are set.
        /// </summary>
        public RemarkConceptKind ConceptKind { get; set; }
        public RemarkSubConceptKind SubConceptKind { get; set; }

        [DependOn("RemarkId")]
        public Boolean IsRemarkIdReadOnly
        {
            get
            {
                // True as soon as RemarkId holds a non-empty Guid.
                return !RemarkId.IsNullOrEmpty();
            }
        }

        [DependOn("RemarkId")]
        public Boolean IsPreviewed
        {
            get
            {
                // Short-circuit order matters: an empty RemarkId or a null Module yields false
                // before any provider is queried. Otherwise the remark counts as previewed when
                // the previewed provider returns an object for it.
                return !RemarkId.IsNullOrEmpty() && Module != null && Module.As<IObjectProvider>().InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemark(RemarkId) != null;
            }
        }

        [DependOn("RemarkId")]
        public String RemarkName
        {
            get
            {
                // Lookup order is the previewed remark first, then the stored remark. Every miss,
                // including an empty RemarkId or a null Module, ends in String.Empty rather than
                // null.
                if (!RemarkId.IsNullOrEmpty() && Module != null)
                {
                    var previewedRemark = Module.As<IObjectProvider>().InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemark(RemarkId);
                    if (previewedRemark != null)
                    {
                        return previewedRemark.Name;
                    }
                    else
                    {
                        // Unlike the previewed lookup, the fallback result is wrapped, so it is
                        // checked with CheckBusinessResult and for a non-null Value before Name is
                        // read.
                        var loadRemarkResult = Module.As<IObjectProvider>().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(RemarkId);
                        if (CheckBusinessResult(loadRemarkResult) && loadRemarkResult.Value != null)
                        {
                            return loadRemarkResult.Value.Name;
                        }
                    }
                }
                return String.Empty;
            }
        }

        [DependOn("RemarkId")]
        public Guid? CategoryId
        {
            get
            {
                // Uses the same two-step lookup as RemarkName. Returns null when there is no
                // RemarkId, no Module, no remark is found, or the remark has no category.
                if (!RemarkId.IsNullOrEmpty() && Module != null)
                {
                    var previewedRemark = Module.As<IObjectProvider>().InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemark(RemarkId);
                    if (previewedRemark != null)
                    {
                        return previewedRemark.RemarksCategoryId;
                    }
                    else
                    {
                        var loadRemarkResult = Module.As<IObjectProvider>().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(RemarkId);
                        if (CheckBusinessResult(loadRemarkResult) && loadRemarkResult.Value != null)
                        {
                            return loadRemarkResult.Value.RemarksCategoryId;
                        }
                    }
                }
                return null;
            }
        }

        [DependOn("RemarkId")]
        public String CategoryName
        {
            get
            {
                if (!RemarkId.IsNullOrEmpty() && Module != null)
                {
                    // Unlike the other lookups, this loads the whole previewed list for the
                    // current ConceptKind and SubConceptKind and searches it for RemarkId. If that
                    // list fails CheckBusinessResult or is null, no fallback is tried and the
                    // result is null.
                    var loadRemarkResult = Module.As<IObjectProvider>().InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(ConceptKind, SubConceptKind);
                    if (CheckBusinessResult(loadRemarkResult) && loadRemarkResult.Value != null)
                    {
                        var previewedRemark = loadRemarkResult.Value.FirstOrDefault(prv => prv.RemarkId.IsEqual(RemarkId));
                        if (previewedRemark != null)
                        {
                            return previewedRemark.CategoryName;
                        }
                        else
                        {
                            // When the remark is not in the previewed list, the stored remark is
                            // loaded. Only if it has a category id is that category loaded to get
                            // its name, so one read can cost up to three provider calls.
                            var previewedRemark2 = Module.As<IObjectProvider>().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(RemarkId);
                            if (CheckBusinessResult(previewedRemark2) && previewedRemark2.Value != null)
                            {
                                if (previewedRemark2.Value.RemarksCategoryId.HasValue)
                                {
                                    var loadRemarksCategoryResult = Module.As<IObjectProvider>().InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).LoadRemarksCategory(previewedRemark2.Value.RemarksCategoryId.Value);
                                    if (CheckBusinessResult(loadRemarksCategoryResult) && loadRemarksCategoryResult.Value != null)
                                    {
                                        return loadRemarksCategoryResult.Value.Name;
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
        }

        [DependOn("RemarkId")]
        [DependOn("Value")]
        public RemarkKind Kind
        {
            get
            {
                // Resolution order: the previewed kind; else ValueKind if a Value is already held;
                // else the stored remark's kind; else Text. Example: for a non-previewed remark
                // with Value = 12 and ValueKind = Number, this returns Number without querying
                // RemarkDataProvider.
                if (!RemarkId.IsNullOrEmpty() && Module != null)
                {
                    var previewedRemark = Module.As<IObjectProvider>().InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemark(RemarkId);
                    if (previewedRemark != null)
                    {
                        return previewedRemark.Kind;
                    }
                    else
                    {
                        // ValueKind is recorded by RemarkIdProperty_Changed when a visible remark
                        // loads, so a held value keeps the kind it was entered under.
                        if (Value != null)
                        {
                            return ValueKind;
                        }
                        var loadRemarkResult = Module.As<IObjectProvider>().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(RemarkId);
                        if (CheckBusinessResult(loadRemarkResult) && loadRemarkResult.Value != null)
                        {
                            return loadRemarkResult.Value.Kind;
                        }
                    }
                }
                // Text is the fallback for an empty RemarkId, a null Module, or a load that fails
                // or returns nothing.
                return RemarkKind.Text;
            }
        }

        [DependOn("RemarkId")]
        public String FormatText
        {
            get
            {
                // Uses the same lookup order as RemarkName. The result feeds the Number cell's
                // FormatText when the getter builds it, and it also feeds ValueToString.
                if (!RemarkId.IsNullOrEmpty() && Module != null)
                {
                    var previewedRemark = Module.As<IObjectProvider>().InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemark(RemarkId);
                    if (previewedRemark != null)
                    {
                        return previewedRemark.FormatText;
                    }
                    else
                    {
                        var loadRemarkResult = Module.As<IObjectProvider>().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(RemarkId);
                        if (CheckBusinessResult(loadRemarkResult) && loadRemarkResult.Value != null)
                        {
                            return loadRemarkResult.Value.FormatText;
                        }
                    }
                }
                return null;
            }
        }

        public String ValueToString
        {
            get
            {
                // Always loads through RemarkDataProvider to get RemarkListValues, then formats
                // Value using the resolved Kind and FormatText. If that load fails or returns
                // null, the result is String.Empty.
                var loadRemarkResult = Module.As<IObjectProvider>().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(RemarkId);
                if (CheckBusinessResult(loadRemarkResult) && loadRemarkResult.Value != null)
                {
                    return RemarkRule.ValueToString(Value, Kind, FormatText, loadRemarkResult.Value.RemarkListValues);
                }
                return String.Empty;
            }
        }

        [DependOn("RemarkId")]
        [DependOn("IsPreviewed")]
        public RightType ValueRightType
        {
            get
            {
                // The flag passed to ReadOnlyToRightType is true only when the remark is not
                // previewed and either no RemarkId is set or Kind is Boolean. Example: not
                // previewed with Kind Boolean gives true; previewed Boolean gives false; a set
                // RemarkId with Kind Number gives false.
                return (!IsPreviewed && (RemarkId.IsNullOrEmpty() || Kind == RemarkKind.Boolean)).ReadOnlyToRightType();
            }
        }

        /// <summary>
        /// Holds the cached editor cell; null means it will be built on the next DynamicCell read.
        /// The Initialized hook resets it, and the getter or RemarkIdProperty_Changed fills it.
        /// </summary>
        private DynamicCell _dynamicCell = null;
        private static void RemarkValueViewInstance_Initialized(Object sender, EntityInstancePropertyInitializedEventArgs<RemarkValue, RemarkValueView> e)
        {
            e.EntityView._dynamicCell = null; // Dans le cas de cancel
        }

        public DynamicCell DynamicCell
        {
            get
            {
                // Once built, the cell is reused. Later remark changes mutate this same object in
                // RemarkIdProperty_Changed instead of replacing it.
                if (_dynamicCell == null)
                {
                    if (RemarkId.IsNullOrEmpty())
                    {
                        _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Text);
                        _dynamicCell.DynamicCellOverrideRightType = RightType.None; // On ne peut pas saisir si aucun RemarkId n'a ete renseigne 
                    }
                    else
                    {
                        // Kind is resolved through the providers, so building the cell may query
                        // them. Each case picks the data type and, for list kinds, the lookup kind
                        // and its parameter handler.
                        switch (Kind)
                        {
                            case RemarkKind.BooleanList:
                                _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Lookup);
                                _dynamicCell.LookupKind = LookupKindsManager.GetKind("RemarkBooleanListValueComboBoxLookup");
                                // The delegate's parameter type selects the
                                // RemarkBooleanListValueParams overload of
                                // DynamicCellLookup_Initialize.
                                LookupRemarkBooleanListValueModule.LookupEvents[_dynamicCell].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkBooleanListValueParams>>(DynamicCellLookup_Initialize);
                                break;
                            case RemarkKind.Date:
                                _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Date);
                                break;
                            case RemarkKind.DynamicList:
                                _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Lookup);
                                _dynamicCell.LookupKind = LookupKindsManager.GetKind("RemarkListValueComboBoxLookup");
                                LookupRemarkListValueModule.LookupEvents[_dynamicCell].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkListValueParams>>(DynamicCellLookup_Initialize);
                                break;
                            case RemarkKind.Number:
                                _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Double);
                                // Number cells get both fixed flags and the FormatText resolved
                                // through the lookup chain above.
                                _dynamicCell.FixedInteger = true; 
                                _dynamicCell.FixedDecimal = true;
                                _dynamicCell.FormatText = FormatText;
                                break;
                            case RemarkKind.Boolean:
                                _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Boolean);
                                // Here the Boolean cell's override depends on IsPreviewed, whereas
                                // RemarkIdProperty_Changed sets Boolean cells to
                                // RightType.ReadOnly regardless.
                                _dynamicCell.DynamicCellOverrideRightType = (!IsPreviewed).ReadOnlyToRightType();
                                break;
                            case RemarkKind.Time:
                                _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Time);
                                break;
                            case RemarkKind.Text:
                                _dynamicCell = new DynamicCell(this, ValueProperty.Name, DynamicDataType.Text);
                                // Text values are capped at 50 characters, and
                                // RemarkIdProperty_Changed applies the same limit.
                                _dynamicCell.MaxLength = 50;
                                break;
                        }
                    }
                    // Every built cell accepts null, which matches RemarkIdProperty_Changed
                    // clearing Value to null before anything else.
                    _dynamicCell.IsNullable = true;
                }
                return _dynamicCell;
            }
        }

        private void DynamicCellLookup_Initialize(Object sender, InitializeLookupModuleEventArgs<RemarkListValueParams> e)
        {
            // Both values are read each time the lookup initializes, so the lookup reflects
            // ConceptKind and RemarkId at that moment rather than when the cell was built.
            e.Params.ConceptKind = ConceptKind;
            e.Params.RemarkId = RemarkId;
        }

        private void DynamicCellLookup_Initialize(Object sender, InitializeLookupModuleEventArgs<RemarkBooleanListValueParams> e)
        {
            // BooleanList lookups receive only the previewed state, evaluated when the lookup
            // initializes.
            e.Params.IsPreviewed = IsPreviewed;
        }

        public RemarkValueView()
        {
        }

        /// <summary>
        /// Runs after a new RemarkId is set and rebuilds the existing cell in place rather than
        /// discarding it. It builds the cell first if DynamicCell has not been read yet. It
        /// clears the value first so a value of the previous remark's kind is never kept under the
        /// new one.
        /// </summary>
        private void RemarkIdProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<RemarkValue, RemarkValueView, Guid> e)
        {
            // e.EntityView is this same view, since the static hook forwards to e.EntityView's own
            // method.
            e.EntityView.Value = null;
            // With Value already null, Kind ignores ValueKind, so a first build here resolves from
            // the providers for the new RemarkId.
            if (_dynamicCell == null) _dynamicCell = DynamicCell;
            // Resets settings that any earlier kind may have applied. CellType and
            // DynamicCellOverrideRightType are not reset here; they are assigned below only on
            // paths that pass CheckBusinessResult.
            _dynamicCell.LookupKind = null;
            _dynamicCell.FixedInteger = false;
            _dynamicCell.FixedDecimal = false;
            _dynamicCell.FormatText = null;
            _dynamicCell.MaxLength = 0;
            
            // e.CurrentValue is the new RemarkId carried by the change event.
            var loadRemarkResult = e.EntityView.Module.As<IObjectProvider>().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(e.CurrentValue);
            // If the load fails CheckBusinessResult, the cell keeps the reset settings above along
            // with its previous CellType and override.
            if (e.EntityView.CheckBusinessResult(loadRemarkResult))
            {
                // A remark that is not found or not visible leaves a text cell with
                // RightType.None.
                if (loadRemarkResult.Value == null || !loadRemarkResult.Value.Visible)
                {
                    _dynamicCell.CellType = DynamicDataType.Text;
                    _dynamicCell.DynamicCellOverrideRightType = RightType.None;
                }
                else
                {
                    _dynamicCell.DynamicCellOverrideRightType = RightType.Edition;
                    // Only the list-value handler is unsubscribed, and only when the cell is
                    // currently a Lookup or Combo. Removal matches because delegates built from
                    // the same instance method on the same target compare equal.
                    if (_dynamicCell.CellType == DynamicDataType.Lookup || _dynamicCell.CellType == DynamicDataType.Combo)
                    {
                        LookupRemarkListValueModule.LookupEvents[_dynamicCell].Initialize -= new EventHandler<InitializeLookupModuleEventArgs<RemarkListValueParams>>(DynamicCellLookup_Initialize);
                    }
                    // Recording the kind lets Kind return it later, once a Value is held, without
                    // another provider query.
                    e.EntityView.ValueKind = loadRemarkResult.Value.Kind;
                    switch (loadRemarkResult.Value.Kind)
                    {
                        case RemarkKind.BooleanList:
                            // BooleanList becomes a Lookup cell, while DynamicList below becomes
                            // Combo; the unsubscribe check above accepts either type.
                            _dynamicCell.LookupKind = LookupKindsManager.GetKind("RemarkBooleanListValueComboBoxLookup");
                            LookupRemarkBooleanListValueModule.LookupEvents[_dynamicCell].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkBooleanListValueParams>>(DynamicCellLookup_Initialize);
                            _dynamicCell.CellType = DynamicDataType.Lookup;

                            // On initialise par defaut la valeur a "oui" pour booleanlist!
                            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(
                                () =>
                                {
                                    // This lambda is queued on the current thread's dispatcher at
                                    // Loaded priority, so it runs after this handler returns and
                                    // after the Value = null above. BeginEdit runs first so the
                                    // default Yes is assigned inside an edit.
                                    e.EntityView.BeginEdit();
                                    e.EntityView.Value = RemarkBooleanListValue.Yes;
                                }
                            ), System.Windows.Threading.DispatcherPriority.Loaded);
                            break;
                        case RemarkKind.Date:
                            _dynamicCell.CellType = DynamicDataType.Date;
                            break;
                        case RemarkKind.DynamicList:
                            _dynamicCell.LookupKind = LookupKindsManager.GetKind("RemarkListValueComboBoxLookup");
                            LookupRemarkListValueModule.LookupEvents[_dynamicCell].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkListValueParams>>(DynamicCellLookup_Initialize);
                            // The getter builds DynamicList cells as Lookup, but this path sets
                            // them to Combo.
                            _dynamicCell.CellType = DynamicDataType.Combo;
                            break;
                        case RemarkKind.Number:
                            _dynamicCell.CellType = DynamicDataType.Double;
                            _dynamicCell.FixedInteger = true;
                            _dynamicCell.FixedDecimal = true;
                            // FormatText is taken straight from the loaded remark rather than
                            // through the FormatText property.
                            _dynamicCell.FormatText = loadRemarkResult.Value.FormatText;
                            break;
                        case RemarkKind.Boolean:
                            _dynamicCell.CellType = DynamicDataType.Boolean;
                            // Boolean remarks are made read-only here and get true as their value.
                            // The deferred call at Loaded priority follows the same pattern as the
                            // BooleanList case.
                            _dynamicCell.DynamicCellOverrideRightType = RightType.ReadOnly;

                            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(
                                () =>
                                {
                                    e.EntityView.BeginEdit();
                                    e.EntityView.Value = true;
                                }
                            ), System.Windows.Threading.DispatcherPriority.Loaded);
                            break;
                        case RemarkKind.Time:
                            _dynamicCell.CellType = DynamicDataType.Time;
                            break;
                        case RemarkKind.Text:
                            _dynamicCell.CellType = DynamicDataType.Text;
                            // MaxLength was reset to 0 above, so only Text cells end up with a
                            // length limit.
                            _dynamicCell.MaxLength = 50;
                            break;
                    }
                }
            }
        }

        public RightType PreviewedValueRightType
        {
            get
            {
                // The value is stored under PreviewedValueRightTypeProperty, whose registration
                // gives RightType.Edition as the default.
                return GetValue<RightType>(PreviewedValueRightTypeProperty);
            }
            set
            {
                SetValue<RightType>(PreviewedValueRightTypeProperty, value);
            }
        }

        public Guid RemarkId
        {
            get
            {
                // Changes to this value reach RemarkIdProperty_Changed through the static Changed
                // hook registered in the static constructor.
                return GetValue<Guid>(RemarkIdProperty);
            }
            set
            {
                SetValue<Guid>(RemarkIdProperty, value);
            }
        }

        public Object Value
        {
            get
            {
                // The runtime type follows the remark kind: for example, true for Boolean or
                // RemarkBooleanListValue.Yes for BooleanList, as set by the deferred defaults.
                return GetValue<Object>(ValueProperty);
            }
            set
            {
                SetValue<Object>(ValueProperty, value);
            }
        }

        public RemarkKind ValueKind
        {
            get
            {
                // RemarkIdProperty_Changed writes this from the loaded remark. Kind returns it
                // only while Value is non-null and the remark is not previewed.
                return GetValue<RemarkKind>(ValueKindProperty);
            }
            set
            {
                SetValue<RemarkKind>(ValueKindProperty, value);
            }
        }
    }
}
