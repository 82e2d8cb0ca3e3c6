#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// This is the view class that was created to display Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetBreederHealthTreatment entity objects.
	/// </summary>
	public class UIWorkSheetBreederHealthTreatmentView : EntityViewBase<UIWorkSheetBreederHealthTreatment> 
	{
	    /// <summary>
        /// This field is a reference of the current instance to ease the access to this instance from related views or collections.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView> UIWorkSheetBreederHealthTreatmentViewInstance = new EntityInstanceProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView>();
		
		/// <summary>
        /// This field is the property description for the SummaryHealthTreatments collection.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView> SummaryHealthTreatmentsProperty = new EntityListProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView>("SummaryHealthTreatments");

        /// <summary>
        /// This property defines the collection of UIWorkSheetSummaryBreederHealthTreatment entities associated to UIWorkSheetBreederHealthTreatment objects.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UIWorkSheetSummaryBreederHealthTreatmentView> SummaryHealthTreatments
        {
            get
            {
                return this.GetValue<ListView<UIWorkSheetSummaryBreederHealthTreatmentView>>(SummaryHealthTreatmentsProperty);
            }
        }
        	    /// <summary>
        /// This field is the property description for the SummaryVeterinaryProducts collection.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, UIWorkSheetSummaryBreederVeterinaryProduct, UIWorkSheetSummaryBreederVeterinaryProductView> SummaryVeterinaryProductsProperty = new EntityListProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, UIWorkSheetSummaryBreederVeterinaryProduct, UIWorkSheetSummaryBreederVeterinaryProductView>("SummaryVeterinaryProducts");

        /// <summary>
        /// This property defines the collection of UIWorkSheetSummaryBreederVeterinaryProduct entities associated to UIWorkSheetBreederHealthTreatment objects.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UIWorkSheetSummaryBreederVeterinaryProductView> SummaryVeterinaryProducts
        {
            get
            {
                return this.GetValue<ListView<UIWorkSheetSummaryBreederVeterinaryProductView>>(SummaryVeterinaryProductsProperty);
            }
        }
        	    /// <summary>
        /// This field is the property description for the BreederHealthTreatments collection.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, UIWorkSheetDetailBreederHealthTreatment, UIWorkSheetDetailBreederHealthTreatmentView> BreederHealthTreatmentsProperty = new EntityListProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, UIWorkSheetDetailBreederHealthTreatment, UIWorkSheetDetailBreederHealthTreatmentView>("BreederHealthTreatments");

        /// <summary>
        /// This property defines the collection of UIWorkSheetDetailBreederHealthTreatment entities associated to UIWorkSheetBreederHealthTreatment objects.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UIWorkSheetDetailBreederHealthTreatmentView> BreederHealthTreatments
        {
            get
            {
                return this.GetValue<ListView<UIWorkSheetDetailBreederHealthTreatmentView>>(BreederHealthTreatmentsProperty);
            }
        }
        	    /// <summary>
        /// This field is the property description for the TotalFemalesNumber value property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>> TotalFemalesNumberProperty = new EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>>("TotalFemalesNumber");

        /// <summary>
        /// This property defines the value of entity's TotalFemalesNumber attribute.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> TotalFemalesNumber
        {
            get
            {
                return this.GetValue<Nullable<System.Int32>>(TotalFemalesNumberProperty);
            }
		    set
		    {
		        this.SetValue<Nullable<System.Int32>>(TotalFemalesNumberProperty, value);
		    }
        }
        	    /// <summary>
        /// This field is the property description for the TotalBoarsNumber value property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>> TotalBoarsNumberProperty = new EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>>("TotalBoarsNumber");

        /// <summary>
        /// This property defines the value of entity's TotalBoarsNumber attribute.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> TotalBoarsNumber
        {
            get
            {
                return this.GetValue<Nullable<System.Int32>>(TotalBoarsNumberProperty);
            }
		    set
		    {
		        this.SetValue<Nullable<System.Int32>>(TotalBoarsNumberProperty, value);
		    }
        }
        	    /// <summary>
        /// This field is the property description for the TotalGiltsNumber value property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>> TotalGiltsNumberProperty = new EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>>("TotalGiltsNumber");

        /// <summary>
        /// This property defines the value of entity's TotalGiltsNumber attribute.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> TotalGiltsNumber
        {
            get
            {
                return this.GetValue<Nullable<System.Int32>>(TotalGiltsNumberProperty);
            }
		    set
		    {
		        this.SetValue<Nullable<System.Int32>>(TotalGiltsNumberProperty, value);
		    }
        }
        	    /// <summary>
        /// This field is the property description for the TotalFirstParitySowsNumber value property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>> TotalFirstParitySowsNumberProperty = new EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>>("TotalFirstParitySowsNumber");

        /// <summary>
        /// This property defines the value of entity's TotalFirstParitySowsNumber attribute.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> TotalFirstParitySowsNumber
        {
            get
            {
                return this.GetValue<Nullable<System.Int32>>(TotalFirstParitySowsNumberProperty);
            }
		    set
		    {
		        this.SetValue<Nullable<System.Int32>>(TotalFirstParitySowsNumberProperty, value);
		    }
        }
        	    /// <summary>
        /// This field is the property description for the TotalParityTwoSowsNumber value property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>> TotalParityTwoSowsNumberProperty = new EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>>("TotalParityTwoSowsNumber");

        /// <summary>
        /// This property defines the value of entity's TotalParityTwoSowsNumber attribute.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> TotalParityTwoSowsNumber
        {
            get
            {
                return this.GetValue<Nullable<System.Int32>>(TotalParityTwoSowsNumberProperty);
            }
		    set
		    {
		        this.SetValue<Nullable<System.Int32>>(TotalParityTwoSowsNumberProperty, value);
		    }
        }
        	    /// <summary>
        /// This field is the property description for the TotalBreedersNumber value property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>> TotalBreedersNumberProperty = new EntityValueProperty<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, Nullable<System.Int32>>("TotalBreedersNumber");

        /// <summary>
        /// This property defines the value of entity's TotalBreedersNumber attribute.
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> TotalBreedersNumber
        {
            get
            {
                return this.GetValue<Nullable<System.Int32>>(TotalBreedersNumberProperty);
            }
		    set
		    {
		        this.SetValue<Nullable<System.Int32>>(TotalBreedersNumberProperty, value);
		    }
        }
        	}
}

#pragma warning restore 1591
