namespace Lanlavik.Porc.Core.Common.Preferences
{
    /// <summary>
    /// Reproduction service preferences
    /// </summary>
    public class PreferenceSpecification
    {
        /// <summary>
        /// Entry
        /// </summary>
        [Preference(Preference.EntryDateToleranceMax)]
        public int EntryDateToleranceMax { get; set; }

        /// <summary>
        /// Entry
        /// </summary>
        [Preference(Preference.EntryDateToleranceMaxWarning)]
        public int EntryDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Heat
        /// </summary>
        [Preference(Preference.HeatDateToleranceMax)]
        public int HeatDateToleranceMax { get; set; }

        /// <summary>
        /// Heat
        /// </summary>
        [Preference(Preference.HeatDateToleranceMaxWarning)]
        public int HeatDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Covering
        /// </summary>
        [Preference(Preference.CoveringDateToleranceMax)]
        public int CoveringDateToleranceMax { get; set; }

        /// <summary>
        /// Covering
        /// </summary>
        [Preference(Preference.CoveringDateToleranceMaxWarning)]
        public int CoveringDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Ultrasonography
        /// </summary>
        [Preference(Preference.UltrasonographyDateToleranceMax)]
        public int UltrasonographyDateToleranceMax { get; set; }

        /// <summary>
        /// Ultrasonography
        /// </summary>
        [Preference(Preference.UltrasonographyDateToleranceMaxWarning)]
        public int UltrasonographyDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Farrowing
        /// </summary>
        [Preference(Preference.FarrowingDateToleranceMax)]
        public int FarrowingDateToleranceMax { get; set; }

        /// <summary>
        /// Farrowing
        /// </summary>
        [Preference(Preference.FarrowingDateToleranceMaxWarning)]
        public int FarrowingDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Abortion
        /// </summary>
        [Preference(Preference.AbortionDateToleranceMax)]
        public int AbortionDateToleranceMax { get; set; }

        /// <summary>
        /// Abortion
        /// </summary>
        [Preference(Preference.AbortionDateToleranceMaxWarning)]
        public int AbortionDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Weaning
        /// </summary>
        [Preference(Preference.WeaningDateToleranceMax)]
        public int WeaningDateToleranceMax { get; set; }

        /// <summary>
        /// Weaning
        /// </summary>
        [Preference(Preference.WeaningDateToleranceMaxWarning)]
        public int WeaningDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Adoption
        /// </summary>
        [Preference(Preference.AdoptionDateToleranceMax)]
        public int AdoptionDateToleranceMax { get; set; }

        /// <summary>
        /// Adoption
        /// </summary>
        [Preference(Preference.AdoptionDateToleranceMaxWarning)]
        public int AdoptionDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Output
        /// </summary>
        [Preference(Preference.OutputDateToleranceMax)]
        public int OutputDateToleranceMax { get; set; }

        /// <summary>
        /// Output
        /// </summary>
        [Preference(Preference.OutputDateToleranceMaxWarning)]
        public int OutputDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Birth
        /// </summary>
        [Preference(Preference.BirthDateToleranceMax)]
        public int BirthDateToleranceMax { get; set; }

        /// <summary>
        /// Birth
        /// </summary>
        [Preference(Preference.BirthDateToleranceMaxWarning)]
        public int BirthDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// Delivery
        /// </summary>
        [Preference(Preference.DeliveryDateToleranceMax)]
        public int DeliveryDateToleranceMax { get; set; }

        /// <summary>
        /// Delivery
        /// </summary>
        [Preference(Preference.DeliveryDateToleranceMaxWarning)]
        public int DeliveryDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// DoseBirth
        /// </summary>
        [Preference(Preference.BoarAIBirthDateToleranceMax)]
        public int BoarAIBirthDateToleranceMax { get; set; }

        /// <summary>
        /// DoseBirth
        /// </summary>
        [Preference(Preference.BoarAIBirthDateToleranceMaxWarning)]
        public int BoarAIBirthDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// DoseStartProduction
        /// </summary>
        [Preference(Preference.BoarAIStartProductionDateToleranceMax)]
        public int BoarAIStartProductionDateToleranceMax { get; set; }

        /// <summary>
        /// DoseStartProduction
        /// </summary>
        [Preference(Preference.BoarAIStartProductionDateToleranceMaxWarning)]
        public int BoarAIStartProductionDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// DoseEndProduction
        /// </summary>
        [Preference(Preference.BoarAIEndProductionDateToleranceMax)]
        public int BoarAIEndProductionDateToleranceMax { get; set; }

        /// <summary>
        /// DoseEndProduction
        /// </summary>
        [Preference(Preference.BoarAIEndProductionDateToleranceMaxWarning)]
        public int BoarAIEndProductionDateToleranceMaxWarning { get; set; }


        /// <summary>
        /// PigletMortality
        /// </summary>
        [Preference(Preference.PigletMortalityDateToleranceMax)]
        public int PigletMortalityDateToleranceMax { get; set; }

        /// <summary>
        /// PigletMortality
        /// </summary>
        [Preference(Preference.PigletMortalityDateToleranceMaxWarning)]
        public int PigletMortalityDateToleranceMaxWarning { get; set; }


        /// <summary>
        /// Transfer
        /// </summary>
        [Preference(Preference.TransferDateToleranceMax)]
        public int TransferDateToleranceMax { get; set; }

        /// <summary>
        /// Transfer
        /// </summary>
        [Preference(Preference.TransferDateToleranceMaxWarning)]
        public int TransferDateToleranceMaxWarning { get; set; }

        /// <summary>
        /// HealthTreatment
        /// </summary>
        [Preference(Preference.HealthTreatmentDateToleranceMax)]
        public int HealthTreatmentDateToleranceMax { get; set; }

        /// <summary>
        /// HealthTreatment
        /// </summary>
        [Preference(Preference.HealthTreatmentDateToleranceMaxWarning)]
        public int HealthTreatmentDateToleranceMaxWarning { get; set; }
    }
}
