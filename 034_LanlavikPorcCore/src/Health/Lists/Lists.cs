namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Data;

    /// <summary>
    /// Types des events sur un protocole de soin.
    /// </summary>
    [EnumDescription("Core.Health.Lists.HealthProtocolEventKind")]
    public enum HealthProtocolEventKind
    {
        /// <summary>Naissance.</summary>
        [EnumValueDescription("Birth", "B")]
        Birth,

        /// <summary>Entrée.</summary>
        [EnumValueDescription("Entry", "C")]
        Entry,

        /// <summary>Chaleurs.</summary>
        [EnumValueDescription("Heat", "Q")]
        Heat,

        /// <summary>Saillie.</summary>
        [EnumValueDescription("Covering", "S")]
        Covering,

        /// <summary>Echographie.</summary>
        [EnumValueDescription("Ultrasonography", "E")]
        Ultrasonography,

        /// <summary>Avortement.</summary>
        [EnumValueDescription("Abortion", "G")]
        Abortion,

        /// <summary>Mise bas.</summary>
        [EnumValueDescription("Farrowing", "K")]
        Farrowing,

        /// <summary>Sevrage.</summary>
        [EnumValueDescription("Weaning", "M")]
        Weaning,
        BirthDate = Birth,
        EntryDate = Entry,
        CatchingUp = Covering,
        Ultrasound = Ultrasonography,
        WeaningPiglets = Weaning,
    }

    /// <summary>
    /// Types des parity sur un protocole de soin.
    /// </summary>
    [EnumDescription("Core.Health.Lists.HealthProtocolParity")]
    public enum HealthProtocolParity
    {
        /// <summary>Parity 0.</summary>
        [EnumValueDescription("Parity0", (int)Parity0)]
        Parity0 = 0,

        /// <summary>Parity 1.</summary>
        [EnumValueDescription("Parity1", (int)Parity1)]
        Parity1 = 1,

        /// <summary>Parity 2.</summary>
        [EnumValueDescription("Parity2", (int)Parity2)]
        Parity2 = 2,

        /// <summary>Parity 3.</summary>
        [EnumValueDescription("Parity3", (int)Parity3)]
        Parity3 = 3,

        /// <summary>Parity 4.</summary>
        [EnumValueDescription("Parity4", (int)Parity4)]
        Parity4 = 4,

        /// <summary>Parity 5.</summary>
        [EnumValueDescription("Parity5", (int)Parity5)]
        Parity5 = 5,

        /// <summary>Parity 6.</summary>
        [EnumValueDescription("Parity6", (int)Parity6)]
        Parity6 = 6,
    }

    /// <summary>
    /// Types des populations sur un protocole de soin.
    /// </summary>
    [EnumDescription("Core.Health.Lists.HealthProtocolPopulation")]
    public enum HealthProtocolPopulation
    {
        /// <summary>Cochettes.</summary>
        [EnumValueDescription("Gilts", "A")]
        Gilts,

        /// <summary>Truies et CochettesC.</summary>
        [EnumValueDescription("Females", "B")]
        Females,

        /// <summary>Verrats.</summary>
        [EnumValueDescription("Boars", "C")]
        Boars,

        /// <summary>Porcelets allaitants.</summary>
        [EnumValueDescription("SucklingPiglets", "D")]
        SucklingPiglets,

        /// <summary>Truies.</summary>
        [EnumValueDescription("Sows", "E")]
        Sows,
        BreedingMales = Boars,
        Group = Females,
        /// <summary>Tous les reproducteurs femelles.</summary>
        AllBreeder = Females,
        /// <summary>Toutes les truies.</summary>
        AllSow = Sows,
        /// <summary>Tous les verrats.</summary>
        AllBoar = Boars,
        /// <summary>Porcelets.</summary>
        Pigs = SucklingPiglets,
        /// <summary>Cochette.</summary>
        Gilt = Gilts,
        /// <summary>Reproductrice.</summary>
        Breeder = Females,
        /// <summary>Verrat.</summary>
        BreedingMale = Boars,
        /// <summary>Porcelet.</summary>
        Piglet = SucklingPiglets,
        /// <summary>Cochettes (tarie).</summary>
        TARIE = Gilts,
        /// <summary>Reproductrices.</summary>
        BREEDER = Females,
        /// <summary>Truies (saillie).</summary>
        MATING = Sows,
        Boar = Boars,
        Sow = Sows,
        Piglets = SucklingPiglets,
        SowReplacements = Gilts,
        All = 5,
        All2 = 6,
        Batch = 7,
        BoarBatch = 8,
        BreederBatch = 9,
        Fattener = 10,
        GiltBatch = 11,
        NotDefined = 12,
        Other = 13,
        Retired = 14,
        SowBatch = 15,
        SowParity = 16,
        TrialSow = 17,
        Weaner = 18,
        Young = 19,
        PorcPiglet = SucklingPiglets,
    }

    /// <summary>
    /// Type du jour de traitement dans un protocole de soins.
    /// </summary>
    [EnumDescription("Core.Health.Lists.HealthProtocolTreatmentDay")]
    public enum HealthProtocolTreatmentDay
    {
        /// <summary>Jour par rapport à la date ce à l'édition.</summary>
        [EnumValueDescription("RealDay", 8)]
        RealDay = 0,

        /// <summary>Lundi.</summary>
        [EnumValueDescription("Monday", (int)Monday)]
        Monday = 1,

        /// <summary>Mardi.</summary>
        [EnumValueDescription("Tuesday", (int)Tuesday)]
        Tuesday = 2,

        /// <summary>Mercredi.</summary>
        [EnumValueDescription("Wednesday", (int)Wednesday)]
        Wednesday = 3,

        /// <summary>Jeudi.</summary>
        [EnumValueDescription("Thursday", (int)Thursday)]
        Thursday = 4,

        /// <summary>Vendredi.</summary>
        [EnumValueDescription("Friday", (int)Friday)]
        Friday = 5,

        /// <summary>Samedi.</summary>
        [EnumValueDescription("Saturday", (int)Saturday)]
        Saturday = 6,

        /// <summary>Dimanche.</summary>
        [EnumValueDescription("Sunday", (int)Sunday)]
        Sunday = 7,
        None = RealDay,
    }

    /// <summary>
    /// Argument type for l'un ou l'autre repository health reason.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant")]
    public enum HealthReasonPart
    {
        /// <summary>Partie par default.</summary>
        Default = 0,

        /// <summary>Partie contenant le referential.</summary>
        Repository = 1 << 0,

        /// <summary>Toutes les parties.</summary>
        All = Repository,
        /// <summary>Aucune partie.</summary>
        None = Default,
        /// <summary>Liens aux référentiels.</summary>
        RepositoryConceptLinks = Repository,
        /// <summary>Remplacements.</summary>
        ReplacingTo = 1 << 1,
        /// <summary>Liens aux motifs du référentiel.</summary>
        RepositoryHealthReasonLink = 1 << 2,
    }

    /// <summary>
    /// Argument type for l'un ou l'autre repository veterinary product.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant")]
    public enum VeterinaryProductPart
    {
        /// <summary>Partie par default.</summary>
        Default = 0,

        /// <summary>Liste IsUsed.</summary>
        IsUsed = 1 << 0,

        /// <summary>Partie contenant le referential.</summary>
        Repository = 1 << 1,

        /// <summary>Toutes les parties.</summary>
        All = IsUsed | Repository,
        /// <summary>Aucune partie.</summary>
        None = Default,
        /// <summary>Remplacements de l'exploitation.</summary>
        FarmReplacingTo = 1 << 2,
        /// <summary>Instructions.</summary>
        Instructions = 1 << 3,
        /// <summary>Eléments.</summary>
        Items = 1 << 4,
        /// <summary>Données affectées aux protocoles sanitaires.</summary>
        WithEnabledData = 1 << 5,
    }
}
