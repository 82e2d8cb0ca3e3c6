namespace Lanlavik.Windows.Controls.AdvancedFilter
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Data.AdvancedFilter;
	using Lanlavik.Windows.Lookups.Internal.Events;
	using Lanlavik.Windows.Lookups.Internal.Events.Providers;

	/// <summary>
	/// Writes the conditions of an advanced filter as a readable text: "field criterion value", joined by the
	/// operators, groups in brackets.
	/// </summary>
	public class FilterLiteralExpressionAdapter : ILookupEventsProvider
	{
		/// <summary>
		/// Description of the adapter, shared within a module's context.
		/// </summary>
		public static readonly ObjectDescription<FilterLiteralExpressionAdapter> Description = new ObjectDescription<FilterLiteralExpressionAdapter>(ObjectScope.Context);

		/// <summary>
		/// Gets the text of the filter elements, the fields being found by id among <paramref name="fields"/>.
		/// </summary>
		public string GetLiteralExpression(IEnumerable<FilterElement> elements, IEnumerable<FilterField> fields)
		{
			if (elements == null)
			{
				return string.Empty;
			}
			List<FilterField> fieldList = fields == null ? new List<FilterField>() : fields.ToList();
			StringBuilder text = new StringBuilder();
			Operator? previousOperator = null;
			foreach (FilterElement element in elements)
			{
				string current = GetElementLiteral(element, fieldList);
				if (string.IsNullOrEmpty(current))
				{
					continue;
				}
				if (text.Length > 0)
				{
					// A missing operator (an element not finished yet) leaves the two conditions side by side.
					text.Append(' ');
					if (previousOperator != null)
					{
						text.Append(previousOperator.Value.GetResourceString()).Append(' ');
					}
				}
				text.Append(current);
				// The operator of an element joins it to the next one.
				previousOperator = element.Operator;
			}
			return text.ToString();
		}

		/// <summary>
		/// Gets the text of the element views, as edited.
		/// </summary>
		public string GetLiteralExpression(IEnumerable<FilterElementView> elements, IEnumerable<FilterField> fields)
		{
			return GetLiteralExpression(elements == null ? null : elements.Select(ToEditedElement), fields);
		}

		/// <summary>
		/// Gets the text of one element view, as edited.
		/// </summary>
		public string GetLiteralExpression(FilterElementView element, IEnumerable<FilterField> fields)
		{
			return GetLiteralExpression(element == null ? null : new[] { element }, fields);
		}

		/// <summary>
		/// Gets the text of one filter view, as edited.
		/// </summary>
		public string GetLiteralExpression(FilterView filter, FilterField field)
		{
			return GetLiteralExpression(filter == null ? null : filter.UpdatingEntity, field);
		}

		/// <summary>
		/// Gets the text of one filter: the field's label, the criterion and the value(s).
		/// </summary>
		public string GetLiteralExpression(Filter filter, FilterField field)
		{
			if (filter == null)
			{
				return string.Empty;
			}
			string fieldLabel = field != null ? field.Label : filter.FilterFieldId;
			if (filter.Criterion == null)
			{
				return fieldLabel ?? string.Empty;
			}
			string criterion = filter.Criterion.Value.GetResourceString();
			string value = filter.ToBeDefined ? filter.FilterLabel : GetValuesLiteralExpression(field, filter.Criterion, filter.Value, filter.ValueList);
			return string.IsNullOrEmpty(value) ? string.Format(CultureInfo.CurrentCulture, "{0} {1}", fieldLabel, criterion)
			                                   : string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", fieldLabel, criterion, value);
		}

		/// <summary>
		/// Gets the text of the value(s) a criterion compares: none for the criteria without value, the list
		/// in brackets for the list criteria, else the value.
		/// </summary>
		public string GetValuesLiteralExpression(FilterField field, Criterion? criterion, object value, IList<EntityKey> valueList)
		{
			switch (criterion)
			{
				case null:
				case Criterion.Null:
				case Criterion.NotNull:
				case Criterion.Empty:
				case Criterion.NotEmpty:
					return string.Empty;
				case Criterion.In:
				case Criterion.NotIn:
				case Criterion.TableLike:
				case Criterion.NotTableLike:
					IEnumerable values = valueList != null && valueList.Count > 0 ? valueList : value as IEnumerable;
					if (values == null || value is string)
					{
						return ValueText(value);
					}
					return "(" + string.Join(", ", values.Cast<object>().Select(ValueText)) + ")";
				default:
					return ValueText(value);
			}
		}

		private string GetElementLiteral(FilterElement element, List<FilterField> fields)
		{
			if (element == null)
			{
				return null;
			}
			if (element.Group != null)
			{
				string group = GetLiteralExpression(element.Group.Filters, fields);
				return string.IsNullOrEmpty(group) ? null : "(" + group + ")";
			}
			if (element.Filter == null)
			{
				return null;
			}
			FilterField field = fields.FirstOrDefault(f => string.Equals(f.Id, element.Filter.FilterFieldId, StringComparison.Ordinal));
			return GetLiteralExpression(element.Filter, field);
		}

		// The element as its views show it now: each view edits its own copy.
		private static FilterElement ToEditedElement(FilterElementView view)
		{
			return new FilterElement
			{
				Operator = view.Operator,
				Filter = view.Filter == null ? null : view.Filter.UpdatingEntity,
				Group = view.Group == null ? null : new FilterGroup { Filters = view.Group.Filters.Select(ToEditedElement).ToList() },
			};
		}

		private static string ValueText(object value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (value is DateTime)
			{
				return ((DateTime)value).ToString("d", CultureInfo.CurrentCulture);
			}
			if (value is string)
			{
				return "\"" + value + "\"";
			}
			if (value is Enum)
			{
				return ((Enum)value).GetResourceString();
			}
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		// The events of the lookups of the filter values, one manager per lookup module type.
		private LookupEventsProvider _lookupEventsProvider;

		private LookupEventsProvider LookupEventsProvider
		{
			get
			{
				if (_lookupEventsProvider == null)
				{
					_lookupEventsProvider = new LookupEventsProvider { Owner = this };
				}
				return _lookupEventsProvider;
			}
		}

		void ILookupEventsProvider.RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
		{
			LookupEventsProvider.RegisterEvents(lookupModuleType, events);
		}

		void ILookupEventsProvider.UnregisterEvents(Type lookupModuleType)
		{
			LookupEventsProvider.UnregisterEvents(lookupModuleType);
		}

		ILookupEventsManager ILookupEventsProvider.GetEvents(Type lookupModuleType)
		{
			return LookupEventsProvider.GetEvents(lookupModuleType);
		}
	}
}
