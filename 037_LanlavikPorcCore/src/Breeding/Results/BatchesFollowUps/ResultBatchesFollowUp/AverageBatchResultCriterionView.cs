namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	public class AverageBatchResultCriterionView : EntityViewBase<AverageBatchResultCriterion>
	{
		/// <summary>
		/// AverageBatchResultCriterionView instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView> AverageBatchResultCriterionViewInstance = new EntityInstanceProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView>();
		/// <summary>
		/// CoveringAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> CoveringAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("CoveringAverageNumber");
		/// <summary>
		/// CoveringGiltAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> CoveringGiltAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("CoveringGiltAverageNumber");
		/// <summary>
		/// NonFertilizingCoveringAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> NonFertilizingCoveringAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("NonFertilizingCoveringAverageNumber");
		/// <summary>
		/// CoveringOnCoveringAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> CoveringOnCoveringAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("CoveringOnCoveringAverageNumber");
		/// <summary>
		/// EmptyUltrasonographyAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> EmptyUltrasonographyAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("EmptyUltrasonographyAverageNumber");
		/// <summary>
		/// EmptyReformedFemaleAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> EmptyReformedFemaleAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("EmptyReformedFemaleAverageNumber");
		/// <summary>
		/// AbortionAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> AbortionAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("AbortionAverageNumber");
		/// <summary>
		/// FarrowingAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> FarrowingAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("FarrowingAverageNumber");
		/// <summary>
		/// TotalBornAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> TotalBornAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("TotalBornAverageNumber");
		/// <summary>
		/// LivebornAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> LivebornAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("LivebornAverageNumber");
		/// <summary>
		/// MaleLivebornAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> MaleLivebornAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("MaleLivebornAverageNumber");
		/// <summary>
		/// FemaleLivebornAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> FemaleLivebornAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("FemaleLivebornAverageNumber");
		/// <summary>
		/// StillbornAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> StillbornAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("StillbornAverageNumber");
		/// <summary>
		/// MummifiedAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> MummifiedAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("MummifiedAverageNumber");
		/// <summary>
		/// KeptAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> KeptAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("KeptAverageNumber");
		/// <summary>
		/// TotalWeaningsAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> TotalWeaningsAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("TotalWeaningsAverageNumber");
		/// <summary>
		/// TotalWeanedByAverageNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> TotalWeanedByAverageNumberProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("TotalWeanedByAverageNumber");
		/// <summary>
		/// FarrowingAverageRate property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>> FarrowingAverageRateProperty = new EntityValueProperty<AverageBatchResultCriterion, AverageBatchResultCriterionView, System.Nullable<Decimal>>("FarrowingAverageRate");
		
		/// <summary>
		/// Covering
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> CoveringAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(CoveringAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(CoveringAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Covering gilt
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> CoveringGiltAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(CoveringGiltAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(CoveringGiltAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Non fertilizing covering
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> NonFertilizingCoveringAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(NonFertilizingCoveringAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(NonFertilizingCoveringAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Covering on covering (repeat)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> CoveringOnCoveringAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(CoveringOnCoveringAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(CoveringOnCoveringAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Empty by ultrasonography
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> EmptyUltrasonographyAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(EmptyUltrasonographyAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(EmptyUltrasonographyAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Empty reformed female
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> EmptyReformedFemaleAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(EmptyReformedFemaleAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(EmptyReformedFemaleAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Abortion
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> AbortionAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(AbortionAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(AbortionAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Farrowings
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> FarrowingAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(FarrowingAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(FarrowingAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Total born
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> TotalBornAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(TotalBornAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(TotalBornAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Live born
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> LivebornAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(LivebornAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(LivebornAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Male live born
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> MaleLivebornAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(MaleLivebornAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(MaleLivebornAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Female live born
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> FemaleLivebornAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(FemaleLivebornAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(FemaleLivebornAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Stillborn
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> StillbornAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(StillbornAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(StillbornAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Mummified
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> MummifiedAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(MummifiedAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(MummifiedAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Kept alive
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> KeptAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(KeptAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(KeptAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Total weanings
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> TotalWeaningsAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(TotalWeaningsAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(TotalWeaningsAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Total weaned by
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> TotalWeanedByAverageNumber
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(TotalWeanedByAverageNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(TotalWeanedByAverageNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Rate of farrowings
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Decimal> FarrowingAverageRate
		{
			get
			{
				return base.GetValue<System.Nullable<Decimal>>(FarrowingAverageRateProperty);
			}
			set
			{
				base.SetValue<System.Nullable<Decimal>>(FarrowingAverageRateProperty, value);
			}
		}
	}
}
