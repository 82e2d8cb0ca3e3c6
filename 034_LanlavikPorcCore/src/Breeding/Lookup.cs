using System;
using System.Linq;
using System.Security.Cryptography;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// Sexe
    /// </summary>
    [EnumDescription("Core.Breeding.Sex")]
    public enum Sex
    {
        /// <summary>
        /// Femelle
        /// </summary>
        [EnumValueDescription("Female", "F")]
        Female,

        /// <summary>
        /// Mâle
        /// </summary>
        [EnumValueDescription("Male", "M")]
        Male,
        Unknown = 2,
        Boar = Male,
        Sow = Female,
        Piglet = 3,
    }

    /// <summary>
    /// Stade physiologique d'une femelle ou truie
    /// </summary>
    [EnumDescription("Core.Breeding.PhysiologicalHerd")]
    public enum PhysiologicalHerd
    {
        /// <summary>
        /// Truie à saillir
        /// </summary>
        [EnumValueDescription("ToCover", "W")]
        ToCover,

        /// <summary>
        /// Truie pleine
        /// </summary>
        [EnumValueDescription("Pregnant", "P")]
        Pregnant,

        /// <summary>
        /// Truie en lactation
        /// </summary>
        [EnumValueDescription("Nursing", "S")]
        Nursing,

        /// <summary>
        /// Stade physiologique à calculer
        /// </summary>
        [EnumValueDescription("", "X", VisibleInLookup = false)]
        ToCalculate,

        /// <summary>
        /// Stade physiologique à recupérer sur la truie mère
        /// </summary>
        [EnumValueDescription("", "C", VisibleInLookup = false)]
        ToCopy,
        Female = 7,
        Gravid = Pregnant,
        Lactant = Nursing,
        Sow = 8,
        Weaning = Nursing,
        Abortion = Pregnant,
        ActualHerd = ToCover,
        OpenSows = ToCover,
        Gestant = Pregnant,
        Fostering = Nursing,
        Fertile = ToCover,
        Series = Pregnant,
        Gestating = Pregnant,
        Null = ToCover,
        Empty = ToCover,
        Gestation = Pregnant,
        Other = ToCalculate,
        Paro = ToCopy,
        None = ToCover,
        /// <summary>Quarantaine.</summary>
        Quarantine = 5,
        Farrowing = Nursing,
        GestationDiagnostic = Pregnant,
        NaturalMating = ToCover,
        /// <summary>Noms du service de synchronisation mobile.</summary>
        Emptiness = ToCover,
        // The mobile's three physiological stages (service, farrowing, emptiness) are three distinct herds.
        Service = Pregnant,
        Lactating = Nursing,
        LactansNoEvaluation = 6,
        // The sow input delay footer counts Input toward covering, Waiting toward farrowing and
        // Output toward weaning.
        Input = ToCover,
        Waiting = Pregnant,
        Output = Nursing,
    }

    /// <summary>
    /// Etat d'une cyclée en attente de saillie
    /// </summary>
    [EnumDescription("Core.Breeding.GiltStatus")]
    public enum GiltStatus
    {
        /// <summary>
        /// Aucun etat
        /// </summary>
        [EnumValueDescription("None")]
        None,

        /// <summary>
        /// Cyclée
        /// </summary>
        [EnumValueDescription("Cycled", "E")]
        Cycled,

        /// <summary>
        /// Pas encore cyclée
        /// </summary>
        [EnumValueDescription("NotCycled", "U")]
        NotCycled,
        Unknown = None,
        Gilt = NotCycled,
        CycledGilt = Cycled,
        NotDefined = None,
        Cycle = Cycled,
        NoCycle = NotCycled,
        Prepubertal = NotCycled,
        All = None,
        NonCycledGilt = NotCycled,
        /// <summary>
        /// Cochette d'un an (en attente de saillie)
        /// </summary>
        YearlingGilt = 3,
    }

    /// <summary>
    /// Caractérise le degré de présence dans le cheptel
    /// </summary>
    [EnumDescription("Core.Breeding.Lookup")]
    public enum Utilization
    {
        /// <summary>
        /// Tous les animaux ou femelles
        /// </summary>
        [EnumValueDescription("All", "A")]
        All,

        /// <summary>
        /// Animaux ou femelles qui sont vifs
        /// </summary>
        [EnumValueDescription("Used", "U")]
        Used,

        /// <summary>
        /// Animaux ou femelles qui sont morts,partis, vendus, recyclés
        /// </summary>
        [EnumValueDescription("NotUsed", "N")]
        NotUsed,
        No = NotUsed,
        Yes = Used,
        Both = All,
        Culling = Used,
        Gestation = Used,
        GestationAndLactation = All,
        Lactation = NotUsed,
        None = NotUsed,
        OnlyRepositoryPigletMortality = Used,
        Unknown = All,
        Unused = NotUsed,
        ForHerdDossier = Used,
        Free = 4,
        InUse = Used,
        Input = Used,
        NotInUse = NotUsed,
        Output = NotUsed,
        Reform = Culling,
        /// <summary>Races de père (parent mâle) d'un croisement.</summary>
        MaleParent = 3,
        /// <summary>Sans rôle : aucun tri par rôle (tous).</summary>
        Unspecified = All,
    }

    /// <summary>
    /// Caractérise le degré de disponibilité pour la saillie en ce qui concerne les verrats 
    /// </summary>
    [EnumDescription("Core.Breeding.Lookup")]
    public enum Availability
    {
        /// <summary>
        /// Tous les verrats
        /// </summary>
        [EnumValueDescription("All")]
        All,

        /// <summary>
        /// Les verrats disponibles pour la saillie
        /// </summary>
        [EnumValueDescription("Available")]
        Available,

        /// <summary>
        /// Les verrats non disponibles pour la saillie
        /// </summary>
        [EnumValueDescription("Unavailable")]
        Unavailable,

        /// <summary>
        /// Obsolète (date de fin d'utilisation passée).
        /// </summary>
        ObsoleteForOneYear = 3,
        Current = Available,
        None = All,
    }

    /// <summary>
    /// Catégories de verrat, en ferme de saillie J, à l'insémination artificielle I
    /// </summary>
    [EnumDescription("Core.Breeding.BoarPresence")]
    public enum BoarPresence
    {
        /// <summary>
        /// Tous les verrats
        /// </summary>  
        [EnumValueDescription("All")]
        All,
        /// <summary>
        /// Les reproducteurs en tant que tel (avec ou sans fonction)
        /// </summary>
        
        [EnumValueDescription("Present")]
        Present,

        /// <summary>
        /// Les donneurs ou porteurs qui ont été réformés
        /// </summary>
        [EnumValueDescription("Culled")]
        Culled,
        Exit = Culled,
        BoarsPresent = Present,
        None = All,
    }

    /// <summary>
    /// Filtre utilisé pour les requêtes de truies
    /// </summary>
    [EnumDescription("Core.Breeding.SowFilterPresence")]
    public enum SowFilterPresence
    {
        /// <summary>
        /// Le filtre est non renseigné
        /// </summary>
        [EnumValueDescription("All")]
        All,

        /// <summary>
        /// Toutes les truies ou cyclées présentes, donc manquantes plus vivantes
        /// </summary>
        [EnumValueDescription("PresentSow")]
        Present,

        /// <summary>
        /// Toutes les truies ou cyclées ayant jamais fait l'objet d'une activité dans l'unité courante, à savoir potentiellement toutes les femelles apparues,
        /// et qui n'y sont plus présentes
        /// </summary>
        [EnumValueDescription("CulledSow")]
        Culled,

        /// <summary>
        /// Toutes les cyclées en attente de saillie
        /// </summary>
        [EnumValueDescription("Gilt")]
        Gilt,
        None = All,
        Alive = Present,
        Career = Culled,
        Departed = Culled,
        Departure = Culled,
        Exit = Culled,
        GiltInDepartment = Gilt,
        Gilts = Gilt,
        HybridGilts = Gilt,
        Nulliparous = Gilt,
        Out = Culled,
        OutsideEntering = 4,
        PresentOrNotAnimalID = All,
        Presents = Present,
        InParc = Present,
        Prevision = 5,
        SowAbsent = Culled,
        SowPresent = Present,
        SowsInPU = Present,
        Any = All,
    }

    /// <summary>
    /// Filtre utilisé pour les requêtes de truies sur le type d'identification
    /// </summary>
    [EnumDescription("Core.Breeding.SowFilterIdentificationType")]
    public enum SowFilterIdentificationType
    {
        /// <summary>
        /// Le filtre est non renseigné
        /// </summary>
        [EnumValueDescription("None")]
        None,

        /// <summary>
        /// Numéro gras 
        /// </summary>
        [EnumValueDescription("RegisterNo")]
        RegisterNo,

        /// <summary>
        /// Numéro de boucle ou complément de numéor gras
        /// </summary>
        [EnumValueDescription("AdditionalNo")]
        AdditionalNo,

        /// <summary>
        /// Numéro du transpondeur
        /// </summary>
        [EnumValueDescription("TransponderNo")]
        TransponderNo,

        /// <summary>
        /// Numéro du tatouage
        /// </summary>
        [EnumValueDescription("TatooNo")]
        TatooNo,
    }

    /// <summary>
    /// Filtre utilisé pour les requêtes de truies sur la provenance des truies
    /// </summary>
    [EnumDescription("Core.Breeding.SowFilterOrigin")]
    public enum SowFilterOrigin
    {
        /// <summary>
        /// Le filtre est non renseigné
        /// </summary>
        [EnumValueDescription("None")]
        None,

        /// <summary>
        /// Filtre sur la provenance de ferme de naissance
        /// </summary>
        [EnumValueDescription("BirthStockFarm")]
        BirthStockFarm,

        /// <summary>
        /// Filtre sur la provenance de ferme partenaire au cycle de reproduction de la ferme
        /// </summary>
        [EnumValueDescription("Partner")]
        Partner,

    }

    /// <summary>
    /// Filtre utilisé pour les requêtes de truies sur les parents
    /// </summary>
    [EnumDescription("Core.Breeding.SowFilterParentKind")]
    public enum SowFilterParentKind
    {
        /// <summary>
        /// Le filtre est non renseigné
        /// </summary>
        [EnumValueDescription("None")]
        None,

        /// <summary>
        /// Filtre sur le père
        /// </summary>
        [EnumValueDescription("Sire")]
        Sire,

        /// <summary>
        /// Filtre sur la mère
        /// </summary>
        [EnumValueDescription("Dam")]
        Dam,
    }

    /// <summary>
    /// Type de verrat : de la ferme ou de centre d'insémination artificielle
    /// </summary>
    [EnumDescription("Core.Breeding.BoarKind")]
    public enum BoarKind
    {
        /// <summary>
        /// The empty description code marks an unset boar kind. None is the zero value, so it is
        /// also the default of an uninitialised field.
        /// </summary>
        [EnumValueDescription("")]
        None,

        /// <summary>
        /// A boar kept on the farm.
        /// </summary>
        [EnumValueDescription("Farm")]
        Farm,

        /// <summary>
        /// A boar from an artificial insemination centre.
        /// </summary>
        [EnumValueDescription("AICenter")]
        AICenter,
        Boar = Farm,
        BoarAI = AICenter,
        BoarAi = AICenter,
        RegisterNo = Farm,
        All = None,
        FromFarm = Farm,
        FromAI = AICenter,
        BonPied = 4,
        ParkBoar = Farm,
        Breeding = Farm,
        SainSaillie = 3,
        StationDeSaturation = 5,
        Fixed = Farm,
    }

    /// <summary>
    /// Moment de mesure de l'épaisseur de lard dorsal
    /// </summary>
    [EnumDescription("Core.Breeding.BackfatThicknessKind")]
    public enum BackfatThicknessKind
    {
        /// <summary>
        /// Mesure à la saillie
        /// </summary>
        [EnumValueDescription("BackfatThicknessCovering", "S")]
        BackfatThicknessCovering,

        /// <summary>
        /// Mesure à l'échographie
        /// </summary>
        [EnumValueDescription("BackfatThicknessUltrasonography", "E")]
        BackfatThicknessUltrasonography,

        /// <summary>
        /// Mesure à la mise-bas
        /// </summary>
        [EnumValueDescription("BackfatThicknessFarrowing", "K")]
        BackfatThicknessFarrowing,

        /// <summary>
        /// Mesure au sevrage
        /// </summary>
        [EnumValueDescription("BackfatThicknessWeaning", "M")]
        BackfatThicknessWeaning,
    }

    /// <summary>
    /// Nature d'un événement de reproduction
    /// </summary>
    [EnumDescription("Core.Breeding.BreedingEventNature")]
    public enum BreedingEventNature
    {
        /// <summary>
        /// Aucune
        /// </summary>
        [EnumValueDescription("None", "0")]
        None,

        /// <summary>
        /// Entrée standard
        /// </summary>
        [EnumValueDescription("EntryStandard", "A")]
        EntryStandard,

        /// <summary>
        /// Entrée tranfert
        /// </summary>
        [EnumValueDescription("EntryTransfer", "B")]
        EntryTransfer,

        /// <summary>
        /// Échographie positive
        /// </summary>
        [EnumValueDescription("UltrasonographyPositive", "C")]
        UltrasonographyPositive,

        /// <summary>
        /// Échographie douteuse
        /// </summary>
        [EnumValueDescription("UltrasonographyDoubtful", "D")]
        UltrasonographyDoubtful,

        /// <summary>
        /// Échographie négative
        /// </summary>
        [EnumValueDescription("UltrasonographyNegative", "E")]
        UltrasonographyNegative,

        /// <summary>
        /// Sevrage partiel
        /// </summary>
        [EnumValueDescription("WeaningPartial", "F")]
        WeaningPartial,

        /// <summary>
        /// Sevrage standard
        /// </summary>
        [EnumValueDescription("WeaningStandard", "G")]
        WeaningStandard,

        /// <summary>
        /// Sevrage adoptif
        /// </summary>
        [EnumValueDescription("WeaningAdoptif", "H")]
        WeaningAdoptif,

        /// <summary>
        /// Saillie. Standard ?
        /// </summary>
        [EnumValueDescription("CoveringStandard", "I")]
        CoveringStandard,

        /// <summary>
        /// Saillie. Entrée ?
        /// </summary>
        [EnumValueDescription("CoveringEntry", "J")]
        CoveringEntry,

        /// <summary>
        /// Sortie standard
        /// </summary>
        [EnumValueDescription("OutputStandard", "K")]
        OutputStandard,

        /// <summary>
        /// Sortie transfer
        /// </summary>
        [EnumValueDescription("OutputTransfer", "L")]
        OutputTransfer,

        /// <summary>
        /// Avortement prématuré
        /// </summary>
        [EnumValueDescription("AbortionPremature", "M", VisibleInLookup=false)]
        AbortionPremature,

        /// <summary>
        /// Avortement tardif
        /// </summary>
        [EnumValueDescription("AbortionLate", "N", VisibleInLookup = false)]
        AbortionLate,

        /// <summary>
        /// Avortement adoptif
        /// </summary>
        [EnumValueDescription("AbortionAdoptive", "O", VisibleInLookup = false)]
        AbortionAdoptive,

        /// <summary>
        /// Nature à calculer
        /// </summary>
        [EnumValueDescription("ToCalculate", "X", VisibleInLookup=false)]
        ToCalculate,

        /// <summary>
        /// Nature à saisir
        /// </summary>
        [EnumValueDescription("ToInput", "Y", VisibleInLookup=false)]
        ToInput,
        CullingVoluntary = 50,
        CullingInvoluntary = 51,
        PregnancyEjectionSub = 52,
        PregnancyEjectionCarnivore = 53,
        PregnancyEjectionFarm = 54,
        DeadBornPiglet = 55,
        DeadPiglet = 56,
        MissingPiglet = 57,
        ParturitionNatural = 58,
        ParturitionCaesarean = 59,
        EntryFarm = 60,
        EntryPostWeaning = 61,
        Weaner = WeaningStandard,
        AdoptedWeaning = WeaningAdoptif,
        Adopter = WeaningAdoptif,
        AdoptiveWeaned = WeaningAdoptif,
        // The sows-to-cover list: a farrowing without piglets or of a totally aborted litter (as BreederRule reads them).
        AfterFarrowing = Offspringless,
        ArtificialWeaning = WeaningStandard,
        BeforeEntry = CoveringEntry,
        Belated = UltrasonographyNegative,
        Breeding = EntryStandard,
        BreedingTransfer = EntryTransfer,
        CareerCovering = CoveringStandard,
        CareerEntry = EntryStandard,
        CareerPreviousCovering = CoveringEntry,
        CareerWeaning = WeaningStandard,
        Common = None,
        Confirmed = UltrasonographyPositive,
        CoveringStart = CoveringStandard,
        CullingResult = OutputStandard,
        DeadLitter = WeaningPartial,
        // The period results' EventInUP test (Kind != Disease OR Nature != Declaration), as the sow career's (covering, covering entry).
        Declaration = CoveringEntry,
        Deleted = WeaningPartial,
        Deputing = OutputTransfer,
        Doubtful = UltrasonographyDoubtful,
        End = WeaningAdoptif,
        Entering = EntryStandard,
        EntryPurchase = EntryStandard,
        FarrowingWeaning = WeaningStandard,
        FemaleComposite = EntryTransfer,
        FemaleSwitchOut = OutputTransfer,
        FirstWeaning = WeaningPartial,
        FullWeaning = WeaningStandard,
        FullWeaningByStage = WeaningPartial,
        Generic = None,
        Hormonal = ToInput,
        Important = CoveringEntry,
        InputNursing = WeaningPartial,
        InputPurchase = EntryStandard,
        InputTransfer = EntryTransfer,
        IsolationWeaning = WeaningAdoptif,
        Leaving = OutputStandard,
        LinkGilts = CoveringEntry,
        LossDuringLactation = WeaningPartial,
        MassalAdoptiveWeaning = WeaningAdoptif,
        MassalWeaning = WeaningStandard,
        // Read beside the standard weaning, apart from the adoptive one (Weaner || Mixed, else Adopter; Weaning || Split,
        // else Adoption; Weaning || LossDuringLactation, else AdoptiveWeaning): the partial weaning.
        Mixed = WeaningPartial,
        // The covering work sheet's EventInUP test (Kind != Covering OR Nature != Move), as the sow career's (covering, covering entry).
        Move = CoveringEntry,
        Natural = WeaningStandard,
        Nil = CoveringStandard,
        NormalEntry = EntryStandard,
        NormalOutput = OutputStandard,
        NursingRobotWeaning = WeaningPartial,
        OnlyWeaning = WeaningAdoptif,
        OtherSow = UltrasonographyDoubtful,
        Out = CoveringStandard,
        PartialMassalWeaning = WeaningPartial,
        PigletOtherIdentity = EntryStandard,
        PigletsWeaning = WeaningStandard,
        Placement = CoveringEntry,
        PlanningClosing = CoveringStandard,
        Pregnancy = WeaningStandard,
        Provoqued = AbortionLate,
        Real = None,
        Resyncronisation = WeaningAdoptif,
        SailliEntry = CoveringEntry,
        SoloWeaning = WeaningStandard,
        SowDry = TotalAborted,
        SowGestating = UltrasonographyNegative,
        SowNoReturn = UltrasonographyDoubtful,
        SowPositiveTest = UltrasonographyPositive,
        Split = WeaningPartial,
        Spontaneous = AbortionPremature,
        // The standard weaning (weaning input, mobile weaning rule and label, sow sheet); the entry, output and farrowing
        // callers name EntryStandard, OutputStandard and None.
        Standard = WeaningStandard,
        StandardDone = WeaningStandard,
        StandardWeaning = WeaningStandard,
        Start = WeaningAdoptif,
        Stop = None,
        Suckling = WeaningStandard,
        ToBeConfirmed = UltrasonographyDoubtful,
        TransferExit = OutputTransfer,
        TransferWeaning = WeaningAdoptif,
        TransferedEntry = EntryTransfer,
        TransferedOutput = OutputTransfer,
        Transfering = OutputTransfer,
        UltrasonographyPositiveDoubtful = UltrasonographyDoubtful,
        Water = OutputTransfer,
        WeaningAndAdopting = WeaningAdoptif,
        WeaningNoFarrowing = WeaningAdoptif,
        Desertion = WeaningAdoptif,
        Cessation = WeaningAdoptif,
        FemaleAbsorption = CoveringEntry,
        ConfirmedHeat = CoveringStandard,
        Weaning = WeaningStandard,
        /// <summary>
        /// Evénement en cours de modification
        /// </summary>
        [EnumValueDescription("EventForModification", "P", VisibleInLookup = false)]
        EventFormodification = 18,
        Null = None,
        Birth = EntryStandard,
        Purchase = EntryStandard,
        SowBreeding = EntryTransfer,
        ObservedHeat = WeaningStandard,
        SowWeaning = WeaningAdoptif,
        DaySavedForPigsFeed = WeaningPartial,
        SeveranceLact = UltrasonographyNegative,
        PregnancyConfirmation = UltrasonographyPositive,
        NegativeReturnAfterCover = UltrasonographyDoubtful,
        NoParityEvolution = AbortionPremature,
        Failure = AbortionLate,
        LostByAdoption = AbortionAdoptive,
        LeavingByKilling = OutputStandard,
        LeavingByTransferInBreeding = OutputTransfer,
        /// <summary>
        /// Mise-bas sans porcelet
        /// </summary>
        [EnumValueDescription("Offspringless", "Q")]
        Offspringless = 19,
        /// <summary>
        /// Mise-bas d'une portée entièrement avortée
        /// </summary>
        [EnumValueDescription("TotalAborted", "R")]
        TotalAborted = 20,
        NegativeDiagnosis = UltrasonographyNegative,
        PositiveDiagnosis = UltrasonographyPositive,
        DoubtfulDiagnosis = UltrasonographyDoubtful,
        Covering = CoveringStandard,
        /// <summary>
        /// Sevrage après avortement
        /// </summary>
        [EnumValueDescription("WeaningAbortion", "S")]
        WeaningAbortion = 21,
        ExitEmpty = UltrasonographyNegative,
        ExitPregnant = UltrasonographyPositive,
        ExitUnknownStatus = UltrasonographyDoubtful,
        OnUpload = WeaningPartial,
        SowConsideredNotPregnant = OutputTransfer,
        EmptyUltrasonography = UltrasonographyNegative,
        PregnantUltrasonography = UltrasonographyPositive,
        DoubtfulUltrasonography = UltrasonographyDoubtful,
        PartialWeaning = WeaningPartial,
        WeaningSow = WeaningStandard,
        WeaningAdoptiveSow = WeaningAdoptif,
        OtherFemaleCulling = OutputStandard,
        OtherFemaleTransfer = OutputTransfer,
        /// <summary>
        /// Mise-bas de fin de session (clôture)
        /// </summary>
        [EnumValueDescription("ClosureTerminating", "T")]
        ClosureTerminating = 22,
        Gestation = UltrasonographyPositive,
        NegativeGestation = UltrasonographyNegative,
        Embryo = UltrasonographyDoubtful,
        Inside = WeaningPartial,
        Outside = WeaningStandard,
        Adoptive = WeaningAdoptif,
        PositiveUltrasonography = UltrasonographyPositive,
        UncertainUltrasonography = UltrasonographyDoubtful,
        PigTransfer = EntryTransfer,
        Output4 = EntryTransfer,
        Nursing = WeaningPartial,
        Positive = UltrasonographyPositive,
        Negative = UltrasonographyNegative,
        CheckedPossible = UltrasonographyDoubtful,
        /// <summary>
        /// Elimination
        /// </summary>
        [EnumValueDescription("Elimination", "U")]
        Elimination = 23,
        /// <summary>
        /// Autre
        /// </summary>
        [EnumValueDescription("Other", "V")]
        Other = 24,
        AdoptiveWeaning = WeaningAdoptif,
        ConfirmedNegativeUltraSonography = UltrasonographyNegative,
        FertilizedCovering = CoveringStandard,
        CoveringBeforeEntry = CoveringEntry,
        TotalWeaning = WeaningStandard,
        Partial = WeaningPartial,
        Estimated = CoveringStandard,
        Transferred = CoveringEntry,
        Nurse = WeaningStandard,
        Output = OutputStandard,
        Transfer = OutputTransfer,
        TransferOutput = OutputTransfer,
        Culling = OutputStandard,
        Entry = EntryStandard,
        TransferEntry = EntryTransfer,
        NoNature = None,
        Adoption = WeaningAdoptif,
        Sevrage = WeaningAdoptif,
        Parent = WeaningStandard,
        Adopted = WeaningAdoptif,
        Deduced = CoveringStandard,
        DeducedBeforeEntry = CoveringEntry,
        Farrowing = None,
        Undefined = None,
        Validated = None,
        Event = None,
        UltrasonographyInconclusive = UltrasonographyDoubtful,
        EmbryoAbortion = WeaningAdoptif,
        Default = None,
        GiltEntry = EntryStandard,
        ParoEntry = EntryTransfer,
        /// <summary>
        /// Échographie, quel que soit son résultat
        /// </summary>
        [EnumValueDescription("Ultrasonography", "Z", VisibleInLookup = false)]
        Ultrasonography = 25,
        StockEntry = OutputTransfer,
        UltrepregReturn = UltrasonographyNegative,
        WeaningRemoval = WeaningStandard,
        WeaningFosterRemoval = WeaningAdoptif,
        NaturalCovring = CoveringStandard,
        NotObserved = AbortionPremature,
        Abortion = AbortionLate,
        NonFarrowed = AbortionAdoptive,
        GoodPuller = WeaningPartial,
        BadPuller = WeaningStandard,
        Breeder = WeaningAdoptif,
        Mistake = UltrasonographyNegative,
        CodingFirst = None,
        AdoptiveNursing = WeaningAdoptif,
        WeaningKillDeath = WeaningStandard,
        DeathWeaning = WeaningPartial,
        RepairEntry = CoveringEntry,
        NegativeUltrasonography = UltrasonographyNegative,
        FirstFarrowSuckled = EntryStandard,
        MultipleParity = WeaningAdoptif,
        TrueCovering = CoveringStandard,
        CoveringCaliberCheck = Ultrasonography,
        NaturalCastration = WeaningPartial,
        MainCastration = WeaningStandard,
        GenerationalCastration = WeaningAdoptif,
        FailureTown = EntryTransfer,
        TechnicalDeparture = OutputTransfer,
        PregnancyAbnormality = UltrasonographyNegative,
        Unreliable = UltrasonographyDoubtful,
        SecondaryDiagnosis = UltrasonographyNegative,
        Success = UltrasonographyPositive,
        Normal = EntryStandard,
        Resorption = AbortionPremature,
        WorkshopEntry = EntryTransfer,
        ToDetermine = CoveringStandard,
        SoldOrDead = OutputStandard,
        WeaningNormal = WeaningStandard,
        WeaningAdoptive = WeaningAdoptif,
        CullingSoldToMarket = CoveringEntry,
        Induced = OutputTransfer,
        // The VSI export's checks (ExportBreedingVsiIfipImplementation): an entry of a sow that brings the earlier
        // events of her parity (the export's loading does so for a purchase), the negative and positive
        // ultrasonographies (one asks for a heat or a covering next, the other for a farrowing or an abortion),
        // the first (partial) and second (final) weanings of one litter.
        C = Purchase,
        P = UltrasonographyNegative,
        D = UltrasonographyPositive,
        FSTSW = WeaningPartial,
        SECSTW = WeaningStandard,
        /// <summary>Saillie à venir.</summary>
        FutureCovering = CoveringEntry,
        /// <summary>Sortie (écart).</summary>
        Gap = OutputStandard,
        /// <summary>Entrée (effective).</summary>
        Actual = EntryStandard,
        /// <summary>Première saillie.</summary>
        First = CoveringStandard,
        /// <summary>Sevrage global.</summary>
        GlobalWeaning = WeaningStandard,
        /// <summary>En lactation.</summary>
        Lactational = WeaningPartial,
        /// <summary>Sans effet.</summary>
        NoEffect = None,
        /// <summary>Non définie.</summary>
        NotDefined = None,
        /// <summary>Ordinaire.</summary>
        Ordinary = None,
        /// <summary>Sevrage partiel.</summary>
        Partial_Weaning = WeaningPartial,
        /// <summary>Productive.</summary>
        Productive = WeaningStandard,
        /// <summary>Reprise du sevrage.</summary>
        ReStartWean = WeaningStandard,
        /// <summary>IA refusée.</summary>
        RefusedAI = None,
        /// <summary>Libération.</summary>
        Release = OutputStandard,
        /// <summary>Inconnue.</summary>
        Unknown = None,
        /// <summary>Sevrage avec retrait de batterie.</summary>
        WeaningBatteryRemoving = WeaningStandard,
        /// <summary>Entrée en maternité erronée.</summary>
        WrongEntryIntoFarrowing = 26,
        AD = WeaningAdoptif,
        AtDate = ToCalculate,
        Bilan = ToInput,
        BoarWeaning = WeaningAdoptif,
        Classic = CoveringStandard,
        Discontinuation = WeaningPartial,
        EarlyAbortion = AbortionPremature,
        Effective = WeaningStandard,
        Empty = UltrasonographyNegative,
        Expulsion = AbortionLate,
        Full = UltrasonographyPositive,
        InFarm = EntryStandard,
        Local = CoveringStandard,
        LocalAbortion = AbortionPremature,
        MoveOut = OutputTransfer,
        OutputIdle = OutputStandard,
        SowEntry = EntryStandard,
        SowRemoving = OutputStandard,
        TransferInput = EntryTransfer,
        WeaningRemarks = WeaningStandard,
        /// <summary>Non sevrés.</summary>
        [EnumValueDescription("Unweaned")]
        Unweaned = 27,
        /// <summary>Engraissement.</summary>
        [EnumValueDescription("Finishing")]
        Finishing = 28,
        Service = CoveringStandard,
        /// <summary>Noms du service de synchronisation mobile (036 MobileSyncService).</summary>
        ADOPTIVE = WeaningAdoptif,
        DEFAULT = None,
        PARTIAL = WeaningPartial,
        Pregnant = UltrasonographyPositive,
        UltrasonographyDoubt = UltrasonographyDoubtful,
        FARROWING_TO_WEANING = ToCalculate,
        Saillie = CoveringStandard,
        AbortionHeat1 = 29,
        AbortionHeat2 = 30,
        Accidental = 31,
        AssociationLivestock = 32,
        BackToIdol = 33,
        BirthStillbirth = 34,
        CoveringAbortion = 35,
        CoveringWithLocationChange = 36,
        Death = 37,
        IdolToBack = 38,
        Insemination = 39,
        M = 40,
        Manual = 41,
        NSO_WEANING = 42,
        RealParturition = 43,
        TattooHistoricMonth = 44,
        TransferLivestock = 45,
        V = 46,
        Viable = 47,
        WeaningLitter = 48,
        WeaningPiglets = 49,
        NonProductiveCovering = CoveringEntry,
        Removal = WeaningPartial,
        Declared = WeaningPartial,
        ActualTemp = 62,
        Arrival = 63,
        BoarEntry = 64,
        Control = 65,
        CoveringService = 66,
        Dead = 67,
        NONE = 68,
        Observed = 69,
        Parturition = 70,
        ParturitionWeaning = 71,
        // The IRTA export's checks and loading (ExportBreedingIrtaImplementation): the entry nature whose earlier events
        // are excluded, the nature of the empty farrowing put in place of an abortion, the inseminations left out.
        Lead = 72,
        Standanrd = 73,
        Relapsed = 74,
        Difficulty = 75,
        Late = 76,
    }

    /// <summary>
    /// Etat de gestation
    /// </summary>
    [EnumDescription("Core.Breeding.PregnancyState")]
    public enum PregnancyState
    {
        /// <summary>
        /// Non défini
        /// </summary>
        [EnumValueDescription("None", VisibleInLookup=false)]
        None,

        /// <summary>
        /// Inconnu
        /// </summary>
        [EnumValueDescription("Unknown", "U")]
        Unknown,

        /// <summary>
        /// Vide
        /// </summary>
        [EnumValueDescription("Empty", "E")]
        Empty,

        /// <summary>
        /// Pleine
        /// </summary>
        [EnumValueDescription("Full", "F")]
        Full,
        Positive = Full,
        Pregnant = Full,
        NotPregnant = Empty,
        PendingDiagnosis = Unknown,
        Doubtful = Unknown,
        Undetermined = Unknown,
        PregnantConfirmed = Full,
        PregnantNotConfirmed = Unknown,
        AwaitingVerif = Unknown,
        Gestating = Full,
        Open = Empty,
        Vet_PregnancyDiagnosticNegative = Empty,
        Vet_PregnancyDiagnosticPositive = Full,
        Undefined = Unknown,
        /// <summary>Nom du service de synchronisation mobile.</summary>
        Neutral = None,
        NotApplicable = None,
    }

    /// <summary>
    /// Mode d'identification
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.IdentificationKind")]
    public enum IdentificationKind
    {
        /// <summary>
        /// Non défini
        /// </summary>
        [EnumValueDescription("None", 0, VisibleInLookup = false)]
        None,

        /// <summary>
        /// Identification à la française
        /// </summary>
        [EnumValueDescription("French", 1)]
        French,

        /// <summary>
        /// Identification libre
        /// </summary>
        [EnumValueDescription("Free", 2)]
        Free,
        Boucle = French,
        ById = French,
        Decimal = Free,
        EarTag = French,
        Individual = French,
        /// <summary>Tatouage.</summary>
        Tattooing = French,
        /// <summary>Visuelle.</summary>
        Visual = French,
        /// <summary>Identifié.</summary>
        Identified = Free,
        /// <summary>Finistère (numéro de site sur 11 caractères).</summary>
        Finistere = 3,
        /// <summary>Date de naissance.</summary>
        Birthdate = 4,
        /// <summary>Numéro d'exploitation avec le numéro de site.</summary>
        FarmNumberWithSiteNumber = Finistere,
        FRENCH = French,
        FRExport = 5,
        FullCode = Free,
        Global = Free,
        Official = French,
        OrderNo = 6,
        SeparatedAllNos = 7,
        Siteless = 8,
        Small = 9,
        Code = 10,
        EuropeumIdentification = 11,
        FR = 12,
        France = 13,
        NL = 14,
        Specification = 15,
        /// <summary>Aléatoire (sans numéro complémentaire).</summary>
        Random = 16,
        /// <summary>Ancien enregistrement (matricule).</summary>
        Registration = 17,
        /// <summary>Généalogie (création du matricule).</summary>
        Genealogy = 18,
    }

    /// <summary>
    /// Mode de sortie
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.LeavingMode")]
    public enum LeavingMode
    {
        /// <summary>
        /// Non défini
        /// </summary>
        [EnumValueDescription("None", 0, VisibleInLookup = false)]
        None,

        /// <summary>
        /// Vente
        /// </summary>
        [EnumValueDescription("Sale", 1)]
        Sale,

        /// <summary>
        /// Mort naturelle
        /// </summary>
        [EnumValueDescription("Death", 2)]
        Death,

        /// <summary>
        /// Euthanasie
        /// </summary>
        [EnumValueDescription("Euthanasia", 3)]
        Euthanasia,

        /// <summary>
        /// Vente en tant que reproducteur
        /// </summary>
        [EnumValueDescription("SaleAsBreeder", 4)]
        SaleAsBreeder,
        DeadAnimalOutput = Death,
        OldCulling = Euthanasia,
        Other = None,
        SpecificMovement = None,
        Unknown = None,
        /// <summary>
        /// Inactive
        /// </summary>
        [EnumValueDescription("Inactive", 5)]
        Inactive = 5,
        /// <summary>
        /// Essai
        /// </summary>
        [EnumValueDescription("Trial", 6)]
        Trial = 6,
        Dying = Death,
        Reform = Euthanasia,
        Unknow = None,
        SoldSow = Sale,
        SoldForBreeding = SaleAsBreeder,
        Dead = Death,
        /// <summary>
        /// Réforme programmée
        /// </summary>
        [EnumValueDescription("ScheduledCulling", 7)]
        SceduledCulling = 7,
        Culled = Sale,
        Deleted = Euthanasia,
        /// <summary>
        /// Vente à l'export
        /// </summary>
        [EnumValueDescription("ExportSale", 8)]
        ExportSale = 8,
        Inside = None,
        Sell = Sale,
        Slaughter = Sale,
        /// <summary>Noms du service de synchronisation mobile.</summary>
        Deceased = Death,
        Euthanized = Euthanasia,
        Sold = Sale,
        Down = 9,
        Boar = 10,
        CalfOrFattrainingPig = 11,
        Culling = 12,
        CullingWeaning = 13,
        Deplacement = 14,
        Quarantine = 15,
        Slaughtering = 16,
        Weaning = 17,
    }

    /// <summary>
    /// Sélection des événements à partir de la date d'un événement
    /// </summary>
    public enum BreedingEventSort
    {
        /// <summary>
        /// Par date calendaire
        /// </summary>
        ByDate,

        /// <summary>
        /// Par parité
        /// </summary>
        ByParity,
    }

    /// <summary>
    /// Etat de l'événement, réel ou théorique
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.BreedingEventStatus")]
    public enum BreedingEventStatus
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [EnumValueDescription("None", VisibleInLookup=false)]
        None,
        /// <summary>
        /// L'événement est réel (présent dans la base)
        /// </summary>
        [EnumValueDescription("Real", "R")]
        Real,

        /// <summary>
        /// L'événement est théorique, il a été calculé
        /// </summary>
        [EnumValueDescription("Theorical", "T")]
        Theorical,
    }

    /// <summary>
    /// L'événement de reproduction
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.Event")]
    public enum BreedingEventKind
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [EnumValueDescription("None", "A", VisibleInLookup = false)]
        None,
        /// <summary>
        /// Entrée
        /// </summary>
        [EnumValueDescription("Entry", "C")]
        Entry,

        /// <summary>
        /// Écographie
        /// </summary>
        [EnumValueDescription("Ultrasonography", "E")]
        Ultrasonography,

        /// <summary>
        /// Avortement
        /// </summary>
        [EnumValueDescription("Abortion", "G")]
        Abortion,

        /// <summary>
        /// Récupération d'embryon(s)
        /// </summary>
        [EnumValueDescription("HarvestingOfEmbryons", "I")]
        HarvestOfEmbryos,

        /// <summary>
        /// Mise-bas
        /// </summary>
        [EnumValueDescription("Farrowing", "K")]
        Farrowing,

        /// <summary>
        /// Sevrage
        /// </summary>
        [EnumValueDescription("Weaning", "M")]
        Weaning,

        /// <summary>
        /// Traitement hormonal
        /// </summary>
        [EnumValueDescription("Regumate", "O")]
        Regumate,

        /// <summary>
        /// Chaleurs
        /// </summary>
        [EnumValueDescription("Heat", "Q")]
        Heat,

        /// <summary>
        /// Saillie
        /// </summary>
        [EnumValueDescription("Covering", "S")]
        Covering,

        /// <summary>
        /// Transfer d'embryon(s)
        /// </summary>
        [EnumValueDescription("EmbryoTransplant", "U")]
        EmbryoTransplant,

        /// <summary>
        /// Sortie
        /// </summary>
        [EnumValueDescription("Output", "W")]
        Output,

        /// <summary>
        /// Dernier événement
        /// </summary>
        [EnumValueDescription("LastEvent", "X", VisibleInLookup = false)]
        LastEvent,

        /// <summary>
        /// Dernière mise-bas ou fin de gestation
        /// </summary>
        [EnumValueDescription("LastPregnancyEnd", "Y", VisibleInLookup = false)]
        LastPregnancyEnd,
        PregnancyEjection = 36,
        PigletMortality = 37,
        // The last-information list gives one row per kind: Weaned ("Sevrage") and AdjustedTurnover ("BandeMiseBas") are
        // rows of their own, apart from Weaning ("Sevrage effectif") and Farrowing ("Mise bas").
        Weaned = 53,
        WeaningWithoutCovering = Heat,
        WeaningFirstCoveringInterval = Input,
        CoveringWithoutFarrowing = Ultrasonography,
        AdjustedTurnover = 54,
        AdoptiveOutput = Weaning,
        AskingForTail = Heat,
        BreedingFarrowingWeaning = Output,
        BreedingInput = Entry,
        BreedingOutput = Output,
        Census = Entry,
        Check = Ultrasonography,
        Checkup = Ultrasonography,
        CoveringNatural = Covering,
        CoveringSow = Covering,
        CoveringStart = Covering,
        Culling = Output,
        // The period results count a sow with this kind as covered (SowRule.IsGilt's existCovering).
        Disease = Covering,
        Empty = Ultrasonography,
        Enter = Entry,
        EntryOfSow = Entry,
        FailedMating = Heat,
        Failure = Abortion,
        FemaleCulled = Output,
        FemaleTransferOut = Output,
        Identification = Entry,
        IndividualRemark = Heat,
        Input = Entry,
        Leaving = Output,
        LocationChange = Ultrasonography,
        MassalSevrage = Weaning,
        NaturalMating = Covering,
        Oestrus = Heat,
        Other = None,
        OutputOfUltrasound = Output,
        Parturition = Farrowing,
        Penning = Covering,
        PregnancyChecking = Ultrasonography,
        Pregnant = Ultrasonography,
        Result = Farrowing,
        Scanning = Ultrasonography,
        SonographyPregnancyDiagnosis = Ultrasonography,
        SowCovering = Covering,
        SowStart = Entry,
        SowStatus = Ultrasonography,
        StartHeat = Heat,
        SuspectedHeat = Heat,
        Tattooing = Farrowing,
        /// <summary>Valorisation (export Grow Finish : compté à part des sevrages ; aucun code stocké connu).</summary>
        ValorisationEvent = 24,
        WeaningOut = Weaning,
        WeaningPerformed = Weaning,
        InputCovering = Covering,
        OutputFarrowing = Farrowing,
        OutputWeaning = Weaning,
        Unknown = None,
        FemaleCovering = Covering,
        /// <summary>
        /// Saillie naturelle
        /// </summary>
        [EnumValueDescription("Mating", "T")]
        Mating = 14,
        Cycled = Entry,
        OtherCover = Covering,
        Abortion0 = Abortion,
        Weaning1stCovering = Weaning,
        OtherEvents = Ultrasonography,
        Null = None,
        Cull = Output,
        MaleFirstCovering = Covering,
        PregnancyDiagnosis = Ultrasonography,
        /// <summary>
        /// Maladie terminale
        /// </summary>
        [EnumValueDescription("TerminalDisease", "D")]
        TerminalDisease = 15,
        ChangePregnancyState = Output,
        ReturnInHeat = Heat,
        WeaningOrOnUpload = Weaning,
        Fecundation = Covering,
        Integration = Entry,
        ServiceLive = Covering,
        ImplantationEmbryo = EmbryoTransplant,
        Diagnosis = Ultrasonography,
        Diagnostic = Ultrasonography,
        HeatReturn = Heat,
        Abortment = Abortion,
        /// <summary>
        /// Foetus momifiés
        /// </summary>
        [EnumValueDescription("MummyFetuses", "F")]
        MummyFetuses = 16,
        Confirmation = Ultrasonography,
        CoveringReturn = Heat,
        BirthOrAbortion = Farrowing,
        PigOutput = Output,
        BirthEntry = Entry,
        Gestation = Covering,
        Pregnancy = Ultrasonography,
        /// <summary>
        /// Stérilité
        /// </summary>
        [EnumValueDescription("Sterility", "B")]
        Sterility = 17,
        Breeding = Ultrasonography,
        Return = Heat,
        /// <summary>
        /// Eviction
        /// </summary>
        [EnumValueDescription("Eviction", "H")]
        Eviction = 18,
        EndOfCovering = Covering,
        FarrowingAdopted = Farrowing,
        AdoptiveWeaning = Weaning,
        Service = Ultrasonography,
        Insemination = Covering,
        AnimalEntry = Entry,
        ConfirmationOfPregnancy = Ultrasonography,
        AFSCovering = Covering,
        AFSPregnancyDiagnostic = Ultrasonography,
        ArtificialInsemination = Covering,
        Out = Output,
        Reform = Output,
        CullingOut = Output,
        Exit = Output,
        ExitSow = Output,
        HeatSow = Heat,
        PregnancyCheck = Ultrasonography,
        Registering = Entry,
        WeaningRegistering = Entry,
        ReverseRegistering = Output,
        Echography = Ultrasonography,
        FarrowingWithTattooing = Farrowing,
        Piglet = Weaning,
        /// <summary>
        /// Adoption (une truie reçoit des porcelets à élever)
        /// </summary>
        [EnumValueDescription("Adoption", "J")]
        Adoption = 19,
        StartAnimalFarrowing = Entry,
        StartSowFarrowing = Farrowing,
        Conception = Covering,
        Sale = Weaning,
        Deletion = Ultrasonography,
        /// <summary>
        /// Anoestrus (absence de chaleurs)
        /// </summary>
        [EnumValueDescription("Anoestrus", "N")]
        Anoestrus = 20,
        EntryDate = Entry,
        HeatDate = Heat,
        CatchingUp = Covering,
        Ultrepreg = Ultrasonography,
        Stock = Output,
        Consumption = Regumate,
        PartialWeaning = Weaning,
        ExternalMove = Farrowing,
        Creation = Entry,
        Buy = Output,
        BirthFromExternal = Weaning,
        SlaughterHouseMove = Covering,
        Death = Ultrasonography,
        Sign = None,
        Palpation = Heat,
        CullingFlagging = Ultrasonography,
        WeighingBeforeWeaning = Farrowing,
        ExitOnCompulsoryCulling = Weaning,
        PostWeaning = Weaning,
        NaturalCastration = Weaning,
        Nursing = Farrowing,
        FirstFarrow = Farrowing,
        Pregnancystatus = Ultrasonography,
        TransferEntry = Entry,
        SowSheetEntry = Entry,
        FarrowingDuration = Farrowing,
        Decision = Ultrasonography,
        FarrowingPartGilt = Weaning,
        InputOutput = Entry,
        CullingAccident = Covering,
        Ultrason = Ultrasonography,
        FarrowingPigletCounting = Adoption,
        // The VSI export's checks (ExportBreedingVsiIfipImplementation): covering (the mating its abortion interval
        // is counted from), farrowing (its weaning ages are counted from), abortion, ultrasonography, heat, weaning.
        M = Covering,
        X = Farrowing,
        A = Abortion,
        E = Ultrasonography,
        B = Heat,
        WEAN = Weaning,
        /// <summary>Tous les événements (filtre).</summary>
        All = 21,
        /// <summary>Naissance (entrée).</summary>
        Birth = Entry,
        /// <summary>Saillie.</summary>
        CoveringService = Covering,
        /// <summary>Fin de mise-bas.</summary>
        FarrowingEnd = Farrowing,
        /// <summary>Mise-bas.</summary>
        FarrowingEvent = Farrowing,
        /// <summary>Saillie.</summary>
        MatingEvent = Covering,
        /// <summary>Gestation en cours.</summary>
        OnGoingPregnancy = Covering,
        /// <summary>Sortie.</summary>
        Removal = Output,
        /// <summary>Transfert.</summary>
        Transfer = Output,
        /// <summary>Sevrage confirmé.</summary>
        WeaningConfirmed = Weaning,
        /// <summary>Naissance (mise-bas).</summary>
        Birthday = Farrowing,
        /// <summary>Mise-bas du reproducteur.</summary>
        BreederFarrowing = Farrowing,
        /// <summary>Pesée.</summary>
        Weighing = 22,
        /// <summary>Evénement marqué supprimé.</summary>
        MarkedAsRemoved = 23,
        BreedingCovering = Covering,
        EmptyCovering = Ultrasonography,
        FirstCovering = Covering,
        Introduction = Entry,
        Managment = None,
        Mummy = MummyFetuses,
        OutputNature = Output,
        PiggyWeaning = Weaning,
        PigletHealthTreatment = None,
        UltrasonographyResult = Ultrasonography,
        Ultrasound = Ultrasonography,
        /// <summary>Mortalité.</summary>
        [EnumValueDescription("Mortality")]
        Mortality = 25,
        /// <summary>Mouvement.</summary>
        [EnumValueDescription("Move")]
        Move = 26,
        /// <summary>Remise en place.</summary>
        [EnumValueDescription("Restock")]
        Restock = 27,
        /// <summary>Entrée en bande (tout plein).</summary>
        [EnumValueDescription("AllIn")]
        AllIn = 28,
        /// <summary>Synchronisation des portées.</summary>
        [EnumValueDescription("LittersSynchronization")]
        LittersSynchronization = 29,
        EffectiveCovering = Covering,
        ReportedOestrus = Heat,
        WeaningEvent = Weaning,
        Boar = 30,
        /// <summary>Noms du service de synchronisation mobile (036 MobileSyncService).</summary>
        ABORTION = Abortion,
        COVERING = Covering,
        FARROWING = Farrowing,
        WEANING = Weaning,
        OUTPUT = Output,
        HEAT = Heat,
        ULTRASONOGRAPHY = Ultrasonography,
        EXIT = Output,
        Estrous = Heat,
        BreederEntry = Entry,
        CoveringFirst = Covering,
        CoveringHeat = Heat,
        CoveringReform = Ultrasonography,
        COMMON = None,
        Fostering = Adoption,
        Loss = Heat,
        Movement = Move,
        Departure = Output,
        Translate = 31,
        Castration = 32,
        OtherMovement = 33,
        PREGNANCYDIAGNOSIS = 34,
        Completed = 35,
        Litter = Farrowing,
        Sterilization = 38,
        ArtificialWeaning = Weaning,
        StandardFarrowingFinalization = Farrowing,
        Transaction = Weaning,
        BoarEntry = 39,
        CareerInit = 40,
        Control = 41,
        CoveringFarrowing = 42,
        Entering = 43,
        FARROWING_WEANING = 44,
        FarrowingWeaning = 45,
        Fertilize = 46,
        MidCycle = 47,
        ParityChange = 48,
        Suckling = 49,
        Abort = Abortion,
        ForcePregnancyCheck = 50,
        FalsePregnancy = 51,
        Forcing = 52,
    }
}
