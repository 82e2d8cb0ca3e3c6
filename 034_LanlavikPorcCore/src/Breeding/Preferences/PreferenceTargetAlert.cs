using Lanlavik.Porc.Core.Common;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// Classe contenant les objectifs et alertes porcines sur les élevages et lots maternité.
    /// </summary>
    [DataContract]
    public class PreferenceTargetAlert
    {
        /// <summary>
        /// Age (en jour) de mettre bas (1er réformé entré à la reproduction) d'Objectif pour l'élevage.
        /// </summary>
        [DataMember, Preference(Preference.FarmFirstFarrowingAgeTarget)]
        public int? FarmFirstFarrowingAgeTarget { get; set; }

        /// <summary>
        /// Taux de rotation Objectif à l'année pour l'élevage
        /// </summary>
        [DataMember, Preference(Preference.FarmAnnualTurnoverRateTarget)]
        public decimal? FarmAnnualTurnoverRateTarget { get; set; }

        /// <summary>
        /// Objectif du Taux de mise bas pour élevage.
        /// </summary>
        [DataMember, Preference(Preference.FarmFirstWeaningsRateTarget)]
        public decimal? FarmFirstWeaningsRateTarget { get; set; }

        /// <summary>
        /// Durée entre la saillie et l'entrée en lactation (objectif en jour) pour l'élevage
        /// </summary>
        [DataMember, Preference(Preference.FarmEntryFirstCoveringIntervalTarget)]
        public int? FarmEntryFirstCoveringIntervalTarget { get; set; }

        /// <summary>
        /// Taux de saillies réussis du 1er ou 2eme cycle de chaleur : sur 24-40 et 40-64 (objectif en % du nombre de truies saillies en tout) pour l'élevage
        /// </summary>
        [DataMember, Preference(Preference.FarmFertilizingShiftedFirstCoveringRateTarget)]
        public decimal? FarmFertilizingShiftedFirstCoveringRateTarget { get; set; }

        /// <summary>
        /// - Objectif Taux de sortie animaux à l'année.
        /// </summary>
        [DataMember, Preference(Preference.FarmAnnualOutputRateTarget)]
        public decimal? FarmAnnualOutputRateTarget { get; set; }

        /// <summary>
        /// - Objectif en nombre de mise bas par truie réformée.
        /// </summary>
        [DataMember, Preference(Preference.FarmParitiesNumberPerReformedSowTarget)]
        public decimal? FarmParitiesNumberPerReformedSowTarget { get; set; }

        /// <summary>
        /// Durée entre la dernière mise-bas réussie et la dernière sortie (en jour) (objectif).
        /// </summary>
        [DataMember, Preference(Preference.FarmLastWeaningOutputIntervalTarget)]
        public int? FarmLastWeaningOutputIntervalTarget { get; set; }

        /// <summary>
        /// Durée entre la dernière mise-bas réussie et la dernière sortie (en jour) (alerte).
        /// </summary>
        [DataMember, Preference(Preference.FarmLastWeaningOutputIntervalAlert)]
        public int? FarmLastWeaningOutputIntervalAlert { get; set; }

        /// <summary>
        /// Durée en jour d'un lot d'allaitement (objectif) pour élevage.
        /// </summary>
        [DataMember, Preference(Preference.BatchPeriod)]
        public int? BatchPeriod { get; set; }

        #region preferenceTargetAlertResults
        /// <summary>
        /// Saillies d'Objectif par lot d’allaitement. Donnée commune avec lot engraissement
        /// </summary>
        [DataMember, Preference(Preference.BatchCoveringNumberTarget)]
        public int? BatchCoveringNumberTarget { get; set; }

        /// <summary>
        /// Nb de jeunes truies saillies d'Objectif par lot d’allaitement. Donnée commune avec lot engraissement
        /// </summary>
        [DataMember, Preference(Preference.BatchCoveredGiltsNumberTarget)]
        public int? BatchCoveredGiltsNumberTarget { get; set; }

        /// <summary>
        /// Nb de truies Pleines d'Objectif par lot d’allaitement. Donnée commune avec lot engraissement
        /// </summary>
        [DataMember, Preference(Preference.BatchInPigSowsNumberTarget)]
        public int? BatchInPigSowsNumberTarget { get; set; }

        /// <summary>
        /// Nb de retours d'Objectif par lot d’allaitement. Donnée commune avec lot engraissement
        /// </summary>
        [DataMember, Preference(Preference.BatchReturnsToHeatNumberTarget)]
        public int? BatchReturnsToHeatNumberTarget { get; set; }

        /// <summary>
        /// Nb de truies mises bas d'Objectif par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchFarrowingNumberTarget)]
        public int? BatchFarrowingNumberTarget { get; set; }

        /// <summary>
        /// Nb de truies Saillies d'Alerte par lot d’allaitement
        /// </summary>
        [DataMember, Preference(Preference.BatchCoveredSowsNumberTarget, false)]
        public int? BatchCoveredSowsNumberTarget { get; set; }

        /// <summary>
        /// Taux de fertilité d'Alerte par lot d’allaitement. Donnée commune avec lot engraissement
        /// </summary>
        [DataMember, Preference(Preference.BatchFertilityRateTarget, false)]
        public decimal? BatchFertilityRateTarget { get; set; }

        /// <summary>
        /// Taux de retour d'Alerte par lot d’allaitement. Donnée commune avec lot engraissement
        /// </summary>
        [DataMember, Preference(Preference.BatchReturnsToHeatRateTarget, false)]
        public decimal? BatchReturnsToHeatRateTarget { get; set; }

        /// <summary>
        /// Taux de mise bas d'Alerte par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchFarrowingRateTarget, false)]
        public decimal? BatchFarrowingRateTarget { get; set; }

        /// <summary>
        /// Nbre de nés Vifs d'Objectif par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchLivebornNumberTarget, false)]
        public int? BatchLivebornNumberTarget { get; set; }

        /// <summary>
        /// Nb de nés totaux d'Objectif par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchTotalBornNumberTarget, false)]
        public int? BatchTotalBornNumberTarget { get; set; }

        /// <summary>
        /// Taux de mortinatalité d'Alerte par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchStillbornRateOnTotalBornTarget, false)]
        public decimal? BatchStillbornRateOnTotalBornTarget { get; set; }

        /// <summary>
        /// Taux de mortalité / NV d'Alerte par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchMortalityRateOnLivebornTarget, false)]
        public decimal? BatchMortalityRateOnLivebornTarget { get; set; }

        /// <summary>
        /// Taux de mortalité / NT d'Alerte par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchMortalityRateOnTotalBornTarget, false)]
        public decimal? BatchMortalityRateOnTotalBornTarget { get; set; }

        /// <summary>
        /// Nb de Sevrés Totaux d'Objectif par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchWeanedPigletsNumberTarget, false)]
        public int? BatchWeanedPigletsNumberTarget { get; set; }

        /// <summary>
        /// Nb de Sevrés / Truie hors-portée/an d'Objectif par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchWeanedNumberByYearTarget, false)]
        public decimal? BatchWeanedNumberByYearTarget { get; set; }

        /// <summary>
        /// Nb de Sevrés / Truie maternité/an Objectif par lot d’allaitement.
        /// </summary>
        [DataMember, Preference(Preference.BatchWeanedSowNumberByYearTarget, false)]
        public decimal? BatchWeanedSowNumberByYearTarget { get; set; }

        /// <summary>
        /// Nb de bandes vendues d'Objectif par lot d’allaitement. Donnée commune avec lot engraissement
        /// </summary>
        [DataMember]
        public decimal? BatchCoveringGroupNumberByYearTarget { get; set; }

        /// <summary>
        /// Intervalle entre le sevrage et la 1ère saillie d'Objective en jour.
        /// </summary>
        [DataMember, Preference(Preference.CareerWeaning1stCoveringIntervalTarget)]
        public decimal? CareerWeaning1stCoveringIntervalTarget { get; set; }

        /// <summary>
        /// Intervalle entre le sevrage et la 1ère saillie d'Alerte en jour.
        /// </summary>
        [DataMember, Preference(Preference.CareerWeaning1stCoveringIntervalAlert)]
        public decimal? CareerWeaning1stCoveringIntervalAlert { get; set; }

        /// <summary>
        /// Intervalle entre le sevrage et la fécondante réussie Objectif en jour.
        /// </summary>
        [DataMember, Preference(Preference.CareerWeaningFertCoveringIntervalTarget)]
        public decimal? CareerWeaningFertCoveringIntervalTarget { get; set; }

        /// <summary>
        /// Intervalle entre le sevrage et la fécondante réussie d'Alerte en jour.
        /// </summary>
        [DataMember, Preference(Preference.CareerWeaningFertCoveringIntervalAlert)]
        public decimal? CareerWeaningFertCoveringIntervalAlert { get; set; }

        /// <summary>
        /// Intervalle entre deux mise bas d'Objectif en jour.
        /// </summary>
        [DataMember, Preference(Preference.CareerBetweenTwoFarrowingsIntervalTarget)]
        public decimal? CareerBetweenTwoFarrowingsIntervalTarget { get; set; }

        /// <summary>
        /// Intervalle entre deux mise bas d'Alerte en jour.
        /// </summary>
        [DataMember, Preference(Preference.CareerBetweenTwoFarrowingsIntervalAlert)]
        public decimal? CareerBetweenTwoFarrowingsIntervalAlert { get; set; }

        /// <summary>
        /// Taux de fertilité d'Objectif
        /// </summary>
        [DataMember, Preference(Preference.CareerFertilityRateTarget)]
        public decimal? CareerFertilityRateTarget { get; set; }

        /// <summary>
        /// Taux de fertilité d'Alerte
        /// </summary>
        [DataMember, Preference(Preference.CareerFertilityRateAlert)]
        public decimal? CareerFertilityRateAlert { get; set; }

        /// <summary>
        /// Nb de Nés totaux d'Objectif par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerTotalBornNumberByLitterTarget, false)]
        public decimal? CareerTotalBornNumberByLitterTarget { get; set; }

        /// <summary>
        /// Nb de Nés totaux d'Alerte par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerTotalBornNumberByLitterAlert, false)]
        public decimal? CareerTotalBornNumberByLitterAlert { get; set; }

        /// <summary>
        /// Nbre de nés Vifs d'Objectif par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerLivebornNumberByLitterTarget)]
        public decimal? CareerLivebornNumberByLitterTarget { get; set; }

        /// <summary>
        /// Nbre de nés Vifs d'Alerte par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerLivebornNumberByLitterAlert)]
        public decimal? CareerLivebornNumberByLitterAlert { get; set; }

        /// <summary>
        /// Nb de sevrés d'Objectif par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerWeanedPigletsNumberByLitterTarget)]
        public decimal? CareerWeanedPigletsNumberByLitterTarget { get; set; }

        /// <summary>
        /// Nb de sevrés d'Alerte par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerWeanedPigletsNumberByLitterAlert)]
        public decimal? CareerWeanedPigletsNumberByLitterAlert { get; set; }
        
        /// <summary>
        /// Poids moyen des porcelets sevrés d'Objectif par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerAverageWeightWeanedPigletTarget)]
        public decimal? CareerAverageWeightWeanedPigletTarget { get; set; }

        /// <summary>
        /// Poids moyen des porcelets sevrés d'Alerte par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerAverageWeightWeanedPigletAlert)]
        public decimal? CareerAverageWeightWeanedPigletAlert { get; set; }

        /// <summary>
        /// Nb de mortinés d'Objectif par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerStillbornNumberByLitterTarget)]
        public decimal? CareerStillbornNumberByLitterTarget { get; set; }

        /// <summary>
        /// Nb de mortinés d'Alerte par mise bas
        /// </summary>
        [DataMember, Preference(Preference.CareerStillbornNumberByLitterAlert)]
        public decimal? CareerStillbornNumberByLitterAlert { get; set; }

        /// <summary>
        /// Taux de mortinatalité Objectif
        /// </summary>
        [DataMember, Preference(Preference.CareerStillbornRateOnTotalBornTarget, false)]
        public decimal? CareerStillbornRateOnTotalBornTarget { get; set; }

        /// <summary>
        /// Taux de mortinatalité Alerte
        /// </summary>
        [DataMember, Preference(Preference.CareerStillbornRateOnTotalBornAlert, false)]
        public decimal? CareerStillbornRateOnTotalBornAlert { get; set; }

        /// <summary>
        /// Taux de mortalité (NT) Objectif
        /// </summary>
        [DataMember, Preference(Preference.CareerMortalityRateOnTotalBornTarget, false)]
        public decimal? CareerMortalityRateOnTotalBornTarget { get; set; }

        /// <summary>
        /// Taux de mortalité (NT) Alerte
        /// </summary>
        [DataMember, Preference(Preference.CareerMortalityRateOnTotalBornAlert, false)]
        public decimal? CareerMortalityRateOnTotalBornAlert { get; set; }

        /// <summary>
        /// Taux de mortalité (NV) Objectif
        /// </summary>
        [DataMember, Preference(Preference.CareerMortalityRateOnLivebornTarget, false)]
        public decimal? CareerMortalityRateOnLivebornTarget { get; set; }

        /// <summary>
        /// Taux de mortalité (NV) Alerte
        /// </summary>
        [DataMember, Preference(Preference.CareerMortalityRateOnLivebornAlert, false)]
        public decimal? CareerMortalityRateOnLivebornAlert { get; set; }

        /// <summary>
        /// Nb de sevrés Par truie par an Objectif
        /// </summary>
        [DataMember, Preference(Preference.CareerWeanedNumberBySowByYearTarget, false)]
        public decimal? CareerWeanedNumberBySowByYearTarget { get; set; }

        /// <summary>
        /// Nb de sevrés Par truie par an Alerte
        /// </summary>
        [DataMember, Preference(Preference.CareerWeanedNumberBySowByYearAlert, false)]
        public decimal? CareerWeanedNumberBySowByYearAlert { get; set; }
        #endregion
    }
}
