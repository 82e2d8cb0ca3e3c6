/*
 * Typed view for the localization follow-up screen. It combines a nested filter view, a list of
 * grouping localization ids and a list of ActivityFollowUpDetailView rows. Filter and Details have
 * getters only, so callers work on their contents, while GroupingLocalizationIds can be
 * reassigned.
 */
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp
{
    public partial class UILocalizationFollowUpView : EntityViewBase<UILocalizationFollowUp>
	{
		public static readonly EntityInstanceProperty<UILocalizationFollowUp, UILocalizationFollowUpView> UILocalizationFollowUpViewInstance = new EntityInstanceProperty<UILocalizationFollowUp, UILocalizationFollowUpView>();

		/// <summary>
		/// Reference property, so Filter returns a FilterLocalizationFollowUpView over the nested
		/// filter entity. That view's validation and lookup handlers therefore apply to it.
		/// </summary>
		public static readonly EntityReferenceProperty<UILocalizationFollowUp, UILocalizationFollowUpView, FilterLocalizationFollowUp, FilterLocalizationFollowUpView> FilterProperty = new EntityReferenceProperty<UILocalizationFollowUp, UILocalizationFollowUpView, FilterLocalizationFollowUp, FilterLocalizationFollowUpView>("Filter");

		public static readonly EntityListPrimitiveProperty<UILocalizationFollowUp, UILocalizationFollowUpView, Guid> GroupingLocalizationIdsProperty = new EntityListPrimitiveProperty<UILocalizationFollowUp, UILocalizationFollowUpView, Guid>("GroupingLocalizationIds");

		/// <summary>
		/// Each ActivityFollowUpDetail entity in the list is exposed as an
		/// ActivityFollowUpDetailView item of a ListView.
		/// </summary>
		public static readonly EntityListProperty<UILocalizationFollowUp, UILocalizationFollowUpView, ActivityFollowUpDetail, ActivityFollowUpDetailView> DetailsProperty = new EntityListProperty<UILocalizationFollowUp, UILocalizationFollowUpView, ActivityFollowUpDetail, ActivityFollowUpDetailView>("Details");

		public FilterLocalizationFollowUpView Filter
		{
			get { return this.GetValue<FilterLocalizationFollowUpView>(FilterProperty); }
		}

		public IList<Guid> GroupingLocalizationIds
		{
			get { return this.GetValue<IList<Guid>>(GroupingLocalizationIdsProperty); }
			set { this.SetValue<IList<Guid>>(GroupingLocalizationIdsProperty, value); }
		}

		public ListView<ActivityFollowUpDetailView> Details
		{
			get { return this.GetValue<ListView<ActivityFollowUpDetailView>>(DetailsProperty); }
		}
	}
}
