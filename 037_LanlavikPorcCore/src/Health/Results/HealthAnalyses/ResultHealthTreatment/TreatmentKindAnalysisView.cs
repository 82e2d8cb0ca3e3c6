using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
	public partial class TreatmentKindAnalysisView : EntityViewBase<TreatmentKindAnalysis>
	{
		/// <summary>
		/// Gets the name of the treatment kind.
		/// </summary>
		/// <value>The name of the treatment kind.</value>
		public String TreatmentKindName => EnumHelper.GetResourceString(TreatmentKind);

		/// <summary>
		/// Gets the current Y value.
		/// </summary>
		/// <value>The current Y value.</value>
		[DependOn(nameof(IsTreatmentNumberSelected))]
		[DependOn(nameof(IsBreederHealthAnalysisSelected))]
		public Int32? CurrentYValue
		{
			get
			{
				// Piglet count wins whenever breeder analysis is off, regardless of
				// IsTreatmentNumberSelected; e.g. both flags false gives TreatmentPigletNumber.
				if (!IsBreederHealthAnalysisSelected)
				{
					return TreatmentPigletNumber;
				}
				// Reached only with breeder analysis on: breeder count alone, or the total
				// TreatmentNumber when treatment number is selected.
				if (!IsTreatmentNumberSelected)
				{
					return TreatmentBreederNumber;
				}
				else
				{
					return TreatmentNumber;
				}
			}
		}

	}
}
