namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis
{
	using Lanlavik.Porc.Core.Breeding.Batches;
	using Lanlavik.Windows.Data;
	using System;
	using System.CodeDom.Compiler;

	public class BatchView : EntityViewBase<Batch>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView> BatchViewInstance;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Guid> IdProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, string> NameProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> EventDateProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, byte> GroupNoProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>> NumberOfCoveringProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>> NumberOfFarrowingProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>> NumberOfWeaningProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<byte>> Figure99Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>> Figure999Property;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, string> LetterProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<int>> IntervalProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<int>> SequenceNoProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>> CoveredSowProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>> FarrowingSowProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>> WeanedSowProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<bool>> IsEndedProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> WeaningDateProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> CoveringAllowedDateMinProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> CoveringExpectedDateMinProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> CoveringExpectedDateMaxProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> CoveringAllowedDateMaxProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> FarrowingAllowedDateMinProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> FarrowingExpectedDateMinProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> FarrowingExpectedDateMaxProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> FarrowingAllowedDateMaxProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> WeaningAllowedDateMinProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> WeaningExpectedDateMinProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> WeaningExpectedDateMaxProperty;
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>> WeaningAllowedDateMaxProperty;
		
		/// <summary>
		/// Initialise la classe <see cref="Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView"/> class.
		/// </summary>
		static BatchView()
		{
			BatchViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView>();
			IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Guid>("Id");
			NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, string>("Name");
			EventDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("EventDate");
			GroupNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, byte>("GroupNo");
			NumberOfCoveringProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>>("NumberOfCovering");
			NumberOfFarrowingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>>("NumberOfFarrowing");
			NumberOfWeaningProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>>("NumberOfWeaning");
			Figure99Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<byte>>("Figure99");
			Figure999Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>>("Figure999");
			LetterProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, string>("Letter");
			IntervalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<int>>("Interval");
			SequenceNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<int>>("SequenceNo");
			CoveredSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>>("CoveredSow");
			FarrowingSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>>("FarrowingSow");
			WeanedSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<short>>("WeanedSow");
			IsEndedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<bool>>("IsEnded");
			WeaningDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("WeaningDate");
			CoveringAllowedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("CoveringAllowedDateMin");
			CoveringExpectedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("CoveringExpectedDateMin");
			CoveringExpectedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("CoveringExpectedDateMax");
			CoveringAllowedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("CoveringAllowedDateMax");
			FarrowingAllowedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("FarrowingAllowedDateMin");
			FarrowingExpectedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("FarrowingExpectedDateMin");
			FarrowingExpectedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("FarrowingExpectedDateMax");
			FarrowingAllowedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("FarrowingAllowedDateMax");
			WeaningAllowedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("WeaningAllowedDateMin");
			WeaningExpectedDateMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("WeaningExpectedDateMin");
			WeaningExpectedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("WeaningExpectedDateMax");
			WeaningAllowedDateMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Batches.Batch, Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis.BatchView, System.Nullable<System.DateTime>>("WeaningAllowedDateMax");
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue<System.Guid>(IdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(IdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get
			{
				return this.GetValue<string>(NameProperty);
			}
			set
			{
				this.SetValue<string>(NameProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EventDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(EventDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(EventDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public byte GroupNo
		{
			get
			{
				return this.GetValue<byte>(GroupNoProperty);
			}
			set
			{
				this.SetValue<byte>(GroupNoProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<short> NumberOfCovering
		{
			get
			{
				return this.GetValue<System.Nullable<short>>(NumberOfCoveringProperty);
			}
			set
			{
				this.SetValue<System.Nullable<short>>(NumberOfCoveringProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<short> NumberOfFarrowing
		{
			get
			{
				return this.GetValue<System.Nullable<short>>(NumberOfFarrowingProperty);
			}
			set
			{
				this.SetValue<System.Nullable<short>>(NumberOfFarrowingProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<short> NumberOfWeaning
		{
			get
			{
				return this.GetValue<System.Nullable<short>>(NumberOfWeaningProperty);
			}
			set
			{
				this.SetValue<System.Nullable<short>>(NumberOfWeaningProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<byte> Figure99
		{
			get
			{
				return this.GetValue<System.Nullable<byte>>(Figure99Property);
			}
			set
			{
				this.SetValue<System.Nullable<byte>>(Figure99Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<short> Figure999
		{
			get
			{
				return this.GetValue<System.Nullable<short>>(Figure999Property);
			}
			set
			{
				this.SetValue<System.Nullable<short>>(Figure999Property, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Letter
		{
			get
			{
				return this.GetValue<string>(LetterProperty);
			}
			set
			{
				this.SetValue<string>(LetterProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> Interval
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(IntervalProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(IntervalProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> SequenceNo
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(SequenceNoProperty);
			}
			set
			{
				this.SetValue<System.Nullable<int>>(SequenceNoProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<short> CoveredSow
		{
			get
			{
				return this.GetValue<System.Nullable<short>>(CoveredSowProperty);
			}
			set
			{
				this.SetValue<System.Nullable<short>>(CoveredSowProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<short> FarrowingSow
		{
			get
			{
				return this.GetValue<System.Nullable<short>>(FarrowingSowProperty);
			}
			set
			{
				this.SetValue<System.Nullable<short>>(FarrowingSowProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<short> WeanedSow
		{
			get
			{
				return this.GetValue<System.Nullable<short>>(WeanedSowProperty);
			}
			set
			{
				this.SetValue<System.Nullable<short>>(WeanedSowProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsEnded
		{
			get
			{
				return this.GetValue<System.Nullable<bool>>(IsEndedProperty);
			}
			set
			{
				this.SetValue<System.Nullable<bool>>(IsEndedProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(WeaningDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(WeaningDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringAllowedDateMin
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMinProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMinProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringExpectedDateMin
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMinProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMinProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringExpectedDateMax
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMaxProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMaxProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringAllowedDateMax
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMaxProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMaxProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FarrowingAllowedDateMin
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMinProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMinProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FarrowingExpectedDateMin
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMinProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMinProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FarrowingExpectedDateMax
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMaxProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMaxProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FarrowingAllowedDateMax
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMaxProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMaxProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningAllowedDateMin
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMinProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMinProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningExpectedDateMin
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMinProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMinProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningExpectedDateMax
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMaxProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMaxProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningAllowedDateMax
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMaxProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMaxProperty, value);
			}
		}
	}
}
