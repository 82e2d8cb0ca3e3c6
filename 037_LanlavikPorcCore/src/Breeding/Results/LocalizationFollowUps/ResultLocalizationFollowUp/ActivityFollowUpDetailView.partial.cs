/*
 * Declares the typed view over an ActivityFollowUpDetail entity. Each static descriptor names one
 * entity member by string. Each instance property reads or writes that member through GetValue and
 * SetValue with its descriptor, so values live in the EntityViewBase storage rather than in
 * fields. The other partial part builds CriterionName, CriterionFormat and KindLabel on top of
 * CriterionId and Kind.
 */
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp
{
	public partial class ActivityFollowUpDetailView : EntityViewBase<ActivityFollowUpDetail>
	{
		/// <summary>
		/// Whole-instance descriptor. FilterLocalizationFollowUpView attaches its type-wide
		/// validation to its own descriptor of this kind.
		/// </summary>
		public static readonly EntityInstanceProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView> ActivityFollowUpDetailViewInstance = new EntityInstanceProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView>();

		/// <summary>
		/// The string passed to each descriptor must match the entity member name. CriterionId is
		/// typed Result, and the partial part hands it to LoadCriterion.
		/// </summary>
		public static readonly EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, Result> CriterionIdProperty = new EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, Result>("CriterionId");

		public static readonly EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, ActivityFollowUpKind> KindProperty = new EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, ActivityFollowUpKind>("Kind");

		public static readonly EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, int?> SortNumberProperty = new EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, int?>("SortNumber");

		public static readonly EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, ActivityFollowUpSheet> SheetProperty = new EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, ActivityFollowUpSheet>("Sheet");

		/// <summary>
		/// The list is a plain value property, not one of the list property kinds used in
		/// UILocalizationFollowUpView, so it is read and set as one whole value.
		/// </summary>
		public static readonly EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, List<decimal?>> ResultValuesProperty = new EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, List<decimal?>>("ResultValues");

		/// <summary>
		/// Nullable, so a missing total stays distinct from zero, and the same holds for Average.
		/// </summary>
		public static readonly EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, decimal?> TotalProperty = new EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, decimal?>("Total");

		public static readonly EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, decimal?> AverageProperty = new EntityValueProperty<ActivityFollowUpDetail, ActivityFollowUpDetailView, decimal?>("Average");

		/// <summary>
		/// Setting this changes what Criterion, CriterionName and CriterionFormat return, because
		/// they reload from it on every read.
		/// </summary>
		public Result CriterionId
		{
			get { return this.GetValue<Result>(CriterionIdProperty); }
			set { this.SetValue<Result>(CriterionIdProperty, value); }
		}

		/// <summary>
		/// KindLabel reads this value to build its localized text.
		/// </summary>
		public ActivityFollowUpKind Kind
		{
			get { return this.GetValue<ActivityFollowUpKind>(KindProperty); }
			set { this.SetValue<ActivityFollowUpKind>(KindProperty, value); }
		}

		public int? SortNumber
		{
			get { return this.GetValue<int?>(SortNumberProperty); }
			set { this.SetValue<int?>(SortNumberProperty, value); }
		}

		public ActivityFollowUpSheet Sheet
		{
			get { return this.GetValue<ActivityFollowUpSheet>(SheetProperty); }
			set { this.SetValue<ActivityFollowUpSheet>(SheetProperty, value); }
		}

		public List<decimal?> ResultValues
		{
			get { return this.GetValue<List<decimal?>>(ResultValuesProperty); }
			set { this.SetValue<List<decimal?>>(ResultValuesProperty, value); }
		}

		public decimal? Total
		{
			get { return this.GetValue<decimal?>(TotalProperty); }
			set { this.SetValue<decimal?>(TotalProperty, value); }
		}

		public decimal? Average
		{
			get { return this.GetValue<decimal?>(AverageProperty); }
			set { this.SetValue<decimal?>(AverageProperty, value); }
		}
	}
}
