/*
 * Adds the view-only side of the filter parameter: one typed edit property per field type, a
 * lookup kind, and computed rights that decide which editor is open for the current field and
 * criterion. Every right getter resolves the filter field from FilterFieldId through
 * FilterFieldBusinessDataProvider, so rights are recomputed on each read. MajValue copies the
 * stored Value into the first editor whose right is Modification, under a module state that makes
 * the sync handlers in the other partial skip. ValueTooltip renders a lookup selection as text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.LookupKinds;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls.AdvancedFilter
{
	/// <summary>
	/// Model of objects of type FilterParameter.
	/// </summary>
	public partial class FilterParameterView
	{
		/// <summary>
		/// Reentrancy guard for the Value/editor sync; it is included in Module.States, so while it
		/// is active every view sharing that module skips its sync handlers.
		/// </summary>
		private static readonly State _stateMajValue = new State("MajValue");

		#region ViewValueProperty descriptions
		/// <summary>
		/// Set by the Initialized and FilterFieldId handlers from the field's LookupKind string, or
		/// null for fields without one.
		/// </summary>
		public static readonly ViewValueProperty<Filter, FilterParameterView, LookupKindBase> LookupKindProperty = new ViewValueProperty<Filter, FilterParameterView, LookupKindBase>("LookupKind");
		/// <summary>
		/// Editors for the time, string, decimal-as-text, integer, boolean, date and lookup cases;
		/// their Changed handlers in the other partial write edits back into Value.
		/// </summary>
		public static readonly ViewValueProperty<FilterParameterView, Decimal?> ValueTimeProperty = new ViewValueProperty<FilterParameterView, Decimal?>("ValueTime", ViewPropertyOptions.NeedEdit);
		public static readonly ViewValueProperty<FilterParameterView, String> ValueStringProperty = new ViewValueProperty<FilterParameterView, String>("ValueString", ViewPropertyOptions.NeedEdit);
		public static readonly ViewValueProperty<FilterParameterView, String> ValueTypeDecimalProperty = new ViewValueProperty<FilterParameterView, String>("ValueTypeDecimal", ViewPropertyOptions.NeedEdit);
		public static readonly ViewValueProperty<FilterParameterView, Int32?> ValueTypeIntegerProperty = new ViewValueProperty<FilterParameterView, Int32?>("ValueTypeInteger", ViewPropertyOptions.NeedEdit);
		public static readonly ViewValueProperty<FilterParameterView, Boolean?> ValueBooleanProperty = new ViewValueProperty<FilterParameterView, Boolean?>("ValueBoolean", ViewPropertyOptions.NeedEdit);
		public static readonly ViewValueProperty<FilterParameterView, DateTime?> ValueDateProperty = new ViewValueProperty<FilterParameterView, DateTime?>("ValueDate", ViewPropertyOptions.NeedEdit);
		public static readonly ViewValueProperty<FilterParameterView, Object> ValueLookupProperty = new ViewValueProperty<FilterParameterView, Object>("ValueLookup", ViewPropertyOptions.NeedEdit);
		#endregion

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'Critère'.
		/// </summary>
		[DependOn("FilterFieldId")]
		public RightType CriterionRightType
		{
			get
			{
				// The criterion stays read-only until a field is chosen.
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.ReadOnly;
				}
				return RightType.Modification;
			}
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueString'.
		/// </summary>
		[DependOn("FilterFieldId")]
		[DependOn("Criterion")]
		[DependOn("ValueLookupRightType")]
		public RightType ValueStringRightType
		{
			get
			{
				// Unlike the other editor rights, a missing field gives ReadOnly here rather than
				// NoRight.
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.ReadOnly;
				}
				// No value is typed for IsNull or IsNotNull, and the multi criteria use ValueList
				// instead of a single string.
				if (this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple)
				{
					return RightType.NoRight;
				}
				RightType returnValue = RightType.NoRight;
				var filterField = this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId);
				if (filterField != null)
				{
					// A string field whose lookup editor is writable uses the lookup instead,
					// which is why this getter also depends on ValueLookupRightType.
					returnValue = RightTypeHelper.VisibilityToRightType(this.ValueLookupRightType != RightType.Modification && filterField.FieldType == FieldType.String);
				}
				return returnValue;
			}
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueTime'.
		/// </summary>
		[DependOn("Criterion")]
		[DependOn("FilterFieldId")]
		public RightType ValueTimeRightType
		{
			get
			{
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.NoRight;
				}
				// Time, Boolean, Date, Decimal and Integer rights share this shape: NoRight with
				// no field or with IsNull or IsNotNull, otherwise FindRightType. Unlike String and
				// Lookup, they do not close for the multi criteria.
				if (this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull)
				{
					return RightType.NoRight;
				}
				RightType returnValue = FindRightType(FieldType.Time);
				return returnValue;
			}
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueBoolean'.
		/// </summary>
		[DependOn("Criterion")]
		[DependOn("FilterFieldId")]
		public RightType ValueBooleanRightType
		{
			get
			{
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.NoRight;
				}
				if (this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull)
				{
					return RightType.NoRight;
				}
				RightType returnValue = FindRightType(FieldType.Boolean);
				return returnValue;
			}
		}

		/// <summary>
		/// Resolves the field again on each call and gives NoRight when the id does not resolve;
		/// otherwise RightTypeHelper converts the flag "field type equals fieldType". The test
		/// ignores LookupKind, so a lookup field of a matching type also passes it.
		/// </summary>
		private RightType FindRightType(FieldType fieldType)
		{
			RightType returnValue = RightType.NoRight;
			var filterField = this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId);
			if (filterField != null)
			{
				returnValue = RightTypeHelper.VisibilityToRightType(filterField.FieldType == fieldType);
			}
			return returnValue;
		}

		/// <summary>
		/// Same lookup-and-convert pattern, keyed on whether the field has a non-empty LookupKind
		/// string.
		/// </summary>
		private RightType FindRightTypeForLookupKind()
		{
			RightType returnValue = RightType.NoRight;
			var filterField = this.Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(this.FilterFieldId);
			if (filterField != null)
			{
				returnValue = RightTypeHelper.VisibilityToRightType(!string.IsNullOrEmpty(filterField.LookupKind));
			}
			return returnValue;
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueDate'.
		/// </summary>
		[DependOn("Criterion")]
		[DependOn("FilterFieldId")]
		public RightType ValueDateRightType
		{
			get
			{
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.NoRight;
				}
				if (this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull)
				{
					return RightType.NoRight;
				}
				RightType returnValue = FindRightType(FieldType.DateTime);
				return returnValue;
			}
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueTypeDecimal'.
		/// </summary>
		[DependOn("Criterion")]
		[DependOn("FilterFieldId")]
		public RightType ValueTypeDecimalRightType
		{
			get
			{
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.NoRight;
				}
				if (this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull)
				{
					return RightType.NoRight;
				}
				RightType returnValue = FindRightType(FieldType.Decimal);
				return returnValue;
			}
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueTypeInteger'.
		/// </summary>
		[DependOn("Criterion")]
		[DependOn("FilterFieldId")]
		public RightType ValueTypeIntegerRightType
		{
			get
			{
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.NoRight;
				}
				if (this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull)
				{
					return RightType.NoRight;
				}
				RightType returnValue = FindRightType(FieldType.Integer);
				return returnValue;
			}
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueLookup'.
		/// </summary>
		[DependOn("FilterFieldId")]
		[DependOn("Criterion")]
		public RightType ValueLookupRightType
		{
			get
			{
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.NoRight;
				}
				// The lookup editor holds a single value, so it closes for the multi criteria.
				if (this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNull || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.IsNotNull ||
						this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple)
				{
					return RightType.NoRight;
				}

				return FindRightTypeForLookupKind();
			}
		}

		/// <summary>
		/// Calcule et retourne le droit d'accès à la propriété 'ValueList'.
		/// </summary>
		[DependOn("FilterFieldId")]
		[DependOn("Criterion")]
		public RightType ValueListRightType
		{
			get
			{
				if (string.IsNullOrEmpty(this.FilterFieldId))
				{
					return RightType.NoRight;
				}

				// ValueList is the counterpart: it opens only for the two multi criteria, and then
				// depends on whether the field has a lookup kind.
				if (!(this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Equals_Multiple || this.Criterion == global::Lanlavik.Data.AdvancedFilter.Criterion.Different_Multiple))
				{
					return RightType.NoRight;
				}

				return FindRightTypeForLookupKind();
			}
		}
		#region Methods
		/// <summary>
		/// Répercute la valeur du filtre sur la propriété d'édition correspondant au type du champ.
		/// </summary>
		private void MajValue()
		{
			// Including the state first makes every editor and Value Changed handler return, so
			// the writes below do not loop back into Value; the finally removes the state even if
			// a setter throws.
			Module.States.Include(_stateMajValue);
			try
			{
				// Every editor is cleared before one is filled, so a change of field type leaves
				// no stale content in another editor.
				ValueBoolean = default(bool?);
				ValueDate = default(DateTime?);
				ValueLookup = null;
				ValueTypeDecimal = null;
				ValueTypeInteger = default(int?);
				ValueString = null;
				ValueTime = default(Decimal?);
				// Checked in this order, first match wins: Boolean, Date, Lookup, Decimal,
				// Integer, String, Time. Lookup comes before Decimal and Integer, so a lookup
				// field of either of those types fills ValueLookup.
				if (ValueBooleanRightType == RightType.Modification)
				{
					// An as-cast yields null when Value holds another boxed type; for example, a
					// boxed int 0 read as bool? gives null.
					ValueBoolean = Value as bool?;
				}
				else if (ValueDateRightType == RightType.Modification)
				{
					ValueDate = Value as DateTime?;
				}
				else if (ValueLookupRightType == RightType.Modification)
				{
					ValueLookup = Value;
				}
				else if (ValueTypeDecimalRightType == RightType.Modification)
				{
					if (Value != null)
					{
						// The decimal editor works on text: the Value 0m set for Decimal fields
						// shows as "0".
						ValueTypeDecimal = Value.ToString();
					}
					else
					{
						ValueTypeDecimal = null;
					}
				}
				else if (ValueTypeIntegerRightType == RightType.Modification)
				{
					ValueTypeInteger = Value as int?;
				}
				else if (ValueStringRightType == RightType.Modification)
				{
					// A null Value shows as an empty string rather than null.
					ValueString = Value != null ? Value.ToString() : string.Empty;
				}
				else if (ValueTimeRightType == RightType.Modification)
				{
					ValueTime = Value as Decimal?;
				}
			}
			finally
			{
				Module.States.Exclude(_stateMajValue);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public LookupKindBase LookupKind { get { return GetValue(LookupKindProperty); } set { SetValue(LookupKindProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public Decimal? ValueTime { get { return GetValue(ValueTimeProperty); } set { SetValue(ValueTimeProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public String ValueString { get { return GetValue(ValueStringProperty); } set { SetValue(ValueStringProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public String ValueTypeDecimal { get { return GetValue(ValueTypeDecimalProperty); } set { SetValue(ValueTypeDecimalProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public Int32? ValueTypeInteger { get { return GetValue(ValueTypeIntegerProperty); } set { SetValue(ValueTypeIntegerProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public Boolean? ValueBoolean { get { return GetValue(ValueBooleanProperty); } set { SetValue(ValueBooleanProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public DateTime? ValueDate { get { return GetValue(ValueDateProperty); } set { SetValue(ValueDateProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		public Object ValueLookup { get { return GetValue(ValueLookupProperty); } set { SetValue(ValueLookupProperty, value); } }
		/// <summary>
		/// Provides a value for the WPF DataContext property.
		/// </summary>
		[DependOn("ValueList.Count")]
		[DependOn("ValueLookup")]
		[DependOn("Criterion")]
		public String ValueTooltip
		{
			get
			{
				// Text is produced only for a field with a lookup kind and a chosen criterion,
				// from ValueLookup and ValueList through FilterLiteralExpressionAdapter; every
				// other case yields null.
				if (!string.IsNullOrEmpty(this.FilterFieldId)) 
				{
					var filterField = Module.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(FilterFieldId);
					
					if (filterField != null && filterField.LookupKind != null)
					{
						if (this.Criterion != null)
						{
							return Module.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetValuesLiteralExpression(filterField, Criterion.Value, this.ValueLookup, this.ValueList);
						}
					}
				}
				return null;
			}
		}
		#endregion
	}
}
