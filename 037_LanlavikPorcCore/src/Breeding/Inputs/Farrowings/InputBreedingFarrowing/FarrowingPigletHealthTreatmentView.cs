using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{	
	/// <summary>
	/// View of FarrowingPigletHealthTreatment to inform the view model for the UI (which complements this
	/// class with additional supplementary features).
	/// </summary>
	public class FarrowingPigletHealthTreatmentView : EntityViewBase<FarrowingPigletHealthTreatment>
	{
		/// <summary>
 	 /// Type of contained entity
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView > FarrowingPigletHealthTreatmentViewInstance = new EntityInstanceProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView >( );
		/// <summary>
 	 /// Private primary key
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView, System.Guid > IdProperty = new EntityValueProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView, System.Guid >("Id");
		/// <summary>
 	 /// Property PigletNumber description
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView, System.Nullable< int > > PigletNumberProperty = new EntityValueProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView, System.Nullable< int > >("PigletNumber");
		/// <summary>
 	 /// Property TreatmentDate description
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView, System.Nullable< System.DateTime > > TreatmentDateProperty = new EntityValueProperty < FarrowingPigletHealthTreatment, FarrowingPigletHealthTreatmentView, System.Nullable< System.DateTime > >("TreatmentDate");
		/// <summary>
 	 /// Name : Id 
	 /// Description : Private primary key
	 /// Type : Guid
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue< System.Guid >( IdProperty );
			}
			set
			{
				this.SetValue< System.Guid >( IdProperty, value );
			}
		}

		/// <summary>
 	 /// Name : PigletNumber 
	 /// Description : Piglet number element
	 /// Type : Int32?
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable< int > PigletNumber
		{
			get
			{
				return this.GetValue< System.Nullable< int > >( PigletNumberProperty );
			}
			set
			{
				this.SetValue< System.Nullable< int > >( PigletNumberProperty, value );
			}
		}

		/// <summary>
 	 /// Name : TreatmentDate 
	 /// Description : Treatment date
	 /// Type : DateTime?
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable< System.DateTime > TreatmentDate
		{
			get
			{
				return this.GetValue< System.Nullable< System.DateTime > >( TreatmentDateProperty );
			}
			set
			{
				this.SetValue< System.Nullable< System.DateTime > >( TreatmentDateProperty, value );
			}
		}
	}
}
