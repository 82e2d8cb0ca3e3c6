using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
 using System.CodeDom.Compiler;using Lanlavik.Windows.Controls;using System.Linq.Expressions; 
// Auto-generated code
namespace Lanlavik.Porc.Core.Common.Localizations.InputPenGenerator
{
    public class UIPenGeneratorView : EntityViewBase<UIPenGenerator>
    {
        #region Constructors/Destructors

        /// <summary>
        /// Create an instance of UIPenGeneratorView.
        /// </summary>
        public UIPenGeneratorView()
        {
            //init dependon properties
            BarnIdProperty.Changed += BarnIdProperty_Changed;
            RoomIdProperty.Changed += RoomIdProperty_Changed;

            //init lookups events
            LookupLocalizationModule.LookupEvents[BarnIdProperty].Initialize += LookupBarnInitialize;
            LookupLocalizationModule.LookupEvents[RoomIdProperty].Initialize += LookupRoomInitialize;
            LookupSubStageTypeModule.LookupEvents[SubStageTypeProperty].Initialize += LookupSubStageTypeInitialize;
        }

        #endregion Constructors/Destructors

        #region Dependon Properties

        /// <summary>
        /// Gets the right type computed by SubStageType depending on RoomId.
        /// </summary>
        [DependOn("RoomId")]
        public RightType SubStageTypeInputRightType
        {
            get
            {
                if (this.RoomId != null)
                {
                    var localization = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.RoomId.Value);
                    CheckBusinessResult(localization);

                    if (localization.IsSuccess && localization.Value != null)
                    {
                        return LocalizationRule.IsGeneralSubStageType(localization.Value.SubStageType) ? RightType.ReadOnly : RightType.Enable;
                    }
                }

                return RightType.Enable;
            }
        }

        [DependOn("FirstPenCode")]
        [DependOn("PenNumber")]
        public string LastPenCode
        {
            get
            {
                return LocalizationRule.GenerateLastPenCode(this.FirstPenCode, this.PenNumber.GetValueOrDefault());
            }
        }

        #endregion Dependon Properties

        #region Events

        /// <summary>
        /// Method to set the value of RoomId depending on BarnId property change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs&lt;UIPenGenerator,UIPenGeneratorView,Guid&gt;"/> instance containing the event data.</param>
        private void BarnIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIPenGenerator, UIPenGeneratorView, Guid> e)
        {
            if (e.EntityView != this) return;
            this.RoomId = null;
        }

        /// <summary>
        /// Method to set the value of SubStageType for general SubStageType depending on RoomId.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs&lt;UIPenGenerator,UIPenGeneratorView,Nullable&lt;Guid&gt;&gt;"/> instance containing the event data.</param>
        private void RoomIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIPenGenerator, UIPenGeneratorView, Guid?> e)
        {
            if (e.EntityView != this) return;
            if (e.CurrentValue.HasValue)
            {
                var localization = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.CurrentValue.Value);
                CheckBusinessResult(localization);

                if (localization.IsSuccess && localization.Value != null)
                {
                    this.SubStageType = localization.Value.SubStageType;
                }
            }
        }

        #endregion Events

        #region Lookup Methods

        /// <summary>
        /// Handles the Initialize event of the LookupBarn control.
        /// </summary>
        private void LookupBarnInitialize(object sender, InitializeLookupModuleEventArgs<LocalizationParams> e)
        {
            var localization = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.BarnId);
            CheckBusinessResult(localization);

            if (localization.IsSuccess && localization.Value != null)
            {
                e.Params.ProductionUnitId = localization.Value.ProductionUnitId;
                e.Params.ParentId         = localization.Value.ParentId.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Handles the Initialize event of the LookupRoom control.
        /// </summary>
        private void LookupRoomInitialize(object sender, InitializeLookupModuleEventArgs<LocalizationParams> e)
        {
            var localization = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.BarnId);
            CheckBusinessResult(localization);

            if (localization.IsSuccess && localization.Value != null)
            {
                e.Params.ProductionUnitId = localization.Value.ProductionUnitId;
                e.Params.ParentId         = this.BarnId;
            }
        }

        /// <summary>
        /// Handles the Initialize event of the LookupSubStageType control.
        /// </summary>
        private void LookupSubStageTypeInitialize(object sender, InitializeLookupModuleEventArgs<SubStageTypeParams> e)
        {
            if (this.RoomId != null)
            {
                var localization = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.RoomId.Value);
                CheckBusinessResult(localization);

                if (localization.IsSuccess && localization.Value != null)
                {
                    e.Params.ProductionUnitId = localization.Value.ProductionUnitId;
                    e.Params.SubStageType     = localization.Value.SubStageType;
                }
        }
        }

        #endregion Lookup Methods
        #region Static Constructors

        /// <summary>
        /// Initializes properties of the <see cref="UIPenGeneratorView"/> class.
        /// </summary>
        static UIPenGeneratorView()
        {
            //
            // FirstPenCode - String
            //
            FirstPenCodeProperty.SetInputProperty(POPropertyType.Code);

            //
            // PenNumber - Nullable&lt;Int32>
            //
            PenNumberProperty.SetInputProperty(POPropertyType.PositiveThreeDigitsIntegerValue);

            //
            // PlaceNumber - Nullable&lt;Int32>
            //
            PlaceNumberProperty.SetInputProperty(POPropertyType.PositiveFiveDigitsIntegerValue);

            //
            // Surface - Nullable&lt;Decimal>
            //
            SurfaceProperty.FormatText = "####.00";

            SurfaceProperty.InputFormatText = "###0.00";
            SurfaceProperty.FixedInteger = true;
            SurfaceProperty.FixedDecimal = true;
            SurfaceProperty.FilterChar = "-";SurfaceProperty.FilterCharMode = FilterCharMode.Remove;
            SurfaceProperty.MinValue = 0;

            //
            // Visible - Nullable&lt;Boolean>
            //
            UIPenGeneratorViewInstance.Validating += UIPenGeneratorViewInstance_Validating;
            FirstPenCodeProperty.Changing += FirstPenCodeProperty_Changing;
            PenNumberProperty.Changing += PenNumberProperty_Changing;
        }

        private static void FirstPenCodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIPenGenerator, UIPenGeneratorView, string> e)
        {
            if (!string.IsNullOrEmpty(e.ProposedValue) && e.EntityView.PenNumber.HasValue)
            {
                var lastPencode = LocalizationRule.GenerateLastPenCode(e.ProposedValue, e.EntityView.PenNumber.Value);
                if (string.IsNullOrEmpty(lastPencode))
                {
                    string message = UIPenGeneratorViewBusinessBrick.PenCodeSuffixNumberToSmallWarning(e.EntityView.PenNumber.Value);
                    e.EntityView.CheckBusinessWarning(() => e.EntityView.FirstPenCode, BusinessErrorKindsCore.Localization.PenCodeSuffixNumberToSmall, message);
                }
            }
        }

        private static void PenNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIPenGenerator, UIPenGeneratorView, int?> e)
        {
            if (!string.IsNullOrEmpty(e.EntityView.FirstPenCode) && e.ProposedValue.HasValue)
            {
                var lastPencode = LocalizationRule.GenerateLastPenCode(e.EntityView.FirstPenCode, e.ProposedValue.Value);
                if (string.IsNullOrEmpty(lastPencode))
                {
                    string message = UIPenGeneratorViewBusinessBrick.PenCodeSuffixNumberToSmallWarning(e.ProposedValue.Value);
                    e.EntityView.CheckBusinessWarning(() => e.EntityView.PenNumber, BusinessErrorKindsCore.Localization.PenCodeSuffixNumberToSmall, message);
                }
            }
        }

        #endregion Static Constructors

        #region Validations

        /// <summary>
        /// Method for Validating on the <see cref="UIPenGeneratorView"/> class instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EntityInstancePropertyValidatingEventArgs&lt;UIPenGenerator, UIPenGeneratorView&gt;"/> instance containing the event data.</param>
        private static void UIPenGeneratorViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIPenGenerator, UIPenGeneratorView> e)
        {
            //
            // RoomId - Guid?
            // Mandatory.
            //
            if (e.EntityView.RoomId == null)
            {
                string message = UIPenGeneratorViewBusinessBrick.MandatoryRoom();
                e.EntityView.CheckBusinessError(() => e.EntityView.RoomId, BusinessErrorKindsCore.Localization.ParentIdUnknown, message);
            }

            //
            // FirstPenCode - String
            // Mandatory.
            //
            if (string.IsNullOrEmpty(e.EntityView.FirstPenCode))
            {
                string message = UIPenGeneratorViewBusinessBrick.FirstPenCodeMandatory();
                e.EntityView.CheckBusinessError(() => e.EntityView.FirstPenCode, BusinessErrorKindsCore.Localization.CodeUnknown, message);
            }

            if (string.IsNullOrEmpty(LocalizationRule.GenerateLastPenCode(e.EntityView.FirstPenCode, e.EntityView.PenNumber.GetValueOrDefault())))
            {
                string message = UIPenGeneratorViewBusinessBrick.PenCodeSuffixNumberToSmallWarning(e.EntityView.PenNumber.GetValueOrDefault());
                e.EntityView.CheckBusinessError(() => e.EntityView.FirstPenCode, BusinessErrorKindsCore.Localization.PenCodeSuffixNumberToSmall, message);
                e.EntityView.CheckBusinessError(() => e.EntityView.PenNumber, BusinessErrorKindsCore.Localization.PenCodeSuffixNumberToSmall, message);
            }

            //
            // PenNumber - Nullable&lt;Int32>
            // Mandatory.
            //
            if (e.EntityView.PenNumber == null)
            {
                string message = UIPenGeneratorViewBusinessBrick.PenNumberMandatory(e.EntityView.PenNumber.GetValueOrDefault());
            e.EntityView.CheckBusinessError(() => e.EntityView.PenNumber, BusinessErrorKindsCore.Localization.PenNumberMandatory, message);
            }
        }

        #endregion Validations

        #region EntityView Methods

        /// <summary>
        /// Method to set ancestor PlaceNumber.
        /// </summary>
        /// <returns>List of ancestor with good PlaceNumber value.</returns>
        public BusinessResult<List<Localization>> SetAncestryPlaceNumber()
        {
            var businessResult = new BusinessResult<List<Localization>>();
                        businessResult.Value = new List<Localization>();
            if (PlaceNumber != null)
            {
                var localization = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.RoomId.GetValueOrDefault());
                businessResult.Merge(localization);

                if (localization.IsSuccess && localization.Value != null)
                {
                    var localizationChilds = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(this.RoomId.Value, true);
                    businessResult.Merge(localizationChilds);
                    if (localizationChilds.IsSuccess)
                    {
                        var penNumber = this.PenNumber.GetValueOrDefault() - LocalizationRule.GetExistingPenNumber(localizationChilds.Value, this.FirstPenCode, this.PenNumber.Value);
                        var childPlaceNumber = LocalizationRule.GetSumPlaceNumberChilds(localizationChilds.Value, null);

                        bool roomUpdated = false;
                        if (localization.Value.PlaceNumber != null)
                        {
                            if (localization.Value.PlaceNumber.Value < childPlaceNumber + penNumber * this.PlaceNumber.Value)
                            {
                                roomUpdated = true;
                                if (DialogBox.Confirm("Core.Common.Localizations.Messages.UpdateBarnOrRoomPlaceNumberConfirm") == System.Windows.MessageBoxResult.OK)
                                {
                                    localization.Value.PlaceNumber = childPlaceNumber + penNumber * this.PlaceNumber.Value;
                                    businessResult.Value.Add(localization.Value);
                                }
                                else
                                {
                                    businessResult.AddError(() => this.PlaceNumber
                                                          , BusinessErrorKindsCore.Localization.PlaceNumberHigherThanParent
                                                          , "Core.Common.Localizations.Messages.PenPlaceNumberHigherThanBarnOrRoom"
                                                          , (localization.Value.PlaceNumber.Value - childPlaceNumber) / Math.Max(penNumber, 1));
                                }
                            }
                        }

                        if (localization.Value.PlaceNumber == null || roomUpdated)
                        {
                            var localizationParent = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(localization.Value.ParentId.GetValueOrDefault());
                            businessResult.Merge(localizationParent);

                            if (localizationParent.IsSuccess && localizationParent.Value != null)
                            {
                                if (localizationParent.Value.PlaceNumber != null)
                                {
                                    var localizationChildParents = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(localizationParent.Value.Id, true);
                                    businessResult.Merge(localizationChildParents);
                                    if (localizationChildParents.IsSuccess)
                                    {
                                        var objectIdExcluded = roomUpdated ? localization.Value.Id : (Guid?)null;
                                        var childToUpdate = roomUpdated ? localization.Value.PlaceNumber.Value : penNumber * this.PlaceNumber.Value;
                                        var childParentPlaceNumber = LocalizationRule.GetSumPlaceNumberChilds(localizationChildParents.Value, objectIdExcluded);
                                        if (localizationParent.Value.PlaceNumber.Value < childParentPlaceNumber + childToUpdate)
                                        {
                                            if (roomUpdated || DialogBox.Confirm("Core.Common.Localizations.Messages.UpdateBarnOrRoomPlaceNumberConfirm") == System.Windows.MessageBoxResult.OK)
                                            {
                                                localizationParent.Value.PlaceNumber = childParentPlaceNumber + childToUpdate;
                                                businessResult.Value.Add(localizationParent.Value);
                                            }
                                            else
                                            {
                                                businessResult.AddError(() => this.PlaceNumber
                                                                      , BusinessErrorKindsCore.Localization.PlaceNumberHigherThanParent
                                                                      , "Core.Common.Localizations.Messages.PenPlaceNumberHigherThanBarnOrRoom"
                                                                      , (localizationParent.Value.PlaceNumber.Value - childParentPlaceNumber) / penNumber);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Method to set ancestor Surface.
        /// </summary>
        /// <returns>List of ancestor with good Surface value.</returns>
        public BusinessResult<List<Localization>> SetAncestrySurface()
        {
            var businessResult = new BusinessResult<List<Localization>>();
                        businessResult.Value = new List<Localization>();
            if (Surface != null)
            {
                var localization = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.RoomId.GetValueOrDefault());
                businessResult.Merge(localization);

                if (localization.IsSuccess && localization.Value != null)
                {
                    var localizationChilds = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(this.RoomId.Value, true);
                    businessResult.Merge(localizationChilds);
                    if (localizationChilds.IsSuccess)
                    {
                        var penNumber = this.PenNumber.GetValueOrDefault() - LocalizationRule.GetExistingPenNumber(localizationChilds.Value, this.FirstPenCode, this.PenNumber.Value);
                        var childSurface = LocalizationRule.GetSumSurfaceChilds(localizationChilds.Value, null);

                        bool roomUpdated = false;
                        if (localization.Value.Surface != null)
                        {
                            if (localization.Value.Surface.Value < childSurface + penNumber * this.Surface.Value)
                            {
                                roomUpdated = true;
                                if (DialogBox.Confirm("Core.Common.Localizations.Messages.UpdateBarnOrRoomSurfaceConfirm") == System.Windows.MessageBoxResult.OK)
                                {
                                    localization.Value.Surface = childSurface + penNumber * this.Surface.Value;
                                    businessResult.Value.Add(localization.Value);
                                }
                                else
                                {
                                    string suggestedValue = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:" + (SurfaceProperty.FormatText) + "}", (localization.Value.Surface.Value - childSurface) / penNumber);
                                    businessResult.AddError(() => this.Surface
                                                          , BusinessErrorKindsCore.Localization.SurfaceHigherThanParent
                                                          , "Core.Common.Localizations.Messages.PenSurfaceHigherThanBarnOrRoom"
                                                          , suggestedValue);
                                }
                            }
                        }

                        if (localization.Value.Surface == null || roomUpdated)
                        {
                            var localizationParent = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(localization.Value.ParentId.GetValueOrDefault());
                            businessResult.Merge(localizationParent);

                            if (localizationParent.IsSuccess && localizationParent.Value != null)
                            {
                                if (localizationParent.Value.Surface != null)
                                {
                                    var localizationChildParents = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadChilds(localizationParent.Value.Id, true);
                                    businessResult.Merge(localizationChildParents);
                                    if (localizationChildParents.IsSuccess)
                                    {
                                        var objectIdExcluded = roomUpdated ? localization.Value.Id : (Guid?)null;
                                        var childToUpdate = roomUpdated ? localization.Value.Surface.Value : penNumber * this.Surface.Value;
                                        var childParentSurface = LocalizationRule.GetSumSurfaceChilds(localizationChildParents.Value, objectIdExcluded);
                                        if (localizationParent.Value.Surface.Value < childParentSurface + childToUpdate)
                                        {
                                            if (roomUpdated || DialogBox.Confirm("Core.Common.Localizations.Messages.UpdateBarnOrRoomSurfaceConfirm") == System.Windows.MessageBoxResult.OK)
                                            {
                                                localizationParent.Value.Surface = childParentSurface + childToUpdate;
                                                businessResult.Value.Add(localizationParent.Value);
                                            }
                                            else
                                            {
                                                string suggestedValue = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:" + (SurfaceProperty.FormatText) + "}", (localizationParent.Value.Surface.Value - childParentSurface) / penNumber);
                                                businessResult.AddError(() => this.Surface
                                                                      , BusinessErrorKindsCore.Localization.SurfaceHigherThanParent
                                                                      , "Core.Common.Localizations.Messages.PenSurfaceHigherThanBarnOrRoom"
                                                                      , suggestedValue);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return businessResult;
        }
        #endregion EntityView Methods
        #region Value Properties

        /// <summary>
        /// Property of a Barn.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BarnId
        {
            get
            {
                return base.GetValue<Guid>(BarnIdProperty);
            }

            set
            {
                base.SetValue<Guid>(BarnIdProperty, value);
            }
        }

        /// <summary>
        /// Property of a Room.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? RoomId
        {
            get
            {
                return base.GetValue<Guid?>(RoomIdProperty);
            }

            set
            {
                base.SetValue<Guid?>(RoomIdProperty, value);
            }
        }

        /// <summary>
        /// Property of the SubStageType.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SubStageType SubStageType
        {
            get
            {
                return base.GetValue<SubStageType>(SubStageTypeProperty);
            }

            set
            {
                base.SetValue<SubStageType>(SubStageTypeProperty, value);
            }
        }

        /// <summary>
        /// Property Code of the first Pen. Note : this Pencode will be assigned to all pen created
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FirstPenCode
        {
            get
            {
                return base.GetValue<string>(FirstPenCodeProperty);
            }

            set
            {
                base.SetValue<string>(FirstPenCodeProperty, value);
            }
        }

        /// <summary>
        /// Desired number for Pen creation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PenNumber
        {
            get
            {
                return base.GetValue<int?>(PenNumberProperty);
            }

            set
            {
                base.SetValue<int?>(PenNumberProperty, value);
            }
        }

        /// <summary>
        /// Desired place number for each pen
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PlaceNumber
        {
            get
            {
                return base.GetValue<int?>(PlaceNumberProperty);
            }

            set
            {
                base.SetValue<int?>(PlaceNumberProperty, value);
            }
        }

        /// <summary>
        /// Desired surface for each pen
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Surface
        {
            get
            {
                return base.GetValue<decimal?>(SurfaceProperty);
            }

            set
            {
                base.SetValue<decimal?>(SurfaceProperty, value);
            }
        }

        /// <summary>
        /// Desired visibility for each pen
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Visible
        {
            get
            {
                return base.GetValue<bool?>(VisibleProperty);
            }

            set
            {
                base.SetValue<bool?>(VisibleProperty, value);
            }
        }
        #endregion
        #region Row Properties
        /// <summary>
        /// Instance property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIPenGenerator, UIPenGeneratorView> UIPenGeneratorViewInstance
            = new EntityInstanceProperty<UIPenGenerator,UIPenGeneratorView>();
        /// <summary>
        /// BarnId property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, Guid> BarnIdProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, Guid>("BarnId");
        /// <summary>
        /// RoomId property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, Guid?> RoomIdProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, Guid?>("RoomId");
        /// <summary>
        /// SubStageType property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, SubStageType> SubStageTypeProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, SubStageType>("SubStageType");
        /// <summary>
        /// FirstPenCode property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, string> FirstPenCodeProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, string>("FirstPenCode");
        /// <summary>
        /// PenNumber property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, int?> PenNumberProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, int?>("PenNumber");
        /// <summary>
        /// PlaceNumber property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, int?> PlaceNumberProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, int?>("PlaceNumber");
        /// <summary>
        /// Surface property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, decimal?> SurfaceProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, decimal?>("Surface");
        /// <summary>
        /// Visible property of the UIPenGeneratorView class.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPenGenerator, UIPenGeneratorView, bool?> VisibleProperty
            = new EntityValueProperty<UIPenGenerator, UIPenGeneratorView, bool?>("Visible");
        #endregion
    }
}
