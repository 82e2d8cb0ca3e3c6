using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{
	public class BreedingEventView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.BreedingEvent>
	{
		public BreedingEventView()
		{
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView> BreedingEventViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView>();
		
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
		public System.Guid ProductionUnitId
		{
			get
			{
				return this.GetValue<System.Guid>(ProductionUnitIdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? BatchId
		{
			get
			{
				return this.GetValue<System.Guid?>(BatchIdProperty);
			}
			set
			{
				this.SetValue<System.Guid?>(BatchIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BreederId
		{
			get
			{
				return this.GetValue<System.Guid>(BreederIdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(BreederIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.DateTime? EventDate
		{
			get
			{
				return this.GetValue<System.DateTime?>(EventDateProperty);
			}
			set
			{
				this.SetValue<System.DateTime?>(EventDateProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventKind Kind
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventKind>(KindProperty);
			}
			set
			{
				this.SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventKind>(KindProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? Parity
		{
			get
			{
				return this.GetValue<int?>(ParityProperty);
			}
			set
			{
				this.SetValue<int?>(ParityProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventNature Nature
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(NatureProperty);
			}
			set
			{
				this.SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(NatureProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsReal
		{
			get
			{
				return this.GetValue<bool?>(IsRealProperty);
			}
			set
			{
				this.SetValue<bool?>(IsRealProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? TransferBatchId
		{
			get
			{
				return this.GetValue<System.Guid?>(TransferBatchIdProperty);
			}
			set
			{
				this.SetValue<System.Guid?>(TransferBatchIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? LocalizationId
		{
			get
			{
				return this.GetValue<System.Guid?>(LocalizationIdProperty);
			}
			set
			{
				this.SetValue<System.Guid?>(LocalizationIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid>("Id");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid>("ProductionUnitId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid?> BatchIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid?>("BatchId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid> BreederIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid>("BreederId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.DateTime?> EventDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.DateTime?>("EventDate");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> KindProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("Kind");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, int?> ParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, int?>("Parity");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> NatureProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("Nature");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, bool?> IsRealProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, bool?>("IsReal");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid?> TransferBatchIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid?>("TransferBatchId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid?> LocalizationIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView, System.Guid?>("LocalizationId");
	}
}
