using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

using System.Data.SqlClient;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Co = Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Core = Lanlavik.Porc.Core;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows.Media;
using Lanlavik.Windows;
using System.Windows;
using Lanlavik.Porc.Core.Common.Remarks;
using Co_Remark = Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Rights;
namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public class SowSheetBreedingEventView<T> : EntityViewBase<T>, ISowSheetBreedingEventView where T : SowSheetBreedingEvent
    {
        #region Champs Privées

        /// <summary>
        /// Gets the breeding preference context in force.
        /// </summary>
        protected static BreedingPreferenceContext DefaultContext
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext; }
        }

        private readonly ViewValueProperty<SowSheetBreedingEventView<T>, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<SowSheetBreedingEventView<T>, bool>("BreedingPreferenceContextChanged");
        public static readonly ViewValueProperty<SowSheetBreedingEventView<T>, bool> ProductionUnitChangedProperty = new ViewValueProperty<SowSheetBreedingEventView<T>, bool>("ProductionUnitChanged");
        #endregion

        #region Propriété des LookupDataProviders
        public bool ProductionUnitChanged
        {
            get { return GetValue<bool>(ProductionUnitChangedProperty); }
            set { SetValue<bool>(ProductionUnitChangedProperty, value); }
        }
        public Lanlavik.Porc.Core.Company.Navigations.NavigationContext CurrentNavigationContext
        {
            get
            {
                return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }
        /// <summary>
        /// La vue est readonly si ProductionUnitId n'est pas celui du contexte de navigation courant, ou si la nature de l'évènement est Bilan.
        /// </summary>
        [DependOn("Nature")]
        [DependOn("ProductionUnitChanged")]
        public override bool IsReadOnly
        {
            get
            {
                if (base.Module == null || ProductionUnitId.IsEqual(CurrentNavigationContext.ProductionUnitId.Value)) return Nature == BreedingEventNature.Bilan;
                return true;
            }
            set
            {
                base.IsReadOnly = value;
            }
        }
        [DependOn("EventDate")]
        public RightType BatchReadWriteRightType
        {
            get
            {
                if (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Deactivated)
                {
                    return EventDate != null ? RightType.ReadWrite : RightType.ReadOnly;
                }

                return RightType.None;
            }
        }
        public Boolean IsBatchInputMandatory
        {
            get { return PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Deactivated; }
        }
        [DependOn("Kind")]
        public virtual System.Windows.Media.DrawingImage EventImage
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Vrai s'il y eu un changement au niveau du BreedingPreferenceContext
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue<bool>(BreedingPreferenceContextChangedProperty); }
            set { SetValue<bool>(BreedingPreferenceContextChangedProperty, value); }
        }
        [DependOn("Kind")]
        [DependOn("Nature")]
        public virtual string EventHeader
        {
            get { return SowSheetRule.GetBreedingEventKindNatureLabel(Kind, Nature); }
        }
        /// <summary>
        /// Retourne une chaine qui sert à afficher les remarkValue autre dans la grid
        /// </summary>
        [DependOn("RemarkValues.Values.Count")]
        [DependOn("RemarkValues.Values[AnyItems].Value")]
        public virtual string RemarksLabel
        {
            get { return RemarkValues.OtherRemarksLabel; }
        }
        public virtual string MortalityLabel
        {
            get { return string.Empty; }
        }
        [DependOn("RemarkValuesCount")]
        public String RemarksTitle
        {
            get { return ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.RemarksNumber", RemarkValuesCount); }
        }
        [DependOn("RemarkValues.RemarksValueCount")]
        public virtual int RemarkValuesCount
        {
            get
            {

                return RemarkValues.RemarksValueCount;
            }
        }
        [DependOn("RemarkValuesCount")]
        public System.Windows.Media.DrawingImage IconeRemarkValuesCount
        {
            get
            {
                DrawingImage r = null;
                if (RemarkValuesCount == 0)
                {
                    r = Application.Current.FindResource("IconeFlatGrisRemarqueVide") as DrawingImage;

                }
                else
                {
                    r = Application.Current.FindResource("IconeFlatGrisRemarqueRenseigne") as DrawingImage;
                }

                return r;
            }
        }
        [DependOn("BatchId")]
        public String BatchName
        {
            get
            {
                string batchName = string.Empty;
                if (!BatchId.IsNullOrEmpty())
                {
                    var batchRes = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description)
                 .LoadBatch(UserContext.Current.Specification.Id, ProductionUnitId, BatchId.Value);
                    if (batchRes.IsSuccess && batchRes.Value != null)
                    {
                        batchName = batchRes.Value.Name;
                    }
                }
                return batchName;
            }
        }
        [DependOn("EventDate")]
        public DateTime? DateLabel
        {
            get { return EventDate; }
        }
        [DependOn("LocalizationId")]
        public string LocalizationLabel
        {
            get
            {
                string s = string.Empty;
                if (LocalizationId.HasValue)
                {
                    var localizationPath = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.Value, null);
                    if (localizationPath.IsSuccess)
                    {
                        s = localizationPath.Value;
                    }
                }

                return s;
            }
        }

        public RightType LocalizationRightType
        {
            get
            {
                var centerPref = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.ProductionUnitId);
                if (!LocalizationId.IsNullOrEmpty() || centerPref.IsInputLocalization)
                {
                    return RightType.ReadWrite;
                }
                return RightType.None;
            }
        }

        #endregion

        static SowSheetBreedingEventView()
        {
            SowSheetBreedingEventViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<T, SowSheetBreedingEventView<T>>>(SowSheetBreedingEventViewInstance_SetDefaultValues);
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(LookupHierarchicalLocalizationModule_Initialize);
        }

        public SowSheetBreedingEventView()
        {
        }

        private static void SowSheetBreedingEventViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<T, SowSheetBreedingEventView<T>> e)
        {
            var remarkValuesRes = e.EntityView.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(e.NewEntity.RemarkValues.ConceptKind, e.NewEntity.RemarkValues.SubConceptKind);
            if (e.EntityView.CheckBusinessResult(remarkValuesRes))
            {
                Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView.CompleteRemarkValues(e.NewEntity.RemarkValues, remarkValuesRes.Value);
            }

        }

        /// <summary>
        /// Initialisation du LookupHierarchicalLocalizationModule en renseignant le ProductionUnitId dans les paramètres.
        /// Et en ajoutant le type de stade correspondant à une truie en reproduction puisque l'on veut récupérer seulement les Localizations
        /// sur lequel la sous fiche de truie peut être affectée.
        /// </summary>
        private static void LookupHierarchicalLocalizationModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // La recherche est levée avec la sous fiche à laquelle elle est liée comme émetteur.
            var view = sender as SowSheetBreedingEventView<T>;
            if (view == null)
                return;
            e.Params.ProductionUnitId = view.ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.Reproduction };
        }

        #region Propriétés générées

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EventDate
        {
            get { return GetValue<DateTime?>(EventDateProperty); }
            set { SetValue<DateTime?>(EventDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind Kind
        {
            get { return GetValue<BreedingEventKind>(KindProperty); }
            set { SetValue<BreedingEventKind>(KindProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature Nature
        {
            get { return GetValue<BreedingEventNature>(NatureProperty); }
            set { SetValue<BreedingEventNature>(NatureProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? TransferBatchId
        {
            get { return GetValue<Guid?>(TransferBatchIdProperty); }
            set { SetValue<Guid?>(TransferBatchIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get { return GetValue<Guid?>(LocalizationIdProperty); }
            set { SetValue<Guid?>(LocalizationIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsReal
        {
            get { return GetValue<bool?>(IsRealProperty); }
            set { SetValue<bool?>(IsRealProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Co_Remark.RemarkValuesView RemarkValues
        {
            get { return GetValue<Co_Remark.RemarkValuesView>(RemarkValuesProperty); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SequenceNumberForSorting
        {
            get { return GetValue<int?>(SequenceNumberForSortingProperty); }
            set { SetValue<int?>(SequenceNumberForSortingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<T, SowSheetBreedingEventView<T>> SowSheetBreedingEventViewInstance = new EntityInstanceProperty<T, SowSheetBreedingEventView<T>>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid> IdProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid> ProductionUnitIdProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid>("ProductionUnitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, DateTime?> EventDateProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, DateTime?>("EventDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, BreedingEventKind> KindProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, BreedingEventKind>("Kind");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, BreedingEventNature> NatureProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, BreedingEventNature>("Nature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, int?> ParityProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, int?>("Parity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid?> BatchIdProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid?>("BatchId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid?> TransferBatchIdProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid?>("TransferBatchId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid?> LocalizationIdProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, Guid?>("LocalizationId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, bool?> IsRealProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, bool?>("IsReal");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<T, SowSheetBreedingEventView<T>, Co_Remark.RemarkValues, Co_Remark.RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<T, SowSheetBreedingEventView<T>, Co_Remark.RemarkValues, Co_Remark.RemarkValuesView>("RemarkValues");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, SowSheetBreedingEventView<T>, int?> SequenceNumberForSortingProperty = new EntityValueProperty<T, SowSheetBreedingEventView<T>, int?>("SequenceNumberForSorting");

        #endregion
    }

}
