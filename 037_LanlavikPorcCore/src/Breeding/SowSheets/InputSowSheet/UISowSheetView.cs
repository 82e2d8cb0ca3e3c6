using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
// The generated check of the events list names the event views by other names: each stands for the sheet's view of that event.
using SowSheetBreedingCullingView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingOutputView;
using SowSheetBreedingDeathView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingOutputView;
using SowSheetBreedingDiagnosticView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingUltrasonographyView;
using SowSheetBreedingInseminationView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView;
using SowSheetBreedingMatingView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView;
using SowSheetBreedingEmissionView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingAbortionView;
using SowSheetBreedingOccurrenceView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingHeatView;
using SowSheetBreedingRemoteDataView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingAdoptiveWeaningView;
using SowSheetBreedingWeaningView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetBreedingWeaningView;
using SowSheetBreedingBirthView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingFarrowingView;
using SowSheetBreedingInputView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingEntryView;
using SowSheetBreedingSwitchView = Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingTransferEntryView;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UISowSheet, UISowSheetView> UISowSheetViewInstance = new EntityInstanceProperty<UISowSheet, UISowSheetView>("UISowSheetView");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UISowSheet, UISowSheetView, Guid> IdProperty = new EntityValueProperty<UISowSheet, UISowSheetView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UISowSheet, UISowSheetView, SowSheetFarmIdentity, SowSheetFarmIdentityView> FarmIdentityProperty = new EntityReferenceProperty<UISowSheet, UISowSheetView, SowSheetFarmIdentity, SowSheetFarmIdentityView>("FarmIdentity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowSheet, UISowSheetView, SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView> ProductionUnitIdentitiesProperty = new EntityListProperty<UISowSheet, UISowSheetView, SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView>("ProductionUnitIdentities");

        public static readonly EntityHeterogeneousListProperty<UISowSheet, UISowSheetView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>> BreedingEventsProperty = new EntityHeterogeneousListProperty<UISowSheet, UISowSheetView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>>("BreedingEvents", (breedingEvent) =>
        {
            if (breedingEvent is SowSheetBreedingCullingView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingDeathView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingDiagnosticView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingInseminationView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingOutput)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingTransferOutput)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingEmissionView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingFarrowingView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingOccurrenceView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingRemoteDataView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingWeaningView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingBirthView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingInputView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingSwitchView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            else if (breedingEvent is SowSheetBreedingMatingView)
            {
                return (IViewBase<SowSheetBreedingEvent>)breedingEvent;
            }
            throw ViewUtility.NewInvalidTypeException(typeof(IViewBase<SowSheetBreedingEvent>), breedingEvent);
        });

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowSheet, UISowSheetView, SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView> BreederHealthTreatmentsProperty = new EntityListProperty<UISowSheet, UISowSheetView, SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView>("BreederHealthTreatments");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowSheet, UISowSheetView, SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView> PigletHealthTreatmentsProperty = new EntityListProperty<UISowSheet, UISowSheetView, SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView>("PigletHealthTreatments");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowSheet, UISowSheetView, SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriteriaProperty = new EntityListProperty<UISowSheet, UISowSheetView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowCareerResultCriteria");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UISowSheet, UISowSheetView, SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionProperty = new EntityReferenceProperty<UISowSheet, UISowSheetView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowCareerResultCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowSheet, UISowSheetView, SowSheetDownTimeSerie, SowSheetDownTimeSerieView> DownTimeGraphProperty = new EntityListProperty<UISowSheet, UISowSheetView, SowSheetDownTimeSerie, SowSheetDownTimeSerieView>("DownTimeGraph");

        public static readonly ViewValueProperty<UISowSheetView, Int32> CurrentParityProperty = new ViewValueProperty<UISowSheetView, Int32>("CurrentParity");

        public static readonly ViewValueProperty<UISowSheetView, BreedingEventNature> OutputNatureProperty = new ViewValueProperty<UISowSheetView, BreedingEventNature>("OutputNature", new PropertyChangedHandler<UISowSheet, UISowSheetView, BreedingEventNature>((sender, e) => ((UISowSheetView)sender).OutputNatureProperty_Changed(sender, e)));

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UISowSheet, UISowSheetView, string> NegativeAlertsProperty = new EntityValueProperty<UISowSheet, UISowSheetView, string>("NegativeAlerts");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UISowSheet, UISowSheetView, string> NegativeAlertsToolTipProperty = new EntityValueProperty<UISowSheet, UISowSheetView, string>("NegativeAlertsToolTip");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UISowSheet, UISowSheetView, string> PositiveAlertsProperty = new EntityValueProperty<UISowSheet, UISowSheetView, string>("PositiveAlerts");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UISowSheet, UISowSheetView, string> PositiveAlertsToolTipProperty = new EntityValueProperty<UISowSheet, UISowSheetView, string>("PositiveAlertsToolTip");

        #region Methods

        public HeterogeneousListView<IViewBase<SowSheetBreedingEvent>> BreedingEvents
        {
            get
            {
                return (HeterogeneousListView<IViewBase<SowSheetBreedingEvent>>)GetValue<IListView>(BreedingEventsProperty);
            }
        }

        /// <summary>
        /// Récupére l'élément courant de la liste des UP
        /// </summary>
        /// <value>The current PU identity.</value>
        [DependOn("ProductionUnitIdentities.CurrentPosition")]
        public SowSheetProductionUnitIdentityView CurrentPUIdentity
        {
            get
            {
                return this.ProductionUnitIdentities.CurrentItem;
            }
        }


        /// <summary>
        /// Donne l'événement pour l'UP
        /// </summary>
        /// <value>The current.</value>
        [DependOn("BreedingEvents.Count")]
        [DependOn("BreedingEvents.IsEditing")]
        public SowSheetBreedingEvent LastEventUP
        {
            get
            {
                SowSheetBreedingEvent isItem = (from item in UpdatingEntity.BreedingEvents
                                               where GuidHelper.IsEqual(item.ProductionUnitId, CurrentPUIdentity.ProductionUnitId) == true
                                               orderby item.Parity descending, item.EventDate descending, item.Kind descending
                                               select item).FirstOrDefault();
                return isItem;
            }
        }

        /// <summary>
        /// Donne l'évenement pour l 'UP ou avant de l'entrée de la truie
        /// </summary>
        /// <value>The current.</value>
        [DependOn("BreedingEvents.Count")]
        [DependOn("BreedingEvents.IsEditing")]
        public SowSheetBreedingEvent LastEventUPOrBeforeEntry
        {
            get
            {
                SowSheetBreedingEvent isItem = (from item in UpdatingEntity.BreedingEvents
                                               where GuidHelper.IsEqual(item.ProductionUnitId, CurrentPUIdentity.ProductionUnitId) == true
                                               || DateHelper.IsLessThanOrEqualTo(item.EventDate, CurrentPUIdentity.UpdatingEntity.Entry.EventDate) == true
                                               orderby item.Parity descending, item.EventDate descending, item.Kind descending
                                               select item).FirstOrDefault();
                return isItem;
            }
        }

        private SowSheetBreedingEvent GetLastCareerBreedingEventByDate(System.Collections.Generic.List<SowSheetBreedingEvent> breedingEvents, Nullable<Guid> excludeId)
        {
            var result = breedingEvents.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).ThenByDescending(item => item.Kind).Where(item => !GuidHelper.IsEqual(item.Id, excludeId)).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Donne la parité pour la Reproductrice courante
        /// </summary>
        /// <value>The parity.</value>
        [DependOn("LastParity")]
        [DependOn("ParityNoLabel")]
        public string ParityLabel
        {
            get
            {
                int resultparity = 0;
                if (EnumerableHelper.IsNullOrEmpty(ParityNoLabel) == true ||
                    int.TryParse(ParityNoLabel, out resultparity) == false)
                {
                    return string.Empty;
                }
                return ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.Parity");
            }
        }

        /// <summary>
        /// Donne la parité pour la Reproductrice courante
        /// </summary>
        /// <value>The parity.</value>
        [DependOn("LastEventUP.Parity")]
        [DependOn("CurrentPUIdentity.UpdatingEntity.Entry.Parity")]
        public string ParityNoLabel
        {
            get
            {
                return SowRule.GetParityLabel(CurrentPUIdentity.UpdatingEntity.Entry.Parity.GetValueOrDefault(0), LastEventUP?.Parity, UpdatingEntity.BreedingEvents.Count(item => item.Kind == BreedingEventKind.Culling) > 0);
            }
        }

        /// <summary>
        /// Donne le lot pour la Reproductrice courante
        /// </summary>
        /// <value>The batch.</value>
        [DependOn("LastEventUPOrBeforeEntry.BatchId")]
        [DependOn("LastEventUPOrBeforeEntry.TransferBatchId")]
        [DependOn("CurrentPUIdentity.Output.EventDate")]
        [DependOn("CurrentPUIdentity.TransferOutput.EventDate")]
        public string BatchLabel
        {
            get
            {
                string batchlabel = string.Empty;
                // si non sortie
                if (!CurrentPUIdentity.Output.EventDate.HasValue)
                {
                    // si pas de tranfert de sortie
                    if (!CurrentPUIdentity.TransferOutput.EventDate.HasValue && LastEventUPOrBeforeEntry != null)
                    {
                        Nullable<Guid> batchId = GuidHelper.IsEqual(LastEventUPOrBeforeEntry.ProductionUnitId, CurrentPUIdentity.ProductionUnitId) == true ? LastEventUPOrBeforeEntry.BatchId : LastEventUPOrBeforeEntry.TransferBatchId;
                        if (batchId.HasValue == true)
                        {
                            var batchLoad = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, CurrentPUIdentity.ProductionUnitId, batchId.Value);
                            if (batchLoad.IsSuccess == true && batchLoad.Value != null)
                            {
                                batchlabel = batchLoad.Value.Name;
                            }
                        }
                    }
                }

                // on retourne le lot du dernier evenement non sortie
                return batchlabel;
            }
        }

        /// <summary>
        /// Donne l'etat de la Reproductrice courante
        /// </summary>
        /// <value>The physiological herd label.</value>
        [DependOn("LastEventUP.EventDate")]
        public string PhysiologicalHerdLabel
        {
            get
            {
                // on recupere les événements avec la date renseigné
                var breedingSequence = UpdatingEntity.BreedingEvents.Where(item => item.EventDate.HasValue).ToList();
                SowSheetBreedingEvent currentEvent = CurrentPUIdentity.TransferOutput.EventDate.HasValue ? (SowSheetBreedingEvent)CurrentPUIdentity.TransferOutput.UpdatingEntity : CurrentPUIdentity.Output.EventDate.HasValue ? CurrentPUIdentity.Output.UpdatingEntity : null;
                return SowSheetRule.GetPhysiologicalHerdLabel(this.Id, breedingSequence, currentEvent, DateTime.Today);
            }
        }

        [DependOn("PhysiologicalHerdLabel")]
        public DrawingImage PhysiologicalHerdImage
        {
            get
            {
                DrawingImage physiologicalHerdImage = null;
                // si sortie alors pas d'icône
                if (!CurrentPUIdentity.Output.EventDate.HasValue && !CurrentPUIdentity.TransferOutput.EventDate.HasValue)
                {
                    //RIF 6070 - Décisionnel sur la gestion physiologique
                    PhysiologicalHerdResult physiologicalHerd = SowRule.GetPhysiologicalHerd(UpdatingEntity.BreedingEvents.Select((item) => new BreedingEvent() { Id = item.Id, BatchId = item.BatchId, BreederId = Guid.Empty, EventDate = item.EventDate, Kind = item.Kind, Nature = item.Nature, IsReal = item.IsReal }).ToList());

                    if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.NaturalMating)
                    {
                        physiologicalHerdImage = Application.Current.FindResource("IconeSaillieNaturelle") as DrawingImage;
                    }
                    if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Farrowing)
                    {
                        physiologicalHerdImage = Application.Current.FindResource("IconeMiseBasPorc") as DrawingImage;
                    }
                    if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.GestationDiagnostic)
                    {
                        physiologicalHerdImage = Application.Current.FindResource("IconeDiagnosticGestation") as DrawingImage;
                    }
                }
                return physiologicalHerdImage;
            }
        }

        /// <summary>
        /// Gets the visibility of NegativeAlerts.
        /// </summary>
        [DependOn("NegativeAlerts")]
        public Visibility NegativeAlertsVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(NegativeAlerts))
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Gets the visibility of PositiveAlerts.
        /// </summary>
        [DependOn("PositiveAlerts")]
        public Visibility PositiveAlertsVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(PositiveAlerts))
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }

        public static PreferenceLimit PreferenceLimit
        {
            get
            {
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit;
            }
        }

        public PreferenceInputProductionUnit PreferenceInput
        {
            get
            {
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                return UIContextBase<PreferenceHealthContext>.DefaultContext.GetPreferenceHealthProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        [DependOn("SowCareerResultCriterion.UnproductiveDaysNumber")]
        public string UnproductiveDaysNumberLabel
        {
            get
            {
                string unproductivedaysnumber = string.Empty;
                if (SowCareerResultCriterion.UnproductiveDaysNumber.HasValue == true)
                {
                    var itemresult = Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(Result.CareerUnproductiveDaysNumber);
                    unproductivedaysnumber = StringHelper.Format(SowCareerResultCriterion.UnproductiveDaysNumber, itemresult.Format) + " " + ApplicationResources.Instance.GetString(itemresult.Name);
                }
                return unproductivedaysnumber;
            }
        }

        [DependOn("SowCareerResultCriterion.ProductiveDaysNumber")]
        public string ProductiveDaysNumberLabel
        {
            get
            {
                string productivedaysnumber = string.Empty;
                if (SowCareerResultCriterion.ProductiveDaysNumber.HasValue == true)
                {
                    var itemresult = Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(Result.CareerProductiveDaysNumber);
                    productivedaysnumber = StringHelper.Format(SowCareerResultCriterion.ProductiveDaysNumber, itemresult.Format) + " " + ApplicationResources.Instance.GetString(itemresult.Name);
                }
                return productivedaysnumber;
            }
        }

        [DependOn("SowCareerResultCriterion.UnproductiveDaysByParity")]
        public string UnproductiveDaysByParityLabel
        {
            get
            {
                string unproductiveDaysByParity = string.Empty;

                if (SowCareerResultCriterion.PeriodProductionDays.HasValue == true)
                {
                    var itemresult = Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(Result.CareerUnproductiveDaysByParity);
                    unproductiveDaysByParity = StringHelper.Format(SowCareerResultCriterion.UnproductiveDaysByParity, itemresult.Format) + " " + ApplicationResources.Instance.GetString(itemresult.Name);
                }
                return unproductiveDaysByParity;
            }
        }

        [DependOn("LastEventUP.Parity")]
        public int FirstParity
        {
            get
            {
                return UpdatingEntity.BreedingEvents.Min(item => item.Parity) ?? (CurrentPUIdentity.UpdatingEntity.Entry.Parity.GetValueOrDefault(0) + 1);
            }
        }

        [DependOn("LastEventUP.Parity")]
        public int LastParity
        {
            get
            {
                return UpdatingEntity.BreedingEvents.Max(item => item.Parity) ?? (CurrentPUIdentity.UpdatingEntity.Entry.Parity.GetValueOrDefault(0) + 1);
            }
        }

        public Int32 CurrentParity
        {
            get
            {
                return this.GetValue<Int32>(CurrentParityProperty);
            }
            set
            {
                this.SetValue<Int32>(CurrentParityProperty, value);
            }
        }

        public BreedingEventNature OutputNature
        {
            get
            {
                return this.GetValue<BreedingEventNature>(OutputNatureProperty);
            }
            set
            {
                this.SetValue<BreedingEventNature>(OutputNatureProperty, value);
            }
        }

        private void OutputNatureProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UISowSheet, UISowSheetView, BreedingEventNature> e)
        {
            if (e.CurrentValue == BreedingEventNature.TransferOutput)
            {
                this.CurrentPUIdentity.TransferOutput.BeginEdit();
                this.CurrentPUIdentity.TransferOutput.EventDate = null;
                this.CurrentPUIdentity.TransferOutput.Weight = null;
                this.CurrentPUIdentity.TransferOutput.RegisterNo = null;
                this.CurrentPUIdentity.TransferOutput.EarTagNo = null;
            }
            else
            {
                this.CurrentPUIdentity.Output.BeginEdit();
                this.CurrentPUIdentity.Output.EventDate = null;
                this.CurrentPUIdentity.Output.CullingCauseId = null;
                this.CurrentPUIdentity.Output.PregnancyState = null;
                this.CurrentPUIdentity.Output.LeavingReason = LeavingMode.Unknown;
                this.CurrentPUIdentity.Output.SaleReason = null;
                this.CurrentPUIdentity.Output.InvoiceNumber = null;
                this.CurrentPUIdentity.Output.RecipientThirdId = null;
                this.CurrentPUIdentity.Output.VoucherNumber = null;
                this.CurrentPUIdentity.Output.SalePrice = null;
                this.CurrentPUIdentity.Output.Weight = null;
            }
        }

        [DependOn("SlaughterDateMin")]
        public RightType SlaughterDateMinAlertRightType
        {
            get
            {
                RightType result = RightType.None;
                if (DateHelper.IsLessThan(System.DateTime.Today, this.SlaughterDateMin) == true || ((DateHelper.IsLessThan(System.DateTime.Today, this.ChineSlaughterDateMin) == true) && (PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod == true)))
                {
                    result = RightType.Visible;
                }
                return result;
            }
        }

        [DependOn("ChineSlaughterDateMin")]
        public RightType ChineSlaughterDateMinAlertRightType
        {
            get
            {
                RightType result = RightType.None;
                if (DateHelper.IsLessThan(System.DateTime.Today, this.ChineSlaughterDateMin) == true && (PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod == true))
                {
                    result = RightType.Visible;
                }
                return result;
            }
        }

        [DependOn("ProductionUnitIdentities[AnyItems].Output.EventDate")]
        public RightType ToCullRightType
        {
            get
            {
                if (this.ProductionUnitIdentities.Any(item => item.Output.EventDate.HasValue == true) == true)
                {
                    return RightType.Visible;
                }
                return RightType.Disabled;
            }
        }

        public RightType OutputNatureRightType
        {
            get
            {
                RightType result = RightType.None;

                //On vérifie qu'il n'y a pas de Reproductrice issue de chez le mâle, qu'il n'est pas présent dans la liste des Production Units de la fiche et ce pour la même date d'entrée
                if (UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IsInputTransfer == true)
                {
                    if (this.CurrentPUIdentity.Entry != null && (this.CurrentPUIdentity.Entry as ISowSheetBreedingEventView).Nature == BreedingEventNature.TransferInput)
                    {
                        if (!UpdatingEntity.BreedingEvents.Any(item => GuidHelper.IsEqual(item.ProductionUnitId, CurrentNavigationContext.ProductionUnitId) == false) && !ProductionUnitIdentities.Any(item => (GuidHelper.IsEqual(item.ProductionUnitId, CurrentNavigationContext.ProductionUnitId) == false) && (item.Output != null) && (item.Output.EventDate != null)))
                        {
                            result = RightType.Disabled;
                        }
                    }
                }

                return result;
            }
        }

        #endregion
    }
}
