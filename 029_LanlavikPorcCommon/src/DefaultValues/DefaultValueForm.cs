namespace Lanlavik.Porc.Common.DefaultValues
{
    /// <summary>
    /// Form (or screen setting) whose default values are stored; its name is the concept id
    /// </summary>
    public enum DefaultValueForm
    {
        /// <summary>Default values of AnimalCareerInit</summary>
        AnimalCareerInit,

        /// <summary>Default values of BoarAIImport</summary>
        BoarAIImport,

        /// <summary>Default values of BoarAISearch</summary>
        BoarAISearch,

        /// <summary>Default values of BreedingCovering</summary>
        BreedingCovering,

        /// <summary>Default values of BreedingCoveringSowsToCover</summary>
        BreedingCoveringSowsToCover,

        /// <summary>Default values of BreedingFarrowingEvents</summary>
        BreedingFarrowingEvents,

        /// <summary>Default values of BreedingFarrowingSowsProcessing</summary>
        BreedingFarrowingSowsProcessing,

        /// <summary>Default values of BreedingWeaning</summary>
        BreedingWeaning,

        /// <summary>Default values of CrossesManagement_LivebornAverageWeight</summary>
        CrossesManagement_LivebornAverageWeight,

        /// <summary>Default values of Farrowings_SowToFarrow</summary>
        Farrowings_SowToFarrow,

        /// <summary>Default values of FilterPeriodResult</summary>
        FilterPeriodResult,

        /// <summary>Default values of HealthTreatments</summary>
        HealthTreatments,

        /// <summary>Default values of HostHome</summary>
        HostHome,

        /// <summary>Default values of IAAANW</summary>
        IAAANW,

        /// <summary>Default values of ImportBreedngFileInfo</summary>
        ImportBreedngFileInfo,

        /// <summary>Default values of ImportCrossBreed</summary>
        ImportCrossBreed,

        /// <summary>Default values of ImportDeliveryFile</summary>
        ImportDeliveryFile,

        /// <summary>Default values of ImportGenealogy</summary>
        ImportGenealogy,

        /// <summary>Default values of InputBreedingTransfer</summary>
        InputBreedingTransfer,

        /// <summary>Default values of LastUsedHealthRepository</summary>
        LastUsedHealthRepository,

        /// <summary>Default values of LivestockInventory</summary>
        LivestockInventory,

        /// <summary>Default values of LocalizationFollowUp</summary>
        LocalizationFollowUp,

        /// <summary>Default values of LogBreedingOutput</summary>
        LogBreedingOutput,

        /// <summary>Default values of Navigation</summary>
        Navigation,

        /// <summary>Default values of PeriodResult</summary>
        PeriodResult,

        /// <summary>Default values of RemoteData</summary>
        RemoteData,

        /// <summary>Default values of ReturnAnalysisAnalaysisPreference</summary>
        ReturnAnalysisAnalaysisPreference,

        /// <summary>Default values of SowInputDelayDefaultValue</summary>
        SowInputDelayDefaultValue,

        /// <summary>Default values of SowToWeanParams</summary>
        SowToWeanParams,

        /// <summary>Default values of Standard</summary>
        Standard,

        /// <summary>Default values of Ultrasonographies</summary>
        Ultrasonographies,

        /// <summary>Default values of ValeursParDefaut_TauxPertePorcelets</summary>
        ValeursParDefaut_TauxPertePorcelets,

        /// <summary>Default values of Weanings_WeanedAverageWeight</summary>
        Weanings_WeanedAverageWeight,
    }
}
