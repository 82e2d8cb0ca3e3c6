using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Common.Localizations.InputLocalization
{
    public class LocalizationView : EntityViewBase<Localization>
    {
        #region View static properties

        #region IsExpandedProperty
        public static readonly ViewValueProperty<LocalizationView, bool> IsExpandedProperty =
            new ViewValueProperty<LocalizationView, bool>("IsExpanded");
        #endregion

        #region Selected
        public static readonly ViewValueProperty<LocalizationView, bool?> SelectedProperty =
            new ViewValueProperty<LocalizationView, bool?>("Selected", false);
        #endregion

        #region GrandParentId
        public static readonly ViewValueProperty<LocalizationView, Guid> GrandParentIdProperty =
            new ViewValueProperty<LocalizationView, Guid>("GrandParentId", ViewPropertyOptions.ExcludeFromInput);
        #endregion

        #endregion

        #region Entity static properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Localization, LocalizationView> LocalizationViewInstance =
            new EntityInstanceProperty<Localization, LocalizationView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, Guid> IdProperty =
            new EntityValueProperty<Localization, LocalizationView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, Guid> ProductionUnitIdProperty =
            new EntityValueProperty<Localization, LocalizationView, Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, Guid?> ParentIdProperty =
            new EntityValueProperty<Localization, LocalizationView, Guid?>("ParentId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, string> CodeProperty =
            new EntityValueProperty<Localization, LocalizationView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, string> NameProperty =
            new EntityValueProperty<Localization, LocalizationView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, StageType> StageTypeProperty =
            new EntityValueProperty<Localization, LocalizationView, StageType>("StageType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, SubStageType> SubStageTypeProperty =
            new EntityValueProperty<Localization, LocalizationView, SubStageType>("SubStageType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, StageType> GrowFinishStageTypeProperty =
            new EntityValueProperty<Localization, LocalizationView, StageType>("GrowFinishStageType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, BuildingLocationType> BuildingLocationTypeProperty =
            new EntityValueProperty<Localization, LocalizationView, BuildingLocationType>("BuildingLocationType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, decimal?> SurfaceProperty =
            new EntityValueProperty<Localization, LocalizationView, decimal?>("Surface");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, int?> PlaceNumberProperty =
            new EntityValueProperty<Localization, LocalizationView, int?>("PlaceNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, bool?> VisibleProperty =
            new EntityValueProperty<Localization, LocalizationView, bool?>("Visible");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, bool?> IsUsedProperty =
            new EntityValueProperty<Localization, LocalizationView, bool?>("IsUsed");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Localization, LocalizationView, bool?> IsDeletableProperty =
            new EntityValueProperty<Localization, LocalizationView, bool?>("IsDeletable");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Localization, LocalizationView, Localization, LocalizationView> ChildsProperty =
            new EntityListProperty<Localization, LocalizationView, Localization, LocalizationView>("Childs");

        #endregion

        #region Static initialization

        static LocalizationView()
        {
            LocalizationViewInstance.Initialized += LocalizationViewInstance_Initialized;
            CodeProperty.Changing += CodeProperty_Changing;
            NameProperty.Changing += NameProperty_Changing;
            SubStageTypeProperty.Changed += SubStageTypeProperty_Changed;
            LocalizationViewInstance.Validating += LocalizationViewInstance_Validating;
            // The lookups are raised with the view they are bound to as sender.
            LookupSubStageTypeModule.LookupEvents[SubStageTypeProperty].Initialize += LookupSubStageTypeInitialize;
            LookupLocalizationModule.LookupEvents[GrandParentIdProperty].Initialize += LookupGrandParentInitialize;
            LookupLocalizationModule.LookupEvents[ParentIdProperty].Initialize += LookupParentInitialize;

            GrandParentIdProperty.Changed += GrandParentIdProperty_Changed;
            ParentIdProperty.Changed += ParentIdProperty_Changed;

            POValuePropertyDescriptorHelper.SetInputProperty<Localization, LocalizationView, string>(CodeProperty, POPropertyType.Code);
            POValuePropertyDescriptorHelper.SetInputProperty<Localization, LocalizationView, string>(NameProperty, POPropertyType.Name);
            POValuePropertyDescriptorHelper.SetInputProperty<Localization, LocalizationView, int?>(PlaceNumberProperty, POPropertyType.PositiveFiveDigitsIntegerValue);

            SurfaceProperty.FormatText = "#######.00";
            SurfaceProperty.InputFormatText = "######0.00";
            SurfaceProperty.FixedInteger = true;
            SurfaceProperty.FixedDecimal = true;
            SurfaceProperty.FilterChar = "-";
            SurfaceProperty.FilterCharMode = FilterCharMode.Exclude;
            SurfaceProperty.MinValue = 0;
        }

        #region LocalizationViewInstance_Initialized
        private static void LocalizationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Localization, LocalizationView> e)
        {
            if (e.EntityView.ParentId.HasValue &&
                e.EntityView.Module != null)
            {
                BusinessResult<Localization> businessResult = e.EntityView.Module.InstanceFor<LocalizationDataProvider>
                    (LocalizationDataProvider.Description)
                    .LoadLocalization(e.EntityView.ParentId.Value);

                e.EntityView.CheckBusinessResult(businessResult);
                if (businessResult.IsSuccess &&
                    businessResult.Value != null)
                {
                    e.EntityView.GrandParentId = businessResult.Value.ParentId ?? Guid.Empty;
                }
            }
        }
        #endregion

        #endregion

        #region Validation methods

        #region LocalizationViewInstance_Validating
        private static void LocalizationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Localization, LocalizationView> e)
        {
            List<Localization> childs = null;
            if (e.EntityView.BuildingLocationType == BuildingLocationType.Barn ||
                e.EntityView.BuildingLocationType == BuildingLocationType.Room)
            {
                if (e.EntityView.PlaceNumber != null ||
                    e.EntityView.Surface != null)
                {
                    var br = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(e.EntityView.Id, true);
                    e.BusinessResult.Merge(br);
                    if (br.IsSuccess)
                    {
                        childs = br.Value;
                    }
                }
            }

            if (e.BusinessResult.IsSuccess)
            {
                e.BusinessResult.Merge(LocalizationRule.ValidateLocalization(e.EntityView.UpdatingEntity, childs, SurfaceProperty.FormatText));
            }

            e.Handled = !e.BusinessResult.IsSuccess;
        }
        #endregion

        #region CodeProperty_Changing
        private static void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Localization, LocalizationView, string> e)
        {
            if (!String.IsNullOrEmpty(e.ProposedValue))
            {
                switch (e.EntityView.BuildingLocationType)
                {
                    case BuildingLocationType.Barn:
                        BusinessResult<List<Localization>> businessResult = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                            .LoadLocalizations(e.EntityView.ProductionUnitId, BuildingLocationType.Barn);
                        e.EntityView.CheckBusinessResult(businessResult);

                        if (businessResult.IsSuccess && !businessResult.Value.IsNullOrEmpty() && businessResult.Value.Exists(l => !GuidHelper.IsEqual(l.Id, e.EntityView.Id) && l.Code == e.ProposedValue))
                        {
                            e.EntityView.CheckBusinessError(() => e.EntityView.Code,
                                BusinessErrorKindsCore.Localization.CodeAlreadyUsed,
                                "Core.Common.Localizations.Messages.BarnCodeAlreadyExists", e.ProposedValue);
                        }
                        break;
                    case BuildingLocationType.Room:
                        Guid parentId = e.EntityView.ParentId ?? Guid.Empty;
                        var businessResultChilds = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(parentId, false);
                        e.EntityView.CheckBusinessResult(businessResultChilds);
                        if (businessResultChilds.IsSuccess && !businessResultChilds.Value.IsNullOrEmpty() && businessResultChilds.Value.Exists(l => !GuidHelper.IsEqual(l.Id, e.EntityView.Id) && l.Code == e.ProposedValue))
                        {
                            e.EntityView.CheckBusinessError(() => e.EntityView.Code,
                                BusinessErrorKindsCore.Localization.CodeAlreadyUsed,
                                "Core.Common.Localizations.Messages.RoomCodeAlreadyExists", e.ProposedValue);
                        }
                        break;
                    case BuildingLocationType.Pen:
                        Guid barnId = e.EntityView.ParentId ?? Guid.Empty;
                        var businessResultChilds2 = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(barnId, false);
                        e.EntityView.CheckBusinessResult(businessResultChilds2);
                        if (businessResultChilds2.IsSuccess && !businessResultChilds2.Value.IsNullOrEmpty() && businessResultChilds2.Value.Exists(l => !GuidHelper.IsEqual(l.Id, e.EntityView.Id) && l.Code == e.ProposedValue))
                        {
                            e.EntityView.CheckBusinessError(() => e.EntityView.Code,
                                BusinessErrorKindsCore.Localization.CodeAlreadyUsed,
                                "Core.Common.Localizations.Messages.PenCodeAlreadyExists", e.ProposedValue);
                        }
                        break;
                }
            }
        }

        private static void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Localization, LocalizationView, string> e)
        {
            if (!String.IsNullOrEmpty(e.ProposedValue))
            {
                switch (e.EntityView.BuildingLocationType)
                {
                    case BuildingLocationType.Barn:
                        BusinessResult<List<Localization>> businessResult = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                            .LoadLocalizations(e.EntityView.ProductionUnitId, BuildingLocationType.Barn);
                        e.EntityView.CheckBusinessResult(businessResult);

                        if (businessResult.IsSuccess && !businessResult.Value.IsNullOrEmpty() && businessResult.Value.Exists(l => !GuidHelper.IsEqual(l.Id, e.EntityView.Id) && POStringHelper.AreEqual(l.Name, e.ProposedValue)))
                        {
                            e.EntityView.CheckBusinessError(() => e.EntityView.Name,
                                BusinessErrorKindsCore.Localization.NameAlreadyUsed,
                                "Core.Common.Localizations.Messages.BarnNameAlreadyExists", e.ProposedValue);
                        }
                        break;
                    case BuildingLocationType.Room:
                        Guid parentId = e.EntityView.ParentId ?? Guid.Empty;
                        var businessResultChilds = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(parentId, false);
                        e.EntityView.CheckBusinessResult(businessResultChilds);
                        if (businessResultChilds.IsSuccess && !businessResultChilds.Value.IsNullOrEmpty() && businessResultChilds.Value.Exists(l => !GuidHelper.IsEqual(l.Id, e.EntityView.Id) && POStringHelper.AreEqual(l.Name, e.ProposedValue)))
                        {
                            e.EntityView.CheckBusinessError(() => e.EntityView.Name,
                                BusinessErrorKindsCore.Localization.NameAlreadyUsed,
                                "Core.Common.Localizations.Messages.RoomNameAlreadyExists", e.ProposedValue);
                        }
                        break;
                    case BuildingLocationType.Pen:
                        Guid barnId = e.EntityView.ParentId ?? Guid.Empty;
                        var businessResultChilds2 = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(barnId, false);
                        e.EntityView.CheckBusinessResult(businessResultChilds2);
                        if (businessResultChilds2.IsSuccess && !businessResultChilds2.Value.IsNullOrEmpty() && businessResultChilds2.Value.Exists(l => !GuidHelper.IsEqual(l.Id, e.EntityView.Id) && POStringHelper.AreEqual(l.Name, e.ProposedValue)))
                        {
                            e.EntityView.CheckBusinessError(() => e.EntityView.Name,
                                BusinessErrorKindsCore.Localization.NameAlreadyUsed,
                                "Core.Common.Localizations.Messages.PenNameAlreadyExists", e.ProposedValue);
                        }
                        break;
                }
            }
        }
        #endregion

        #region SubStageTypeProperty_Changed
        private static void SubStageTypeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Localization, LocalizationView, SubStageType> e)
        {
            if (e.CurrentValue != e.OldValue &&
                e.EntityView.BuildingLocationType == BuildingLocationType.Barn)
            {
                bool apply;
                if (e.OldValue != SubStageType.None)
                {
                    apply = LocalizationRule.GetGeneralSubStageType(e.CurrentValue) != LocalizationRule.GetGeneralSubStageType(e.OldValue);
                }
                else
                {
                    apply = true;
                }

                if (apply)
                {
                    BusinessResult<Localization> businessResult = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadSubStageType(e.EntityView.ProductionUnitId, LocalizationRule.GetGeneralSubStageType(e.CurrentValue));
                    e.EntityView.CheckBusinessResult(businessResult);

                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        e.EntityView.ParentId = businessResult.Value.Id;
                        e.EntityView.StageType = businessResult.Value.StageType;
                        e.EntityView.GrowFinishStageType = businessResult.Value.GrowFinishStageType;
                    }
                }
            }
        }

        public BusinessResult<List<Localization>> SetDescendanteSubStageType()
        {
            BusinessResult<List<Localization>> branchChilds = new BusinessResult<List<Localization>>();
            branchChilds.Value = new List<Localization>();

            if (!GuidHelper.IsNullOrEmpty(Id) &&
                !LocalizationRule.IsGeneralSubStageType(SubStageType) &&
                (BuildingLocationType == BuildingLocationType.Barn ||
                 BuildingLocationType == BuildingLocationType.Room))
            {
                BusinessResult<Localization> currentResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(Id);
                branchChilds.Merge(currentResult);
                if (currentResult.IsSuccess &&
                    currentResult.Value != null &&
                    currentResult.Value.SubStageType != SubStageType)
                {
                    BusinessResult<List<Localization>> childsResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(Id, true);
                    branchChilds.Merge(childsResult);
                    if (childsResult.IsSuccess && !childsResult.Value.IsNullOrEmpty())
                    {
                        if (DialogBox.Confirm(BuildingLocationType == BuildingLocationType.Barn ? "Core.Common.Localizations.Messages.UpdateBarnSubStageTypeConfirm" : "Core.Common.Localizations.Messages.UpdateRoomSubStageTypeConfirm", SubStageTypeName) == System.Windows.MessageBoxResult.OK)
                        {
                            foreach (Localization l in childsResult.Value)
                            {
                                if (l.SubStageType != SubStageType)
                                {
                                    l.SubStageType = SubStageType;
                                    branchChilds.Value.Add(l);
                                    if (l.BuildingLocationType == BuildingLocationType.Room &&
                                        !l.Childs.IsNullOrEmpty())
                                    {
                                        foreach (Localization c in l.Childs)
                                        {
                                            if (c.SubStageType != l.SubStageType)
                                            {
                                                c.SubStageType = l.SubStageType;
                                                branchChilds.Value.Add(c);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            string message = BuildingLocationType == BuildingLocationType.Barn ? "Core.Common.Localizations.Messages.BarnSubStageTypeDifferentThanRoomsAndPens" : "Core.Common.Localizations.Messages.RoomSubStageTypeDifferentThanPens";
                            branchChilds.AddError(() => SubStageType, BusinessErrorKindsCore.Localization.SubStageTypeDifferentThanChilds, message);
                        }
                    }
                }
            }

            return branchChilds;
        }

        public BusinessResult<List<Localization>> SetAncestryPlaceNumber()
        {
            BusinessResult<List<Localization>> ancestry = new BusinessResult<List<Localization>>();
            ancestry.Value = new List<Localization>();

            if (PlaceNumber != null &&
                (BuildingLocationType == BuildingLocationType.Room ||
                 BuildingLocationType == BuildingLocationType.Pen))
            {
                bool currentIsUpdated = true;

                if (!GuidHelper.IsNullOrEmpty(Id))
                {
                    BusinessResult<Localization> currentResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(Id);
                    ancestry.Merge(currentResult);
                    currentIsUpdated = currentResult.IsSuccess &&
                                       currentResult.Value != null &&
                                       currentResult.Value.PlaceNumber != PlaceNumber;
                }

                if (currentIsUpdated)
                {
                    bool ancestryUpdated = false;
                    BusinessResult<Localization> parentResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(ParentId ?? Guid.Empty);
                    ancestry.Merge(parentResult);
                    if (parentResult.IsSuccess && parentResult.Value != null &&
                        parentResult.Value.PlaceNumber != null)
                    {
                        BusinessResult<List<Localization>> childsResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(parentResult.Value.Id, true);
                        ancestry.Merge(childsResult);
                        if (childsResult.IsSuccess)
                        {
                            int parentSumPlaceNumberChilds = LocalizationRule.GetSumPlaceNumberChilds(childsResult.Value, Id);
                            if (parentResult.Value.PlaceNumber.Value < (parentSumPlaceNumberChilds + PlaceNumber.Value))
                            {
                                ancestryUpdated = true;
                                if (DialogBox.Confirm(BuildingLocationType == BuildingLocationType.Room ? "Core.Common.Localizations.Messages.UpdateBarnPlaceNumberConfirm" : "Core.Common.Localizations.Messages.UpdateBarnOrRoomPlaceNumberConfirm") == System.Windows.MessageBoxResult.OK)
                                {
                                    parentResult.Value.PlaceNumber = (parentSumPlaceNumberChilds + PlaceNumber.Value);
                                    ancestry.Value.Add(parentResult.Value);
                                }
                                else
                                {
                                    string message = BuildingLocationType == BuildingLocationType.Room ? "Core.Common.Localizations.Messages.RoomPlaceNumberHigherThanBarn" : "Core.Common.Localizations.Messages.PenPlaceNumberHigherThanBarnOrRoom";
                                    ancestry.AddError(() => PlaceNumber, BusinessErrorKindsCore.Localization.PlaceNumberHigherThanParent, message, parentResult.Value.PlaceNumber.Value - parentSumPlaceNumberChilds);
                                }
                            }
                        }
                    }

                    if (BuildingLocationType == BuildingLocationType.Pen &&
                        parentResult.Value != null &&
                        (parentResult.Value.PlaceNumber == null || ancestryUpdated))
                    {
                        BusinessResult<Localization> greatParentResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(parentResult.Value.ParentId ?? Guid.Empty);
                        ancestry.Merge(greatParentResult);
                        if (greatParentResult.IsSuccess && greatParentResult.Value != null &&
                            greatParentResult.Value.PlaceNumber != null)
                        {
                            BusinessResult<List<Localization>> childsResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(greatParentResult.Value.Id, true);
                            ancestry.Merge(childsResult);
                            if (childsResult.IsSuccess)
                            {
                                Guid parentId = ancestryUpdated ? parentResult.Value.Id : Id;
                                int currentPlaceNumberValue = ancestryUpdated ? parentResult.Value.PlaceNumber.Value : PlaceNumber.Value;
                                int greatparentSumPlaceNumberChilds = LocalizationRule.GetSumPlaceNumberChilds(childsResult.Value, parentId);
                                if (greatParentResult.Value.PlaceNumber.Value < (greatparentSumPlaceNumberChilds + currentPlaceNumberValue))
                                {
                                    if (ancestryUpdated || (DialogBox.Confirm("Core.Common.Localizations.Messages.UpdateBarnOrRoomPlaceNumberConfirm") ==
                                                            System.Windows.MessageBoxResult.OK))
                                    {
                                        greatParentResult.Value.PlaceNumber =
                                            (greatparentSumPlaceNumberChilds + currentPlaceNumberValue);
                                        ancestry.Value.Add(greatParentResult.Value);
                                    }
                                    else
                                    {
                                        string message = "Core.Common.Localizations.Messages.PenPlaceNumberHigherThanBarnOrRoom";
                                        ancestry.AddError(() => PlaceNumber, BusinessErrorKindsCore.Localization.PlaceNumberHigherThanParent, message, (greatParentResult.Value.PlaceNumber.Value - greatparentSumPlaceNumberChilds));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ancestry;
        }

        public BusinessResult<List<Localization>> SetAncestrySurface()
        {
            BusinessResult<List<Localization>> ancestry = new BusinessResult<List<Localization>>();
            ancestry.Value = new List<Localization>();

            if (Surface != null &&
                (BuildingLocationType == BuildingLocationType.Room ||
                 BuildingLocationType == BuildingLocationType.Pen))
            {
                bool currentIsUpdated = true;

                if (!GuidHelper.IsNullOrEmpty(Id))
                {
                    BusinessResult<Localization> currentResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(Id);
                    ancestry.Merge(currentResult);
                    currentIsUpdated = currentResult.IsSuccess &&
                                       currentResult.Value != null &&
                                       currentResult.Value.Surface != Surface;
                }

                if (currentIsUpdated)
                {
                    bool ancestryUpdated = false;
                    BusinessResult<Localization> parentResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(ParentId ?? Guid.Empty);
                    ancestry.Merge(parentResult);
                    if (parentResult.IsSuccess && parentResult.Value != null &&
                        parentResult.Value.Surface != null)
                    {
                        BusinessResult<List<Localization>> childsResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(parentResult.Value.Id, true);
                        ancestry.Merge(childsResult);
                        if (childsResult.IsSuccess)
                        {
                            decimal parentSumSurfaceChilds = LocalizationRule.GetSumSurfaceChilds(childsResult.Value, Id);
                            if (parentResult.Value.Surface.Value < (parentSumSurfaceChilds + Surface.Value))
                            {
                                ancestryUpdated = true;
                                if (DialogBox.Confirm(BuildingLocationType == BuildingLocationType.Room ? "Core.Common.Localizations.Messages.UpdateBarnSurfaceConfirm" : "Core.Common.Localizations.Messages.UpdateBarnOrRoomSurfaceConfirm") == System.Windows.MessageBoxResult.OK)
                                {
                                    parentResult.Value.Surface = (parentSumSurfaceChilds + Surface.Value);
                                    ancestry.Value.Add(parentResult.Value);
                                }
                                else
                                {
                                    string message = BuildingLocationType == BuildingLocationType.Room ? "Core.Common.Localizations.Messages.RoomSurfaceHigherThanBarn" : "Core.Common.Localizations.Messages.PenSurfaceHigherThanBarnOrRoom";
                                    ancestry.AddError(() => Surface, BusinessErrorKindsCore.Localization.SurfaceHigherThanParent, message, String.Format(CultureInfo.CurrentCulture, "{0:" + SurfaceProperty.FormatText + "}", parentResult.Value.Surface.Value - parentSumSurfaceChilds));
                                }
                            }
                        }
                    }

                    if (BuildingLocationType == BuildingLocationType.Pen &&
                        parentResult.Value != null &&
                        (parentResult.Value.Surface == null || ancestryUpdated))
                    {
                        BusinessResult<Localization> greatParentResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(parentResult.Value.ParentId ?? Guid.Empty);
                        ancestry.Merge(greatParentResult);
                        if (greatParentResult.IsSuccess && greatParentResult.Value != null &&
                            greatParentResult.Value.Surface != null)
                        {
                            BusinessResult<List<Localization>> childsResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(greatParentResult.Value.Id, true);
                            ancestry.Merge(childsResult);
                            if (childsResult.IsSuccess)
                            {
                                Guid parentId = ancestryUpdated ? parentResult.Value.Id : Id;
                                decimal currentSurfaceValue = ancestryUpdated ? parentResult.Value.Surface.Value : Surface.Value;
                                decimal greatparentSumSurfaceChilds = LocalizationRule.GetSumSurfaceChilds(childsResult.Value, parentId);
                                if (greatParentResult.Value.Surface.Value < (greatparentSumSurfaceChilds + currentSurfaceValue))
                                {
                                    if (ancestryUpdated || (DialogBox.Confirm("Core.Common.Localizations.Messages.UpdateBarnOrRoomSurfaceConfirm") ==
                                                            System.Windows.MessageBoxResult.OK))
                                    {
                                        greatParentResult.Value.Surface = (greatparentSumSurfaceChilds + currentSurfaceValue);
                                        ancestry.Value.Add(greatParentResult.Value);
                                    }
                                    else
                                    {
                                        string message = "Core.Common.Localizations.Messages.PenSurfaceHigherThanBarnOrRoom";
                                        ancestry.AddError(() => Surface, BusinessErrorKindsCore.Localization.SurfaceHigherThanParent, message, String.Format(CultureInfo.CurrentCulture, "{0:" + SurfaceProperty.FormatText + "}", greatParentResult.Value.Surface.Value - greatparentSumSurfaceChilds));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ancestry;
        }

        #endregion

        #endregion


        #region Constructors

        public LocalizationView()
        {
        }
        #endregion

        public bool IsExpanded
        {
            get { return GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public bool? Selected
        {
            get { return GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        public Guid GrandParentId
        {
            get { return GetValue(GrandParentIdProperty); }
            set { SetValue(GrandParentIdProperty, value); }
        }

        private static void GrandParentIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Localization, LocalizationView, Guid> e)
        {
            e.EntityView.ParentId = null;
        }


        private static void ParentIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Localization, LocalizationView, Guid?> e)
        {
            if (e.CurrentValue != null)
            {
                var businessResult = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                    .LoadLocalization(e.CurrentValue.Value
                    );
                e.EntityView.CheckBusinessResult(businessResult);
                if (businessResult.IsSuccess && businessResult.Value != null)
                {
                    if (LocalizationRule.GetGeneralSubStageType(e.EntityView.SubStageType) !=
                        LocalizationRule.GetGeneralSubStageType(businessResult.Value.SubStageType))
                    {
                        e.EntityView.StageType = businessResult.Value.StageType;
                        e.EntityView.GrowFinishStageType = businessResult.Value.GrowFinishStageType;
                    }
                    e.EntityView.SubStageType = businessResult.Value.SubStageType;
                }
            }
        }

        private static void LookupGrandParentInitialize(object sender, InitializeLookupModuleEventArgs<LocalizationParams> e)
        {
            var view = sender as LocalizationView;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.ProductionUnitId;

            Guid? grandParentId = null;
            if (view.ParentId != null)
            {
                BusinessResult<Localization> businessResult = view.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                    .LoadLocalization(view.ParentId.Value);
                view.CheckBusinessResult(businessResult);

                if (businessResult.IsSuccess && businessResult.Value != null)
                {
                    grandParentId = businessResult.Value.ParentId;
                }
            } else
            {
                grandParentId = view.GrandParentId;
            }

            if (grandParentId != null)
            {
                BusinessResult<Localization> businessResult = view.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                    .LoadLocalization(grandParentId.Value);
                view.CheckBusinessResult(businessResult);

                if (businessResult.IsSuccess && businessResult.Value != null)
                {
                    e.Params.ParentId = businessResult.Value.ParentId ?? Guid.Empty;
                }
            }
        }

        private static void LookupParentInitialize(object sender, InitializeLookupModuleEventArgs<LocalizationParams> e)
        {
            var view = sender as LocalizationView;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.ProductionUnitId;

            if (view.ParentId != null)
            {
                BusinessResult<Localization> businessResult = view.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                    .LoadLocalization(view.ParentId.Value);
                view.CheckBusinessResult(businessResult);

                if (businessResult.IsSuccess && businessResult.Value != null)
                {
                    e.Params.ParentId = businessResult.Value.ParentId ?? Guid.Empty;
                    return;
                }
            }
            else
            {
                e.Params.ParentId = view.GrandParentId;
            }
        }

        public string LookupName
        {
            get
            {
                if (IsSubStageType)
                {
                    if (LocalizationRule.IsGeneralSubStageType(SubStageType))
                    {
                        return SubStageTypeName;
                    }
                    return String.Format(CultureInfo.CurrentCulture, "       {0}", SubStageTypeName);
                }
                return Code;
            }
        }

        private static void LookupSubStageTypeInitialize(object sender, InitializeLookupModuleEventArgs<SubStageTypeParams> e)
        {
            var view = sender as LocalizationView;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.ProductionUnitId;
            if (view.ParentId != null)
            {
                if (view.BuildingLocationType > BuildingLocationType.Barn ||
                    !GuidHelper.IsNullOrEmpty(view.Id))
                {
                    BusinessResult<Localization> businessResult = view.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                        .LoadLocalization(view.ParentId.Value);
                    view.CheckBusinessResult(businessResult);

                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        e.Params.SubStageType = businessResult.Value.SubStageType;
                        return;
                    }
                }
            }
            else
            {
                e.Params.SubStageType = view.SubStageType;
            }
        }

        public bool IsSubStageType
        {
            get { return BuildingLocationType == BuildingLocationType.SubStage; }
        }

        public bool IsBuildingLocation
        {
            get { return BuildingLocationType >= BuildingLocationType.Barn; }
        }

        [DependOn("SubStageType")]
        public string SubStageTypeName
        {
            get
            {
                if(IsSubStageType)
                {
                    if (!String.IsNullOrEmpty(Name))
                    {
                        return Name;
                    }
                    else
                    {
                        return EnumHelper.GetResourceString<SubStageType>(SubStageType);
                    }
                }
                else
                {
                    BusinessResult<Localization> businessResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                        .LoadSubStageType(ProductionUnitId, SubStageType);
                    Module.CheckBusinessResult(businessResult);

                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        if (!String.IsNullOrEmpty(businessResult.Value.Name))
                        {
                            return businessResult.Value.Name;
                        }
                        else
                        {
                            return EnumHelper.GetResourceString<SubStageType>(SubStageType);
                        }
                    }
                }
                return String.Empty;
            }
        }

        public int TreeViewCodeWidth
        {
            get
            {
                switch (BuildingLocationType)
                {
                    case BuildingLocationType.Pen:
                        return 70;
                    case BuildingLocationType.Room:
                        return 90;
                    case BuildingLocationType.Barn:
                        return 110;
                }
                return 200;
            }
        }

        [DependOn("Surface")]
        public string FormatedSurface
        {
            get
            {
                return String.Format(CultureInfo.CurrentCulture, "{0:" + SurfaceProperty.FormatText + "}", Surface);
            }
        }

        public string ParentInputText
        {
            get
            {
                switch (BuildingLocationType)
                {
                    case BuildingLocationType.Room:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationForm.Barn");
                    case BuildingLocationType.Pen:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationForm.Room");
                }
                return String.Empty;
            }
        }

        public string CodeInputText
        {
            get
            {
                switch (BuildingLocationType)
                {
                    case BuildingLocationType.Barn:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationControl.BarnCode");
                    case BuildingLocationType.Room:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationControl.RoomCode");
                    case BuildingLocationType.Pen:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationControl.PenCode");
                }
                return String.Empty;
            }
        }

        public string NameInputText
        {
            get
            {
                switch (BuildingLocationType)
                {
                    case BuildingLocationType.Barn:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationControl.BarnName");
                    case BuildingLocationType.Room:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationControl.RoomName");
                    case BuildingLocationType.Pen:
                        return ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationControl.PenName");
                }
                return String.Empty;
            }
        }

        [DependOn("ParentId")]
        [DependOn("SubStageType")]
        public Rights.RightType SubStageTypeTreeViewRightType
        {
            get
            {
                if (BuildingLocationType == BuildingLocationType.Pen)
                {
                    if (ParentId.HasValue)
                    {
                        BusinessResult<Localization> businessResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                            .LoadLocalization(ParentId.Value);
                        CheckBusinessResult(businessResult);

                        if (businessResult.IsSuccess && businessResult.Value != null)
                        {
                            if (businessResult.Value.SubStageType != SubStageType)
                            {
                                return Rights.RightType.Full;
                            }
                            return Rights.RightType.Deny;
                        }
                    }
                }
                else
                {
                    return Rights.RightType.Full;
                }
                return Rights.RightType.Read;
            }
        }

        [DependOn("ParentId")]
        public Rights.RightType SubStageTypeInputRightType
        {
            get
            {
                if (ParentId.HasValue)
                {
                    BusinessResult<Localization> businessResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                        .LoadLocalization(ParentId.Value);
                    CheckBusinessResult(businessResult);

                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        if (LocalizationRule.IsGeneralSubStageType(businessResult.Value.SubStageType))
                        {
                            return Rights.RightType.Full;
                        }
                        return Rights.RightType.Read;
                    }
                }
                return Rights.RightType.Read;
            }
        }

        public Rights.RightType GrandParentInputRightType
        {
            get
            {
                if (BuildingLocationType == BuildingLocationType.Pen)
                {
                    return Rights.RightType.Full;
                }
                return Rights.RightType.Deny;
            }
        }

        public Rights.RightType ParentInputRightType
        {
            get
            {
                if (BuildingLocationType == BuildingLocationType.Room ||
                    BuildingLocationType == BuildingLocationType.Pen)
                {
                    return Rights.RightType.Full;
                }
                return Rights.RightType.Deny;
            }
        }

        #region Entity properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ParentId
        {
            get { return GetValue(ParentIdProperty); }
            set { SetValue(ParentIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public StageType StageType
        {
            get { return GetValue(StageTypeProperty); }
            set { SetValue(StageTypeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SubStageType SubStageType
        {
            get { return GetValue(SubStageTypeProperty); }
            set { SetValue(SubStageTypeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public StageType GrowFinishStageType
        {
            get { return GetValue(GrowFinishStageTypeProperty); }
            set { SetValue(GrowFinishStageTypeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BuildingLocationType BuildingLocationType
        {
            get { return GetValue(BuildingLocationTypeProperty); }
            set { SetValue(BuildingLocationTypeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Surface
        {
            get { return GetValue(SurfaceProperty); }
            set { SetValue(SurfaceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PlaceNumber
        {
            get { return GetValue(PlaceNumberProperty); }
            set { SetValue(PlaceNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Visible
        {
            get { return GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsed
        {
            get { return GetValue(IsUsedProperty); }
            set { SetValue(IsUsedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsDeletable
        {
            get { return GetValue(IsDeletableProperty); }
            set { SetValue(IsDeletableProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<LocalizationView> Childs
        {
            get { return GetValue(ChildsProperty); }
        }

        #endregion
    }
}
