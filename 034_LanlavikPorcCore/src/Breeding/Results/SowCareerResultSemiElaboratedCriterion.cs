using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Sow career result criterion
    /// </summary>
    [DataContract]
    public class SowCareerResultSemiElaboratedCriterion
    {
        /// <summary>
        /// Production unit id.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Breeder id.
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Breeder "additionnal no".
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Parity.
        /// </summary>
        [DataMember]
        public Int32 Parity { get; set; }

        /// <summary>
        /// Covering number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NombreSaillies</acceptance_criteria_key>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public Int32? CoveringNumber { get; set; }

        /// <summary>
        /// Parity with covering number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_ReformeSuiteSaillie</acceptance_criteria_key>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public Int32? ParityWithCoveringNumber { get; set; }

        /// <summary>
        /// Qualified covering number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NombreSaillies_Qualifiees</acceptance_criteria_key>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public Int32? QualifiedCoveringNumber { get; set; }

        /// <summary>
        /// fertilizing covering number.
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public Int32? FertilizingCoveringNumber { get; set; }

        /// <summary>
        /// first covering age number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_AgeMiseBasePortee1_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public Int32? FirstCoveringAgeNumber { get; set; }

        /// <summary>
        /// first covering age sum age
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_AgeMiseBasePortee1_Somme</acceptance_criteria_key>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public Int32? FirstCoveringAgeSum { get; set; }

        /// <summary>
        /// Interval entry - First covering - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleMisePortee1_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public Int32? IntervalEntryFirstCoveringNumber { get; set; }

        /// <summary>
        /// Interval entry - First covering - sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleMisePortee1_Somme</acceptance_criteria_key>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public Int32? IntervalEntryFirstCoveringSum { get; set; }

        /// <summary>
        /// Interval entry - fertilizing covering - number.
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public Int32? IntervalEntryFertilizingCoveringNumber { get; set; }

        /// <summary>
        /// Interval entry - fertilizing covering - sum (days).
        /// </summary>
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public Int32? IntervalEntryFertilizingCoveringSum { get; set; }

        /// <summary>
        /// ISS 1 - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleSevrage-Porte1_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public Int32? IntervalISS1Number { get; set; }

        /// <summary>
        /// ISS 1 - sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleSevrage-Porte1_Somme</acceptance_criteria_key>
        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public Int32? IntervalISS1Sum { get; set; }

        /// <summary>
        /// ISSF - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleSevrage-Portee_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public Decimal? IntervalISSFNumber { get; set; }

        /// <summary>
        /// ISSF - sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleSevrage-Portee_Somme</acceptance_criteria_key>
        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public Decimal? IntervalISSFSum { get; set; }

        /// <summary>
        /// TMB covering - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_PorteesTMB1_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public Int32? CoveringTMBNumber { get; set; }

        /// <summary>
        /// Parity TMB - NBE.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_PorteesTMB1_Somme</acceptance_criteria_key>
        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public Int32? ParityTMBNumber { get; set; }

        /// <summary>
        /// First farrowing age - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_AgeMiseBasePortee2_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public Int32? FirstFarrowingAgeNumber { get; set; }

        /// <summary>
        /// First farrowing age - sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_AgeMiseBasePortee2_Somme</acceptance_criteria_key>
        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public Int32? FirstFarrowingAgeSum { get; set; }

        /// <summary>
        /// Farrowing age - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_AgeMiseBase_Somme</acceptance_criteria_key>
        [DataMember(Name = "AS", EmitDefaultValue = false)]
        public Int32? FarrowingAgeNumber { get; set; }

        /// <summary>
        /// Farrowing age - sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_AgeMiseBase_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AT", EmitDefaultValue = false)]
        public Int32? FarrowingAgeSum { get; set; }

        /// <summary>
        /// Pregnancy duration - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeGestation_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AU", EmitDefaultValue = false)]
        public Int32? PregnancyDurationNumber { get; set; }

        /// <summary>
        /// Pregnancy duration - sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeGestation_Somme</acceptance_criteria_key>
        [DataMember(Name = "AV", EmitDefaultValue = false)]
        public Int32? PregnancyDurationSum { get; set; }

        /// <summary>
        /// Interval IMB - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleIMB_Nbe</acceptance_criteria_key>
        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public Int32? IntervalIMBNumber { get; set; }

        /// <summary>
        /// nterval IMB - sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_IntervalleIMB_Somme</acceptance_criteria_key>
        [DataMember(Name = "AX", EmitDefaultValue = false)]
        public Int32? IntervalIMBSum { get; set; }

        /// <summary>
        /// Late abortion - parity number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_AvortementTardif_Pariteenombre</acceptance_criteria_key>
        [DataMember(Name = "AY", EmitDefaultValue = false)]
        public Int32? LateAbortionParityNumber { get; set; }

        /// <summary>
        /// Farrowing - parity number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_Porteparite_Pariteenombre</acceptance_criteria_key>
        [DataMember(Name = "AZ", EmitDefaultValue = false)]
        public Int32? FarrowingParityNumber { get; set; }

        /// <summary>
        /// Live born - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NesVivants_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BA", EmitDefaultValue = false)]
        public Int32? LiveBornNumber { get; set; }

        /// <summary>
        /// Live born with weight - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NesVivantsPesee_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BB", EmitDefaultValue = false)]
        public Int32? LiveBornWithWeightNumber { get; set; }

        /// <summary>
        /// Live born weight - sum.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NesVivantsPesee_Somme</acceptance_criteria_key>
        [DataMember(Name = "BC", EmitDefaultValue = false)]
        public Decimal? LiveBornWeightSum { get; set; }

        /// <summary>
        /// Farrowing with male live born - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_PorteesAvecNesVivantsMales_Pariteennebre</acceptance_criteria_key>
        [DataMember(Name = "BD", EmitDefaultValue = false)]
        public Int32? FarrowingWithMaleLiveBornNumber { get; set; }

        /// <summary>
        /// Male live born - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NesVivantsMales_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BE", EmitDefaultValue = false)]
        public Int32? MaleLiveBornNumber { get; set; }

        /// <summary>
        /// Female live born - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NesVivantsFemelles_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BF", EmitDefaultValue = false)]
        public Int32? FemaleLiveBornNumber { get; set; }

        /// <summary>
        /// Stillborn - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_NesMorts_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BG", EmitDefaultValue = false)]
        public Int32? StillBornNumber { get; set; }

        /// <summary>
        /// Farrowing with mummified - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_PorteesAvecMomifies_Pariteennebre</acceptance_criteria_key>
        [DataMember(Name = "BH", EmitDefaultValue = false)]
        public Int32? FarrowingWithMummifiedNumber { get; set; }

        /// <summary>
        /// Mummified - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_Momifies_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BI", EmitDefaultValue = false)]
        public Int32? MummifiedNumber { get; set; }

        /// <summary>
        /// Farrowing with kept - number.
        /// </summary>
        [DataMember(Name = "BJ", EmitDefaultValue = false)]
        public Int32? FarrowingWithKeptNumber { get; set; }

        /// <summary>
        /// Potential kept - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_Prolificite_Pot_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BK", EmitDefaultValue = false)]
        public Int32? PotentialKeptNumber { get; set; }

        /// <summary>
        /// Kept - number.
        /// </summary>
        [DataMember(Name = "BL", EmitDefaultValue = false)]
        public Int32? KeptNumber { get; set; }

        /// <summary>
        /// Last weaned litter.
        /// </summary>
        [DataMember(Name = "CT", EmitDefaultValue = false)]
        public Int32? LastWeanedLitterParity { get; set; }

        /// <summary>
        /// Parity (farrowing with live born), number. 
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_Sevrpartderniereporteenvie_PariteENbre</acceptance_criteria_key>
        [DataMember(Name = "BM", EmitDefaultValue = false)]
        public Int32? WeaningParityNumber { get; set; }

        /// <summary>
        /// Weaning live born, number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_Sevr_NesVivants_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BN", EmitDefaultValue = false)]
        public Int32? WeaningLiveBornNumber { get; set; }

        /// <summary>
        /// Weaning stillborn, number.
        /// </summary>
        [DataMember(Name = "BO", EmitDefaultValue = false)]
        public Int32? WeaningStillBornNumber { get; set; }

        /// <summary>
        /// Weaning adopted, number.
        /// </summary>
        [DataMember(Name = "BP", EmitDefaultValue = false)]
        public Int32? WeaningAdoptedNumber { get; set; }

        /// <summary>
        /// Weaning removed, number.
        /// </summary>
        [DataMember(Name = "BQ", EmitDefaultValue = false)]
        public Int32? WeaningRemovedNumber { get; set; }

        /// <summary>
        /// Weaning dead, number.
        /// </summary>
        [DataMember(Name = "BR", EmitDefaultValue = false)]
        public Int32? WeaningDeadNumber { get; set; }

        /// <summary>
        /// Weaning weaned by, number.
        /// </summary>
        [DataMember(Name = "BS", EmitDefaultValue = false)]
        public Int32? WeaningWeanedByNumber { get; set; }

        /// <summary>
        /// All weanings - adopted - number
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_SevrTotal_Adoptes_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BT", EmitDefaultValue = false)]
        public Int32? AllWeaningsAdoptedNumber { get; set; }

        /// <summary>
        /// All weanings - removed - number
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_SevrTotal_Retires_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BU", EmitDefaultValue = false)]
        public Int32? AllWeaningsRemovedNumber { get; set; }

        /// <summary>
        /// All weanings - dead - number
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_SevrTotal_Morts_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BV", EmitDefaultValue = false)]
        public Int32? AllWeaningsDeadNumber { get; set; }

        /// <summary>
        /// All weanings - weaned by - number
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_SevrTotal_SevrePar_Nbe</acceptance_criteria_key>
        [DataMember(Name = "BW", EmitDefaultValue = false)]
        public Int32? AllWeaningsWeanedByNumber { get; set; }

        /// <summary>
        /// All weanings - weaned by - age sum.
        /// </summary>
        [DataMember(Name = "BX", EmitDefaultValue = false)]
        public Int32? AllWeaningsWeanedByAgeSum { get; set; }

        /// <summary>
        /// All weanings - weaned by - with weight - number.
        /// </summary>
        [DataMember(Name = "BY", EmitDefaultValue = false)]
        public Int32? AllWeaningsWeanedByWithWeightNumber { get; set; }

        /// <summary>
        /// All weanings - weaned by - weight sum.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_SevrTotal_SevrePar_PoidsSomme</acceptance_criteria_key>
        [DataMember(Name = "BZ", EmitDefaultValue = false)]
        public Decimal? AllWeaningsWeanedByWeightSum { get; set; }

        /// <summary>
        /// Output - number.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_Sortie_Nbe</acceptance_criteria_key>
        [DataMember(Name = "CA", EmitDefaultValue = false)]
        public Int32? OutputNumber { get; set; }

        /// <summary>
        /// Output - age sum (days).
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_Sortie_Somme</acceptance_criteria_key>
        [DataMember(Name = "CB", EmitDefaultValue = false)]
        public Int32? OutputAgeSum { get; set; }

        /// <summary>
        /// Output - parity sum.
        /// </summary>
        [DataMember(Name = "CC", EmitDefaultValue = false)]
        public Int32? OutputParitySum { get; set; }

        /// <summary>
        /// Interval last weaning - output - number.
        /// </summary>
        [DataMember(Name = "CD", EmitDefaultValue = false)]
        public Int32? IntervalLastWeaningOutputNumber { get; set; }

        /// <summary>
        /// Interval last weaning - output - sum.
        /// </summary>
        [DataMember(Name = "CE", EmitDefaultValue = false)]
        public Int32? IntervalLastWeaningOutputSum { get; set; }

        /// <summary>
        /// Career (farrowing with live born)- number.
        /// </summary>
        [DataMember(Name = "CF", EmitDefaultValue = false)]
        public Int32? LiveBornCareerNumber { get; set; }

        /// <summary>
        /// Career (farrowing with stillborn)- number.
        /// </summary>
        [DataMember(Name = "CG", EmitDefaultValue = false)]
        public Int32? StillBornCareerNumber { get; set; }

        /// <summary>
        /// Career(weaned by )- number.
        /// </summary>
        [DataMember(Name = "CH", EmitDefaultValue = false)]
        public Int32? WeanedByCareerNumber { get; set; }

        /// <summary>
        /// Interval first covering - last farrowing (days).
        /// </summary>
        [DataMember(Name = "CI", EmitDefaultValue = false)]
        public Int32? IntervalFirstCoveringLastFarrowingDays { get; set; }

        /// <summary>
        /// Interval first covering - last weaning (days).
        /// </summary>
        [DataMember(Name = "CJ", EmitDefaultValue = false)]
        public Int32? IntervalFirstCoveringLastWeaningDays { get; set; }

        /// <summary>
        /// Period before first covering.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeAvantMise</acceptance_criteria_key>
        [DataMember(Name = "CK", EmitDefaultValue = false)]
        public Decimal? PeriodBeforeFirstCoveringDays { get; set; }

        /// <summary>
        /// Period before fertilizing covering.
        /// </summary>
        [DataMember(Name = "CL", EmitDefaultValue = false)]
        public Decimal? PeriodBeforeFertilizingCoveringDays { get; set; }

        /// <summary>
        /// Period abortion, pregnancy.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeAvortement</acceptance_criteria_key>
        [DataMember(Name = "CM", EmitDefaultValue = false)]
        public Decimal? PeriodAbortionPregnancyDays { get; set; }

        /// <summary>
        /// Period pregnancy, gestation.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeGestation</acceptance_criteria_key>
        [DataMember(Name = "CN", EmitDefaultValue = false)]
        public Decimal? PeriodPregnancyDays { get; set; }

        /// <summary>
        /// Period lactation.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeLactation</acceptance_criteria_key>
        [DataMember(Name = "CO", EmitDefaultValue = false)]
        public Decimal? PeriodLactationDays { get; set; }

        /// <summary>
        /// Period waiting covering.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeAttenteSaillie</acceptance_criteria_key>
        [DataMember(Name = "CP", EmitDefaultValue = false)]
        public Decimal? PeriodWaitingCoveringDays { get; set; }

        /// <summary>
        /// Period before output.
        /// </summary>
        [DataMember(Name = "CQ", EmitDefaultValue = false)]
        public Decimal? PeriodBeforeOutPutDays { get; set; }

        /// <summary>
        /// Period production.
        /// </summary>
        /// <acceptance_criteria_key>Bilav_Truie_Carriere_DureeProduction</acceptance_criteria_key>
        [DataMember(Name = "CR", EmitDefaultValue = false)]
        public Decimal? PeriodProductionDays { get; set; }

        /// <summary>
        /// Breeder age.
        /// </summary>
        [DataMember(Name = "CS", EmitDefaultValue = false)]
        public Int32? BreederAgeDays { get; set; }
    }
}
