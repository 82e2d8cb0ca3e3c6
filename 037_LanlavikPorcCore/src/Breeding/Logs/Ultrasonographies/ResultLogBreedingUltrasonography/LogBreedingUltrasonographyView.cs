using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows;
using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonography
{
    /// <summary>
    /// Provides a view layer for the <see cref="LogBreedingUltrasonography"/> entity.
    /// </summary>
    public class LogBreedingUltrasonographyView : EntityViewBase<LogBreedingUltrasonography>
    {
        #region LookupProductionUnit
        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> that represents the entity's property that is read or modified by this <see cref="LogBreedingUltrasonographyView"/>.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid> ProductionUnitIdProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid>("ProductionUnitId");

        static LogBreedingUltrasonographyView()
        {
            LogBreedingUltrasonographyViewInstance.Initialized += LogBreedingUltrasonographyViewInstance_Initialized;
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdProperty].Initialize += LookupProductionUnitModule_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId1Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId2Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId3Property].Initialize += BoarLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarId4Property].Initialize += BoarLookup_Initialize;
        }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="ProductionUnitId"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId { get { return this.GetValue<Guid>(ProductionUnitIdProperty); } set { this.SetValue(ProductionUnitIdProperty, value); } }

        private static void LookupProductionUnitModule_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.OnlySiteNumber = true;
        }
        #endregion

        #region LookupBoar
        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> that represents the boar id 1.</para>
        /// </summary>
        public static readonly ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid> BoarId1Property = new ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid>("BoarId1");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> that represents the boar id 2.</para>
        /// </summary>
        public static readonly ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid> BoarId2Property = new ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid>("BoarId2");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> that represents the boar id 3.</para>
        /// </summary>
        public static readonly ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid> BoarId3Property = new ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid>("BoarId3");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> that represents the boar id 4.</para>
        /// </summary>
        public static readonly ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid> BoarId4Property = new ViewBase<LogBreedingUltrasonography>.ViewValueProperty<LogBreedingUltrasonographyView, Guid>("BoarId4");

        /// <summary>
        /// Initializes a new instance of the <see cref="LogBreedingUltrasonographyView"/> class.
        /// </summary>
        public LogBreedingUltrasonographyView()
        {
        }

        private static void LogBreedingUltrasonographyViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<LogBreedingUltrasonography, LogBreedingUltrasonographyView> e)
        {
            if (e.EntityView.BoarIds.Count > 0)
            {
                e.EntityView.BoarId1 = e.EntityView.BoarIds[0];
                if (e.EntityView.BoarIds.Count > 1)
                {
                    e.EntityView.BoarId2 = e.EntityView.BoarIds[1];
                }
                if (e.EntityView.BoarIds.Count > 2)
                {
                    e.EntityView.BoarId3 = e.EntityView.BoarIds[2];
                }
                if (e.EntityView.BoarIds.Count > 3)
                {
                    e.EntityView.BoarId4 = e.EntityView.BoarIds[3];
                }
            }
        }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="BoarId1"/> property.</para>
        /// <para>Represents the boar id 1.</para>
        /// </summary>
        public Guid BoarId1 { get { return this.GetValue<Guid>(BoarId1Property); } set { this.SetValue<Guid>(BoarId1Property, value); } }
        /// <summary>
        /// <para>Gets or sets the value of the <see cref="BoarId2"/> property.</para>
        /// <para>Represents the boar id 2.</para>
        /// </summary>
        public Guid BoarId2 { get { return this.GetValue<Guid>(BoarId2Property); } set { this.SetValue<Guid>(BoarId2Property, value); } }
        /// <summary>
        /// <para>Gets or sets the value of the <see cref="BoarId3"/> property.</para>
        /// <para>Represents the boar id 3.</para>
        /// </summary>
        public Guid BoarId3 { get { return this.GetValue<Guid>(BoarId3Property); } set { this.SetValue<Guid>(BoarId3Property, value); } }
        /// <summary>
        /// <para>Gets or sets the value of the <see cref="BoarId4"/> property.</para>
        /// <para>Represents the boar id 4.</para>
        /// </summary>
        public Guid BoarId4 { get { return this.GetValue<Guid>(BoarId4Property); } set { this.SetValue<Guid>(BoarId4Property, value); } }

        private static void BoarLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarResultParams> e)
        {
            e.Params.CoveringDate = ((LogBreedingUltrasonographyView)sender).LastCoveringDate.Value;
        }
        #endregion

        /// <summary>
        /// Gets Batch Name
        /// </summary>
        public string BatchName
        {
            get
            {
                string name = string.Empty;
                if (this.BatchId.HasValue)
                {
                    BusinessResult<Batch> reslt = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.ProductionUnitId, this.BatchId.Value);
                    if (reslt.IsSuccess && reslt.Value != null)
                    {
                        name = reslt.Value.Name;
                    }
                }
                return name;
            }
        }

        /// <summary>
        /// Gets register no to sort
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }

        /// <summary>
        /// Gets the localization path of the entity.
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                string fullPathCode = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(this.LocalizationId))
                {
                    BusinessResult<string> result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.GetValueOrDefault(), null);
                    this.CheckBusinessResult(result);
                    fullPathCode = result.IsSuccess ? result.Value : string.Empty;
                }
                return fullPathCode;
            }
        }

        #region Entity properties
        /// <summary>
        /// <para>Identifies the instance property of this <see cref="LogBreedingUltrasonographyView"/>.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView> LogBreedingUltrasonographyViewInstance = new EntityInstanceProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView>();

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="Id"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid> IdProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid>("Id");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="BreederId"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid> BreederIdProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid>("BreederId");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="RegisterNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string> RegisterNoProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string>("RegisterNo");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="AdditionalNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string> AdditionalNoProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string>("AdditionalNo");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="EarTagNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string> EarTagNoProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string>("EarTagNo");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="SpecificNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string> SpecificNoProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, string>("SpecificNo");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="UltrasonographyDate"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, DateTime?> UltrasonographyDateProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, DateTime?>("UltrasonographyDate");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="UltrasonographyResult"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, BreedingEventNature> UltrasonographyResultProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, BreedingEventNature>("UltrasonographyResult");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="Parity"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, int?> ParityProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, int?>("Parity");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="BatchId"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?> BatchIdProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?>("BatchId");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="LastCoveringDate"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, DateTime?> LastCoveringDateProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, DateTime?>("LastCoveringDate");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="CoveringNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, int?> CoveringNoProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, int?>("CoveringNo");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="BoarIds"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid> BoarIdsProperty = new EntityListPrimitiveProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid>("BoarIds");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="OperatorThirdIdAtCovering"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?> OperatorThirdIdAtCoveringProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?>("OperatorThirdIdAtCovering");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="OperatorThirdIdAtUltrasonography"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?> OperatorThirdIdAtUltrasonographyProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?>("OperatorThirdIdAtUltrasonography");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="LocalizationId"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?> LocalizationIdProperty = new EntityValueProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, Guid?>("LocalizationId");

        /// <summary>
        /// <para>Identifies the <see cref="PropertyDescription"/> of the <see cref="RemarkValues"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, RemarkValues, RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<LogBreedingUltrasonography, LogBreedingUltrasonographyView, RemarkValues, RemarkValuesView>("RemarkValues");

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="Id"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id { get { return this.GetValue<Guid>(IdProperty); } set { this.SetValue<Guid>(IdProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="BreederId"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId { get { return this.GetValue<Guid>(BreederIdProperty); } set { this.SetValue<Guid>(BreederIdProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="RegisterNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo { get { return this.GetValue<string>(RegisterNoProperty); } set { this.SetValue<string>(RegisterNoProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="AdditionalNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo { get { return this.GetValue<string>(AdditionalNoProperty); } set { this.SetValue<string>(AdditionalNoProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="EarTagNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo { get { return this.GetValue<string>(EarTagNoProperty); } set { this.SetValue<string>(EarTagNoProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="SpecificNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo { get { return this.GetValue<string>(SpecificNoProperty); } set { this.SetValue<string>(SpecificNoProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="UltrasonographyDate"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? UltrasonographyDate { get { return this.GetValue<DateTime?>(UltrasonographyDateProperty); } set { this.SetValue<DateTime?>(UltrasonographyDateProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="UltrasonographyResult"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature UltrasonographyResult { get { return this.GetValue<BreedingEventNature>(UltrasonographyResultProperty); } set { this.SetValue<BreedingEventNature>(UltrasonographyResultProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="Parity"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity { get { return this.GetValue<int?>(ParityProperty); } set { this.SetValue<int?>(ParityProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="BatchId"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId { get { return this.GetValue<Guid?>(BatchIdProperty); } set { this.SetValue<Guid?>(BatchIdProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="LastCoveringDate"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastCoveringDate { get { return this.GetValue<DateTime?>(LastCoveringDateProperty); } set { this.SetValue<DateTime?>(LastCoveringDateProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="CoveringNo"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringNo { get { return this.GetValue<int?>(CoveringNoProperty); } set { this.SetValue<int?>(CoveringNoProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="BoarIds"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BoarIds { get { return this.GetValue<IList<Guid>>(BoarIdsProperty); } set { this.SetValue<IList<Guid>>(BoarIdsProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="OperatorThirdIdAtCovering"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? OperatorThirdIdAtCovering { get { return this.GetValue<Guid?>(OperatorThirdIdAtCoveringProperty); } set { this.SetValue<Guid?>(OperatorThirdIdAtCoveringProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="OperatorThirdIdAtUltrasonography"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? OperatorThirdIdAtUltrasonography { get { return this.GetValue<Guid?>(OperatorThirdIdAtUltrasonographyProperty); } set { this.SetValue<Guid?>(OperatorThirdIdAtUltrasonographyProperty, value); } }

        /// <summary>
        /// <para>Gets or sets the value of the <see cref="LocalizationId"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId { get { return this.GetValue<Guid?>(LocalizationIdProperty); } set { this.SetValue<Guid?>(LocalizationIdProperty, value); } }

        /// <summary>
        /// <para>Gets the value of the <see cref="RemarkValues"/> property.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView RemarkValues { get { return this.GetValue<RemarkValuesView>(RemarkValuesProperty); } }
        #endregion
    }
}
