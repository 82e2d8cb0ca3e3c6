/*
 * A bindable view over a ResultCriterion entity. Each static descriptor links one typed property
 * to a field by name, and every getter and setter reads or writes through the base GetValue and
 * SetValue with that descriptor, so the view holds no fields of its own. DisplayName is the only
 * computed member: it uses ShortName as a key into the application resources.
 */
using System.ComponentModel;
using System.Data;
using Lanlavik;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Results;

namespace Lanlavik.Porc.Core.Common.Cockpits.CockpitViews
{
	public class ResultCriterionView : EntityViewBase<ResultCriterion>
	{
		/// <summary>
		/// Describes the view instance itself, unlike the value descriptors below, which each
		/// describe one field.
		/// </summary>
		public static readonly EntityInstanceProperty<ResultCriterion, ResultCriterionView> ResultCriterionViewInstance = new EntityInstanceProperty<ResultCriterion, ResultCriterionView>();
		/// <summary>
		/// The identifier is typed as Result, so the criterion's key is a value of that type rather
		/// than a number or a Guid.
		/// </summary>
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Result> IdProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Result>("Id");
		/// <summary>
		/// Each descriptor is given the same name as the property that uses it; a renamed property
		/// needs its string changed to match.
		/// </summary>
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> NameProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("Name");
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> ShortNameProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("ShortName");
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> FormatProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("Format");
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> AverageFormatProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("AverageFormat");
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, ResultKind> ResultKindProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, ResultKind>("ResultKind");
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> PropertyNameProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("PropertyName");
		/// <summary>
		/// Nullable, so "not set" is kept apart from false.
		/// </summary>
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, bool?> ShowInFilterProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, bool?>("ShowInFilter");
		/// <summary>
		/// No range check is made on the deviation or its direction here; any value passed to the
		/// setter is stored as given.
		/// </summary>
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, decimal?> StandardDeviationProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, decimal?>("StandardDeviation");
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, int?> StandardDeviationDirectionProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, int?>("StandardDeviationDirection");
		/// <summary>
		/// Nullable, so a criterion can have no target preference.
		/// </summary>
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Preference?> TargetPreferenceProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Preference?>("TargetPreference");
		public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, ResultNature> NatureProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, ResultNature>("Nature");

		public ResultCriterionView()
		{
		}

		public string DisplayName
		{
			// ShortName serves as a resource key, so its value must name a resource entry rather
			// than display text; the lookup is repeated on every read and there is no setter.
			get { return ApplicationResources.Instance.GetString(ShortName); }
		}

		public Result Id
		{
			// Reads go through the Id descriptor typed as Result, matching its declaration.
			get { return GetValue<Result>(IdProperty); }
			set { SetValue<Result>(IdProperty, value); }
		}

		public string Name
		{
			get { return GetValue<string>(NameProperty); }
			set { SetValue<string>(NameProperty, value); }
		}

		public string ShortName
		{
			get { return GetValue<string>(ShortNameProperty); }
			set { SetValue<string>(ShortNameProperty, value); }
		}

		public string Format
		{
			get { return GetValue<string>(FormatProperty); }
			set { SetValue<string>(FormatProperty, value); }
		}

		public string AverageFormat
		{
			get { return GetValue<string>(AverageFormatProperty); }
			set { SetValue<string>(AverageFormatProperty, value); }
		}

		public ResultKind ResultKind
		{
			// ResultKind is not nullable, unlike TargetPreference, so a value is always returned.
			get { return GetValue<ResultKind>(ResultKindProperty); }
			set { SetValue<ResultKind>(ResultKindProperty, value); }
		}

		public string PropertyName
		{
			get { return GetValue<string>(PropertyNameProperty); }
			set { SetValue<string>(PropertyNameProperty, value); }
		}

		public bool? ShowInFilter
		{
			get { return GetValue<bool?>(ShowInFilterProperty); }
			set { SetValue<bool?>(ShowInFilterProperty, value); }
		}

		public decimal? StandardDeviation
		{
			get { return GetValue<decimal?>(StandardDeviationProperty); }
			set { SetValue<decimal?>(StandardDeviationProperty, value); }
		}

		public int? StandardDeviationDirection
		{
			// Stored as a nullable int, so a missing direction stays null rather than zero.
			get { return GetValue<int?>(StandardDeviationDirectionProperty); }
			set { SetValue<int?>(StandardDeviationDirectionProperty, value); }
		}

		public Preference? TargetPreference
		{
			get { return GetValue<Preference?>(TargetPreferenceProperty); }
			set { SetValue<Preference?>(TargetPreferenceProperty, value); }
		}

		public ResultNature Nature
		{
			// Nature is read without a null case because the descriptor type ResultNature is not
			// nullable.
			get { return GetValue<ResultNature>(NatureProperty); }
			set { SetValue<ResultNature>(NatureProperty, value); }
		}
	}
}
