namespace Lanlavik.Porc.Core.Health
{
    using System;
    using Lanlavik.Data;

    /// <summary>
    /// Kinds of health input.
    /// </summary>
    public enum HealthInputKind
    {
        /// <summary>
        /// No health input.
        /// </summary>
        [EnumValueDescription("", 0)]
        None = 0,

        /// <summary>
        /// Optional health input.
        /// </summary>
        [EnumValueDescription("", 1)]
        Optional = 1,

        /// <summary>
        /// Mandatory health input.
        /// </summary>
        [EnumValueDescription("", 2)]
        Mandatory = 2,
        List = Mandatory,
        Dosage = Mandatory,
        Package = None,
        FactorToEnter = Mandatory,
        NoEditable = None,
        Visualization = NoEditable,
        Number = 3,
        Unique = 4,
    }

    /// <summary>
    /// Argument type for classe de traitement thérapeutiques.
    /// </summary>
    [Flags]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant")]
    public enum TherapeuticClassPart
    {
        /// <summary>Partie par default.</summary>
        Default = 0,

        /// <summary>Partie contenant le referential.</summary>
        Repository = 1 << 0,

        /// <summary>Toutes les parties.</summary>
        All = Repository,
        /// <summary>Aucune partie.</summary>
        None = Default,
        /// <summary>Lien au référentiel.</summary>
        RepositoryLink = Repository,
        /// <summary>Familles seulement.</summary>
        OnlyFamily = 1 << 1,
        /// <summary>Remplacements.</summary>
        ReplacingTo = 1 << 2,
    }

    /// <summary>
    /// Type de traitement.
    /// </summary>
    [EnumDescription("Core.Health.TreatmentKind")]
    public enum TreatmentKind
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", "0", VisibleInLookup = false)]
        None,

        /// <summary>Vaccination</summary>
        [EnumValueDescription("Vaccine", "V")]
        Vaccine,

        /// <summary>Préventif</summary>
        [EnumValueDescription("Preventive", "P")]
        Preventive,

        /// <summary>Curatif</summary>
        [EnumValueDescription("Curative", "C")]
        Curative,
        NotDefined = None,
        Other = Preventive,
        /// <summary>Vaccination par stade.</summary>
        VaccinationByStage = Vaccine,
        /// <summary>Traitement de masse préventif.</summary>
        PreventiveMassTreatment = Preventive,
        /// <summary>Traitement de masse curatif.</summary>
        CurativeMassTreatment = Curative,
        /// <summary>Traitement collectif.</summary>
        Collective = Preventive,
        /// <summary>Traitement individuel.</summary>
        Individual = Curative,
        MassTreatment = Preventive,
        Piglet = Curative,
        Preconisation = Preventive,
        Traitement = Curative,
        Current = Curative,
        DrugTreatmentAtDate = Curative,
        DrugTreatmentBreeder = Curative,
        Injection = Vaccine,
        Prophylactic = Preventive,
        Scheduled = Preventive,
        Shot = Vaccine,
        Unknown = None,
        Vaccination = Vaccine,
        Butcher = 4,
        Deworming = 5,
        Test = 6,
    }

    /// <summary>
    /// Traitement individuel / collectif.
    /// </summary>
    [EnumDescription("Core.Health.TreatmentNature")]
    public enum TreatmentNature
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", "0", VisibleInLookup = false)]
        None,

        /// <summary>Individuel.</summary>
        [EnumValueDescription("Individual", "I")]
        Individual,

        /// <summary>Collectif.</summary>
        [EnumValueDescription("Collective", "C")]
        Collective,

        /// <summary>Traitement planifié.</summary>
        [EnumValueDescription("ScheduledHealthTreatment", "S")]
        ScheduledHealthTreatment,
        Unplanned = Individual,
        Treatment = Individual,
        Deworming = 4,
        Vaccination = 5,
        Vaccine = Vaccination,
    }
}
