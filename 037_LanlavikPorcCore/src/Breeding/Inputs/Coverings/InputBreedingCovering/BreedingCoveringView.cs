using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Localization = Lanlavik.Porc.Core.Common.Localizations.Localization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering
{
    /// <summary>
    /// Manage view-related concepts for <see cref="BreedingCovering">BreedingCovering</see> entity.
    /// </summary>
    /// <remarks><para> BreedingCovering view is used to display and edit <see cref="BreedingCovering">BreedingCovering</see> entity.
    /// It inherits from <see cref="EntityViewBase{BreedingCovering}"/> for standard behaviors.</para></remarks>
    public class BreedingCoveringView : EntityViewBase<BreedingCovering>
    {

        #region # Standard definitions

        #region # Properties definitions

        /// <summary>
        /// Used by entity view infrastructure for field <see cref="OldBatchId"/> - Do not use this property directly in application code. Use this field only with <see cref="OldBatchId"/> and <see cref="BreedingCoveringView.IsOldBatchIdUpdating"/>
        /// </summary>
        public static readonly ViewValueProperty<BreedingCoveringView, Guid?> OldBatchIdProperty = new ViewValueProperty<BreedingCoveringView, Guid?>("OldBatchId");
        /// <summary>
        /// Used by entity view infrastructure for entity instance - Do not use this property directly in application code. Use property <see cref="BreedingCoveringView.BreedingCoveringViewInstance"/> to get the entity view instance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView> BreedingCoveringViewInstance = new EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView>();
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="Id"/> - Do not use this property directly in application code. Use this field only with <see cref="Id"/> and <see cref="BreedingCoveringView.IsIdUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid> IdProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid>("Id");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="SowId"/> - Do not use this property directly in application code. Use this field only with <see cref="SowId"/> and <see cref="BreedingCoveringView.IsSowIdUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid> SowIdProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid>("SowId");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="BatchId"/> - Do not use this property directly in application code. Use this field only with <see cref="BatchId"/> and <see cref="BreedingCoveringView.IsBatchIdUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> BatchIdProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("BatchId");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="CoveringDate"/> - Do not use this property directly in application code. Use this field only with <see cref="CoveringDate"/> and <see cref="BreedingCoveringView.IsCoveringDateUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.DateTime?> CoveringDateProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.DateTime?>("CoveringDate");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="CoveringTypeId"/> - Do not use this property directly in application code. Use this field only with <see cref="CoveringTypeId"/> and <see cref="BreedingCoveringView.IsCoveringTypeIdUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> CoveringTypeIdProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("CoveringTypeId");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="BoarId1"/> - Do not use this property directly in application code. Use this field only with <see cref="BoarId1"/> and <see cref="BreedingCoveringView.IsBoarId1Updating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> BoarId1Property = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("BoarId1");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="BoarId2"/> - Do not use this property directly in application code. Use this field only with <see cref="BoarId2"/> and <see cref="BreedingCoveringView.IsBoarId2Updating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> BoarId2Property = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("BoarId2");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="BoarId3"/> - Do not use this property directly in application code. Use this field only with <see cref="BoarId3"/> and <see cref="BreedingCoveringView.IsBoarId3Updating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> BoarId3Property = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("BoarId3");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="BoarId4"/> - Do not use this property directly in application code. Use this field only with <see cref="BoarId4"/> and <see cref="BreedingCoveringView.IsBoarId4Updating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> BoarId4Property = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("BoarId4");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="ThirdId"/> - Do not use this property directly in application code. Use this field only with <see cref="ThirdId"/> and <see cref="BreedingCoveringView.IsThirdIdUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> ThirdIdProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("ThirdId");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="Parity"/> - Do not use this property directly in application code. Use this field only with <see cref="Parity"/> and <see cref="BreedingCoveringView.IsParityUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Int32?> ParityProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Int32?>("Parity");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="DayMoment"/> - Do not use this property directly in application code. Use this field only with <see cref="DayMoment"/> and <see cref="BreedingCoveringView.IsDayMomentUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::Lanlavik.Porc.Core.Common.DayMoment?> DayMomentProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::Lanlavik.Porc.Core.Common.DayMoment?>("DayMoment");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="LocalizationId"/> - Do not use this property directly in application code. Use this field only with <see cref="LocalizationId"/> and <see cref="BreedingCoveringView.IsLocalizationIdUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> LocalizationIdProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("LocalizationId");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="IsReal"/> - Do not use this property directly in application code. Use this field only with <see cref="IsReal"/> and <see cref="BreedingCoveringView.IsIsRealUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Boolean?> IsRealProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Boolean?>("IsReal");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="SowsGroupIds"/> - Do not use this property directly in application code. Use this field only with <see cref="SowsGroupIds"/> and <see cref="BreedingCoveringView.IsSowsGroupIdsUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid>("SowsGroupIds");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="RemarkValues"/> - Do not use this property directly in application code. Use this field only with <see cref="RemarkValues"/> and <see cref="BreedingCoveringView.IsRemarkValuesUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValues, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValues, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");
        /// <summary>
        /// Used by entity view infrastructure for field <see cref="BoarBreedId"/> - Do not use this property directly in application code. Use this field only with <see cref="BoarBreedId"/> and <see cref="BreedingCoveringView.IsBoarBreedIdUpdating"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> BoarBreedIdProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?>("BoarBreedId");
        #endregion

        #region # Views definitions
        #endregion

        #region # Method and event dispatcher

        #region # Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BreedingCoveringView"/>.
        /// </summary>
        /// <remarks><p>
        /// Do not use this constructor directly in your code to create a new instance of <see cref="BreedingCoveringView"/>.
        /// Alternatives are:
        /// </p>
        /// <list type="bullet">
        /// <item><description>
        /// In XAML: use DataContext attribute to create a new view.
        /// </description></item>
        /// <item><description>
        /// In the code behind: use <see cref="Module"/>.CreateEntityView() method to create a new view instance.
        /// </description></item>
        /// <item><description>
        /// In some specific case, you can also use <see cref="Module"/>.ObjectProvider.CreateInstance() method.
        /// </description></item>
        /// </list>
        /// </remarks>
        public BreedingCoveringView()
        {
            LookupThirdModule.LookupEvents[ThirdIdProperty].Initialize += ThirdLookup_Initialize;
            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += BatchLookup_Initialize;
            LookupBoarModule.LookupEvents[BoarId1Property].Initialize += BoarLookup_Initialize;
            LookupBoarModule.LookupEvents[BoarId2Property].Initialize += BoarLookup_Initialize;
            LookupBoarModule.LookupEvents[BoarId3Property].Initialize += BoarLookup_Initialize;
            LookupBoarModule.LookupEvents[BoarId4Property].Initialize += BoarLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdProperty].Initialize += InputLocalizationLookup_Initialize;
            BreedingCoveringViewInstance.Validating += BreedingCoveringViewInstance_Validating;
            BreedingCoveringViewInstance.Initialized += BreedingCoveringViewInstance_Initialized;
        }
        #endregion

        #region # Default event handlers

        static BreedingCoveringView()
        {
            BreedingCoveringViewInstance.SetDefaultValues += BreedingCoveringViewInstance_SetDefaultValues;
            BreedingCoveringViewInstance.Edit += BreedingCoveringViewInstance_Edit;
            LookupCoveringTypeModule.LookupEvents[CoveringTypeIdProperty].Initialize += CoveringTypeLookup_Initialize;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
            LookupBreedModule.LookupEvents[BoarBreedIdProperty].Initialize += BoarBreedLookup_Initialize;
            CoveringDateProperty.Changing += CoveringDateProperty_Changing;
            SowIdProperty.Changing += SowIdProperty_Changing;
            SowIdProperty.Changed += SowIdProperty_Changed;
            BoarId1Property.Changed += BoarIdProperty_Changed;
            BoarId2Property.Changed += BoarIdProperty_Changed;
            BoarId3Property.Changed += BoarIdProperty_Changed;
            BoarId4Property.Changed += BoarIdProperty_Changed;
        }

        private static void BoarIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, global::System.Guid?> e)
        {
            if (e.EntityView.BoarId1 != null || e.EntityView.BoarId2 != null || e.EntityView.BoarId3 != null || e.EntityView.BoarId4 != null)
                e.EntityView.BoarBreedId = null;
        }

        private static void BoarBreedLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }

        private static void BreedingCoveringViewInstance_Edit(object sender, EntityInstancePropertyBaseEventArgs<BreedingCovering, BreedingCoveringView> e)
        {
            e.EntityView.IsReal = true;
        }

        #endregion

        #endregion

        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        /// <summary>
        /// Gets a transient flag indicating whether the entity is read only according to 
        /// current module or current states.
        /// </summary>
        /// <value>
        /// <b>True</b> when the entity shouldn't be updated (in usual cases); otherwise, <b>false</b>.
        /// </value>
        /// <remarks>
        /// If an entity has no property defined as updatable in the current module/state, the result
        /// will be <b>true</b>. This flag also takes into account the states position in the module defintion.
        /// <br/>
        /// The result of this flag can be directly binded to the <see cref="System.Windows.Controls.Control.IsReadOnly"/>
        /// properties of controls.
        /// </remarks>
        public override bool IsReadOnly
        {
            get
            {
                var isReadOnly = base.IsReadOnly;
                if (!isReadOnly && Module != null)
                {
                    // Si l'entité est en cours d'ajout /de modif en PreLoadState (abondance de covering) alors non readonly 
                    if (Module.States.IsActive(InputBreedingCoveringModule.PreLoadState) || IsAdding || IsAdded || IsModifying || IsModified)
                        isReadOnly = false;
                    else
                    {
                        if (Sow != null)
                        {
                            if (!Sow.OutputDate.HasValue && GuidHelper.IsEqual(Sow.LastEventId, base.Entity.Id))
                                return Sow.LastEventNature != BreedingEventNature.Covering;
                            return true;
                        }
                        else return false;
                    }
                }
                return isReadOnly;
            }
            set { base.IsReadOnly = value; }
        }

        /// <summary>
        /// Gets CellForeground
        /// </summary>
        [DependOn("IsReal")]
        public Brush CellForeground
        {
            get
            { 
                if (!IsReal.Value)
                    return Application.Current.Resources["FontColor27"] as Brush;
                return Brushes.Black;
            }
        }

        /// <summary>
        /// Retourne le type de droit de la propriété RegisterNo en fonction du contexte de l'ajout
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public RightType RegisterNoRightType
        {
            get
            {
                if(IsAdding || IsAdded)
                {
                    return RightType.NormalAccess;
                }
                return RightType.ReadAccess;
            }
        }

        /// <summary>
        /// Détermine le droit d'accès du champ lot
        /// </summary>
        /// <returns>le type de droit</returns>
        [DependOn("CoveringDate")]
        public RightType BatchRightType
        {
            get { return RightTypeHelper.ReadOnlyToRightType(!this.CoveringDate.HasValue); }
        }

        /// <summary>
        /// Gets the sow of the covering.
        /// </summary>
        /// <value>The sow, or null when no sow is selected.</value>
        [DependOn("SowId")]
        public CoveringSow Sow
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(SowId)) return null;
                return Module.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSow(CurrentNavigationContext.ProductionUnitId.Value, SowId);
            }
        }

        /// <summary>
        /// Gets a value with the <see cref="BreedingCovering"/> localization.
        /// </summary>
        [DependOn("LocalizationId")]
        public Localization Localization
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(LocalizationId))
                    return null;

                BusinessResult<Localization> businessResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(LocalizationId.Value);
                if (businessResult.IsSuccess)
                    return businessResult.Value;
                else return null;
            }
        }

        /// <summary>
        /// Récupère le SowId en cours utilisable dans l'entité (la sélection de la lookup remplit le RegisterNo)
        /// </summary>
        [DependOn("SowId")]
        public string RegisterNoForSort
        {
            get
            {
                return GuidHelper.IsNullOrEmpty(SowId) ? null : BreederRule.RegisterNoForSort(Sow.RegisterNo);
            }
        }

        /// <summary>
        /// Lookup for <see cref="BreedingCovering.BatchId"/>
        /// </summary>
        private void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            e.Params.Id = this.Id;
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
            e.Params.Kind = BreedingEventKind.Covering;
            e.Params.BatchId = this.BatchId;
            e.Params.CoveringDate = this.CoveringDate;
            e.Params.FarrowingDate = null;
            e.Params.WeaningDate = null;
            e.Params.PreviousBatchId = null;
        }

        /// <summary>
        /// Lookup for <see cref="BreedingCoveringView.BoarId1"/>/<see cref="BreedingCoveringView.BoarId2"/>/<see cref="BreedingCoveringView.BoarId3"/>/<see cref="BreedingCoveringView.BoarId4"/>.
        /// </summary> 
        /// <param name="sender">The sender.</param> 
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs{BoarLookupParams}" /> instance containing the event data.</param>
        private void BoarLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarLookupParams> e)
        {
            CoveringTypeBoarOrigin? boarOrigin = null;
            if (CoveringTypeId != null)
            {
                BusinessResult<CoveringType> businessResult = Module.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType((Guid)CoveringTypeId);
                if (businessResult.IsSuccess && businessResult.Value != null)
                    boarOrigin = businessResult.Value.BoarOrigin;
            }
            LookupBoarModule.InitializeFilterParam(CurrentNavigationContext.ProductionUnitId.Value, e.Params, boarOrigin, CoveringDate);
        }

        /// <summary>
        /// Lookup for <see cref="BreedingCoveringView.LocalizationId"/>.
        /// </summary>
        private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Gestation };
        }

        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.CustomCarrier);
            e.Params.ThirdTypes.Add(ThirdType.Breeder);
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        private static void CoveringTypeLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CoveringTypeParam> e)
        {
            e.Params.OnlyVisible = true;
        }

        private static void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        /// <summary>
        /// Obtient le jour de CoveringDate.
        /// </summary>
        [DependOn("CoveringDate")]
        public DayOfWeek? CoveringDay
        {
            get
            {
                if (CoveringDate != null)
                {
                    return CoveringDate.Value.DayOfWeek;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets or sets old batch id to compare to the updating batch id
        /// </summary>
        public Guid? OldBatchId
        {
            get { return GetValue(OldBatchIdProperty); }
            set { SetValue(OldBatchIdProperty, value); }
        }     

        private DateTime? _coveringDateInitFake; //Pour la phantomisation du Init
        
        /// <summary>
        /// Gets/Sets la valeur de CoveringDateInit lorsque le Getter est activé sinon None (le CoveringDateInit est vide au 1er Init)
        /// </summary> 
        public DateTime? CoveringDateInitFake
        {
            get
            {
               return _coveringDateInitFake == null ? CoveringDateInit : _coveringDateInitFake;  
            }
            set { _coveringDateInitFake = value; }
        }

        /// <summary>
        /// Pré-remplissage de la date de saillie à partir de la date de mise bas, et des différents seuils paramétrés sur le site.
        /// </summary>
        [DependOn("SowId")]
        public DateTime? CoveringDateInit
        {
            get
            {
                if (Sow != null)
                {
                    PreferenceLimit limitPreference = BreedingPreferenceContext.DefaultContext.PreferenceLimit;
                    PreferenceAverageValue averagePreference = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value);
                    return SowRule.InitCoveringDate(Sow.BirthDate.Value, Sow.EntryDate, Sow.EntryNature, Sow.LastEventLastParityKind, Sow.LastEventLastParityDate, limitPreference, averagePreference, false);
                }
                return null;
            }
        }

        #region # Propriétés d'état


        /// <summary>
        /// gets la visibilité de la propriété LastEvent 
        /// <para>Visible uniquement en add</para>
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public bool IsLastEventVisible
        {
            get { return (IsAdding || IsAdded); }
        }


        /// <summary >
        /// Obtient le label temporaire du dernier évènement de type Mise bas (Save et/on Non modifiable).
        /// </summary >
        [DependOn("SowId")]
        public string LastEvent
        {
            get
            {
                if (Sow == null)
                {
                    return string.Empty;
                }
                return SowRule.GetLastEventLabel(Sow.EntryParity, Sow.ExistCovering, Sow.EntryDate, Sow.LastEventLastParityKind, Sow.LastEventLastParityNature, Sow.LastEventLastParityDate, Sow.LastEventLastParityParity, Sow.OutputDate);
            }
        }
        #endregion


        #region # Property value changed handler


        private void BreedingCoveringViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView> e)
        {
            OldBatchId = BatchId;
        }

        private static void BreedingCoveringViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.IsReal = true;
        }

        private static void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, Guid> e)
        {
            e.EntityView.ClearBusinessResult();

            // Récupération des paramètres généraux
            PreferenceLimit preferenceSite = BreedingPreferenceContext.DefaultContext.PreferenceLimit;

            if (GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                return;
            }
            BusinessResult businessResult = new BusinessResult();
            CoveringSow sow = e.EntityView.Module.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSow(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.ProposedValue);
            int newParity = SowRule.CalculateNewParity(
                    sow.EntryParity,
                    sow.LastEventLastParityKind,
                    sow.LastEventLastParityNature,
                    sow.LastEventLastParityDate,
                    sow.LastEventLastParityParity,
                    BreedingEventKind.Covering,
                    sow.LastCoveringDate,
                    preferenceSite.CoveringAbortionNewParityIntervalMin.GetValueOrDefault());

            businessResult.Merge(SowRule.CheckParityMax(newParity, preferenceSite.CyclesMaxNumber.GetValueOrDefault()));

            businessResult.Merge(BreedingCoveringRule.CheckCoveringParityMax(sow.LastParityCoveringCount, preferenceSite));
            if (businessResult.IsSuccess)
                businessResult.Merge(BreedingCoveringRule.CheckInPigSow(sow.LastEventLastParityDate, sow.LastEventLastParityKind, sow.LastEventLastParityNature, sow.LastCoveringDate));
            e.EntityView.CheckBusinessResult(businessResult);
        }

        private static void SowIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, Guid> e)
        {
            // Récupération des paramètres généraux
            PreferenceLimit preferenceSite = BreedingPreferenceContext.DefaultContext.PreferenceLimit;

            if (GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                return;
            }

            e.EntityView.Parity = SowRule.CalculateNewParity(
                    e.EntityView.Sow.EntryParity,
                    e.EntityView.Sow.LastEventLastParityKind,
                    e.EntityView.Sow.LastEventLastParityNature,
                    e.EntityView.Sow.LastEventLastParityDate,
                    e.EntityView.Sow.LastEventLastParityParity,
                    BreedingEventKind.Covering,
                    e.EntityView.Sow.LastCoveringDate,
                    preferenceSite.CoveringAbortionNewParityIntervalMin.GetValueOrDefault());
        }

        private static void CoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView, DateTime?> e)
        {
            var businessResult = new BusinessResult();
            var preferenceSite = BreedingPreferenceContext.DefaultContext.PreferenceLimit;
            if (e.ProposedValue.HasValue)
            {
                //checkage à l'évènement
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.SowId))//s'il n'est pas null on peut check le borith du {}
                {
                    businessResult.Merge(SowRule.CheckAgeAtEvent(e.EntityView.Sow.BirthDate.Value, e.EntityView.Parity, e.ProposedValue.Value, BreedingEventKind.Covering, preferenceSite));

                    //checkIntervalMax
                    businessResult.Merge(BreedingCoveringRule.CheckIntervalMaxEvtCovering(e.ProposedValue.Value, (e.EntityView.IsAdding || e.EntityView.IsAdded) ? (DateTime?)e.EntityView.Sow.LastEventDate : (DateTime?)e.EntityView.Sow.NextToLastEventDate, preferenceSite));

                    //checkIntervalMin Max
                    businessResult.Merge(BreedingCoveringRule.CheckIntervalMinMaxCovering(e.ProposedValue.Value, e.EntityView.Parity.Value, (e.EntityView.IsAdding || e.EntityView.IsAdded) ? e.EntityView.Sow.LastCoveringDate : e.EntityView.Sow.PreviousCoveringDate, (e.EntityView.IsAdding || e.EntityView.IsAdded) ? e.EntityView.Sow.LastCoveringParity : e.EntityView.Sow.PreviousCoveringParity, preferenceSite));

                    if (businessResult.AllViolations(BusinessErrorKindsCore.IntervalMaxCovering) == null)
                    {
                        //checkIntervalMax Warning si pas de Erreur
                        businessResult.Merge(BreedingCoveringRule.CheckIntervalMaxWarningCovering(e.ProposedValue.Value, e.EntityView.Parity.Value, (e.EntityView.IsAdding || e.EntityView.IsAdded) ? e.EntityView.Sow.LastCoveringDate : e.EntityView.Sow.PreviousCoveringDate, (e.EntityView.IsAdding || e.EntityView.IsAdded) ? e.EntityView.Sow.LastCoveringParity : e.EntityView.Sow.PreviousCoveringParity, preferenceSite));
                    }
                }

                //checkCurrentDate
                var preferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                businessResult.Merge(preferenceSpecification);

                if (businessResult.IsSuccess)
                {
                    BusinessResult localBusinessResult = CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecification.Value.CoveringDateToleranceMax, preferenceSpecification.Value.CoveringDateToleranceMaxWarning);
                    businessResult.Merge(localBusinessResult);
                }
            }

            e.EntityView.CheckBusinessResult(businessResult);
        }

        private void BreedingCoveringViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, global::Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.BreedingCoveringView> e)
        {

            if (!e.EntityView.Module.States.IsActive(InputBreedingCoveringModule.PreLoadState))
            {
                var businessResult = new BusinessResult();
                PreferenceLimit preferenceSite = BreedingPreferenceContext.DefaultContext.PreferenceLimit;
                businessResult = BreedingCoveringRule.CheckCovering(e.EntityView.UpdatingEntity, e.EntityView.Parity.Value, Sow, preferenceSite, e.EntityView.IsAdding || e.EntityView.IsAdded);

                CoveringTypeBoarOrigin? boarOrigin = e.EntityView.CoveringTypeId == null ? default(CoveringTypeBoarOrigin?) : e.EntityView.Module.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType((Guid)e.EntityView.CoveringTypeId).Value.BoarOrigin;

                if (e.EntityView.BoarId1 != null)
                {
                    BusinessResult<BoarLookup> iBoarBusinessResult = Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, (Guid)e.EntityView.BoarId1);
                    businessResult.Merge(iBoarBusinessResult);

                    if (businessResult.IsSuccess)
                        businessResult.Merge(
                            POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.BoarId1,
                            BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, boarOrigin, iBoarBusinessResult.Value, preferenceSite)));
                }

                if (e.EntityView.BoarId2 != null)
                {
                    BusinessResult<BoarLookup> iBoarBusinessResult = Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, (Guid)e.EntityView.BoarId2);
                    businessResult.Merge(iBoarBusinessResult);
                    if (businessResult.IsSuccess)
                        businessResult.Merge(
                            POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.BoarId2,
                            BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, boarOrigin, iBoarBusinessResult.Value, preferenceSite)));
                }

                if (e.EntityView.BoarId3 != null)
                {
                    BusinessResult<BoarLookup> iBoarBusinessResult = Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, (Guid)e.EntityView.BoarId3);
                    businessResult.Merge(iBoarBusinessResult);
                    if (businessResult.IsSuccess)
                        businessResult.Merge(
                            POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.BoarId3,
                            BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, boarOrigin, iBoarBusinessResult.Value, preferenceSite)));
                }

                if (e.EntityView.BoarId4 != null)
                {
                    BusinessResult<BoarLookup> iBoarBusinessResult = Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, (Guid)e.EntityView.BoarId4);
                    businessResult.Merge(iBoarBusinessResult);
                    if (businessResult.IsSuccess)
                        businessResult.Merge(
                            POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.BoarId4,
                            BreedingCoveringRule.CheckBoar(e.EntityView.CoveringDate, boarOrigin, iBoarBusinessResult.Value, preferenceSite)));
                }

                if (businessResult.IsSuccess)
                {
                    var batchParams = new BatchBreedingEventParams
                    {
                        Id = e.EntityView.Id,
                        Kind = BreedingEventKind.Covering,
                        Nature = BreedingEventNature.Covering,
                        BatchId = e.EntityView.BatchId,
                        CoveringDate = e.EntityView.CoveringDate,
                        FarrowingDate = null,
                        WeaningDate = null,
                        PreviousBatchId = null
                    };

                    var batchParamsList = new List<BatchBreedingEventParams> {batchParams};
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.BatchId,
                        e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).
                                                 CheckBatches(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), batchParamsList)));

                }
                e.EntityView.CheckBusinessResult(businessResult);
            }
        }

        #endregion

        #region # Properties for attributes

        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.Id"/>. This is an entity key field.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="IdProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.SowId"/>. This is an entity key field.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="SowIdProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid SowId
        {
            get { return GetValue(SowIdProperty); }
            set { SetValue(SowIdProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.BatchId"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="BatchIdProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BatchId
        {
            get { return GetValue(BatchIdProperty); }
            set { SetValue(BatchIdProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.CoveringDate"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="CoveringDateProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> CoveringDate
        {
            get { return GetValue(CoveringDateProperty); }
            set { SetValue(CoveringDateProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.CoveringTypeId"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="CoveringTypeIdProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> CoveringTypeId
        {
            get { return GetValue(CoveringTypeIdProperty); }
            set { SetValue(CoveringTypeIdProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.BoarId1"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="BoarId1Property" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BoarId1
        {
            get { return GetValue(BoarId1Property); }
            set { SetValue(BoarId1Property, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.BoarId2"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="BoarId2Property" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BoarId2
        {
            get { return GetValue(BoarId2Property); }
            set { SetValue(BoarId2Property, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.BoarId3"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="BoarId3Property" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BoarId3
        {
            get { return GetValue(BoarId3Property); }
            set { SetValue(BoarId3Property, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.BoarId4"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="BoarId4Property" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BoarId4
        {
            get { return GetValue(BoarId4Property); }
            set { SetValue(BoarId4Property, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.ThirdId"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="ThirdIdProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> ThirdId
        {
            get { return GetValue(ThirdIdProperty); }
            set { SetValue(ThirdIdProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.Parity"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="ParityProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Int32> Parity
        {
            get { return GetValue(ParityProperty); }
            set { SetValue(ParityProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.DayMoment"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="DayMomentProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment> DayMoment
        {
            get { return GetValue(DayMomentProperty); }
            set { SetValue(DayMomentProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.LocalizationId"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="LocalizationIdProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> LocalizationId
        {
            get { return GetValue(LocalizationIdProperty); }
            set { SetValue(LocalizationIdProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.IsReal"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="IsRealProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Boolean> IsReal
        {
            get { return GetValue(IsRealProperty); }
            set { SetValue(IsRealProperty, value); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.SowsGroupIds"/>.
        /// Se référer à la documentation de la propriété de l'entité associée pour plus d'information sur les objets listes primitives.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="SowsGroupIdsProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }
        /// <summary>
        /// Gets a reference to an entity view of type <see cref="BreedingCovering.RemarkValues "/>.
        /// </summary>
        /// <value>
        /// Instance of <see cref="RemarkValuesView"/> contained into field <see cref="RemarkValuesProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
        {
            get { return GetValue(RemarkValuesProperty); }
        }
        /// <summary>
        /// Gets or sets the value contained in property <see cref="BreedingCovering.BoarBreedId"/>.
        /// </summary>
        /// <value>
        /// Value contained by <see cref="BoarBreedIdProperty" />.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BoarBreedId
        {
            get { return GetValue(BoarBreedIdProperty); }
            set { SetValue(BoarBreedIdProperty, value); }
        }
        #endregion

        #endregion
    }
}
