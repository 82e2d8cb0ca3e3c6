using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;
using System;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput
{
    public class FilterWorkSheetBreedingOutputView : EntityViewBase<FilterWorkSheetBreedingOutput>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView> FilterWorkSheetBreedingOutputViewInstance;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid> ProductionUnitIdProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Nullable<System.DateTime>> DateFromProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Nullable<bool>> ToCullProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid> BatchIdsProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid> SowsGroupIdsProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid> LocalizationIdsProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Nullable<System.Int32>> FreeLineNumberProperty;
        
        static FilterWorkSheetBreedingOutputView()
        {
            FilterWorkSheetBreedingOutputViewInstance = new EntityInstanceProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView>();
            ProductionUnitIdProperty = new EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid>("ProductionUnitId");
            DateFromProperty = new EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Nullable<System.DateTime>>("DateFrom");
            ToCullProperty = new EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Nullable<System.Boolean>>("ToCull");
            BatchIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid>("BatchIds");
            SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid>("SowsGroupIds");
            LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Guid>("LocalizationIds");
            FreeLineNumberProperty = new EntityValueProperty<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Nullable<System.Int32>>("FreeLineNumber");

            DateFromProperty.Changing += DateFromProperty_Changing;
            ToCullProperty.Changed += ToCullProperty_Changed;

            POValuePropertyDescriptorHelper.SetInputProperty(FreeLineNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
        }

        private static void ToCullProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, bool?> e)
        {
            if (!e.CurrentValue.Value)
            {
                e.EntityView.BatchIds.Clear();
                e.EntityView.SowsGroupIds.Clear();
            }
        }

        public static  DateTime DateFromInit
        {
            get { return DateTime.Today; }
        }
		

        private static void DateFromProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView, System.Nullable<System.DateTime>> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, System.DateTime.Today));
        }

		
		/// <summary>
        /// Accède à la valeur de la propriété entité <c>ProductionUnitId</c>.
        /// </summary>
        /// <value>Cette propriété doit être convertie avec <see cref="System.Guid"/>.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }
        
		/// <summary>
        /// Accède à la valeur de la propriété entité <c>DateFrom</c>.
        /// </summary>
        /// <value>Cette propriété doit être convertie avec <see cref="System.Nullable<System.DateTime>"/>.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get { return GetValue(DateFromProperty); }
            set { SetValue(DateFromProperty, value); }
        }
        
		/// <summary>
        /// Accède à la valeur de la propriété entité <c>ToCull</c>.
        /// </summary>
        /// <value>Cette propriété doit être convertie avec <see cref="System.Nullable<System.Boolean>"/>.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ToCull
        {
            get { return GetValue(ToCullProperty); }
            set { SetValue(ToCullProperty, value); }
        }
        
		/// <summary>
        /// Accède à la valeur de la propriété entité <c>BatchIds</c>.
        /// </summary>
        /// <value>Cette propriété doit être convertie avec <see cref="System.Collections.Generic.IList<System.Guid>"/>.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BatchIds
        {
            get { return GetValue(BatchIdsProperty); }
            set { SetValue(BatchIdsProperty, value); }
        }
        
		/// <summary>
        /// Accède à la valeur de la propriété entité <c>SowsGroupIds</c>.
        /// </summary>
        /// <value>Cette propriété doit être convertie avec <see cref="System.Collections.Generic.IList<System.Guid>"/>.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }
        
	/// <summary>
        /// Accède à la valeur de la propriété entité <c>LocalizationIds</c>.
        /// </summary>
        /// <value>Cette propriété doit être convertie avec <see cref="System.Collections.Generic.IList<System.Guid>"/>.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get { return GetValue(LocalizationIdsProperty); }
            set { SetValue(LocalizationIdsProperty, value); }
        }
        
        /// <summary>
        /// Accède à la valeur de la propriété entité <c>FreeLineNumber</c>.
        /// </summary>
        /// <value>Cette propriété doit être convertie avec <see cref="System.Nullable<System.Int32>"/>.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FreeLineNumber
        {
            get { return GetValue(FreeLineNumberProperty); }
            set { SetValue(FreeLineNumberProperty, value); }
        }
        
        public FilterWorkSheetBreedingOutputView()
        {
        }
    }
}
