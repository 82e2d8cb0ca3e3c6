namespace Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI
{
    using Cdq = global::System.CodeDom.Compiler;
    using Pdc = global::Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>Entity (class) Breeding.Boars.InputBoarAI.BoarAIFilterView.</summary>
    public class BoarAIFilterView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter>
    {
        static BoarAIFilterView()
        {
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<int>>(BornSinceProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<int>>(InProductionSinceProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            BornSinceProperty.MinValue = 1;
            InProductionSinceProperty.MinValue = 1;
        }

        public BoarAIFilterView()
        {
            global::Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<global::Lanlavik.Porc.Core.Thirds.LookupThirdFarmAIModule, global::Lanlavik.Porc.Core.Thirds.ThirdFarmAI, global::Lanlavik.Porc.Core.Thirds.Lookups.ThirdFarmAIView, global::System.Guid, global::Lanlavik.Porc.Core.Thirds.ThirdFarmAIParams, global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Thirds.ThirdFarmAIParams>>.LookupEvents[FarmAIIdsProperty].Initialize += ThirdFarmAILookup_Initialize;
            CenterAIThirdIdsProperty.ItemsChanged += CenterAIThirdIdsProperty_ItemsChanged;
        }

        private void CenterAIThirdIdsProperty_ItemsChanged(object sender, global::Lanlavik.Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<global::System.Guid> e)
        {
            FarmAIIds.Clear();
        }

        private void ThirdFarmAILookup_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdFarmAIParams> e)
        {
            e.Params.ThirdIds = UpdatingEntity.CenterAIThirdIds;
        }

        #region Business properties

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView> BoarAIFilterViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView>();

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Guid> BreedIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Guid>("BreedIds");
        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> BreedIds
        {
            get
            {
                return GetValue<global::System.Collections.Generic.IList<global::System.Guid>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Collections.Generic.IList<global::System.Guid>>)BreedIdsProperty);
            }

            set
            {
                SetValue<global::System.Collections.Generic.IList<global::System.Guid>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Collections.Generic.IList<global::System.Guid>>)BreedIdsProperty, value);
            }
        }

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<int>> BornSinceProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<int>>("BornSince");
        /// <summary>Gets or sets the BornSince.</summary>
        /// <value>The BornSince.</value>
        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> BornSince
        {
            get
            {
                return GetValue<global::System.Nullable<int>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<int>>)BornSinceProperty);
            }

            set
            {
                SetValue<global::System.Nullable<int>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<int>>)BornSinceProperty, value);
            }
        }

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<int>> InProductionSinceProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<int>>("InProductionSince");
        /// <summary>Gets or sets the InProductionSince.</summary>
        /// <value>The InProductionSince.</value>
        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> InProductionSince
        {
            get
            {
                return GetValue<global::System.Nullable<int>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<int>>)InProductionSinceProperty);
            }

            set
            {
                SetValue<global::System.Nullable<int>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<int>>)InProductionSinceProperty, value);
            }
        }

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<bool>> IsUseProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<bool>>("IsUse");
        /// <summary>Gets or sets the IsUse.</summary>
        /// <value>The IsUse.</value>
        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<bool> IsUse
        {
            get
            {
                return GetValue<global::System.Nullable<bool>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<bool>>)IsUseProperty);
            }

            set
            {
                SetValue<global::System.Nullable<bool>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<bool>>)IsUseProperty, value);
            }
        }

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<bool>> IsImportedProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Nullable<bool>>("IsImported");
        /// <summary>Gets or sets the IsImported.</summary>
        /// <value>The IsImported.</value>
        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<bool> IsImported
        {
            get
            {
                return GetValue<global::System.Nullable<bool>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<bool>>)IsImportedProperty);
            }

            set
            {
                SetValue<global::System.Nullable<bool>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Nullable<bool>>)IsImportedProperty, value);
            }
        }

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Guid> CenterAIThirdIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Guid>("CenterAIThirdIds");
        /// <summary>Gets or sets the CenterAIThirdIds.</summary>
        /// <value>The CenterAIThirdIds.</value>
        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> CenterAIThirdIds
        {
            get
            {
                return GetValue<global::System.Collections.Generic.IList<global::System.Guid>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Collections.Generic.IList<global::System.Guid>>)CenterAIThirdIdsProperty);
            }

            set
            {
                SetValue<global::System.Collections.Generic.IList<global::System.Guid>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Collections.Generic.IList<global::System.Guid>>)CenterAIThirdIdsProperty, value);
            }
        }

        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Guid> FarmAIIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Boars.BoarAIFilter, global::Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI.BoarAIFilterView, global::System.Guid>("FarmAIIds");
        /// <summary>Gets or sets the FarmAIIds.</summary>
        /// <value>The FarmAIIds.</value>
        [Cdq.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> FarmAIIds
        {
            get
            {
                return GetValue<global::System.Collections.Generic.IList<global::System.Guid>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Collections.Generic.IList<global::System.Guid>>)FarmAIIdsProperty);
            }

            set
            {
                SetValue<global::System.Collections.Generic.IList<global::System.Guid>>((global::Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<global::System.Collections.Generic.IList<global::System.Guid>>)FarmAIIdsProperty, value);
            }
        }
        #endregion
    }
}
