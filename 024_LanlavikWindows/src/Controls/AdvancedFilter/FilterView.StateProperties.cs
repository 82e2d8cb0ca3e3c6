/*
 * Keeps one untyped Value in step with seven typed editor properties (boolean, date, lookup,
 * decimal text, integer, string, time), and decides which editor the current field and criterion
 * make visible or writable. Editing a typed property copies it into Value. A change to Value, or
 * initialization of a row that has a field, runs MajValue, which clears every editor and refills
 * the first writable one. The _stateMajValue state is included only while MajValue runs, and it
 * stops the editor handlers from writing back to Value and looping. Changing the field resets the
 * lookup kind, an incompatible criterion and the value, then suggests a criterion.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using System;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Lookups.LookupKinds;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Rights;

    public partial class FilterView
    {
        /// <summary>
        /// Module-wide state that marks MajValue as redistributing Value; every Changed handler
        /// here returns at once while it is active.
        /// </summary>
        private static readonly State _stateMajValue = new State("MajValue");

        /// <summary>
        /// Lookup kind for the field's lookup editor; no Changed handler is attached to it here.
        /// </summary>
        public static readonly ViewValueProperty<Filter, FilterView, LookupKindBase> LookupKindProperty = new ViewValueProperty<Filter, FilterView, LookupKindBase>("LookupKind");
        /// <summary>
        /// Typed editors bound to the view, each created with NeedEdit. ValueTypeDecimal holds
        /// text, which its Changed handler parses into Value.
        /// </summary>
        public static readonly ViewBase<Filter>.ViewValueProperty<FilterView, decimal?> ValueTimeProperty = new ViewBase<Filter>.ViewValueProperty<FilterView, decimal?>("ValueTime", ViewPropertyOptions.NeedEdit);
        public static readonly ViewBase<Filter>.ViewValueProperty<FilterView, string> ValueStringProperty = new ViewBase<Filter>.ViewValueProperty<FilterView, string>("ValueString", ViewPropertyOptions.NeedEdit);
        public static readonly ViewBase<Filter>.ViewValueProperty<FilterView, string> ValueTypeDecimalProperty = new ViewBase<Filter>.ViewValueProperty<FilterView, string>("ValueTypeDecimal", ViewPropertyOptions.NeedEdit);
        public static readonly ViewBase<Filter>.ViewValueProperty<FilterView, int?> ValueTypeIntegerProperty = new ViewBase<Filter>.ViewValueProperty<FilterView, int?>("ValueTypeInteger", ViewPropertyOptions.NeedEdit);
        public static readonly ViewBase<Filter>.ViewValueProperty<FilterView, bool?> ValueBooleanProperty = new ViewBase<Filter>.ViewValueProperty<FilterView, bool?>("ValueBoolean", ViewPropertyOptions.NeedEdit);
        public static readonly ViewBase<Filter>.ViewValueProperty<FilterView, DateTime?> ValueDateProperty = new ViewBase<Filter>.ViewValueProperty<FilterView, DateTime?>("ValueDate", ViewPropertyOptions.NeedEdit);
        public static readonly ViewBase<Filter>.ViewValueProperty<FilterView, object> ValueLookupProperty = new ViewBase<Filter>.ViewValueProperty<FilterView, object>("ValueLookup", ViewPropertyOptions.NeedEdit);

        /// <summary>
        /// Wires the handlers once per type. The typed editors' Changed handlers feed Value, and
        /// Value's Changed handler feeds the editors back through MajValue, so the guard state is
        /// what breaks that cycle.
        /// </summary>
        static FilterView()
        {
            // Events subscription
            FilterFieldIdProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, string>>(FilterFieldIdProperty_Changed);
            // Initialized fills LookupKind and the editors for a row that already has a field;
            // SetDefaultValues gives a new row its empty ValueList.
            FilterViewInstanceProperty.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<Filter, FilterView>>(FilterViewInstanceProperty_Initialized);
            FilterViewInstanceProperty.SetDefaultValues += FilterViewInstanceProperty_SetDefaultValues;
            ValueProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, object>>(ValueProperty_Changed);
            ValueBooleanProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, bool?>>(ValueBooleanProperty_Changed);
            ValueDateProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, System.DateTime?>>(ValueDateProperty_Changed);
            ValueLookupProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, object>>(ValueLookupProperty_Changed);
            ValueTypeDecimalProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, string>>(ValueTypeDecimalProperty_Changed);
            ValueTypeIntegerProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, int?>>(ValueTypeIntegerProperty_Changed);
            ValueTimeProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, decimal?>>(ValueTimeProperty_Changed);
            ValueStringProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterView, string>>(ValueStringProperty_Changed);
            // Changing rather than Changed, so the cleanup in CriterionProperty_Changing sees
            // right types computed with the old criterion.
            CriterionProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<Filter, FilterView, Criterion?>>(CriterionProperty_Changing);
        }

        private static void ValueStringProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, string> e)
        {
            // Skipped while MajValue runs; otherwise refilling this editor would write Value again
            // and re-enter MajValue.
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }

            // Copies the editor's text into Value unchanged, an empty string included.
            e.EntityView.Value = e.CurrentValue;
        }

        private static void ValueTypeDecimalProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, string> e)
        {
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }

            decimal currentValue;
            // Parses with the current culture's number format. Text that does not parse, including
            // null or empty, sets Value to null instead of keeping the old number: "12abc" gives
            // null.
            if (decimal.TryParse(e.CurrentValue, out currentValue))
            {
                e.EntityView.Value = currentValue;
            }
            else
            {
                e.EntityView.Value = null;
            }
        }

        private static void ValueTypeIntegerProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, int?> e)
        {
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }

            e.EntityView.Value = e.CurrentValue;
        }

        private static void ValueLookupProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, object> e)
        {
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }

            e.EntityView.Value = e.CurrentValue;
        }

        private static void ValueDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, System.DateTime?> e)
        {
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }

            e.EntityView.Value = e.CurrentValue;
        }

        private static void ValueBooleanProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, bool?> e)
        {
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }
            
            e.EntityView.Value = e.CurrentValue;
        }

        private static void ValueTimeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, decimal?> e)
        {
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }

            e.EntityView.Value = e.CurrentValue;
        }

        private static void ValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, object> e)
        {
            if (e.EntityView.Module.States.IsActive(_stateMajValue))
            {
                return;
            }

            // Runs even when the change came from one of the typed handlers above, so the editor
            // is rewritten from Value. For example, if Value held 2, typing "01.5" in the decimal
            // editor stores 1.5m, and the editor then shows "1.5" in the current culture's format.
            e.EntityView.MajValue();
        }

        private static void FilterViewInstanceProperty_Initialized(object sender, EntityInstancePropertyBaseEventArgs<Filter, FilterView> e)
        {
            // MajValue is only run once a field exists, because without a field no editor right
            // type is Writable; a row with no field gets the criterion lookup kind instead.
            if (!string.IsNullOrEmpty(e.EntityView.FilterFieldId))
            {
                FilterField field = e.EntityView.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(e.EntityView.FilterFieldId);
                // An id that no longer resolves leaves LookupKind as it was, but still refills the
                // editors.
                if (field != null)
                {
                    string lookupKind = field.LookupKind;
                    if (string.IsNullOrEmpty(lookupKind))
                    {
                        // An empty lookup kind name means the field is edited through a typed
                        // editor, not a lookup.
                        e.EntityView.LookupKind = null;
                    }
                    else
                    {
                        e.EntityView.LookupKind = LookupKindsManager.GetKind(lookupKind);
                    }                    
                }

                e.EntityView.MajValue();
            }
            else
            {
                e.EntityView.LookupKind = LookupKindsManager.GetKind("AdvancedFilter.Criterion");
            }
        }

        /// <summary>
        /// Redistributes Value into the typed editors. All seven are cleared first, so an editor
        /// left over from a previous field type shows nothing. Then only the first writable one
        /// receives Value, in the order boolean, date, lookup, decimal, integer, string, time.
        /// </summary>
        private void MajValue()
        {
            // Included before the first assignment and excluded in finally, so the guard covers
            // every editor write below and is released even if a setter throws.
            this.Module.States.Include(_stateMajValue);
            try
            {
                this.ValueBoolean = null;
                this.ValueDate = null;
                this.ValueLookup = null;
                this.ValueTypeDecimal = null;
                this.ValueTypeInteger = null;
                this.ValueString = null;
                this.ValueTime = null;

                if (this.ValueBooleanRightType == RightType.Writable)
                {
                    // The as casts yield null when Value holds another boxed type; for example, a
                    // decimal 5m reaching the integer branch leaves ValueTypeInteger null.
                    this.ValueBoolean = this.Value as bool?;
                }
                else if (this.ValueDateRightType == RightType.Writable)
                {
                    this.ValueDate = this.Value as DateTime?;
                }
                else if (this.ValueLookupRightType == RightType.Writable)
                {
                    this.ValueLookup = this.Value;
                }
                else if (this.ValueTypeDecimalRightType == RightType.Writable)
                {
                    // The decimal editor is text, so the number is formatted with ToString in the
                    // current culture; null stays null.
                    if (this.Value != null)
                    {
                        this.ValueTypeDecimal = this.Value.ToString();
                    }
                    else
                    {
                        this.ValueTypeDecimal = null;
                    }
                }
                else if (this.ValueTypeIntegerRightType == RightType.Writable)
                {
                    this.ValueTypeInteger = this.Value as int?;
                }
                else if (this.ValueStringRightType == RightType.Writable)
                {
                    // Unlike the decimal branch, a null Value becomes an empty string here.
                    this.ValueString = this.Value != null ? this.Value.ToString() : string.Empty;
                }
                else if (this.ValueTimeRightType == RightType.Writable)
                {
                    this.ValueTime = this.Value as decimal?;
                }
            }
            finally
            {
                this.Module.States.Exclude(_stateMajValue);
            }
        }

        private static void FilterFieldIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Filter, FilterView, string> e)
        {
            // La FilterField a changé, il faut réinitialiser la lookupKind, le critère et la valeur
            if (string.IsNullOrEmpty(e.CurrentValue))
            {
                // Clearing the field clears the value and lookup kind but leaves Criterion and
                // ValueList as they were.
                e.EntityView.LookupKind = null;
                e.EntityView.Value = null;
            }
            else
            {
                FilterField field = e.EntityView.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(e.CurrentValue);
                // Récupération de la lookupkind correspondante
                string lookupKind = field.LookupKind;
                Criterion? criterion = e.EntityView.Criterion;
                Criterion newAllowedCriteria = FilterFieldHelper.GetAllowedCriteria(field);

                // Resets when the current criterion has bits outside the new field's allowed set.
                // With criterion 4 and allowed 12, 4 & 12 = 4 keeps it; with allowed 8, 4 & 8 = 0
                // resets it. A null criterion stays, since null & x is null, which equals null.
                // Setting null goes through CriterionProperty_Changing, which also clears Value
                // and ValueList.
                if ((criterion & newAllowedCriteria) != e.EntityView.Criterion)
                {
                    // Reset du critère
                    e.EntityView.Criterion = null;
                }

                if (!string.IsNullOrEmpty(lookupKind))
                {
                    // Il y a une lookupKind, il faut réinitialiser la valeur, puis initialiser le critère et la lookupKind.
                    e.EntityView.Value = null;

                    // InitializeCriterion only acts if the criterion was reset above or was
                    // already null; a criterion that is still allowed is kept, here and in the
                    // other branch.
                    InitializeCriterion(e.EntityView, field);
                    e.EntityView.LookupKind = LookupKindsManager.GetKind(lookupKind);
                }
                else
                {
                    e.EntityView.LookupKind = null;

                    // Seeds a neutral value per field type: Boolean, Decimal, Integer and String
                    // get false, 0, 0 and an empty string, DateTime and Time get null, and any
                    // other field type keeps the previous Value.
                    switch (field.FieldType)
                    {
                        case FieldType.Boolean:
                            e.EntityView.Value = false;
                            break;
                        case FieldType.DateTime:
                            e.EntityView.Value = null;
                            break;
                        case FieldType.Decimal:
                            e.EntityView.Value = 0.0m;
                            break;
                        case FieldType.Integer:
                            e.EntityView.Value = 0;
                            break;
                        case FieldType.String:
                            e.EntityView.Value = string.Empty;
                            break;
                        case FieldType.Time:
                            e.EntityView.Value = null;
                            break;
                    }

                    InitializeCriterion(e.EntityView, field);
                }
            }
        }

        /// <summary>
        /// The criterion can only be edited once a field is chosen.
        /// </summary>
        [DependOn("FilterFieldId")]
        public RightType CriterionRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId))
                {
                    return RightType.ReadOnly;
                }

                return RightType.Writable;
            }
        }

        /// <summary>
        /// Checks run in order. ToBeDefined hides the editor. No field gives ReadOnly, where the
        /// other editors return Hidden. Criteria failing CriterionIsNotEmptyOrNotEmpty, and In or
        /// NotIn, hide it. Otherwise it is visible only for a String field whose lookup editor is
        /// not writable, so the string and lookup editors are never offered together.
        /// </summary>
        [DependOn("Criterion")]
        [DependOn("FilterFieldId")]
        [DependOn("ValueLookupRightType")]
        [DependOn("ToBeDefined")]
        public RightType ValueStringRightType
        {
            get
            {
                if (this.ToBeDefined)
                {
                    return RightType.Hidden;
                }
                
                if (string.IsNullOrEmpty(this.FilterFieldId))
                {
                    return RightType.ReadOnly;
                }

                if (this.CriterionIsEmptyOrNotEmpty() || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.In || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.NotIn)
                {
                    return RightType.Hidden;
                }

                // A field id that does not resolve leaves the editor Hidden.
                RightType visible = RightType.Hidden;
                FilterField @field = this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId);
                if (@field != null)
                {
                    visible = RightTypeHelper.VisibilityToRightType(@field.FieldType == FieldType.String && this.ValueLookupRightType != RightType.Writable);
                }

                return visible;
            }
        }

        /// <summary>
        /// Hidden with no field, when ToBeDefined is set, or for criteria where
        /// CriterionIsNotEmptyOrNotEmpty is false; otherwise it depends on the field being of type
        /// Time.
        /// </summary>
        [DependOn("FilterFieldId")]
        [DependOn("Criterion")]
        [DependOn("ToBeDefined")]
        public RightType ValueTimeRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId) || this.ToBeDefined)
                {
                    return RightType.Hidden;
                }
                
                if (!this.CriterionIsNotEmptyOrNotEmpty())
                {
                    return RightType.Hidden;
                }

                return this.FindRightType(FieldType.Time);
            }
        }

        /// <summary>
        /// Same gating as ValueTimeRightType, applied to Boolean fields.
        /// </summary>
        [DependOn("Criterion")]
        [DependOn("FilterFieldId")]
        [DependOn("ToBeDefined")]
        public RightType ValueBooleanRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId) || this.ToBeDefined)
                {
                    return RightType.Hidden;
                }
                
                if (!this.CriterionIsNotEmptyOrNotEmpty())
                {
                    return RightType.Hidden;
                }

                return this.FindRightType(FieldType.Boolean);
            }
        }

        /// <summary>
        /// Hidden when the field id does not resolve; otherwise the right type RightTypeHelper
        /// gives for whether the field's type matches. Each call looks the field up again through
        /// the provider.
        /// </summary>
        private RightType FindRightType(FieldType fieldType)
        {
            RightType rightType = RightType.Hidden;
            FilterField field = this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId);
            if (field != null)
            {
                rightType = RightTypeHelper.VisibilityToRightType(field.FieldType == fieldType);
            }

            return rightType;
        }

        /// <summary>
        /// Same lookup as FindRightType, but keyed on the field having a non-empty lookup kind; it
        /// is shared by the single lookup editor and the In/NotIn list.
        /// </summary>
        private RightType FindRightTypeForLookupKind()
        {
            RightType rightType = RightType.Hidden;
            FilterField field = this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId);

            if (field != null)
            {
                rightType = RightTypeHelper.VisibilityToRightType(!string.IsNullOrEmpty(field.LookupKind));
            }

            return rightType;
        }

        /// <summary>
        /// Date, decimal and integer editors hide only for Contains and NotContains. Unlike the
        /// time and boolean editors, they do not consult CriterionIsNotEmptyOrNotEmpty, and In or
        /// NotIn does not hide them here.
        /// </summary>
        [DependOn("ToBeDefined")]
        [DependOn("FilterFieldId")]
        [DependOn("Criterion")]
        public RightType ValueDateRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId) || this.ToBeDefined)
                {
                    return RightType.Hidden;
                }
                
                if (this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.Contains || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.NotContains)
                {
                    return RightType.Hidden;
                }

                return this.FindRightType(FieldType.DateTime);
            }
        }

        [DependOn("FilterFieldId")]
        [DependOn("ToBeDefined")]
        [DependOn("Criterion")]
        public RightType ValueTypeDecimalRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId) || this.ToBeDefined)
                {
                    return RightType.Hidden;
                }

                if (this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.Contains || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.NotContains)
                {
                    return RightType.Hidden;
                }

                return this.FindRightType(FieldType.Decimal);
            }
        }

        [DependOn("ToBeDefined")]
        [DependOn("FilterFieldId")]
        [DependOn("Criterion")]
        public RightType ValueTypeIntegerRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId) || this.ToBeDefined)
                {
                    return RightType.Hidden;
                }
                
                if (this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.Contains || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.NotContains)
                {
                    return RightType.Hidden;
                }

                return this.FindRightType(FieldType.Integer);
            }
        }

        /// <summary>
        /// The single lookup editor is hidden for In and NotIn, where ValueListRightType takes
        /// over, and for Contains and NotContains.
        /// </summary>
        [DependOn("ToBeDefined")]
        [DependOn("FilterFieldId")]
        [DependOn("Criterion")]
        public RightType ValueLookupRightType
        {
            get
            {
                // On peut saisir une valeur s'il y a un champ filtré,
                // si l'opérateur autorise la valeur,
                // et si le champ ne sera pas évalué
                if (string.IsNullOrEmpty(this.FilterFieldId) || this.ToBeDefined)
                {
                    return RightType.Hidden;
                }
                
                if (this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.Contains
                    || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.NotContains
                    || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.In
                    || this.Criterion == Lanlavik.Data.AdvancedFilter.Criterion.NotIn)
                {
                    return RightType.Hidden;
                }

                return this.FindRightTypeForLookupKind();
            }
        }

        /// <summary>
        /// Mirror of ValueLookupRightType: shown only for In and NotIn, and only on a field with a
        /// lookup kind, so at most one of the two lookup editors is visible for a given criterion.
        /// </summary>
        [DependOn("FilterFieldId")]
        [DependOn("ToBeDefined")]
        [DependOn("Criterion")]
        public RightType ValueListRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId) || this.ToBeDefined)
                {
                    return RightType.Hidden;
                }

                if (this.Criterion != Lanlavik.Data.AdvancedFilter.Criterion.In && this.Criterion != Lanlavik.Data.AdvancedFilter.Criterion.NotIn)
                {
                    return RightType.Hidden;
                }

                return this.FindRightTypeForLookupKind();
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed, so the toggle keeps its layout space when
        /// CriterionIsNotEmptyOrNotEmpty is false.
        /// </summary>
        [DependOn("Criterion")]
        public System.Windows.Visibility ToBeDefinedVisibility
        {
            get
            {
                if (this.CriterionIsNotEmptyOrNotEmpty())
                {
                    return Visibility.Visible;
                }
                
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Collapsed, not Hidden: the placeholder takes no space unless the row is ToBeDefined and
        /// the criterion passes CriterionIsNotEmptyOrNotEmpty.
        /// </summary>
        [DependOn("Criterion")]
        [DependOn("ToBeDefined")]
        public Visibility ValueToBeDefinedVisibility
        {
            get
            {
                if (this.ToBeDefined && this.CriterionIsNotEmptyOrNotEmpty())
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Plain negation of CriterionIsNotEmptyOrNotEmpty.
        /// </summary>
        private bool CriterionIsEmptyOrNotEmpty()
        {
            return !this.CriterionIsNotEmptyOrNotEmpty();
        }

        /// <summary>
        /// Passes the nullable criterion straight to AdvancedFilterHelper, so the null case is
        /// decided there.
        /// </summary>
        private bool CriterionIsNotEmptyOrNotEmpty()
        {
            return AdvancedFilterHelper.CriterionIsNotEmptyOrNotEmpty(this.Criterion);
        }

        /// <summary>
        /// Inverse of CriterionRightType: the field picker is writable only until a field is set,
        /// then read-only.
        /// </summary>
        [DependOn("FilterFieldId")]
        public RightType FilterFieldRightType
        {
            get
            {
                if (string.IsNullOrEmpty(this.FilterFieldId))
                {
                    return RightType.Writable;
                }

                return RightType.ReadOnly;
            }
        }

        public LookupKindBase LookupKind
        {
            get
            {
                return this.GetValue(LookupKindProperty);
            }
            set
            {
                this.SetValue(LookupKindProperty, value);
            }
        }

        public decimal? ValueTime
        {
            get
            {
                return this.GetValue(ValueTimeProperty);
            }

            set
            {
                this.SetValue(ValueTimeProperty, value);
            }
        }

        public string ValueString
        {
            get
            {
                return this.GetValue(ValueStringProperty);
            }

            set
            {
                this.SetValue(ValueStringProperty, value);
            }
        }

        /// <summary>
        /// Text of the decimal editor; its Changed handler parses it into Value.
        /// </summary>
        public string ValueTypeDecimal
        {
            get
            {
                return this.GetValue(ValueTypeDecimalProperty);
            }

            set
            {
                this.SetValue(ValueTypeDecimalProperty, value);
            }
        }

        public int? ValueTypeInteger
        {
            get
            {
                return this.GetValue(ValueTypeIntegerProperty);
            }

            set
            {
                this.SetValue(ValueTypeIntegerProperty, value);
            }
        }

        public bool? ValueBoolean
        {
            get
            {
                return this.GetValue(ValueBooleanProperty);
            }

            set
            {
                this.SetValue(ValueBooleanProperty, value);
            }
        }

        public DateTime? ValueDate
        {
            get
            {
                return this.GetValue(ValueDateProperty);
            }

            set
            {
                this.SetValue(ValueDateProperty, value);
            }
        }

        public object ValueLookup
        {
            get
            {
                return this.GetValue(ValueLookupProperty);
            }

            set
            {
                this.SetValue(ValueLookupProperty, value);
            }
        }

        /// <summary>
        /// Retourne le libellé de la valeur à afficher
        /// </summary>
        [DependOn("ValueList.Count")]
        [DependOn("FilterFieldId")]
        [DependOn("Criterion")]
        [DependOn("Value")]
        public string FilterLabel
        {
            get
            {
                // Without a field id there is no label; otherwise the adapter builds it from this
                // view and the resolved field.
                if (!string.IsNullOrEmpty(this.FilterFieldId))
                {
                    return this.Module.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(this, this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId));
                }

                return null;
            }
        }

        /// <summary>
        /// Retourne le Tooltip de la valeur de la FilterView à afficher lors du survol
        /// </summary>
        [DependOn("ValueList.Count")]
        [DependOn("Criterion")]
        [DependOn("ValueLookup")]
        public string ValueTooltip
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FilterFieldId))
                {
                    FilterField @field = this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId);
                    // A tooltip exists only for a resolved field with a non-null lookup kind and a
                    // chosen criterion; the adapter receives the single lookup value and the list
                    // together.
                    if (@field != null
                        && @field.LookupKind != null
                        && this.Criterion != null)
                    {
                        return this.Module.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetValuesLiteralExpression(@field, this.Criterion, this.ValueLookup, this.ValueList);
                    }
                }

                return null;
            }
        }

        [DependOn("ToBeDefined")]
        public string ToBeDefinedButtonImage
        {
            get
            {
                // Icon resource key, switched on ToBeDefined.
                if (this.ToBeDefined)
                {
                    return "IconeFlatModifGris";
                }
                else
                {
                    return "IconeFlatUtilisateur";
                }
            }
        }

        [DependOn("ToBeDefined")]
        public string ToBeDefinedButtonTooltip
        {
            get
            {
                // Localized text from the framework resources, one key per ToBeDefined state.
                if (this.ToBeDefined)
                {
                    return Lanlavik.FrameworkResources.Instance.GetString("AdvancedFilter.AdvancedFilter.ToBeDefinedTrueTooltip");
                }
                else
                {
                    return Lanlavik.FrameworkResources.Instance.GetString("AdvancedFilter.AdvancedFilter.ToBeDefinedFalseTooltip");
                }
            }
        }
    }
}
