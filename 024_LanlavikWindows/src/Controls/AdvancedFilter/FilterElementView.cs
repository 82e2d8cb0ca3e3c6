namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System.Windows;
    using Lanlavik.ComponentModel;

    /// <summary> 
    /// Describes a view for the <see cref="FilterElement"/> business class.
    /// </summary>
    public class FilterElementView : EntityViewBase<FilterElement>
    {
        /// <summary>
        /// FilterElementView
        /// </summary>
        public static readonly EntityInstanceProperty<FilterElement, FilterElementView> FilterElementViewInstanceProperty = new EntityInstanceProperty<FilterElement, FilterElementView>();

        /// <summary>
        /// Id
        /// </summary>
        public static readonly EntityValueProperty<FilterElement, FilterElementView, Guid> IdProperty = new EntityValueProperty<FilterElement, FilterElementView, Guid>("Id");
        /// <summary>
        /// Filter
        /// </summary>
        public static readonly EntityReferenceProperty<FilterElement, FilterElementView, Lanlavik.Data.AdvancedFilter.Filter, FilterView> FilterProperty = new EntityReferenceProperty<FilterElement, FilterElementView, Lanlavik.Data.AdvancedFilter.Filter, FilterView>("Filter");
        /// <summary>
        /// Group
        /// </summary>
        public static readonly EntityReferenceProperty<FilterElement, FilterElementView, Lanlavik.Data.AdvancedFilter.FilterGroup, FilterGroupView> GroupProperty = new EntityReferenceProperty<FilterElement, FilterElementView, Lanlavik.Data.AdvancedFilter.FilterGroup, FilterGroupView>("Group");
        /// <summary>
        /// Operator
        /// </summary>
        public static readonly EntityValueProperty<Lanlavik.Data.AdvancedFilter.FilterElement, FilterElementView, Nullable<Lanlavik.Data.AdvancedFilter.Operator>> OperatorProperty = new EntityValueProperty<FilterElement, FilterElementView, Nullable<Lanlavik.Data.AdvancedFilter.Operator>>("Operator");

        /// <summary>
        /// Id value.
        /// </summary>
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Gets the Filter property value.
        /// </summary>
        public FilterView Filter
        {
            get { return GetValue(FilterProperty); }
        }

        /// <summary>
        /// Gets the Group property value.
        /// </summary>
        public FilterGroupView Group
        {
            get { return GetValue(GroupProperty); }
        }

        /// <summary>
        /// Gets or sets the Operator property value.
        /// </summary>
        public Nullable<Operator> Operator
        {
            get { return GetValue(OperatorProperty); }
            set { SetValue(OperatorProperty, value); }
        }

        /// <summary> 
        /// Initializes a new instance of the <see cref="FilterElementView"/> class.
        /// </summary>
        public FilterElementView()
        {
        }

        static FilterElementView()
        {
            FilterElementViewInstanceProperty.Validating += FilterElementViewInstanceProperty_Validating;
        }

        static void FilterElementViewInstanceProperty_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterElement, FilterElementView> e)
        {
            FilterElementView previous;

            // Elements still being added are skipped, so only committed elements raise violations.
            // A filter element is checked first; a group element is checked only for the operator
            // of the element before it.
            if (!e.EntityView.IsAdding && e.EntityView.Filter != null)
            {
                if (e.EntityView.Filter != null && ValidateFilterElement(e.EntityView, e))
                {
                    // The operator check needs the element's position, so it only runs when the
                    // owner is a ListView of elements.
                    if (e.EntityView.Owner is ListView<FilterElementView> owner)
                    {
                        int index = owner.IndexOf(e.EntityView);

                        // The last element has no operator to check, because nothing follows it.
                        if (index < owner.Count - 1)
                        {
                            if (e.EntityView.OperatorRightType == RightType.FullControl)
                            {
                                // When this element's operator is editable but unset, the next
                                // element is validated as well, so its missing-operator error is
                                // reported against it.
                                if (!e.EntityView.Operator.HasValue)
                                {
                                    FilterElementView next = owner[index + 1];
                                    // The result is ignored; any violation is already recorded on
                                    // the next element's entity.
                                    if (next.Filter != null)
                                    {
                                        ValidateFilterElement(next, e);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (!e.EntityView.IsAdding && e.EntityView.Group != null)
            {
                // For a group, a missing operator on the previous element is reported on that
                // previous element's entity, not on the group.
                if (!e.EntityView.IsPreviousOperatorValid(out previous))
                {
                    List<FilterField> allowedFields = new List<FilterField>();
                    // The allowed field list is built only to render the previous element as a
                    // readable expression inside the error message.
                    allowedFields.AddRange(previous.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetAllowedFields);

                    e.BusinessResult.EntitiesRef[previous.Entity].Violations.Add(0, BusinessViolationLevel.Error, Lanlavik.FrameworkResources.Instance.GetString("AdvancedFilter.AdvancedFilter.OperatorGroupNotValid", previous.Module.InstanceFor<Lanlavik.Windows.Controls.AdvancedFilter.FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(previous, allowedFields)));
                    // Marking the event handled is the only signal that a violation was added;
                    // when validation passes the flag is left untouched.
                    e.Handled = true;
                }
            }
        }

        private static bool ValidateFilterElement(FilterElementView view, EntityInstancePropertyValidatingEventArgs<FilterElement, FilterElementView> e)
        {
            bool result = true;

            // IsValid also includes the previous-operator check, so this message can appear for a
            // complete filter whose predecessor lacks an operator.
            if (!view.IsValid())
            {
                // The field is looked up only to render the filter as a readable expression in the
                // message.
                FilterField field = view.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(view.Filter.FilterFieldId);

                e.BusinessResult.EntitiesRef[view.Entity].Violations.Add(0, BusinessViolationLevel.Error, Lanlavik.FrameworkResources.Instance.GetString("AdvancedFilter.AdvancedFilter.FilterNotValid", view.Module.InstanceFor<Lanlavik.Windows.Controls.AdvancedFilter.FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(view.Filter, field)));
                e.Handled = true;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Determines whether the <see cref="FilterElementView"/> is valid.
        /// </summary>
        /// <returns>
        /// true if the element is valid. Otherwise, false.
        /// </returns>
        public bool IsValid()
        {
            // A group takes precedence: when both Group and Filter are set, only the group rules
            // apply. With neither set the element is invalid.
            if (Group != null)
            {
                return IsGroupValid();
            }
            else if (Filter != null)
            {
                if (!IsFilterValid())
                {
                    return false;
                }
                if (!IsPreviousOperatorValid())
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the <see cref="Filter"/> is valid.
        /// </summary>
        /// <returns>
        /// true if the filter is valid. Otherwise, false.
        /// </returns>
        internal bool IsFilterValid()
        {
            bool result = true;

            // FilterFieldId and Criterion must both be set, and Undefined counts as unset. The
            // value rules below run only when this check passes.
            if (string.IsNullOrEmpty(Filter.FilterFieldId) || !Filter.Criterion.HasValue || Filter.Criterion == Criterion.Undefined) //The criterion and the filter field must be set
            {
                result = false;
            }

            // Empty, NotEmpty and ToBeDefined filters are complete without a value.
            if (result
                && Filter.Criterion != Criterion.Empty //Empty and not Empty criterions don't need a value 
                && Filter.Criterion != Criterion.NotEmpty
                && !Filter.ToBeDefined) //ToBeDefined criterion doesn't need a value 
            {

                // A TableLike or NotTableLike criterion with a LookupKind needs a non-empty
                // ValueList. Without a LookupKind those criteria fall through to the single-value
                // rule below.
                if (Filter.LookupKind != null
                    && (Filter.Criterion == Criterion.TableLike
                    || Filter.Criterion == Criterion.NotTableLike))  //TableLike criterions need a value list
                {
                    if (Filter.ValueList == null || Filter.ValueList.Count == 0)
                    {
                        result = false;
                    }
                }

                // Every other criterion needs a Value whose string form is not empty. For example,
                // a value of "" fails, while 0 passes as "0".
                if (!(Filter.LookupKind != null
                    && (Filter.Criterion == Criterion.TableLike || Filter.Criterion == Criterion.NotTableLike)) //TableLike criterions don't need a value
                    && (Filter.Value == null || string.IsNullOrEmpty(Filter.Value.ToString())))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether the <see cref="Filter"/> is empty (all its properties are empty).
        /// </summary>
        /// <returns>
        /// true if the filter is empty. Otherwise, false.
        /// </returns>
        internal bool IsFilterEmpty()
        {
            bool result = false;

            // The filter is empty only when field, criterion and value are all unset; a filter
            // with only a value counts as not empty.
            if (string.IsNullOrEmpty(Filter.FilterFieldId) && (!Filter.Criterion.HasValue || Filter.Criterion == Criterion.Undefined))
            {
                if (Filter.Value == null || string.IsNullOrEmpty(Filter.Value.ToString()))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether the <see cref="Filter"/> is valid based on the previous's filter operator validity.
        /// </summary>
        /// <returns>
        /// true if the filter is valid. Otherwise, false.
        /// </returns>
        private bool IsPreviousOperatorValid(out FilterElementView previous)
        {
            bool result = true;
            previous = null;

            // An element outside a ListView, or the first in its list, always passes. Only the
            // immediately preceding element is checked.
            if (Owner is ListView<FilterElementView> owner)
            {
                int index = owner.IndexOf(this);

                if (index > 0)
                {
                    previous = owner[index - 1];

                    // A previous element whose operator is not editable, such as the last of its
                    // list, needs no operator. Groups always report FullControl.
                    if (previous.OperatorRightType == RightType.FullControl)
                    {
                        // Only the presence of an operator is checked; any Operator value passes.
                        result = previous.Operator.HasValue;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether the <see cref="Filter"/> is valid based on the previous's filter operator validity.
        /// </summary>
        /// <returns>
        /// true if the filter is valid. Otherwise, false.
        /// </returns>
        internal bool IsPreviousOperatorValid()
        {
            // Overload for callers that do not need the previous element.
            FilterElementView boo; return IsPreviousOperatorValid(out boo);
        }

        /// <summary>
        /// Determines whether the <see cref="Group"/> is valid.
        /// </summary>
        /// <returns>
        /// true if the group is valid. Otherwise, false.
        /// </returns>
        internal bool IsGroupValid()
        {
            bool result = false;

            // A group with a null or empty Filters list is invalid. Each element is checked
            // recursively, so nested groups must also hold valid elements.
            if (Group.Filters != null && Group.Filters.Count > 0)
            {
                bool groupValid = true;

                foreach (FilterElementView element in Group.Filters)
                {
                    // After the first invalid element, the short-circuit skips IsValid on the
                    // remaining elements.
                    groupValid = groupValid && element.IsValid();
                }

                result = groupValid;
            }

            return result;
        }

        /// <summary>
        /// The Deletion ToolTip
        /// </summary>
        [DependOn("Filter.FilterLabel")]
        public string DeletionToolTip
        {
            get
            {
                // Filter is tested before Group, so an element with both gets the filter tooltip.
                // It returns null when neither is set.
                if (Filter != null)
                {
                    string tooltip = Lanlavik.FrameworkResources.Instance.GetString("AdvancedFilter.AdvancedFilter.FilterDeletionToolTip");

                    // The label is appended in parentheses only when present, for example
                    // "<tooltip> (Amount)".
                    if (!string.IsNullOrEmpty(Filter.FilterLabel))
                    {
                        tooltip += " (" + Filter.FilterLabel + ")";
                    }

                    return tooltip;
                }
                else if (Group != null)
                {
                    return Lanlavik.FrameworkResources.Instance.GetString("AdvancedFilter.AdvancedFilter.GroupDeletionToolTip");
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Operator's right type. The operator is visible if the current instance is not the last of filter element list.
        /// </summary>
        public RightType OperatorRightType
        {
            get
            {
                RightType result = RightType.FullControl;

                // Only the last non-group element of its list loses the operator. Groups always
                // keep FullControl, even when last. Reading this on an empty owner list would
                // index -1.
                if (Group == null && Owner is ListView<FilterElementView> owner)
                {
                    if (owner[owner.Count - 1] == this)
                    {
                        result = RightType.NoAccess;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// The rights are computed rather than stored, so the list handlers call this to refresh
        /// bindings after elements are added or removed.
        /// </summary>
        internal void RefreshOperatorRightType()
        {
            this.RaisePropertyChanged("OperatorRightType");
        }


        public RightType GroupBlocRightType
        {
            get
            {
                RightType result = RightType.NoAccess;

                // The group block is available on every element except the last; an element
                // outside a ListView gets NoAccess.
                if (Owner is ListView<FilterElementView> owner)
                {
                    int index = owner.IndexOf(this);

                    if (index < owner.Count - 1)
                    {
                        result = RightType.FullControl;
                    }
                }

                return result;
            }
        }

        internal void RaiseGroupBlocRightType()
        {
            this.RaisePropertyChanged("GroupBlocRightType");
        }

        /// <summary>
        /// Gets the Add New Filter Element Button's visibility.
        /// </summary>
        public Visibility AddNewFilterElementVisibility
        {
            get
            {
                Visibility result = Visibility.Collapsed;

                if (Owner is ListView<FilterElementView> owner)
                {
                    // Only the last element of the list shows the add button.
                    if (owner[owner.Count - 1] == this)
                    {
                        result = Visibility.Visible;
                    }
                }

                return result;
            }
        }

        internal void RaiseAddNewFilterElementVisibility()
        {
            this.RaisePropertyChanged("AddNewFilterElementVisibility");
        }
    }
}
