namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputDefaultValueBreedingCovering
{

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups.Internal;

    public class DefaultValueBreedingCoveringView : EntityViewBase<DefaultValueBreedingCovering>
    {
        public NavigationContext CurrentNavigationContext { get; set; }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView> DefaultValueBreedingCoveringViewInstance = new EntityInstanceProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView>();


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.DateTime>>("CoveringDate");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>> DayMomentProperty = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>>("DayMoment");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> CoveringTypeIdProperty = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("CoveringTypeId");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("BatchId");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> BoarId1Property = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("BoarId1");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> BoarId2Property = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("BoarId2");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> BoarId3Property = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("BoarId3");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> BoarId4Property = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("BoarId4");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> BoarBreedIdProperty = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("BoarBreedId");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> ThirdIdProperty = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("ThirdId");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.Guid>>("LocalizationId");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Guid>("SowsGroupIds");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Common.DayMoment> DayMoment
        {
            get
            {
                return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>>(DayMomentProperty);
            }
            set
            {
                this.SetValue<System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>>(DayMomentProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> CoveringTypeId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BatchIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId1
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId1Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId1Property, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId2
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId2Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId2Property, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId3
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId3Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId3Property, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId4
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId4Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId4Property, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarBreedId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarBreedIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarBreedIdProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> ThirdId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(ThirdIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(ThirdIdProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty, value);
            }
        }

        static DefaultValueBreedingCoveringView()
        {
            UILookupModuleBase<LookupBoarModule, BoarLookup, BoarLookupView, System.Guid, BoarLookupParams, BoarLookupParamsView>.LookupEvents[BoarId1Property].Initialize += BoarLookup_Initialize;
            UILookupModuleBase<LookupBoarModule, BoarLookup, BoarLookupView, System.Guid, BoarLookupParams, BoarLookupParamsView>.LookupEvents[BoarId2Property].Initialize += BoarLookup_Initialize;
            UILookupModuleBase<LookupBoarModule, BoarLookup, BoarLookupView, System.Guid, BoarLookupParams, BoarLookupParamsView>.LookupEvents[BoarId3Property].Initialize += BoarLookup_Initialize;
            UILookupModuleBase<LookupBoarModule, BoarLookup, BoarLookupView, System.Guid, BoarLookupParams, BoarLookupParamsView>.LookupEvents[BoarId4Property].Initialize += BoarLookup_Initialize;
            UILookupModuleBase<LookupBatchBreedingEventModule, Batch, EntityViewBase<Batch>, System.Guid, BatchBreedingEventParams, EntityViewBase<BatchBreedingEventParams>>.LookupEvents[BatchIdProperty].Initialize += BatchLookup_Initialize;
            DefaultValueBreedingCoveringViewInstance.Validating += DefaultValueBreedingCoveringViewInstance_Validating;
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, System.Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
            ((UpdatablePropertyDescriptor<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.DateTime>>)CoveringDateProperty).Changing += CoveringDateProperty_Changing;
        }

        private static void CoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView, System.Nullable<System.DateTime>> e)
        {
            if (e.ProposedValue != null)
            {
                var result = new BusinessResult();
                var RES_Preference = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();

                if (RES_Preference.IsSuccess)
                {
                    result.Merge(RES_Preference);
                    result.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, RES_Preference.Value.CoveringDateToleranceMax, RES_Preference.Value.CoveringDateToleranceMaxWarning, null));
                }

                e.EntityView.CheckBusinessResult(result);
            }
        }

        private static void DefaultValueBreedingCoveringViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingCovering, DefaultValueBreedingCoveringView> e)
        {
            var result = new BusinessResult();
            var limit = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit;

            CoveringTypeBoarOrigin? origin = null;

            if (e.EntityView.CoveringTypeId != null)
            {
                origin =
                    e.EntityView.Module.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description)
                        .LoadCoveringType(e.EntityView.CoveringTypeId.Value).Value.BoarOrigin;
            }

            if (e.EntityView.BoarId1 != null)
            {
                var loadBoar =
                    e.EntityView.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description)
                        .LoadBoar(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.BoarId1.Value);

                result.Merge(loadBoar);

                if (result.IsSuccess)
                {
                    var boar = loadBoar.Value;

                    var check = BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, origin, boar, limit);

                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<System.Nullable<System.Guid>>(() => e.EntityView.BoarId1, check));
                }
            }

            if (e.EntityView.BoarId2 != null)
            {
                var loadBoar =
                    e.EntityView.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description)
                        .LoadBoar(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.BoarId2.Value);

                result.Merge(loadBoar);

                if (result.IsSuccess)
                {
                    var boar = loadBoar.Value;

                    var check = BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, origin, boar, limit);

                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<System.Nullable<System.Guid>>(() => e.EntityView.BoarId2, check));
                }
            }

            if (e.EntityView.BoarId3 != null)
            {
                var loadBoar =
                    e.EntityView.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description)
                        .LoadBoar(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.BoarId3.Value);

                result.Merge(loadBoar);

                if (result.IsSuccess)
                {
                    var boar = loadBoar.Value;

                    var check = BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, origin, boar, limit);

                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<System.Nullable<System.Guid>>(() => e.EntityView.BoarId3, check));
                }
            }

            if (e.EntityView.BoarId4 != null)
            {
                var loadBoar =
                    e.EntityView.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description)
                        .LoadBoar(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.BoarId4.Value);

                result.Merge(loadBoar);

                if (result.IsSuccess)
                {
                    var boar = loadBoar.Value;

                    var check = BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, origin, boar, limit);

                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<System.Nullable<System.Guid>>(() => e.EntityView.BoarId4, check));
                }
            }

            if (result.IsSuccess)
            {
                if (e.EntityView.BatchId != null)
                {
                    var eventParams = new BatchBreedingEventParams
                    {
                         Id = System.Guid.Empty,
                         Kind = BreedingEventKind.Covering,
                         Nature = BreedingEventNature.Covering,
                         BatchId = e.EntityView.BatchId.Value,
                         CoveringDate = e.EntityView.CoveringDate,
                         FarrowingDate = null,
                         WeaningDate = null,
                         PreviousBatchId = null
                    };

                    var list = new List<BatchBreedingEventParams> { eventParams };

                    var checkBatch = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).CheckBatches(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), list);

                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<System.Nullable<System.Guid>>(() => e.EntityView.BatchId, checkBatch));
                }
            }

            e.EntityView.CheckBusinessResult(result);
        }

        private static void BoarLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Boars.BoarLookupParams> e)
        {
            // The lookup is raised with the view it is bound to as sender.
            var view = sender as DefaultValueBreedingCoveringView;
            if (view == null)
                return;
            CoveringTypeBoarOrigin? type = null;

            if (view.CoveringTypeId != null)
            {
                var result = view.Module.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(view.CoveringTypeId.Value);

                if (result.IsSuccess && result.Value != null)
                {
                    type = result.Value.BoarOrigin;
                }
            }

            LookupBoarModule.InitializeFilterParam(view.CurrentNavigationContext.ProductionUnitId.Value, e.Params, type, view.CoveringDate);

        }

        private static void SowsGroupIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        private static void BatchLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchBreedingEventParams> e)
        {
            // The lookup is raised with the view it is bound to as sender.
            var view = sender as DefaultValueBreedingCoveringView;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
            e.Params.Kind = BreedingEventKind.Covering;
            e.Params.BatchId = view.BatchId;
            e.Params.CoveringDate = view.CoveringDate;
            e.Params.FarrowingDate = null;
            e.Params.WeaningDate = null;
            e.Params.PreviousBatchId = null;
        }
    }
}
