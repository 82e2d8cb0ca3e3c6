using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    public class LactationPeriodView: EntityViewBase<LactationPeriod>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView> LactationPeriodViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid StartEventId
		{
			get { return this.GetValue(StartEventIdProperty); }
			set { this.SetValue(StartEventIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid> StartEventIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid>("StartEventId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventKind StartEventKind
		{
			get { return this.GetValue(StartEventKindProperty); }
			set { this.SetValue(StartEventKindProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> StartEventKindProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("StartEventKind");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? StartDate
		{
			get { return this.GetValue(StartDateProperty); }
			set { this.SetValue(StartDateProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, DateTime?> StartDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, DateTime?>("StartDate");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? StartBatchId
		{
			get { return this.GetValue(StartBatchIdProperty); }
			set { this.SetValue(StartBatchIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?> StartBatchIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?>("StartBatchId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? StartLocalizationId
		{
			get { return this.GetValue(StartLocalizationIdProperty); }
			set { this.SetValue(StartLocalizationIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?> StartLocalizationIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?>("StartLocalizationId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? EndEventId
		{
			get { return this.GetValue(EndEventIdProperty); }
			set { this.SetValue(EndEventIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?> EndEventIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?>("EndEventId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventKind? EndEventKind
		{
			get { return this.GetValue(EndEventKindProperty); }
			set { this.SetValue(EndEventKindProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Lanlavik.Porc.Core.Breeding.BreedingEventKind?> EndEventKindProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Lanlavik.Porc.Core.Breeding.BreedingEventKind?>("EndEventKind");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? EndDate
		{
			get { return this.GetValue(EndDateProperty); }
			set { this.SetValue(EndDateProperty,value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, DateTime?> EndDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, DateTime?>("EndDate");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? EndBatchId
		{
			get { return this.GetValue(EndBatchIdProperty); }
			set { this.SetValue(EndBatchIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?> EndBatchIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?>("EndBatchId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? EndLocalizationId
		{
			get { return this.GetValue(EndLocalizationIdProperty); }
			set { this.SetValue(EndLocalizationIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?> EndLocalizationIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, Guid?>("EndLocalizationId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? LivebornNumber
		{
			get { return this.GetValue(LivebornNumberProperty); }
			set { this.SetValue(LivebornNumberProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, int?> LivebornNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, int?>("LivebornNumber");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? AdoptedNumber
		{
			get { return this.GetValue(AdoptedNumberProperty); }
			set { this.SetValue(AdoptedNumberProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, int?> AdoptedNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, int?>("AdoptedNumber");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? PartialWeanedByNumber
		{
			get { return this.GetValue(PartialWeanedByNumberProperty); }
			set { this.SetValue(PartialWeanedByNumberProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, int?> PartialWeanedByNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, int?>("PartialWeanedByNumber");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? PartialWeaningDate
		{
			get { return this.GetValue(PartialWeaningDateProperty); }
			set { this.SetValue(PartialWeaningDateProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, DateTime?> PartialWeaningDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.LactationPeriod, Lanlavik.Porc.Core.Health.Inputs.LactationPeriodView, DateTime?>("PartialWeaningDate");
    }
}
