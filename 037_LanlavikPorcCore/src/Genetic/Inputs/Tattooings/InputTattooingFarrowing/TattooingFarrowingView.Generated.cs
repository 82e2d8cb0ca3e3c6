using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
	public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
	{
		#region properties


		/// <summary>
		/// Gets or sets the field that contains data for the Parity property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> Parity
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(ParityProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(ParityProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the ChildBreedId property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> ChildBreedId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(ChildBreedIdProperty); }
			set { this.SetValue<System.Nullable<System.Guid>>(ChildBreedIdProperty, value); }
		}



		/// <summary>
		/// Gets the field that contains data for the FemalesTattooings property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<TattooingView> FemalesTattooings
		{
			get { return this.GetValue<ListView<TattooingView>>(FemalesTattooingsProperty); }
		}



		/// <summary>
		/// Gets the field that contains data for the MalesTattooings property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<TattooingView> MalesTattooings
		{
			get { return this.GetValue<ListView<TattooingView>>(MalesTattooingsProperty); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the CoveringDate property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringDate
		{
			get { return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty); }
			set { this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the CoveringTypeId property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> CoveringTypeId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty); }
			set { this.SetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BoarId1 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BoarId1
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BoarId1Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BoarId1Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the AdditionalNoBoar1 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String AdditionalNoBoar1
		{
			get { return this.GetValue<System.String>(AdditionalNoBoar1Property); }
			set { this.SetValue<System.String>(AdditionalNoBoar1Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BreedIdBoar1 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedIdBoar1
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BreedIdBoar1Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BreedIdBoar1Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BoarId2 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BoarId2
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BoarId2Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BoarId2Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the AdditionalNoBoar2 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String AdditionalNoBoar2
		{
			get { return this.GetValue<System.String>(AdditionalNoBoar2Property); }
			set { this.SetValue<System.String>(AdditionalNoBoar2Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BreedIdBoar2 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedIdBoar2
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BreedIdBoar2Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BreedIdBoar2Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BoarId3 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BoarId3
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BoarId3Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BoarId3Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the AdditionalNoBoar3 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String AdditionalNoBoar3
		{
			get { return this.GetValue<System.String>(AdditionalNoBoar3Property); }
			set { this.SetValue<System.String>(AdditionalNoBoar3Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BreedIdBoar3 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedIdBoar3
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BreedIdBoar3Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BreedIdBoar3Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BoarId4 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BoarId4
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BoarId4Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BoarId4Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the AdditionalNoBoar4 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String AdditionalNoBoar4
		{
			get { return this.GetValue<System.String>(AdditionalNoBoar4Property); }
			set { this.SetValue<System.String>(AdditionalNoBoar4Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BreedIdBoar4 property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedIdBoar4
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BreedIdBoar4Property); }
			set { this.SetValue<System.Nullable<System.Guid>>(BreedIdBoar4Property, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BoarBreedId property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BoarBreedId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BoarBreedIdProperty); }
			set { this.SetValue<System.Nullable<System.Guid>>(BoarBreedIdProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the FarrowingDate property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FarrowingDate
		{
			get { return this.GetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty); }
			set { this.SetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the BatchId property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BatchId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(BatchIdProperty); }
			set { this.SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the LivebornNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> LivebornNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(LivebornNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(LivebornNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the StillbornNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> StillbornNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(StillbornNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(StillbornNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the TotalBornNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> TotalBornNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(TotalBornNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(TotalBornNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the MummifiedNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> MummifiedNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(MummifiedNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(MummifiedNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the MaleLivebornNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> MaleLivebornNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(MaleLivebornNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(MaleLivebornNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the FemaleLivebornNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> FemaleLivebornNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(FemaleLivebornNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(FemaleLivebornNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the AdoptedNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> AdoptedNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(AdoptedNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(AdoptedNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the RemovedNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> RemovedNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(RemovedNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(RemovedNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the DeadNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> DeadNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(DeadNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(DeadNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the KeptNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> KeptNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(KeptNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(KeptNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the FarrowingLocalizationId property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> FarrowingLocalizationId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(FarrowingLocalizationIdProperty); }
			set { this.SetValue<System.Nullable<System.Guid>>(FarrowingLocalizationIdProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the WeaningDate property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningDate
		{
			get { return this.GetValue<System.Nullable<System.DateTime>>(WeaningDateProperty); }
			set { this.SetValue<System.Nullable<System.DateTime>>(WeaningDateProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the WeanedByNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> WeanedByNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(WeanedByNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(WeanedByNumberProperty, value); }
		}



		/// <summary>
		/// Gets or sets the field that contains data for the WeanedOfNumber property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> WeanedOfNumber
		{
			get { return this.GetValue<System.Nullable<System.Int32>>(WeanedOfNumberProperty); }
			set { this.SetValue<System.Nullable<System.Int32>>(WeanedOfNumberProperty, value); }
		}


		#endregion
	}
}
