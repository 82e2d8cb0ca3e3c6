using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings.ResultLogBreedingCovering
{
    /// <summary>
    /// Entity View Class for entity <see cref="Lanlavik.Porc.Core.Breeding.Logs.Coverings.LogBreedingCovering" />
    /// </summary>
    public partial class LogBreedingCoveringView : EntityViewBase<LogBreedingCovering>
    {
        #region Instance Property Description

        #region LogBreedingCoveringViewInstance

        /// <summary>
        /// The LogBreedingCoveringViewInstance entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<LogBreedingCovering, LogBreedingCoveringView> LogBreedingCoveringViewInstance;

        #endregion

        #endregion

        #region Entity Value Property Description

        #region Id

        /// <summary>
        /// The <see cref="Id"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid> IdProperty;

        #endregion

        #region BreederId

        /// <summary>
        /// The <see cref="BreederId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid> BreederIdProperty;

        #endregion

        #region ProductionUnitId

        /// <summary>
        /// The <see cref="ProductionUnitId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid> ProductionUnitIdProperty;

        #endregion

        #region RegisterNo

        /// <summary>
        /// The <see cref="RegisterNo"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string> RegisterNoProperty;

        #endregion

        #region AdditionalNo

        /// <summary>
        /// The <see cref="AdditionalNo"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string> AdditionalNoProperty;

        #endregion

        #region EarTagNo

        /// <summary>
        /// The <see cref="EarTagNo"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string> EarTagNoProperty;

        #endregion

        #region SpecificNo

        /// <summary>
        /// The <see cref="SpecificNo"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string> SpecificNoProperty;

        #endregion

        #region BreedId

        /// <summary>
        /// The <see cref="BreedId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> BreedIdProperty;

        #endregion

        #region CoveringDate

        /// <summary>
        /// The <see cref="CoveringDate"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, DateTime?> CoveringDateProperty;

        #endregion

        #region CoveringTypeId

        /// <summary>
        /// The <see cref="CoveringTypeId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid> CoveringTypeIdProperty;

        #endregion

        #region CoveringNo

        /// <summary>
        /// The <see cref="CoveringNo"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, int?> CoveringNoProperty;

        #endregion

        #region Parity

        /// <summary>
        /// The <see cref="Parity"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, int?> ParityProperty;

        #endregion

        #region OperatorThirdId

        /// <summary>
        /// The <see cref="OperatorThirdId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> OperatorThirdIdProperty;

        #endregion

        #region BatchId

        /// <summary>
        /// The <see cref="BatchId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> BatchIdProperty;

        #endregion

        #region DayMoment

        /// <summary>
        /// The <see cref="DayMoment"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, DayMoment?> DayMomentProperty;

        #endregion

        #region PregnancyEndDate

        /// <summary>
        /// The <see cref="PregnancyEndDate"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, DateTime?> PregnancyEndDateProperty;

        #endregion

        #region PregnancyEndEventKind

        /// <summary>
        /// The <see cref="PregnancyEndEventKind"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, BreedingEventKind?> PregnancyEndEventKindProperty;

        #endregion

        #region BoarId1

        /// <summary>
        /// The <see cref="BoarId1"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> BoarId1Property;

        #endregion

        #region BoarBreedId

        /// <summary>
        /// The <see cref="BoarBreedId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> BoarBreedIdProperty;

        #endregion

        #region BoarId2

        /// <summary>
        /// The <see cref="BoarId2"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> BoarId2Property;

        #endregion

        #region BoarId3

        /// <summary>
        /// The <see cref="BoarId3"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> BoarId3Property;

        #endregion

        #region BoarId4

        /// <summary>
        /// The <see cref="BoarId4"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> BoarId4Property;

        #endregion

        #region IsReal

        /// <summary>
        /// The <see cref="IsReal"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, bool?> IsRealProperty;

        #endregion

        #region CoveringNature

        /// <summary>
        /// The <see cref="CoveringNature"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, BreedingEventNature> CoveringNatureProperty;

        #endregion

        #region LocalizationId

        /// <summary>
        /// The <see cref="LocalizationId"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?> LocalizationIdProperty;

        #endregion
        #endregion

        #region Entity Ref Property (Composite) Description

        #region RemarkValues

        /// <summary>
        /// The <see cref="RemarkValues"/> entity property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<LogBreedingCovering, LogBreedingCoveringView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty;

        #endregion
        #endregion

        public string DayOfWeek
        {
            get
            {
                return CoveringDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Obtien true si la portée est un avortement
        /// </summary>
        public bool Aborted
        {
            get
            {
                return (this.PregnancyEndEventKind.HasValue && this.PregnancyEndEventKind.Value == BreedingEventKind.Abortion);
            }
        }

        /// <summary>
        /// Obtient le nom du type de saillie : réelle ou salie suivante
        /// </summary>
        public string NatureName
        {
            get
            {
                if (this.IsReal == null)
                {
                    return string.Empty;
                }
                else if (this.IsReal.Value)
                {
                    return ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.CoveringNatureReal");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.CoveringNatureComputed");
                }
            }
        }

        /// <summary>
        /// Obtient la couleur de la text box en fonction du type de la saillie
        /// </summary>
        public Brush CellForeground
        {
            get
            {
                if (this.IsReal == false)
                {
                    return Application.Current.Resources["FontColor27"] as Brush;
                }
                else
                {
                    return Brushes.Black;
                }
            }
        }

        /// <summary>
        /// Numéro d'identification formaté sur 10 chiffres pour le tri
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }

        /// <summary>
        /// Obtient l'emplacement sous forme de suite de code
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                var fullPathLocalizationCodes = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(this.LocalizationId))
                {
                    var resultBusinessLoadLocalizationFullPathCode = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.GetValueOrDefault());
                    this.CheckBusinessResult(resultBusinessLoadLocalizationFullPathCode);
                    if (resultBusinessLoadLocalizationFullPathCode.IsSuccess)
                    {
                        fullPathLocalizationCodes = resultBusinessLoadLocalizationFullPathCode.Value;
                    }
                }
                return fullPathLocalizationCodes;
            }
        }

        static void LookupProductionUnitModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
        {
            e.Params.OnlySiteNumber = true;
        }

        public LogBreedingCoveringView()
        {
        }

        private static void BoarLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams> e)
        {
            e.Params.CoveringDate = ((LogBreedingCoveringView)sender).CoveringDate.Value;
        }

        private static void OperatorThirdIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam> e)
        {
            e.Params.FarmId = ((LogBreedingCoveringView)sender).Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new List<ThirdType>()
            {
                ThirdType.Operator,
                ThirdType.PersonResponsible
            };
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// Nom de la bande
        /// </summary>
        public string BatchName
        {
            get
            {
                string batchName = String.Empty;
                if (this.BatchId.HasValue)
                {
                    BusinessResult<Batch> resultBusiness = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.ProductionUnitId, this.BatchId.Value);
                    if (resultBusiness.IsSuccess && resultBusiness.Value != null)
                    {
                        batchName = resultBusiness.Value.Name;
                    }
                }
                return batchName;
            }
        }

        #region Entity Property Implementation


        #region LogBreedingCoveringViewInstance

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        static LogBreedingCoveringView()
        {
            LogBreedingCoveringViewInstance = new EntityInstanceProperty<LogBreedingCovering, LogBreedingCoveringView>();

            IdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid>("Id");
            BreederIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid>("BreederId");
            ProductionUnitIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid>("ProductionUnitId");
            RegisterNoProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string>("RegisterNo");
            AdditionalNoProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string>("AdditionalNo");
            EarTagNoProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string>("EarTagNo");
            SpecificNoProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, string>("SpecificNo");
            BreedIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("BreedId");
            CoveringDateProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, DateTime?>("CoveringDate");
            CoveringTypeIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid>("CoveringTypeId");
            CoveringNoProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, int?>("CoveringNo");
            ParityProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, int?>("Parity");
            OperatorThirdIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("OperatorThirdId");
            BatchIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("BatchId");
            DayMomentProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, DayMoment?>("DayMoment");
            PregnancyEndDateProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, DateTime?>("PregnancyEndDate");
            PregnancyEndEventKindProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, BreedingEventKind?>("PregnancyEndEventKind");
            BoarId1Property = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("BoarId1");
            BoarBreedIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("BoarBreedId");
            BoarId2Property = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("BoarId2");
            BoarId3Property = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("BoarId3");
            BoarId4Property = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, Guid?>("BoarId4");
            IsRealProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, bool?>("IsReal");
            CoveringNatureProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, BreedingEventNature>("CoveringNature");
            LocalizationIdProperty = new EntityValueProperty<LogBreedingCovering, LogBreedingCoveringView, System.Guid?>("LocalizationId");


            RemarkValuesProperty = new EntityReferenceProperty<LogBreedingCovering, LogBreedingCoveringView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");

            LookupProductionUnitModule.LookupEvents[ProductionUnitIdProperty].Initialize += LookupProductionUnitModule_Initialize;
            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += OperatorThirdIdsLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId1Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId2Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId3Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId4Property].Initialize += BoarLookup_Initialize;
        }

        #region Id
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get
            {
                return GetValue<Guid>(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }
        #endregion
        #region BreederId
        /// <summary>
        /// Gets or sets the BreederId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId
        {
            get
            {
                return GetValue<Guid>(BreederIdProperty);
            }
            set
            {
                SetValue(BreederIdProperty, value);
            }
        }
        #endregion
        #region ProductionUnitId
        /// <summary>
        /// Gets or sets the ProductionUnitId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get
            {
                return GetValue<Guid>(ProductionUnitIdProperty);
            }
            set
            {
                SetValue(ProductionUnitIdProperty, value);
            }
        }
        #endregion
        #region RegisterNo
        /// <summary>
        /// Gets or sets the RegisterNo.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return GetValue<string>(RegisterNoProperty);
            }
            set
            {
                SetValue(RegisterNoProperty, value);
            }
        }
        #endregion
        #region AdditionalNo
        /// <summary>
        /// Gets or sets the AdditionalNo.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                SetValue(AdditionalNoProperty, value);
            }
        }
        #endregion
        #region EarTagNo
        /// <summary>
        /// Gets or sets the EarTagNo.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get
            {
                return GetValue<string>(EarTagNoProperty);
            }
            set
            {
                SetValue(EarTagNoProperty, value);
            }
        }
        #endregion
        #region SpecificNo
        /// <summary>
        /// Gets or sets the SpecificNo.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get
            {
                return GetValue<string>(SpecificNoProperty);
            }
            set
            {
                SetValue(SpecificNoProperty, value);
            }
        }
        #endregion
        #region BreedId
        /// <summary>
        /// Gets or sets the BreedId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedId
        {
            get
            {
                return GetValue<Guid?>(BreedIdProperty);
            }
            set
            {
                SetValue(BreedIdProperty, value);
            }
        }
        #endregion
        #region CoveringDate
        /// <summary>
        /// Gets or sets the CoveringDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringDate
        {
            get
            {
                return GetValue<DateTime?>(CoveringDateProperty);
            }
            set
            {
                SetValue(CoveringDateProperty, value);
            }
        }
        #endregion
        #region CoveringTypeId
        /// <summary>
        /// Gets or sets the CoveringTypeId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid CoveringTypeId
        {
            get
            {
                return GetValue<Guid>(CoveringTypeIdProperty);
            }
            set
            {
                SetValue(CoveringTypeIdProperty, value);
            }
        }
        #endregion
        #region CoveringNo
        /// <summary>
        /// Gets or sets the CoveringNo.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringNo
        {
            get
            {
                return GetValue<int?>(CoveringNoProperty);
            }
            set
            {
                SetValue(CoveringNoProperty, value);
            }
        }
        #endregion
        #region Parity
        /// <summary>
        /// Gets or sets the Parity.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get
            {
                return GetValue<int?>(ParityProperty);
            }
            set
            {
                SetValue(ParityProperty, value);
            }
        }
        #endregion
        #region OperatorThirdId
        /// <summary>
        /// Gets or sets the OperatorThirdId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? OperatorThirdId
        {
            get
            {
                return GetValue<Guid?>(OperatorThirdIdProperty);
            }
            set
            {
                SetValue(OperatorThirdIdProperty, value);
            }
        }
        #endregion
        #region BatchId
        /// <summary>
        /// Gets or sets the BatchId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get
            {
                return GetValue<Guid?>(BatchIdProperty);
            }
            set
            {
                SetValue(BatchIdProperty, value);
            }
        }
        #endregion
        #region DayMoment
        /// <summary>
        /// Gets or sets the DayMoment.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DayMoment? DayMoment
        {
            get
            {
                return GetValue<DayMoment?>(DayMomentProperty);
            }
            set
            {
                SetValue(DayMomentProperty, value);
            }
        }
        #endregion
        #region PregnancyEndDate
        /// <summary>
        /// Gets or sets the PregnancyEndDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? PregnancyEndDate
        {
            get
            {
                return GetValue<DateTime?>(PregnancyEndDateProperty);
            }
            set
            {
                SetValue(PregnancyEndDateProperty, value);
            }
        }
        #endregion
        #region PregnancyEndEventKind
        /// <summary>
        /// Gets or sets the PregnancyEndEventKind.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? PregnancyEndEventKind
        {
            get
            {
                return GetValue<BreedingEventKind?>(PregnancyEndEventKindProperty);
            }
            set
            {
                SetValue(PregnancyEndEventKindProperty, value);
            }
        }
        #endregion
        #region BoarId1
        /// <summary>
        /// Gets or sets the BoarId1.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId1
        {
            get
            {
                return GetValue<Guid?>(BoarId1Property);
            }
            set
            {
                SetValue(BoarId1Property, value);
            }
        }
        #endregion
        #region BoarBreedId
        /// <summary>
        /// Gets or sets the BoarBreedId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarBreedId
        {
            get
            {
                return GetValue<Guid?>(BoarBreedIdProperty);
            }
            set
            {
                SetValue(BoarBreedIdProperty, value);
            }
        }
        #endregion
        #region BoarId2
        /// <summary>
        /// Gets or sets the BoarId2.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId2
        {
            get
            {
                return GetValue<Guid?>(BoarId2Property);
            }
            set
            {
                SetValue(BoarId2Property, value);
            }
        }
        #endregion
        #region BoarId3
        /// <summary>
        /// Gets or sets the BoarId3.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId3
        {
            get
            {
                return GetValue<Guid?>(BoarId3Property);
            }
            set
            {
                SetValue(BoarId3Property, value);
            }
        }
        #endregion
        #region BoarId4
        /// <summary>
        /// Gets or sets the BoarId4.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId4
        {
            get
            {
                return GetValue<Guid?>(BoarId4Property);
            }
            set
            {
                SetValue(BoarId4Property, value);
            }
        }
        #endregion
        #region IsReal
        /// <summary>
        /// Gets or sets the IsReal.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsReal
        {
            get
            {
                return GetValue<bool?>(IsRealProperty);
            }
            set
            {
                SetValue(IsRealProperty, value);
            }
        }
        #endregion
        #region CoveringNature
        /// <summary>
        /// Gets or sets the CoveringNature.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature CoveringNature
        {
            get
            {
                return GetValue<BreedingEventNature>(CoveringNatureProperty);
            }
            set
            {
                SetValue(CoveringNatureProperty, value);
            }
        }
        #endregion
        #region LocalizationId
        /// <summary>
        /// Gets or sets the LocalizationId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid? LocalizationId
        {
            get
            {
                return GetValue<System.Guid?>(LocalizationIdProperty);
            }
            set
            {
                SetValue(LocalizationIdProperty, value);
            }
        }
        #endregion

        #region RemarkValues
        /// <summary>
        /// Gets the RemarkValues.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
        {
            get
            {
                return GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(RemarkValuesProperty);
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
