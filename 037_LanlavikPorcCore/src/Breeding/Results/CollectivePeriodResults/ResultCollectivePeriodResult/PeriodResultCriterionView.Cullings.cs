#pragma warning disable 1591
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;

// ReSharper disable once CheckNamespace
namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
	/// <summary>
	///The view for the PeriodResultCriterion entity.
	/// </summary>
	public partial class PeriodResultCriterionView : EntityViewBase<PeriodResultCriterion>
	{

		/// <summary>
		/// Gets or sets the age reformed females.
		/// </summary>
		/// <value>The age reformed females.</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AgeReformedFemales
		{
			get
			{
				return GetValue<decimal?>(AgeReformedFemalesProperty);
			}
			set
			{
				SetValue(AgeReformedFemalesProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the paritys number per reformed sow.
		/// </summary>
		/// <value>The paritys number per reformed sow.</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? ParitysNumberPerReformedSow
		{
			get
			{
				return GetValue<decimal?>(ParitysNumberPerReformedSowProperty);
			}
			set
			{
				SetValue(ParitysNumberPerReformedSowProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the abortions number per reformed sow.
		/// </summary>
		/// <value>The abortions number per reformed sow.</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AbortionsNumberPerReformedSow
		{
			get
			{
				return GetValue<decimal?>(AbortionsNumberPerReformedSowProperty);
			}
			set
			{
				SetValue(AbortionsNumberPerReformedSowProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the average interval weaning output.
		/// </summary>
		/// <value>The average interval weaning output.</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalWeaningOutput
		{
			get
			{
				return GetValue<decimal?>(AverageIntervalWeaningOutputProperty);
			}
			set
			{
				SetValue(AverageIntervalWeaningOutputProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the number reformed males.
		/// </summary>
		/// <value>The number reformed males.</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? NumberReformedMales
		{
			get
			{
				return GetValue<int?>(NumberReformedMalesProperty);
			}
			set
			{
				SetValue(NumberReformedMalesProperty, value);
			}
		}

	}
}
#pragma warning restore 1591
