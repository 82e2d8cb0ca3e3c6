using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile
{
    /// <summary>
    /// Production Unit Data sent to the mobile: the lists of the embedded applications' tables, filled by
    /// MobileSyncService.ReceiveDataFromServer and serialized to JSON.
    /// </summary>
    public class MobileProductionUnitData
    {
        /// <summary>
        /// Getter / Setter of the Version of the synchronization.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Getter / Setter of the production units list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileProductionUnit> ProductionUnits { get; set; }

        /// <summary>
        /// Getter / Setter of the livestocks list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileLivestock> Livestocks { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding events list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingEvent> BreedingEvents { get; set; }

        /// <summary>
        /// Getter / Setter of the coverings list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingCovering> BreedingCoverings { get; set; }

        /// <summary>
        /// Getter / Setter of the covering boars list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingCoveringBoar> BreedingCoveringBoars { get; set; }

        /// <summary>
        /// Getter / Setter of the abortions list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingAbortion> BreedingAbortions { get; set; }

        /// <summary>
        /// Getter / Setter of the farrowings list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingFarrowing> BreedingFarrowings { get; set; }

        /// <summary>
        /// Getter / Setter of the weanings list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingWeaning> BreedingWeanings { get; set; }

        /// <summary>
        /// Getter / Setter of the adoptive weanings list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingAdoptiveWeaning> BreedingAdoptiveWeanings { get; set; }

        /// <summary>
        /// Getter / Setter of the outputs list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingOutput> BreedingOutputs { get; set; }

        /// <summary>
        /// Getter / Setter of the piglet mortality values list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingEventPigletMortalityValue> BreedingEventPigletMortalityValues { get; set; }

        /// <summary>
        /// Getter / Setter of the event remark values list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingEventRemarkValue> BreedingEventRemarkValues { get; set; }

        /// <summary>
        /// Getter / Setter of the health treatments list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileBreedingHealthTreatment> BreedingHealthTreatments { get; set; }

        /// <summary>
        /// Getter / Setter of the tattooings list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Genetic.MobileTattooing> Tattooings { get; set; }

        /// <summary>
        /// Getter / Setter of the tattooing remark values list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Genetic.MobileTattooingRemarkValue> TattooingRemarkValues { get; set; }

        /// <summary>
        /// Getter / Setter of the data value lists list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Genetic.MobileDataValueList> DataValueLists { get; set; }

        /// <summary>
        /// Getter / Setter of the cross breeds list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Genetic.MobileCrossBreed> CrossBreeds { get; set; }

        /// <summary>
        /// Getter / Setter of the boars list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBoar> Boars { get; set; }

        /// <summary>
        /// Getter / Setter of the boar production ranges list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBoarProductionRange> BoarProductionRanges { get; set; }

        /// <summary>
        /// Getter / Setter of the covering types list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileCoveringType> CoveringTypes { get; set; }

        /// <summary>
        /// Getter / Setter of the batches list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBatch> Batches { get; set; }

        /// <summary>
        /// Getter / Setter of the culling causes list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileCullingCause> CullingCauses { get; set; }

        /// <summary>
        /// Getter / Setter of the breeder localizations list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreederLocalization> BreederLocalizations { get; set; }

        /// <summary>
        /// Getter / Setter of the piglet mortalities list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobilePigletMortality> PigletMortalities { get; set; }

        /// <summary>
        /// Getter / Setter of the remarks list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileRemark> Remarks { get; set; }

        /// <summary>
        /// Getter / Setter of the remark list values list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileRemarkListValue> RemarkListValues { get; set; }

        /// <summary>
        /// Getter / Setter of the remarks categories list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileRemarksCategory> RemarksCategories { get; set; }

        /// <summary>
        /// Getter / Setter of the breeds list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreed> Breeds { get; set; }

        /// <summary>
        /// Getter / Setter of the leaving reasons list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileLeavingReason> LeavingReasons { get; set; }

        /// <summary>
        /// Getter / Setter of the ultrasonography results list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileUltrasonographyResult> UltrasonographyResults { get; set; }

        /// <summary>
        /// Getter / Setter of the pregnancy states list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobilePregnancyState> PregnancyStates { get; set; }

        /// <summary>
        /// Getter / Setter of the physiological stages list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobilePhysiologicalStage> PhysiologicalStages { get; set; }

        /// <summary>
        /// Getter / Setter of the event labels list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileEventLabel> EventLabels { get; set; }

        /// <summary>
        /// Getter / Setter of the input messages list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileInputMessage> InputMessages { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding event rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileBreedingEventRule> BreedingEventRules { get; set; }

        /// <summary>
        /// Getter / Setter of the heat rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileHeatRule> HeatRules { get; set; }

        /// <summary>
        /// Getter / Setter of the covering rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileCoveringRule> CoveringRules { get; set; }

        /// <summary>
        /// Getter / Setter of the ultrasonography rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileUltrasonographyRule> UltrasonographyRules { get; set; }

        /// <summary>
        /// Getter / Setter of the abortion rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileAbortionRule> AbortionRules { get; set; }

        /// <summary>
        /// Getter / Setter of the farrowing rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileFarrowingRule> FarrowingRules { get; set; }

        /// <summary>
        /// Getter / Setter of the weaning rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileWeaningRule> WeaningRules { get; set; }

        /// <summary>
        /// Getter / Setter of the adoptive weaning rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileAdoptiveWeaningRule> AdoptiveWeaningRules { get; set; }

        /// <summary>
        /// Getter / Setter of the output rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breeding.MobileOutputRule> OutputRules { get; set; }

        /// <summary>
        /// Getter / Setter of the health rules list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileHealthRule> HealthRules { get; set; }

        /// <summary>
        /// Getter / Setter of the health units list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileHealthUnit> HealthUnits { get; set; }

        /// <summary>
        /// Getter / Setter of the health unit factors list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileHealthUnitFactor> HealthUnitFactors { get; set; }

        /// <summary>
        /// Getter / Setter of the health administration routes list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileHealthAdministrationRoute> HealthAdministrationRoutes { get; set; }

        /// <summary>
        /// Getter / Setter of the health protocols list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileHealthProtocol> HealthProtocols { get; set; }

        /// <summary>
        /// Getter / Setter of the health protocol veterinary products list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileHealthProtocolVeterinaryProduct> HealthProtocolVeterinaryProducts { get; set; }

        /// <summary>
        /// Getter / Setter of the health reasons list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileHealthReason> HealthReasons { get; set; }

        /// <summary>
        /// Getter / Setter of the veterinary products list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileVeterinaryProduct> VeterinaryProducts { get; set; }

        /// <summary>
        /// Getter / Setter of the veterinary thirds list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Health.MobileVeterinaryThird> VeterinaryThirds { get; set; }

        /// <summary>
        /// Constructor of the MobileProductionUnitData class: every list starts empty, as the service adds to them.
        /// </summary>
        public MobileProductionUnitData()
        {
            ProductionUnits = new List<MobileProductionUnit>();
            Livestocks = new List<Breeding.MobileLivestock>();
            BreedingEvents = new List<Breeding.MobileBreedingEvent>();
            BreedingCoverings = new List<Breeding.MobileBreedingCovering>();
            BreedingCoveringBoars = new List<Breeding.MobileBreedingCoveringBoar>();
            BreedingAbortions = new List<Breeding.MobileBreedingAbortion>();
            BreedingFarrowings = new List<Breeding.MobileBreedingFarrowing>();
            BreedingWeanings = new List<Breeding.MobileBreedingWeaning>();
            BreedingAdoptiveWeanings = new List<Breeding.MobileBreedingAdoptiveWeaning>();
            BreedingOutputs = new List<Breeding.MobileBreedingOutput>();
            BreedingEventPigletMortalityValues = new List<Breeding.MobileBreedingEventPigletMortalityValue>();
            BreedingEventRemarkValues = new List<Breeding.MobileBreedingEventRemarkValue>();
            BreedingHealthTreatments = new List<Health.MobileBreedingHealthTreatment>();
            Tattooings = new List<Genetic.MobileTattooing>();
            TattooingRemarkValues = new List<Genetic.MobileTattooingRemarkValue>();
            DataValueLists = new List<Genetic.MobileDataValueList>();
            CrossBreeds = new List<Genetic.MobileCrossBreed>();
            Boars = new List<Breeding.MobileBoar>();
            BoarProductionRanges = new List<Breeding.MobileBoarProductionRange>();
            CoveringTypes = new List<Breeding.MobileCoveringType>();
            Batches = new List<Breeding.MobileBatch>();
            CullingCauses = new List<Breeding.MobileCullingCause>();
            BreederLocalizations = new List<Breeding.MobileBreederLocalization>();
            PigletMortalities = new List<Breeding.MobilePigletMortality>();
            Remarks = new List<Breeding.MobileRemark>();
            RemarkListValues = new List<Breeding.MobileRemarkListValue>();
            RemarksCategories = new List<Breeding.MobileRemarksCategory>();
            Breeds = new List<Breeding.MobileBreed>();
            LeavingReasons = new List<Breeding.MobileLeavingReason>();
            UltrasonographyResults = new List<Breeding.MobileUltrasonographyResult>();
            PregnancyStates = new List<Breeding.MobilePregnancyState>();
            PhysiologicalStages = new List<Breeding.MobilePhysiologicalStage>();
            EventLabels = new List<Breeding.MobileEventLabel>();
            InputMessages = new List<MobileInputMessage>();
            BreedingEventRules = new List<Breeding.MobileBreedingEventRule>();
            HeatRules = new List<Breeding.MobileHeatRule>();
            CoveringRules = new List<Breeding.MobileCoveringRule>();
            UltrasonographyRules = new List<Breeding.MobileUltrasonographyRule>();
            AbortionRules = new List<Breeding.MobileAbortionRule>();
            FarrowingRules = new List<Breeding.MobileFarrowingRule>();
            WeaningRules = new List<Breeding.MobileWeaningRule>();
            AdoptiveWeaningRules = new List<Breeding.MobileAdoptiveWeaningRule>();
            OutputRules = new List<Breeding.MobileOutputRule>();
            HealthRules = new List<Health.MobileHealthRule>();
            HealthUnits = new List<Health.MobileHealthUnit>();
            HealthUnitFactors = new List<Health.MobileHealthUnitFactor>();
            HealthAdministrationRoutes = new List<Health.MobileHealthAdministrationRoute>();
            HealthProtocols = new List<Health.MobileHealthProtocol>();
            HealthProtocolVeterinaryProducts = new List<Health.MobileHealthProtocolVeterinaryProduct>();
            HealthReasons = new List<Health.MobileHealthReason>();
            VeterinaryProducts = new List<Health.MobileVeterinaryProduct>();
            VeterinaryThirds = new List<Health.MobileVeterinaryThird>();
        }
    }
}
