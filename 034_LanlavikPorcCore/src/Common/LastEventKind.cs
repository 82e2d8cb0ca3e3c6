namespace Lanlavik.Porc.Core.Common
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// L'énumération des codes nature d'événement d'élevage.
    /// </summary>
    [EnumDescription("Core.Common.LastEvent")]
    public enum LastEventKind
    {
        /// <summary>
        /// Aucune.
        /// </summary>
        [EnumValueDescription("None", "A", VisibleInLookup = false)]
        None = 0,

        /// <summary>
        /// Entrée truie.
        /// </summary>
        [EnumValueDescription("Entry", "C")]
        Entry = 1,

        /// <summary>
        /// Diagnostic de gestation.
        /// </summary>
        [EnumValueDescription("Ultrasonography", "E")]
        Ultrasonography = 2,

        /// <summary>
        /// Avortement.
        /// </summary>
        [EnumValueDescription("Abortion", "G")]
        Abortion = 3,

        /// <summary>
        /// Récolte d'embryons.
        /// </summary>
        [EnumValueDescription("HarvestingOfEmbryons", "I")]
        HarvestOfEmbryos = 4,

        /// <summary>
        /// Mise-bas.
        /// </summary>
        [EnumValueDescription("Farrowing", "K")]
        Farrowing = 5,

        /// <summary>
        /// Sevrage.
        /// </summary>
        [EnumValueDescription("Weaning", "M")]
        Weaning = 6,

        /// <summary>
        /// Application de Regumate.
        /// </summary>
        [EnumValueDescription("Regumate", "O")]
        Regumate = 7,

        /// <summary>
        /// Retour en chaleur.
        /// </summary>
        [EnumValueDescription("Heat", "Q")]
        Heat = 8,

        /// <summary>
        /// Saillie/IA.
        /// </summary>
        [EnumValueDescription("Covering", "S")]
        Covering = 9,

        /// <summary>
        /// Transfert d'embryons.
        /// </summary>
        [EnumValueDescription("EmbryoTransplant", "U")]
        EmbryoTransplant = 10,

        /// <summary>
        /// Sortie truie.
        /// </summary>
        [EnumValueDescription("Output", "W")]
        Output = 11,

        /// <summary>
        /// Dernier événement.
        /// </summary>
        [EnumValueDescription("LastEvent", "X", VisibleInLookup = false)]
        LastEvent = 12,

        /// <summary>
        /// Dernière fin de gestation.
        /// </summary>
        [EnumValueDescription("LastPregnancyEnd", "Y", VisibleInLookup = false)]
        LastPregnancyEnd = 13,

        /// <summary>
        /// Traitement sanitaire truie.
        /// </summary>
        [EnumValueDescription("BreederHealthTreatment", "1")]
        BreederHealthTreatment = 14,

        /// <summary>
        /// Traitement sanitaire porcelet.
        /// </summary>
        [EnumValueDescription("PigletHealthTreatment", "2")]
        PigletHealthTreatment = 15,

        /// <summary>
        /// Marquage.
        /// </summary>
        [EnumValueDescription("Tattooing", "3")]
        Tattooing = 16,
        BatchWeaning = Weaning,
        Confirmation = Ultrasonography,
        Embryo = EmbryoTransplant,
        CoveringOrGestation = Covering,
        OutputDead = Output,
        AdoptiveWeaning = Weaning,
        /// <summary>
        /// Effectif retiré.
        /// </summary>
        [EnumValueDescription("EffectiveRemoved", "4")]
        EffectiveRemoved = 17,
        /// <summary>
        /// Issue négative.
        /// </summary>
        [EnumValueDescription("MinusIssue", "5")]
        MinusIssue = 18,
        /// <summary>
        /// Saillie ou gestation négative.
        /// </summary>
        [EnumValueDescription("CoveringOrGestationNegative", "6")]
        CoveringOrGestationNegative = 19,
        AdoptiveFarrowing = Farrowing,
        ArtificialWeaning = 20,
        Biological = Covering,
        CoveringArtificial = Covering,
        CoveringNatural = Covering,
        Cycle = Heat,
        EffectiveFarrowing = Farrowing,
        FarrowingTheoretical = LastPregnancyEnd,
        ForcedCovering = Covering,
        IntraUterineInsemination = Covering,
        MedicalTreatmentElement = BreederHealthTreatment,
        MedicalTreatmentPiglets = PigletHealthTreatment,
        MixedCovering = Covering,
        NaturalCovering = Covering,
        PigletTattoo = Tattooing,
        PregnancyDiagnosed = Ultrasonography,
        ReformingOut = Output,
        WeaningAll = Weaning,
        WeaningIn = Weaning,
        WeaningOut = Weaning,
        loeFarrowingDate = Farrowing,
        loeWeaningDate = Weaning,
        Exit = Output,
        Creation = 21,
        Weaned = 22,
        AdjustedTurnover = 23,
    }
}
