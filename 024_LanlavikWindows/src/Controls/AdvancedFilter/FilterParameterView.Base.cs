/*
 * Keeps a filter parameter's stored fields (field id, criterion, a boxed Value and a key list for
 * multi-value criteria) consistent with the filter field that is chosen. The static constructor
 * attaches handlers to the static property descriptors. Picking a field resets the criterion and
 * Value to suit that field's type or lookup. Changing the criterion clears whichever of Value or
 * ValueList no longer applies. Each typed edit property writes its content back into Value, and
 * Value changes flow back to the editors through MajValue, with the _stateMajValue module state
 * stopping the two directions from feeding each other. Validation requires a value unless the
 * criterion is IsNull or IsNotNull.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Internal;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.LookupKinds;

namespace Lanlavik.Windows.Controls.AdvancedFilter
{
	/// <summary>
	/// Model of FilterParameter entities.
	/// </summary>
	public partial class FilterParameterView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Data.AdvancedFilter.Filter>
	{
		#region EntityInstanceProperty description
		/// <summary>
		/// Instance-level descriptor; the static constructor attaches the Initialized,
		/// SetDefaultValues and Validating handlers to it, so they run for every
		/// FilterParameterView.
		/// </summary>
		public static readonly EntityInstanceProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView> FilterParameterViewInstanceProperty = new EntityInstanceProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView>();
		#endregion

		#region EntityValueProperty descriptions
		public static readonly EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Guid> IdProperty = new EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Guid>("Id");
		public static readonly EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.String> FilterFieldIdProperty = new EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.String>("FilterFieldId");
		/// <summary>
		/// Criterion is nullable and is combined with bitwise AND in FilterFieldIdProperty_Changed,
		/// so it is handled as a set of flag bits; null means no criterion has been chosen yet.
		/// </summary>
		public static readonly EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Nullable<global::Lanlavik.Data.AdvancedFilter.Criterion>> CriterionProperty = new EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Nullable<global::Lanlavik.Data.AdvancedFilter.Criterion>>("Criterion");
		/// <summary>
		/// Holds the single comparison value boxed as object; its runtime type follows what the
		/// handlers write (bool, DateTime, decimal, int, string, the decimal time value or the
		/// lookup value), and MajValue reads it back with as-casts.
		/// </summary>
		public static readonly EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Object> ValueProperty = new EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Object>("Value");
		/// <summary>
		/// Key list used instead of Value when a lookup field has Equals_Multiple or
		/// Different_Multiple; SetDefaultValues gives new entities an empty list.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::Lanlavik.Data.EntityKey> ValueListProperty = new EntityListPrimitiveProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::Lanlavik.Data.EntityKey>("ValueList");
		public static readonly EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Boolean> ToBeDefinedProperty = new EntityValueProperty<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Boolean>("ToBeDefined");
		#endregion

		#region Static constructor
		/// <summary>
		/// Subscriptions are made once per type on static descriptors, so every handler receives
		/// the affected view through e.EntityView rather than through this.
		/// </summary>
		static FilterParameterView()
		{
			FilterFieldIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, string>>(FilterFieldIdProperty_Changed);
			FilterParameterViewInstanceProperty.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<Filter, FilterParameterView>>(FilterParameterViewInstanceProperty_Initialized);
			FilterParameterViewInstanceProperty.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<Filter, FilterParameterView>>(FilterParameterViewInstanceProperty_SetDefaultValues);
			FilterParameterViewInstanceProperty.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Filter, FilterParameterView>>(FilterParameterViewInstanceProperty_Validating);
			// The Value handler and the seven typed-editor handlers form a two-way sync, and both
			// directions return early while _stateMajValue is active.
			ValueProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, object>>(ValueProperty_Changed);
			ValueBooleanProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, Boolean?>>(ValueBooleanProperty_Changed);
			ValueDateProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, DateTime?>>(ValueDateProperty_Changed);
			ValueLookupProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, object>>(ValueLookupProperty_Changed);
			ValueTypeDecimalProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, string>>(ValueTypeDecimalProperty_Changed);
			ValueTypeIntegerProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, Int32?>>(ValueTypeIntegerProperty_Changed);
			ValueTimeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, Decimal?>>(ValueTimeProperty_Changed);
			ValueStringProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Filter, FilterParameterView, string>>(ValueStringProperty_Changed);
			// Criterion uses Changing rather than Changed, so the handler sees both CurrentValue
			// and ProposedValue and can tell which kind of criterion is being left.
			CriterionProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Filter, FilterParameterView, Criterion?>>(CriterionProperty_Changing);
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Records at most one required-value error per validation pass and sets e.Handled when it
		/// does.
		/// </summary>
		private static void FilterParameterViewInstanceProperty_Validating(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView> e)
		{
			FilterParameterView view = e.EntityView;

			// IsNull and IsNotNull compare against no value, so whatever Value or list is present
			// is accepted.
			if ((view.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || view.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull))
			{
				return;
			}
			// Lookup fields with a multi criterion keep their selection in ValueList; a null or
			// empty list puts the required error on ValueList.
			if ((view.LookupKind != null) &&
				(view.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple || view.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple))
			{
				if (view.ValueList == null || view.ValueList.Count == 0)
				{
					FilterField filterField = view.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(view.FilterFieldId);

					e.EntityView.CheckBusinessError(() => e.EntityView.ValueList, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
					e.Handled = true;
					return;
				}
			}
			// Skipped when e.Handled is already true on entry.
			if (!e.Handled)
			{
				// A multi-lookup whose list is non-empty has passed; returning here keeps the
				// Value check below, which ignores ValueList, from failing it.
				if ((view.LookupKind != null) &&
					(view.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple || view.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple))
				{
					return;
				}
				// The test is on the text form: false gives "False" and 0 gives "0", both
				// accepted, while null or string.Empty (the String default set when a field is
				// picked) fails. A null Criterion also reaches this check.
				if (view.Value == null || (string.IsNullOrEmpty(view.Value.ToString())))
				{
					FilterField filterField = view.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(view.FilterFieldId);
					FillValueError(e);
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Puts the required error on the first typed editor whose right is Modification, tested in
		/// the order Date, Boolean, Decimal, Integer, String, Lookup, Time, so the message shows on
		/// an editable control. If no editor is writable, no error is recorded, but the caller
		/// still sets Handled.
		/// </summary>
		private static void FillValueError(global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView> e)
		{
			if (e.EntityView.ValueDateRightType == RightType.Modification)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.ValueDate, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
			}
			else if (e.EntityView.ValueBooleanRightType == RightType.Modification)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.ValueBoolean, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
			}
			else if (e.EntityView.ValueTypeDecimalRightType == RightType.Modification)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.ValueTypeDecimal, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
			}
			else if (e.EntityView.ValueTypeIntegerRightType == RightType.Modification)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.ValueTypeInteger, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
			}
			else if (e.EntityView.ValueStringRightType == RightType.Modification)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.ValueString, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
			}
			else if (e.EntityView.ValueLookupRightType == RightType.Modification)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.ValueLookup, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
			}
			else if (e.EntityView.ValueTimeRightType == RightType.Modification)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.ValueTime, BusinessErrorKinds.FieldRef.Required, ResourceTypes.Text, "AdvancedFilter.AdvancedFilter.ValueCannotBeNull");
			}
		}


		/// <summary>
		/// New entities start with an empty list so the Clear call in CriterionProperty_Changing
		/// has a list to work on.
		/// </summary>
		private static void FilterParameterViewInstanceProperty_SetDefaultValues(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView> e)
		{
			e.NewEntity.ValueList = new List<EntityKey>();
		}

		/// <summary>
		/// Three cases are handled, each ending with return; moving between two single-value
		/// criteria, or between two multi criteria, changes nothing.
		/// </summary>
		private static void CriterionProperty_Changing(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Nullable<global::Lanlavik.Data.AdvancedFilter.Criterion>> e)
		{
			// Si on désactive le Criterion
			if (e.ProposedValue == null)
			{
				// Setting Value raises ValueProperty_Changed, which runs MajValue and refreshes
				// the typed editors from the null value.
				e.EntityView.Value = null;
				e.EntityView.ValueList.Clear();
				return;
			}
			// Si l'ancien Critère n'est ni "Equals_Multiple" ni "Different_Multiple" 
			// et le nouveau Critère est "Equals_Multiple" ou "Different_Multiple"
			if (e.ProposedValue == global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple || e.ProposedValue == global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple)
			{
				// Si le CurrentValue est null ou n'est ni "Equals_Multiple" ni "Different_Multiple", on remet la valeur à null
				if (e.CurrentValue == null || (e.CurrentValue != global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple && e.CurrentValue != global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple))
				{
					// Remise à zero des autres valeurs
					if (e.EntityView.ValueDateRightType == RightType.Modification)
					{
						e.EntityView.ValueDate = default(DateTime?);
					}
					else if (e.EntityView.ValueBooleanRightType == RightType.Modification)
					{
						e.EntityView.ValueBoolean = default(bool?);
					}
					else if (e.EntityView.ValueTypeDecimalRightType == RightType.Modification)
					{
						e.EntityView.ValueTypeDecimal = null;
					}
					else if (e.EntityView.ValueTypeIntegerRightType == RightType.Modification)
					{
						e.EntityView.ValueTypeInteger = default(int?);
					}
					else if (e.EntityView.ValueStringRightType == RightType.Modification)
					{
						e.EntityView.ValueString = null;
					}
					else if (e.EntityView.ValueLookupRightType == RightType.Modification)
					{
						e.EntityView.ValueLookup = null;
					}
					else if (e.EntityView.ValueTimeRightType == RightType.Modification)
					{
						e.EntityView.ValueTime = default(Decimal?);
					}
					return;
				}
			}
			// Si l'ancien Critère est null, "Equals_Multiple" ou "Different_Multiple"
			// et le nouveau Critère n'est ni "Equals_Multiple" ni "Different_Multiple"
			if (e.ProposedValue != global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple && e.ProposedValue != global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple)
			{
				// Entering a single-value criterion from none or from a multi criterion drops any
				// selected keys, so a stale list is not kept next to a single Value.
				if (e.CurrentValue == null || e.CurrentValue == global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple || e.CurrentValue == global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple)
				{
					if (e.EntityView.ValueList != null && e.EntityView.ValueList.Count != 0)
					{
						e.EntityView.ValueList.Clear();
					}
					return;
				}
			}
		}

		/// <summary>
		/// Each typed-editor handler returns while MajValue runs; otherwise MajValue's clearing of
		/// every editor would write null back into Value before the value could be copied out.
		/// </summary>
		private static void ValueStringProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.String> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			// Editor text is stored as it is, including null.
			e.EntityView.Value = e.CurrentValue;
		}

		private static void ValueTypeDecimalProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.String> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			decimal value;
			// Parsed with the current culture's number format; text that does not parse, or a null
			// string, makes TryParse return false, so Value becomes null rather than keeping the
			// previous number.
			if (decimal.TryParse(e.CurrentValue, out value))
			{
				e.EntityView.Value = value;
			}
			else
			{
				e.EntityView.Value = null;
			}
		}

		private static void ValueTypeIntegerProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Nullable<global::System.Int32>> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			// Int32? boxes to int or null, which MajValue reads back with as int?.
			e.EntityView.Value = e.CurrentValue;
		}

		private static void ValueLookupProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Object> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			e.EntityView.Value = e.CurrentValue;
		}

		private static void ValueDateProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Nullable<global::System.DateTime>> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			// DateTime? boxes to DateTime or null, read back in MajValue with as DateTime?.
			e.EntityView.Value = e.CurrentValue;
		}

		private static void ValueBooleanProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Nullable<global::System.Boolean>> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			e.EntityView.Value = e.CurrentValue;
		}

		private static void ValueTimeProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Nullable<global::System.Decimal>> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			e.EntityView.Value = e.CurrentValue;
		}

		/// <summary>
		/// Value changes made by MajValue itself are ignored here; any other change, including one
		/// pushed from an editor, refreshes the editors from Value.
		/// </summary>
		private static void ValueProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.Object> e)
		{
			if (e.EntityView.Module.States.IsActive(_stateMajValue))
			{
				return;
			}
			e.EntityView.MajValue();
		}

		/// <summary>
		/// Runs when a view is bound to its entity. With a field chosen, it resolves the lookup
		/// kind from the field and calls MajValue so the editor shows the stored Value; with no
		/// field, the view uses the "AdvancedFilter.Criterion" lookup kind.
		/// </summary>
		private static void FilterParameterViewInstanceProperty_Initialized(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView> e)
		{
			if (!string.IsNullOrEmpty(e.EntityView.FilterFieldId))
			{
				FilterField filterField = e.EntityView.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(e.EntityView.FilterFieldId);
				// If the id does not resolve to a field, LookupKind is left unchanged and MajValue
				// still runs; every right then comes out NoRight, so all editors stay cleared.
				if (filterField != null)
				{
					string lookupKindInstance = filterField.LookupKind;
					if (string.IsNullOrEmpty(lookupKindInstance))
					{
						e.EntityView.LookupKind = null;
					}
					else
					{
						e.EntityView.LookupKind = LookupKindsManager.GetKind(lookupKindInstance);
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
		/// Reshapes criterion, lookup kind and Value each time FilterFieldId changes.
		/// </summary>
		private static void FilterFieldIdProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Data.AdvancedFilter.Filter, global::Lanlavik.Windows.Controls.AdvancedFilter.FilterParameterView, global::System.String> e)
		{
			// Clearing the field clears LookupKind and Value but leaves Criterion as it is.
			if (string.IsNullOrEmpty(e.CurrentValue))
			{
				e.EntityView.LookupKind = null;
				e.EntityView.Value = null;
				return;
			}
			FilterField filterField = e.EntityView.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(e.CurrentValue);
			string lookupKindInstance = filterField.LookupKind;
			// Allowed criteria come back as a bit set; it is used both for the subset test and for
			// picking a default.
			Criterion allowedCriteria = FilterFieldHelper.GetAllowedCriteria(filterField);
			// Le critère courant n'est plus autorisé pour ce champ
			if ((e.EntityView.Criterion & allowedCriteria) != e.EntityView.Criterion)
			{
				// Setting null passes through CriterionProperty_Changing, which clears Value and
				// ValueList.
				e.EntityView.Criterion = null;
			}
			if (!string.IsNullOrEmpty(lookupKindInstance))
			{
				// Lookup fields start without a value and default to Equals_Single when no
				// criterion survived the subset test.
				e.EntityView.Value = null;
				if (e.EntityView.Criterion == null)
				{
					e.EntityView.Criterion = global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Single;
				}
				e.EntityView.LookupKind = LookupKindsManager.GetKind(lookupKindInstance);
				return;
			}
			e.EntityView.LookupKind = null;
			// Non-lookup fields get a neutral starting value for their type; DateTime and Time
			// start null, and a field type not listed leaves Value unchanged.
			switch (filterField.FieldType)
			{
				case FieldType.Boolean:
					e.EntityView.Value = false;
					break;
				case FieldType.DateTime:
					e.EntityView.Value = null;
					break;
				case FieldType.Decimal:
					e.EntityView.Value = 0m;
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
			if (e.EntityView.Criterion == null)
			{
				if (filterField.DefaultCriterion == null)
				{
					// Premier critère autorisé
					Criterion firstCriteria = FilterFieldHelper.GetAllowedCriteria(filterField);
					// x & -x keeps only the lowest set bit: with allowed 0b0110 (6), -6 is
					// ...11010 in two's complement, and 6 & -6 = 2. If no criterion is allowed,
					// the result is 0, not null.
					e.EntityView.Criterion = firstCriteria & (Criterion)(-(int)firstCriteria);
					return;
				}
				// The field's own default is used as it is, without being tested against the
				// allowed bits.
				e.EntityView.Criterion = filterField.DefaultCriterion;
			}
		}


		#endregion

		#region Properties
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public global::System.Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public global::System.String FilterFieldId { get { return GetValue(FilterFieldIdProperty); } set { SetValue(FilterFieldIdProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public global::System.Nullable<global::Lanlavik.Data.AdvancedFilter.Criterion> Criterion { get { return GetValue(CriterionProperty); } set { SetValue(CriterionProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Le nom est incrit dans la base, on ne peut pas le modifier")]
		public global::System.Object Value { get { return GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public global::System.Collections.Generic.IList<global::Lanlavik.Data.EntityKey> ValueList { get { return GetValue(ValueListProperty); } set { SetValue(ValueListProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public global::System.Boolean ToBeDefined { get { return GetValue(ToBeDefinedProperty); } set { SetValue(ToBeDefinedProperty, value); } }
		#endregion
	}
}
