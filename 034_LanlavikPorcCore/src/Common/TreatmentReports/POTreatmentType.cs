namespace Lanlavik.Porc.Core.Common.TreatmentReports
{
    using Lanlavik.Data;

    /// <summary>
    /// Types de Traitements.
    /// </summary>
    [EnumDescription("PO.TreatmentType")]
    public enum POTreatmentType
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", (int)None)]
        None = 0,

        /// <summary>Export.</summary>
        [EnumValueDescription("Export", (int)Export)]
        Export = 7001,

        /// <summary>Synchronisation mobilité.</summary>
        [EnumValueDescription("MobileSync", (int)MobileSync)]
        MobileSync = (int)Export + 1,

        /// <summary>Import.</summary>
        [EnumValueDescription("Import", (int)Import)]
        Import = (int)MobileSync + 1,

        /// <summary>Mise à jour de la structure des données.</summary>
        [EnumValueDescription("UpdateDatabase", (int)UpdateDatabase)]
        UpdateDatabase = (int)Import + 1,

        /// <summary>Mise à jour des référentiels.</summary>
        [EnumValueDescription("UpdateRepositories", (int)UpdateRepositories)]
        UpdateRepositories = (int)UpdateDatabase + 1,
        ExportBreeding = Export,
        Breeding_BoarAI = Export,
        /// <summary>Import des généalogies.</summary>
        GeneticServiceGenealogyImport = Import,
        /// <summary>Export des données.</summary>
        ExportData = Export,
        /// <summary>Export sanitaire.</summary>
        ExportHealth = Export,
        /// <summary>Export Topigs Sesame.</summary>
        TopigsSesameExport = Export,
        /// <summary>Import des référentiels.</summary>
        Task_ImportRepositories = UpdateRepositories,
        /// <summary>Mise à jour des référentiels.</summary>
        TreatmentReportUpdateRepositories = UpdateRepositories,
        /// <summary>Synchronisation mobile.</summary>
        TTMOBILITY = MobileSync,
        /// <summary>Synchronisation de l'application mobile.</summary>
        Treatment008MobileAppSync = MobileSync,
        BoarAI = Export,
        GeneticGenealogyImport = GeneticServiceGenealogyImport,
        ExportDelivery = Export,
    }
}
