using System;
using System.Linq;

namespace Lanlavik.Porc.Core.Thirds
{
  /// <summary>
  /// Type de tiers
  /// </summary>
  [Lanlavik.Data.EnumDescription("Core.Thirds.InputThirdForm")]
  public enum ThirdType
  {
    #region Enum values

    /// <summary>
    /// Aucun
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("None", 0)]
    None = 0,
    /// <summary>
    /// Personne morale (raison sociale obligatoire)
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Company", 1)]
    Company = 1,
    /// <summary>
    /// Personne physique (civilité obligatoire)
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Operator", 2)]
    Operator = 2,
    /// <summary>
    /// Salarié
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Labour", 3)]
    Labour = 3,
    IsPerson = Operator,
    IsLegalEntity = Company,
    NaturalPerson = Operator,
    /// <summary>
    /// Personne physique suspectée de mortalité
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("MorttalitySuspectedNaturalPerson", 4)]
    MorttalitySuspectedNaturalPerson = 4,
    /// <summary>
    /// Contact
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Contact", 5)]
    Contact = 5,

    #endregion Enum values
        AgreedOperator = Operator,
        Employee = Labour,
        ExploitationOperator = Operator,
        ExternalThird = Company,
        Farmer = Company,
        Personal = Labour,
        PigletsBuyer = Company,
        Technician = Operator,
    /// <summary>Site (IA).</summary>
    Site = 6,
    Breeder = Company,
    Producer = Company,
    Customer = Company,
    Helper = Labour,
    ProductionSite = Company,
    BreedingUnit = Company,
    Doctor = Operator,
    Establishment = Company,
    FieldOperator = Operator,
    Interne = Labour,
    Organization = Company,
    Payroll = Labour,
    Permanent = Labour,
    PersonResponsible = Operator,
    Prescriber = Operator,
    ProductionUnitOwner = Company,
    SaleManagerAssistant = Labour,
    Saleswoman = Labour,
    SowsShopEmployee = Labour,
    TechnicalOperator = Operator,
    Technicien = Operator,
    Veterinary = Operator,
    Worker = Labour,
    Labourer = Labour,
    Person = Operator,
    Client = Company,
    Intervener = Operator,
    Corporation = 7,
    Both = 8,
    Supplier = Both,
    External = Company,
    Individual = Operator,
    NonBreedingThird = Company,
    Partner = Company,
    PersonalEmployee = Labour,
    ServiceProvider = Company,
    SiteFarm = Site,
    SitePig = Site,
    Animal = 9,
    /// <summary>Autre (fonctions non saisissables).</summary>
    Other = 10,
    ThirdParty = Company,
    Farm = Company,
    Adviser = 11,
    Advisor = 12,
    CustomCarrier = 13,
    Holder = 14,
    Lab = 15,
    Physical = 16,
    PigBreeder = 17,
    PigSupplier = 18,
    Prospect = 19,
    Provider = 20,
    Salesman = 21,
    Staffer = 22,
    StorageSite = 23,
    Team = 24,
    Vet = 25,
    Veto = 26,
    /// <summary>Tiers d'origine des truies, comme le filtre des truies le nomme.</summary>
    Pathological = 27,
    Transporter = 28,
    OtherFarm = 29,
    Unknown = 30,
  }

  /// <summary>
  /// Fonction d'un tiers, NE PAS MODIFIER CET ORDRE, UTILISE COMME ID DANS LA BD
  /// </summary>
  [Lanlavik.Data.EnumDescription("Core.Thirds.InputThirdForm")]
  public enum ThirdFunction
  {
    #region Enum values

    /// <summary>
    /// Centre IA
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("IACenter", 1)]
    IACenter,
    /// <summary>
    /// Exploitation
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Farm", 2)]
    Farm,
    /// <summary>
    /// Autre client
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("OtherCustomer", 3)]
    OtherCustomer,
    /// <summary>
    /// Fournisseur aliment
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("FeedSupplier", 4)]
    FeedSupplier,
    /// <summary>
    /// Fournisseur véto
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("VeterinarySupplier", 5)]
    VeterinarySupplier,
    /// <summary>
    /// Abattoir
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Slaughterhouse", 6)]
    Slaughterhouse,
    /// <summary>
    /// Groupement d’éleveurs
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("ProducerGroup", 7)]
    ProducerGroup,
    /// <summary>
    /// Laboratoire
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Laboratory", 8)]
    Laboratory,
    /// <summary>
    /// Institut
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Institut", 9)]
    Institut,
    /// <summary>
    /// Transporteur
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Carrier", 10)]
    Carrier,
    /// <summary>
    /// Equarrissage
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Rendering", 11)]
    Rendering,
    /// <summary>
    /// Autre partenaire
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("OtherPartner", 12)]
    OtherPartner,
    /// <summary>
    /// Technicien
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Technician", 13)]
    Technician,
    /// <summary>
    /// Vétérinaire
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Veterinary", 14)]
    Veterinary,
    /// <summary>
    /// Autre acteur
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("OtherOperator", 15)]
    OtherOperator,
    AI = IACenter,
    AssemblyCenter = OtherCustomer,
    CollectionCenter = OtherCustomer,
    FatteningCenter = OtherCustomer,
    Slaughterhous = Slaughterhouse,
    Trader = OtherCustomer,
    po_filiere_Produire = Farm,
    Farmer = Farm,
    AISubcontractor = IACenter,
    Veterinarian = Veterinary,
    Breeding = Farm,
    /// <summary>
    /// Fonction non renseignée
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("NotSet", 0, VisibleInLookup = false)]
    NotSet = 15,

    #endregion Enum values
    /// <summary>Centre IA.</summary>
    AiCenter = IACenter,
    /// <summary>Site IA.</summary>
    AiSite = 16,
    /// <summary>Vétérinaire praticien.</summary>
    VeterinaryPractician = Veterinary,
    AveragePorkAdvance = OtherPartner,
    BoarAI = IACenter,
    Customer = OtherCustomer,
    CustomerDepartment = OtherCustomer,
    Fattening = Farm,
    Other = OtherPartner,
    Others = OtherPartner,
    OvenBreder = Farm,
    Producer = Farm,
    Purchaser = OtherCustomer,
    PurchasingDepartment = OtherCustomer,
    Sacrifice = Slaughterhouse,
    Supplier = FeedSupplier,
    VealFolio = OtherPartner,
    AICenter = IACenter,
    CompanyStableman = 17,
    CompanyYouth = 18,
    CompanyPigFertilization = 19,
    CompanyBSPAGrower = 20,
    CompanyVeterinaryClinic = 21,
    CompanyFarmingSchool = 22,
    CompanyInseminator = 23,
    CompanyOSCompany = 24,
    CompanyOSCollectingCenter = 25,
    CompanySlaugterhouse = 26,
    CompanyCollectingCenter = 27,
    CompanyFarm = 28,
    CorporationProducer = 29,
    CorporationInseminationCenter = 30,
    CorporationCoveringCenter = 31,
    FarmOfOrigin = 44,
    AnimalProductionVeterinaryCarePrescribers = Veterinary,
    Buyer = OtherCustomer,
    Client = OtherCustomer,
    ConventionalSlaughterhouse = Slaughterhouse,
    DeliveryCompany = Carrier,
    Insemination = IACenter,
    OrganicSlaughterhouse = Slaughterhouse,
    Prescriber = Veterinary,
    Sales = OtherCustomer,
    WithoutFunction = NotSet,
    Breeder = Breeding,
    Naissage = Breeding,
    Postweaning = 32,
    Finisher = 33,
    IndividualDetails = 34,
    Abattoir = 35,
    BirthPlace = 36,
    ClientBeef = 37,
    ClientBuyer = 38,
    ClientCarcassBuyer = 39,
    ClientSlaughterhouse = 40,
    Cooperative = 41,
    External = 42,
    Integrator = 43,
    OriginTransporter = 45,
    None = 46,
  }

  /// <summary>
  /// Parties concernées par une opération métier sur un tiers
  /// </summary>
  [Flags()]
  public enum ThirdPart
  {
    #region Business enum values

    /// <summary>
    /// Aucune
    /// </summary>
    None = 0,
    /// <summary>
    /// Fonctions
    /// </summary>
    Function = 1,
    /// <summary>
    /// Inscriptions
    /// </summary>
    Registration = 2,
    /// <summary>
    /// Conducteurs
    /// </summary>
    Driver = 4,
    /// <summary>
    /// Utilisation
    /// </summary>
    Used = 8,
    /// <summary>
    /// Adresses
    /// </summary>
    Address = 16,
    /// <summary>
    /// Informations Insémination (pour les fermes IA seulement)
    /// </summary>
    FarmAI = 32,
    /// <summary>
    /// Dépôts (pour les fermes IA seulement)
    /// </summary>
    Repository = 64,
    /// <summary>
    /// Toutes
    /// </summary>
    All = Function | Registration | Driver | Used | Address | FarmAI | Repository,
    AdminInformations = Registration,
    DataObject = None,
    Functions = Function,
    General = None,
    NULL = None,

    #endregion Business enum values
    /// <summary>Adresse postale.</summary>
    PostalAddress = Address,
    /// <summary>Liens aux référentiels.</summary>
    RepositoryConceptLinks = Repository,
    /// <summary>Chauffeurs.</summary>
    ThirdDrivers = Driver,
    /// <summary>Exploitations IA.</summary>
    ThirdFarmAIs = FarmAI,
    /// <summary>Fonctions.</summary>
    ThirdFunctions = Function,
    /// <summary>Immatriculations.</summary>
    ThirdRegistrations = Registration,
    /// <summary>Utilisations.</summary>
    ThirdUsed = Used,
    Default = None,
    /// <summary>Coordonnées.</summary>
    Contact = Address,
    /// <summary>Exécutants et fournisseurs (par fonction).</summary>
    ExecutorSupplier = Function,
    /// <summary>Tatoueurs (par fonction).</summary>
    Tattooist = Function,
    /// <summary>Identité seule (aucune partie).</summary>
    Identity = None,
    Site = FarmAI,
  }

  /// <summary>
  /// Critère de filtre d’utilisation d’un tiers
  /// </summary>
  [Lanlavik.Data.EnumDescription("Core.Thirds.Lookup")]
  public enum ThirdUtilization
  {
    #region Enum values

    /// <summary>
    /// Tout
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("All", "A")]
    All,
    /// <summary>
    /// Utilisé
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Used", "U")]
    Used,
    /// <summary>
    /// Non utilisé
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("NotUsed", "N")]
    NotUsed,
    /// <summary>Non utilisé (nom des appelants).</summary>
    New = NotUsed,

    #endregion Enum values
  }
}
