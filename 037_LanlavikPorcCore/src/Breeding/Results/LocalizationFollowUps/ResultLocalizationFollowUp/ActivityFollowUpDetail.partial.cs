/*
 * Adds display properties to ActivityFollowUpDetailView. The result criterion is loaded from
 * CriterionId through the module's ResultCriterionDataProvider, and its name and format are
 * exposed as strings. The Kind value is turned into a localized label.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp
{
    public partial class ActivityFollowUpDetailView
	{
		/// <summary>
		/// Nothing is cached, so each read calls LoadCriterion again. CriterionName and
		/// CriterionFormat each read it twice: once for the check and once for the value.
		/// </summary>
		public new ResultCriterion Criterion
		{
			get
			{
				return this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.CriterionId);
			}
		}

		public string CriterionName
		{
			get
			{
				// A criterion equal to its type's default (null for a reference type) gives an
				// empty string instead of a resource lookup.
				if (Criterion == default(ResultCriterion))
				{
					return string.Empty;
				}

				// Criterion.Name is used as a resource key, and the displayed text comes from
				// ApplicationResources.
				return ApplicationResources.Instance.GetString(Criterion.Name);
			}
		}

		public string CriterionFormat
		{
			get
			{
				if (this.Criterion == default(ResultCriterion))
				{
					return string.Empty;
				}

				return this.Criterion.Format;
			}
		}

		#region Mosaic
		public string KindLabel
		{
			get
			{
				return Lanlavik.Data.EnumHelper.GetResourceString<ActivityFollowUpKind>(this.Kind);
			}
		}
		#endregion
	}
}
