using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data.PropertyDescription;

//EntitySTART
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
//EntitySTOP


namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Custom implementation of view for the root entity 'BoarLookupParams'.
    /// </summary>
    public class BoarLookupParamsView : Lanlavik.Windows.Data.EntityViewBase<BoarLookupParams>
    {
        #region Property descriptors

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BoarLookupParams, BoarLookupParamsView> BoarLookupParamsViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid> ProductionUnitIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?> ShowFarmBoarProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?> ShowBoarAIProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?> BreedIdFarmProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?> BreedIdAIProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, int?> BornSinceFarmProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, int?> BornSinceAIProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, DateTime?> InProductionAtProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, DateTime?> AvailableAtProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?> IsUseFarmProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?> IsUseAIProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?> CenterAIThirdIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?> FarmAIIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin?> BoarOriginProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookupParams, BoarLookupParamsView, DateTime?> CoveringDateProperty;

        #endregion

        /// <summary> Static constructor. </summary>
        static BoarLookupParamsView()
        {
            BoarLookupParamsViewInstance = new EntityInstanceProperty<BoarLookupParams, BoarLookupParamsView>();
            ProductionUnitIdProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid>("ProductionUnitId");
            ShowFarmBoarProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?>("ShowFarmBoar");
            ShowBoarAIProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?>("ShowBoarAI");
            BreedIdFarmProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?>("BreedIdFarm");
            BreedIdAIProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?>("BreedIdAI");
            BornSinceFarmProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, int?>("BornSinceFarm");
            BornSinceAIProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, int?>("BornSinceAI");
            InProductionAtProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, DateTime?>("InProductionAt");
            AvailableAtProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, DateTime?>("AvailableAt");
            IsUseFarmProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?>("IsUseFarm");
            IsUseAIProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, bool?>("IsUseAI");
            CenterAIThirdIdProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?>("CenterAIThirdId");
            FarmAIIdProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Guid?>("FarmAIId");
            BoarOriginProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin?>("BoarOrigin");
            CoveringDateProperty = new EntityValueProperty<BoarLookupParams, BoarLookupParamsView, DateTime?>("CoveringDate");

            BoarLookupParamsViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<BoarLookupParams, BoarLookupParamsView>>(BoarLookupParamsViewInstance_Validating);
            InProductionAtProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BoarLookupParams, BoarLookupParamsView, DateTime?>>(InProductionAtProperty_Changing);
            AvailableAtProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BoarLookupParams, BoarLookupParamsView, DateTime?>>(AvailableAtProperty_Changing);
            ShowFarmBoarProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BoarLookupParams, BoarLookupParamsView, bool?>>(ShowFarmBoarProperty_Changed);
            ShowBoarAIProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BoarLookupParams, BoarLookupParamsView, bool?>>(ShowBoarAIProperty_Changed);
            CenterAIThirdIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BoarLookupParams, BoarLookupParamsView, Guid?>>(CenterAIThirdIdProperty_Changed);
            FarmAIIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BoarLookupParams, BoarLookupParamsView, Guid?>>(FarmAIIdProperty_Changed);
            Porc.Core.Thirds.LookupThirdFarmAIModule.LookupEvents[FarmAIIdProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Thirds.ThirdFarmAIParams>>(LookupThirdFarmAI_InitializeCurrent);

            Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BoarLookupParams, BoarLookupParamsView, int?>(BornSinceFarmProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BoarLookupParams, BoarLookupParamsView, int?>(BornSinceAIProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
        }

        /// <summary> Constructor. </summary>
        public BoarLookupParamsView()
        {
        }

        /// <summary> Applies the FarmAI lookup filter of the view that opens the lookup. </summary>
        private static void LookupThirdFarmAI_InitializeCurrent(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Thirds.ThirdFarmAIParams> e)
        {
            var view = sender as BoarLookupParamsView;
            if (view != null)
                view.LookupThirdFarmAI_Initialize(sender, e);
        }

        #region Farm and AI boar filters

        private static void ShowBoarAIProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Porc.Core.Breeding.Boars.BoarLookupParams, Porc.Core.Breeding.Boars.BoarLookupParamsView, System.Nullable<System.Boolean>> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.AvailableAt = e.EntityView.CoveringDate == null ? DateTime.Today : e.EntityView.CoveringDate.Value;
            }
            else
            {
                e.EntityView.AvailableAt = null;
                e.EntityView.BreedIdAI = null;
                e.EntityView.BornSinceAI = null;
                e.EntityView.IsUseAI = false;
            }
        }

        private static void ShowFarmBoarProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Porc.Core.Breeding.Boars.BoarLookupParams, Porc.Core.Breeding.Boars.BoarLookupParamsView, System.Nullable<System.Boolean>> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.InProductionAt = e.EntityView.CoveringDate == null ? DateTime.Today : e.EntityView.CoveringDate.Value;
            }
            else
            {
                e.EntityView.InProductionAt = null;
                e.EntityView.BreedIdFarm = null;
                e.EntityView.BornSinceFarm = null;
                e.EntityView.IsUseFarm = false;
            }
        }

        private static void BoarLookupParamsViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Porc.Core.Breeding.Boars.BoarLookupParams, Porc.Core.Breeding.Boars.BoarLookupParamsView> e)
        {
            if (e.EntityView.ShowFarmBoar == true)
            {
                if (e.EntityView.InProductionAt == null)
                    e.EntityView.CheckBusinessError(() => e.EntityView.InProductionAt, BusinessErrorKindsCore.BoarAI.LookupInProductionAtMandatory, "Core.Breeding.Boars.Lookup.FilterInProductionAtMandatory");
            }
            if (e.EntityView.ShowBoarAI == true)
            {
                if (e.EntityView.AvailableAt == null)
                    e.EntityView.CheckBusinessError(() => e.EntityView.AvailableAt, BusinessErrorKindsCore.BoarAI.LookupAvailableAtMandatory, "Core.Breeding.Boars.Lookup.FilterAvailableAtMandatory");
            }
        }

        private static void AvailableAtProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Porc.Core.Breeding.Boars.BoarLookupParams, Porc.Core.Breeding.Boars.BoarLookupParamsView, System.Nullable<System.DateTime>> e)
        {
            if (e.EntityView.ShowBoarAI == true)
            {
                if (e.ProposedValue == null)
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BoarAI.LookupAvailableAtMandatory, "Core.Breeding.Boars.Lookup.FilterAvailableAtMandatory");
            }
        }

        private static void InProductionAtProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Porc.Core.Breeding.Boars.BoarLookupParams, Porc.Core.Breeding.Boars.BoarLookupParamsView, System.Nullable<System.DateTime>> e)
        {
            if (e.EntityView.ShowFarmBoar == true)
            {
                if (e.ProposedValue == null)
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BoarAI.LookupInProductionAtMandatory, "Core.Breeding.Boars.Lookup.FilterInProductionAtMandatory");
            }
        }
        #endregion

        #region Thirds lookup filters

        void LookupThirdFarmAI_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Thirds.ThirdFarmAIParams> e)
        {
            // Filter with ProductionCenter if defined
            if (!GuidHelper.IsNullOrEmpty(this.CenterAIThirdId))
            {
                e.Params.ThirdIds = new List<Guid>() { this.CenterAIThirdId.Value };
            }
        }
        #endregion

        #region Others

        private static void FarmAIIdProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Porc.Core.Breeding.Boars.BoarLookupParams, Porc.Core.Breeding.Boars.BoarLookupParamsView, System.Nullable<System.Guid>> e)
        {
            // Find CenterAI that owns current selected FarmAI and reset Center Id if necessary.
            if (e.CurrentValue.HasValue)
            {
                var result = e.EntityView.Module.InstanceFor<Porc.Core.Thirds.ThirdDataProvider>().LoadFarmAI(e.EntityView.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value, e.CurrentValue.Value);
                if (e.EntityView.CheckBusinessResult(result))
                {
                    if (result.Value != null)
                    {
                        e.EntityView.CenterAIThirdId = result.Value.ThirdId;
                    }
                }
            }
        }

        private static void CenterAIThirdIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Porc.Core.Breeding.Boars.BoarLookupParams, Porc.Core.Breeding.Boars.BoarLookupParamsView, System.Nullable<System.Guid>> e)
        {
            // FarmAI - Reset when the center is modified by user
            if (e.PropertyChangeTrigger == Windows.Data.PropertyDescription.PropertyChangeTrigger.User)
            {
                e.EntityView.FarmAIId = null;
            }
        }
        #endregion

        #region Properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return base.GetValue<Guid>(ProductionUnitIdProperty); }
            set { base.SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowFarmBoar
        {
            get { return base.GetValue<bool?>(ShowFarmBoarProperty); }
            set { base.SetValue<bool?>(ShowFarmBoarProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowBoarAI
        {
            get { return base.GetValue<bool?>(ShowBoarAIProperty); }
            set { base.SetValue<bool?>(ShowBoarAIProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedIdFarm
        {
            get { return base.GetValue<Guid?>(BreedIdFarmProperty); }
            set { base.SetValue<Guid?>(BreedIdFarmProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedIdAI
        {
            get { return base.GetValue<Guid?>(BreedIdAIProperty); }
            set { base.SetValue<Guid?>(BreedIdAIProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BornSinceFarm
        {
            get { return base.GetValue<int?>(BornSinceFarmProperty); }
            set { base.SetValue<int?>(BornSinceFarmProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BornSinceAI
        {
            get { return base.GetValue<int?>(BornSinceAIProperty); }
            set { base.SetValue<int?>(BornSinceAIProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? InProductionAt
        {
            get { return base.GetValue<DateTime?>(InProductionAtProperty); }
            set { base.SetValue<DateTime?>(InProductionAtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? AvailableAt
        {
            get { return base.GetValue<DateTime?>(AvailableAtProperty); }
            set { base.SetValue<DateTime?>(AvailableAtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUseFarm
        {
            get { return base.GetValue<bool?>(IsUseFarmProperty); }
            set { base.SetValue<bool?>(IsUseFarmProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUseAI
        {
            get { return base.GetValue<bool?>(IsUseAIProperty); }
            set { base.SetValue<bool?>(IsUseAIProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CenterAIThirdId
        {
            get { return base.GetValue<Guid?>(CenterAIThirdIdProperty); }
            set { base.SetValue<Guid?>(CenterAIThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarmAIId
        {
            get { return base.GetValue<Guid?>(FarmAIIdProperty); }
            set { base.SetValue<Guid?>(FarmAIIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin? BoarOrigin
        {
            get { return base.GetValue<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin?>(BoarOriginProperty); }
            set { base.SetValue<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin?>(BoarOriginProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringDate
        {
            get { return base.GetValue<DateTime?>(CoveringDateProperty); }
            set { base.SetValue<DateTime?>(CoveringDateProperty, value); }
        }

        #endregion
    }
}
