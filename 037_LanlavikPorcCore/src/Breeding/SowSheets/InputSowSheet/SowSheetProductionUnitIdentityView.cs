using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Sow identity.
    /// </summary>
    public class SowSheetProductionUnitIdentityView : EntityViewBase<SowSheetProductionUnitIdentity>
    {
        #region Properties

        #region Begin not managed properties

        /// <summary>
        /// Entry Property
        /// </summary>
        public static readonly ViewBase<SowSheetProductionUnitIdentity>.EntityReferenceProperty<SowSheetProductionUnitIdentityView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>> EntryProperty =
            new ViewBase<SowSheetProductionUnitIdentity>.EntityReferenceProperty<SowSheetProductionUnitIdentityView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>>(
                "Entry");
        #endregion
        #region Begin generated code

        /// <summary>
        /// SowSheetProductionUnitIdentityViewInstance instance events
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView> SowSheetProductionUnitIdentityViewInstance = new EntityInstanceProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView>();

        /// <summary>
        /// ProductionUnitId Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, System.Guid>("ProductionUnitId");

        /// <summary>
        /// RegisterNo Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string> RegisterNoProperty = new EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string>("RegisterNo");

        /// <summary>
        /// EarTagNo Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string> EarTagNoProperty = new EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string>("EarTagNo");

        /// <summary>
        /// LocalizationId Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, System.Guid?> LocalizationIdProperty = new EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, System.Guid?>("LocalizationId");

        /// <summary>
        /// HasConfirmRegisterNoUpdate Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, bool?> HasConfirmRegisterNoUpdateProperty = new EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, bool?>("HasConfirmRegisterNoUpdate");

        /// <summary>
        /// HasConfirmEarTagNoUpdate Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, bool?> HasConfirmEarTagNoUpdateProperty = new EntityValueProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, bool?>("HasConfirmEarTagNoUpdate");

        /// <summary>
        /// SowsGroupIds Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// Output Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, SowSheetBreedingOutput, SowSheetBreedingOutputView> OutputProperty = new EntityReferenceProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, SowSheetBreedingOutput, SowSheetBreedingOutputView>("Output");

        /// <summary>
        /// TransferOutput Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView> TransferOutputProperty = new EntityReferenceProperty<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView>("TransferOutput");
        #endregion
        #endregion
        static SowSheetProductionUnitIdentityView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(RegisterNoProperty, POPropertyType.RegisterNo);
            POValuePropertyDescriptorHelper.SetInputProperty(EarTagNoProperty, POPropertyType.EarTagNo);
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, System.Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>.LookupEvents[SowsGroupIdsProperty].Initialize += LookupSowsGroupModule_Initialize;
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, System.Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>.LookupEvents[LocalizationIdProperty].Initialize += LookupHierarchicalLocalizationModule_Initialize;
        }

        public SowSheetProductionUnitIdentityView()
        {
        }

        static void LookupHierarchicalLocalizationModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the identity view it is bound to as sender.
            var view = sender as SowSheetProductionUnitIdentityView;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.ProductionUnit };
        }

        static void LookupSowsGroupModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        #region Public Properties

        /// <summary>
        /// Entry Property
        /// </summary>
        public IViewBase Entry
        {
            get { return GetValue(EntryProperty); }
        }

        #region Computed Properties

        /// <summary>
        /// Group(s) label
        /// </summary>
        [DependOn("SowsGroupIds.Count")]
        [DependOn("Output.EventDate")]
        [DependOn("TransferOutput.EventDate")]
        public String GroupsLabel
        {
            get
            {
                var result = String.Empty;
                if (!Output.EventDate.HasValue && !TransferOutput.EventDate.HasValue)
                {
                    foreach (var sowsGroupId in SowsGroupIds)
                    {
                        var sowsGroup = Module.InstanceFor<SowsGroupDataProvider>().LoadSowsGroup(ProductionUnitId, sowsGroupId);
                        if (sowsGroup.IsSuccess)
                        {
                            result += sowsGroup.Value.Code + ";";
                        }
                    }

                    if (!result.IsEmpty())
                    {
                        result = result.Substring(0, result.Length - 1);
                    }
                }
                return result;
            }
        }
        
        /// <summary>
        /// BrushHeader1 color property (top)
        /// </summary>
        [DependOn("Output.EventDate")]
        [DependOn("TransferOutput.EventDate")]
        public string ColorBrushHeader1
        {
            get { return (Output.EventDate.HasValue || TransferOutput.EventDate.HasValue) ? "#FFC4C4C4" : "#A4BEE3"; }
        }

        /// <summary>
        /// BrushHeader2 color property (Bottom)
        /// </summary>
        [DependOn("Output.EventDate")]
        [DependOn("TransferOutput.EventDate")]
        public string ColorBrushHeader2
        {
            get { return (Output.EventDate.HasValue || TransferOutput.EventDate.HasValue) ? "#FFA1A1A1" : "#5B83B6"; }
        }

        /// <summary>
        /// Localization label
        /// </summary>
        [DependOn("LocalizationId")]
        public string LocalizationLabel
        {
            get
            {
                var result = string.Empty;

                if (LocalizationId.HasValue)
                {
                    var code = Module.InstanceFor<LocalizationDataProvider>().GetFullPathCode(LocalizationId.Value, 15);

                    if (code.IsSuccess)
                    {
                        result = code.Value;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Localization right
        /// </summary>
        public RightType LocalizationRightType
        {
            get
            {
                var preference = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId);

                var outputDateIsNotEmpty = (Output != null && Output.EventDate.HasValue) || (TransferOutput != null && TransferOutput.EventDate.HasValue);

                if (LocalizationId.IsNullOrEmpty())
                {
                    return !preference.IsInputLocalization ? RightType.Hidden : (!outputDateIsNotEmpty ? RightType.Required : RightType.Gettable);
                }

                return !outputDateIsNotEmpty ? RightType.Required : RightType.Gettable;
            }
        }
        #endregion Computed Properties
        #region Begin generated code

        /// <summary>
        /// ProductionUnitId Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return GetValue(ProductionUnitIdProperty);
            }
            set
            {
                SetValue(ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        /// RegisterNo Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
        {
            get
            {
                return GetValue(RegisterNoProperty);
            }
            set
            {
                SetValue(RegisterNoProperty, value);
            }
        }

        /// <summary>
        /// EarTagNo Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
        {
            get
            {
                return GetValue(EarTagNoProperty);
            }
            set
            {
                SetValue(EarTagNoProperty, value);
            }
        }

        /// <summary>
        /// LocalizationId Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid? LocalizationId
        {
            get
            {
                return GetValue(LocalizationIdProperty);
            }
            set
            {
                SetValue(LocalizationIdProperty, value);
            }
        }

        /// <summary>
        /// HasConfirmRegisterNoUpdate Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Boolean? HasConfirmRegisterNoUpdate
        {
            get
            {
                return GetValue(HasConfirmRegisterNoUpdateProperty);
            }
            set
            {
                SetValue(HasConfirmRegisterNoUpdateProperty, value);
            }
        }

        /// <summary>
        /// HasConfirmEarTagNoUpdate Primitive Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Boolean? HasConfirmEarTagNoUpdate
        {
            get
            {
                return GetValue(HasConfirmEarTagNoUpdateProperty);
            }
            set
            {
                SetValue(HasConfirmEarTagNoUpdateProperty, value);
            }
        }

        /// <summary>
        /// SowsGroupIds Primitive List Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> SowsGroupIds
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
        /// Output Entity Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowSheetBreedingOutputView Output
        {
            get
            {
                return GetValue(OutputProperty);
            }
            
        }

        /// <summary>
        /// TransferOutput Entity Property
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowSheetBreedingTransferOutputView TransferOutput
        {
            get
            {
                return GetValue(TransferOutputProperty);
            }
            
        }

        #endregion
        #endregion
    }
}
