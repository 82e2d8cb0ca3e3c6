using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning
{
    /// <summary>
    /// Represents a view over entity <see cref="Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning.SowToWeanParams"/>.
    /// </summary>
    public class SowToWeanParamsView : EntityViewBase<SowToWeanParams>
    {
        /// <summary>
        /// Describes the entity instance property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowToWeanParams, SowToWeanParamsView> SowToWeanParamsViewInstance = new EntityInstanceProperty<SowToWeanParams, SowToWeanParamsView>();
        
        /// <summary>
        /// Describes the BatchId property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWeanParams, SowToWeanParamsView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<SowToWeanParams, SowToWeanParamsView, System.Nullable<System.Guid>>("BatchId");
        
        /// <summary>
        /// Describes the SowsGroupIds property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<SowToWeanParams, SowToWeanParamsView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<SowToWeanParams, SowToWeanParamsView, System.Guid>("SowsGroupIds");
        
        /// <summary>
        /// Describes the LactationDurationMin property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWeanParams, SowToWeanParamsView, System.Nullable<System.Int32>> LactationDurationMinProperty = new EntityValueProperty<SowToWeanParams, SowToWeanParamsView, System.Nullable<System.Int32>>("LactationDurationMin");
        
        /// <summary>
        /// Describes the DateFrom property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWeanParams, SowToWeanParamsView, System.Nullable<System.DateTime>> DateFromProperty = new EntityValueProperty<SowToWeanParams, SowToWeanParamsView, System.Nullable<System.DateTime>>("DateFrom");
        
        /// <summary>
        /// Describes the LocalizationIds property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<SowToWeanParams, SowToWeanParamsView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<SowToWeanParams, SowToWeanParamsView, System.Guid>("LocalizationIds");
        
        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }        
        /// <summary>
        /// Static construtor of <see cref="SowToWeanParamsView"/>.
        /// </summary>
        static SowToWeanParamsView()
        {
            // DEFINITION OF LOOKUP FILTER
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(LookupSowsGroup_Initialize);
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BatchResultParams>>(LookupBatchResultLookup_Initialize);

            // LookupProperties settings
            LactationDurationMinProperty.FormatText = "##0";
            LactationDurationMinProperty.InputFormatText = "##0";
            LactationDurationMinProperty.MinValue = 0;
        }        
        /// <summary>
        /// Initializes a new instance of <see cref="Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning.SowToWeanParamsView"/> view class.
        /// </summary>
        public SowToWeanParamsView() : base()
        {
        }

        /// <summary>
        /// Applies the batch lookup filter of the view that opens the lookup.
        /// </summary>
        static void LookupBatchResultLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            var view = sender as SowToWeanParamsView;
            if (view != null)
                view.LookupBatchResult_Initialize(sender, e);
        }
        
        /// <summary>
        /// Lookup filter definition.
        /// </summary>
        static void LookupSowsGroup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }        
        /// <summary>
        /// Lookup filter definition.
        /// </summary>
        void LookupBatchResult_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.Sort = true;
            e.Params.Used = true;
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }
        
        /// <summary>
        /// Gets or sets the property 'BatchId' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return GetValue(BatchIdProperty);
            }
            set
            {
                SetValue(BatchIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'SowsGroupIds' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return GetValue(SowsGroupIdsProperty);
            }
            set
            {
                SetValue(SowsGroupIdsProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'LactationDurationMin' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> LactationDurationMin
        {
            get
            {
                return GetValue(LactationDurationMinProperty);
            }
            set
            {
                SetValue(LactationDurationMinProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'DateFrom' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get
            {
                return GetValue(DateFromProperty);
            }
            set
            {
                SetValue(DateFromProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'LocalizationIds' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get
            {
                return GetValue(LocalizationIdsProperty);
            }
            set
            {
                SetValue(LocalizationIdsProperty, value);
            }
        }
    }
}
