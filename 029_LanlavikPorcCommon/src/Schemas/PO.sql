-- Schema PO: the tables and table types that the Porc DAL's own queries (036, 029) read, write and pass as
-- table-valued parameters. Plainest form: each created when missing, with the columns those queries name.
IF SCHEMA_ID('PO') IS NULL EXEC ('CREATE SCHEMA PO')
GO
-- ---------------------------------------------------------------------------------------------------------------
-- Domains, users, profiles, portfolios, farms and production units, repositories, preferences, reports, views,
-- remarks, partnerships, tasks (Common, Administration, Company, 029).
-- ---------------------------------------------------------------------------------------------------------------

IF OBJECT_ID('PO.DomainDirectory') IS NULL
CREATE TABLE PO.DomainDirectory (
    Id int NOT NULL PRIMARY KEY,
    Name nvarchar(255) NOT NULL,
    ProviderClientId nvarchar(50) NULL
)
GO
IF OBJECT_ID('PO.UserDirectory') IS NULL
CREATE TABLE PO.UserDirectory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    ClientId nvarchar(50) NULL,
    FirstName nvarchar(100) NULL,
    LastName nvarchar(100) NULL,
    Email nvarchar(255) NULL,
    Login nvarchar(20) NOT NULL,
    Password nvarchar(255) NOT NULL,
    IsRoot bit NOT NULL
)
GO
IF TYPE_ID('PO.TypeTableId') IS NULL
CREATE TYPE PO.TypeTableId AS TABLE (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL
)
GO
-- End of the common tables.

-- ---------------------------------------------------------------------------------------------------------------
-- Breeding: breeders, breeding events, batches, sow groups, tattooing, genealogy, livestock, results.
-- ---------------------------------------------------------------------------------------------------------------

-- End of the breeding tables.

-- ---------------------------------------------------------------------------------------------------------------
-- Health, genetics, thirds and mobility.
-- ---------------------------------------------------------------------------------------------------------------

IF OBJECT_ID('PO.AdministrationRoute') IS NULL
CREATE TABLE PO.AdministrationRoute (
    Id char(1) NOT NULL,
    NameResourceId varchar(100) NULL,
    DisplayOrder smallint NULL,
    PRIMARY KEY (Id)
)
GO
IF OBJECT_ID('PO.BreederHealthTreatment') IS NULL
CREATE TABLE PO.BreederHealthTreatment (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    PrescriberThirdId uniqueidentifier NULL,
    HealthReasonId uniqueidentifier NULL,
    VeterinaryProductId uniqueidentifier NULL,
    TreatmentDate date NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    Comment nvarchar(200) NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    AdministrationRouteId char(1) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    PrescriptionNo nvarchar(20) NULL,
    TreatmentKind char(1) NULL,
    TreatmentNature char(1) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.City') IS NULL
CREATE TABLE PO.City (
    Id nvarchar(10) NOT NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    PostalCode nvarchar(10) NULL,
    RegionLevel2Code nvarchar(10) NULL,
    CountryId nvarchar(2) NULL,
    PRIMARY KEY (Id)
)
GO
IF OBJECT_ID('PO.Delivery') IS NULL
CREATE TABLE PO.Delivery (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ProductionUnitId uniqueidentifier NULL,
    RecipientThirdId uniqueidentifier NULL,
    CarrierThirdId uniqueidentifier NULL,
    ThirdRegistrationId uniqueidentifier NULL,
    ThirdDriverId uniqueidentifier NULL,
    Number nvarchar(20) NULL,
    DeliveryDate datetime NULL,
    IsUsedForExport bit NULL,
    IsEdited bit NULL,
    IsExported bit NULL,
    LoadingTime decimal(19,4) NULL,
    TotalWeight decimal(19,4) NULL,
    Comment nvarchar(200) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.HealthProtocol') IS NULL
CREATE TABLE PO.HealthProtocol (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ProductionUnitId uniqueidentifier NULL,
    Name nvarchar(200) NULL,
    ShortName nvarchar(10) NULL,
    IsVaccine bit NULL,
    HealthReasonId uniqueidentifier NULL,
    Population char(1) NULL,
    Parities nvarchar(7) NULL,
    TreatmentDay smallint NULL,
    IsBatchTreatment bit NULL,
    PrescriberThirdId uniqueidentifier NULL,
    PrescriptionNo nvarchar(20) NULL,
    Comment nvarchar(200) NULL,
    Visible bit NULL,
    SaveDate datetime NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.HealthProtocolVeterinaryProduct') IS NULL
CREATE TABLE PO.HealthProtocolVeterinaryProduct (
    DomainId int NOT NULL,
    HealthProtocolId uniqueidentifier NOT NULL,
    Id smallint NOT NULL,
    VeterinaryProductId uniqueidentifier NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    AdministrationRouteId char(1) NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    ScheduleEventKind char(1) NULL,
    ScheduleEventDayNumber smallint NULL,
    ScheduleAnnual nvarchar(4) NULL,
    ScheduleDate date NULL,
    PRIMARY KEY (DomainId, HealthProtocolId, Id)
)
GO
IF OBJECT_ID('PO.HealthReason') IS NULL
CREATE TABLE PO.HealthReason (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    FarmId uniqueidentifier NULL,
    HealthReasonFamilyId char(1) NULL,
    Name nvarchar(200) NULL,
    Visible bit NULL,
    Code nvarchar(10) NULL,
    NameResourceId varchar(100) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.HealthReasonFamily') IS NULL
CREATE TABLE PO.HealthReasonFamily (
    Id char(1) NOT NULL,
    NameResourceId varchar(100) NULL,
    DisplayOrder smallint NULL,
    PRIMARY KEY (Id)
)
GO
IF OBJECT_ID('PO.HealthUnit') IS NULL
CREATE TABLE PO.HealthUnit (
    Id smallint NOT NULL,
    InputUnitFactor smallint NULL,
    NameResourceId varchar(100) NULL,
    PRIMARY KEY (Id)
)
GO
IF OBJECT_ID('PO.HealthUnitSpecification') IS NULL
CREATE TABLE PO.HealthUnitSpecification (
    HealthUnitId smallint NOT NULL,
    SpecificationId int NOT NULL,
    DisplayOrder smallint NULL,
    PRIMARY KEY (HealthUnitId, SpecificationId)
)
GO
IF OBJECT_ID('PO.MobileBreedingEventRule') IS NULL
CREATE TABLE PO.MobileBreedingEventRule (
    PhysiologicalStage nvarchar(10) NULL,
    EventKind nvarchar(10) NULL,
    EventNature nvarchar(10) NULL,
    NextEventKind nvarchar(10) NULL,
    NextEventNature nvarchar(10) NULL,
    Logical bit NULL,
    NextEventNatureExpression nvarchar(255) NULL,
    EventKindParity nvarchar(10) NULL,
    NextEventParity smallint NULL,
    EventParityMax smallint NULL,
    EventKindNumber nvarchar(10) NULL,
    EventNumberMax smallint NULL,
    DDayControl smallint NULL,
    IntervalLastEventMin smallint NULL,
    ReferenceKindControl nvarchar(10) NULL,
    NextPhysiologicalStage nvarchar(10) NULL,
    PhysiologicalStageExpression nvarchar(255) NULL,
    CoveringUpdate nvarchar(10) NULL,
    FarrowingUpdate nvarchar(10) NULL,
    WeaningUpdate nvarchar(10) NULL,
    PregnancyEndUpdate nvarchar(10) NULL,
    InputBatch smallint NULL,
    ReferenceBatchKind nvarchar(10) NULL
)
GO
IF OBJECT_ID('PO.PigletHealthTreatment') IS NULL
CREATE TABLE PO.PigletHealthTreatment (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreedingEventId uniqueidentifier NULL,
    VeterinaryProductId uniqueidentifier NULL,
    HealthReasonId uniqueidentifier NULL,
    PrescriberThirdId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    TreatmentDate date NULL,
    TreatmentKind char(1) NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    Comment nvarchar(200) NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    AdministrationRouteId char(1) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    PrescriptionNo nvarchar(20) NULL,
    PigletNumber smallint NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.PostalAddress') IS NULL
CREATE TABLE PO.PostalAddress (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    CityName nvarchar(55) NULL,
    CityId nvarchar(10) NULL,
    CountryId nvarchar(2) NULL,
    Address nvarchar(75) NULL,
    AddressComplement nvarchar(75) NULL,
    PostalCode nvarchar(10) NULL,
    PostalCodeCityId nvarchar(10) NULL,
    RegionLevel2Name nvarchar(30) NULL,
    RegionLevel2Code nvarchar(10) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.PostOffice') IS NULL
CREATE TABLE PO.PostOffice (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    CountryId nvarchar(2) NULL,
    CityName nvarchar(55) NULL,
    CityId nvarchar(10) NULL,
    PostalCode nvarchar(10) NULL,
    PostalCodeCityId nvarchar(10) NULL,
    Cedex nvarchar(15) NULL,
    Number nvarchar(40) NULL,
    PostalAddressId uniqueidentifier NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.RegionLevel2') IS NULL
CREATE TABLE PO.RegionLevel2 (
    CountryId nvarchar(2) NOT NULL,
    Code nvarchar(10) NOT NULL,
    Name nvarchar(30) NULL,
    PRIMARY KEY (CountryId, Code)
)
GO
IF OBJECT_ID('PO.RepositoryAdministrationRoute') IS NULL
CREATE TABLE PO.RepositoryAdministrationRoute (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryHealthReason') IS NULL
CREATE TABLE PO.RepositoryHealthReason (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    NameResourceId varchar(100) NULL,
    Code nvarchar(10) NULL,
    CommentResourceId varchar(100) NULL,
    HealthReasonFamilyId uniqueidentifier NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryHealthReasonFamily') IS NULL
CREATE TABLE PO.RepositoryHealthReasonFamily (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryHealthUnitFactor') IS NULL
CREATE TABLE PO.RepositoryHealthUnitFactor (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryHealthUnitFactorLink') IS NULL
CREATE TABLE PO.RepositoryHealthUnitFactorLink (
    RepositoryId uniqueidentifier NULL,
    RepositoryHealthUnitFactorId uniqueidentifier NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    IsImportDefault bit NULL,
    IsExportDefault bit NULL
)
GO
IF OBJECT_ID('PO.RepositoryPostalAddress') IS NULL
CREATE TABLE PO.RepositoryPostalAddress (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    CityName nvarchar(55) NULL,
    CityId nvarchar(10) NULL,
    CountryId nvarchar(2) NULL,
    Address nvarchar(75) NULL,
    AddressComplement nvarchar(75) NULL,
    PostalCode nvarchar(10) NULL,
    PostalCodeCityId nvarchar(10) NULL,
    RegionLevel2Name nvarchar(30) NULL,
    RegionLevel2Code nvarchar(10) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryPostOffice') IS NULL
CREATE TABLE PO.RepositoryPostOffice (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    RepositoryPostalAddressId uniqueidentifier NULL,
    CityName nvarchar(55) NULL,
    CityId nvarchar(10) NULL,
    PostalCode nvarchar(10) NULL,
    PostalCodeCityId nvarchar(10) NULL,
    Cedex nvarchar(15) NULL,
    Number nvarchar(40) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryProjectConceptLink') IS NULL
CREATE TABLE PO.RepositoryProjectConceptLink (
    RepositoryId uniqueidentifier NULL,
    RepositoryConceptId uniqueidentifier NULL,
    ProjectConceptId char(1) NULL,
    IsImportDefault bit NULL,
    IsExportDefault bit NULL
)
GO
IF OBJECT_ID('PO.RepositoryTherapeuticClass') IS NULL
CREATE TABLE PO.RepositoryTherapeuticClass (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryThird') IS NULL
CREATE TABLE PO.RepositoryThird (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    RepositoryPostalAddressId uniqueidentifier NULL,
    Type int NULL,
    Name nvarchar(100) NULL,
    FirstName nvarchar(100) NULL,
    CompanyNumber nvarchar(30) NULL,
    Tel nvarchar(25) NULL,
    Mobile nvarchar(25) NULL,
    Fax nvarchar(25) NULL,
    EMail nvarchar(90) NULL,
    WebSite nvarchar(110) NULL,
    SiteNumber nvarchar(20) NULL,
    TVANumber nvarchar(13) NULL,
    ApprovalNumber nvarchar(16) NULL,
    VeterinaryNumber nvarchar(8) NULL,
    CenterAINumber nvarchar(10) NULL,
    Comment nvarchar(200) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryThirdDriver') IS NULL
CREATE TABLE PO.RepositoryThirdDriver (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    RepositoryThirdId uniqueidentifier NULL,
    Name nvarchar(100) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryThirdFarmAI') IS NULL
CREATE TABLE PO.RepositoryThirdFarmAI (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    RepositoryThirdId uniqueidentifier NULL,
    SiteNumber nvarchar(20) NULL,
    Name nvarchar(100) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryThirdFunction') IS NULL
CREATE TABLE PO.RepositoryThirdFunction (
    RepositoryId uniqueidentifier NULL,
    RepositoryThirdId uniqueidentifier NULL,
    [Function] int NULL
)
GO
IF OBJECT_ID('PO.RepositoryThirdRegistration') IS NULL
CREATE TABLE PO.RepositoryThirdRegistration (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    RepositoryThirdId uniqueidentifier NULL,
    RegistrationNumber nvarchar(10) NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.RepositoryVeterinaryProduct') IS NULL
CREATE TABLE PO.RepositoryVeterinaryProduct (
    RepositoryId uniqueidentifier NOT NULL,
    Id uniqueidentifier NOT NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(200) NULL,
    ShortName nvarchar(10) NULL,
    LongName nvarchar(200) NULL,
    StartUseDate date NULL,
    EndUseDate date NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    MarketingAuthorizationNo nvarchar(30) NULL,
    DoseLevel decimal(19,4) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    InstructionLink nvarchar(500) NULL,
    Comment nvarchar(200) NULL,
    HealthUnitFactorId uniqueidentifier NULL,
    TherapeuticClassId uniqueidentifier NULL,
    AdministrationRouteId uniqueidentifier NULL,
    PRIMARY KEY (RepositoryId, Id)
)
GO
IF OBJECT_ID('PO.Tattooing') IS NULL
CREATE TABLE PO.Tattooing (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    BreedingEventId uniqueidentifier NULL,
    DeliveryId uniqueidentifier NULL,
    TattooingNo nvarchar(20) NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL,
    SpecificNo nvarchar(20) NULL,
    Sex char(1) NULL,
    IsDead bit NULL,
    IsStillborn bit NULL,
    IsCastrated bit NULL,
    IsRenewal bit NULL,
    IsSold bit NULL,
    PigletMortalityDate date NULL,
    PigletMortalityId uniqueidentifier NULL,
    GoodTeatsNumber smallint NULL,
    BadRightTeatsNumber smallint NULL,
    BadLeftTeatsNumber smallint NULL,
    GoodRightTeatsNumber smallint NULL,
    GoodLeftTeatsNumber smallint NULL,
    BadTeatsNumber smallint NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.TherapeuticClass') IS NULL
CREATE TABLE PO.TherapeuticClass (
    Id char(1) NOT NULL,
    IsVaccine bit NULL,
    NameResourceId varchar(100) NULL,
    ShortNameResourceId varchar(100) NULL,
    DisplayOrder smallint NULL,
    PRIMARY KEY (Id)
)
GO
IF OBJECT_ID('PO.Third') IS NULL
CREATE TABLE PO.Third (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    Visible bit NULL,
    FarmId uniqueidentifier NULL,
    PostalAddressId uniqueidentifier NULL,
    UserProjectId uniqueidentifier NULL,
    Type int NULL,
    Name nvarchar(100) NULL,
    FirstName nvarchar(100) NULL,
    CompanyNumber nvarchar(30) NULL,
    Tel nvarchar(25) NULL,
    Mobile nvarchar(25) NULL,
    Fax nvarchar(25) NULL,
    EMail nvarchar(90) NULL,
    WebSite nvarchar(110) NULL,
    SiteNumber nvarchar(20) NULL,
    TVANumber nvarchar(13) NULL,
    ApprovalNumber nvarchar(16) NULL,
    VeterinaryNumber nvarchar(8) NULL,
    CenterAINumber nvarchar(10) NULL,
    Comment nvarchar(200) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.ThirdDriver') IS NULL
CREATE TABLE PO.ThirdDriver (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ThirdId uniqueidentifier NULL,
    Name nvarchar(100) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.ThirdFarmAI') IS NULL
CREATE TABLE PO.ThirdFarmAI (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ThirdId uniqueidentifier NULL,
    SiteNumber nvarchar(20) NULL,
    Name nvarchar(100) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.ThirdFunction') IS NULL
CREATE TABLE PO.ThirdFunction (
    DomainId int NOT NULL,
    ThirdId uniqueidentifier NOT NULL,
    [Function] int NOT NULL,
    PRIMARY KEY (DomainId, ThirdId, [Function])
)
GO
IF OBJECT_ID('PO.ThirdRegistration') IS NULL
CREATE TABLE PO.ThirdRegistration (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ThirdId uniqueidentifier NULL,
    RegistrationNumber nvarchar(10) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.UnitFactor') IS NULL
CREATE TABLE PO.UnitFactor (
    Id smallint NOT NULL,
    Factor int NULL,
    NameResourceId varchar(100) NULL,
    PRIMARY KEY (Id)
)
GO
IF OBJECT_ID('PO.UnitFactorSpecification') IS NULL
CREATE TABLE PO.UnitFactorSpecification (
    UnitFactorId smallint NOT NULL,
    SpecificationId int NOT NULL,
    DisplayOrder smallint NULL,
    PRIMARY KEY (UnitFactorId, SpecificationId)
)
GO
IF OBJECT_ID('PO.VeterinaryProduct') IS NULL
CREATE TABLE PO.VeterinaryProduct (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    FarmId uniqueidentifier NULL,
    HealthReasonId uniqueidentifier NULL,
    Name nvarchar(200) NULL,
    ShortName nvarchar(10) NULL,
    Visible bit NULL,
    StartUseDate date NULL,
    EndUseDate date NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    MarketingAuthorizationNo nvarchar(30) NULL,
    Comment nvarchar(200) NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    AdministrationRouteId char(1) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    TherapeuticClassId char(1) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF TYPE_ID('PO.TypeTableBreederEventDate') IS NULL
CREATE TYPE PO.TypeTableBreederEventDate AS TABLE (
    DomainId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    EventDate datetime NULL
)
GO
IF TYPE_ID('PO.TypeTableBreederHealthTreatment') IS NULL
CREATE TYPE PO.TypeTableBreederHealthTreatment AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    PrescriberThirdId uniqueidentifier NULL,
    HealthReasonId uniqueidentifier NULL,
    VeterinaryProductId uniqueidentifier NULL,
    TreatmentDate date NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    Comment nvarchar(200) NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    AdministrationRouteId char(1) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    PrescriptionNo nvarchar(20) NULL,
    TreatmentKind char(1) NULL,
    TreatmentNature char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingEvent') IS NULL
CREATE TYPE PO.TypeTableBreedingEvent AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    BatchId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    EventDate datetime NULL,
    Kind char(1) NULL,
    Parity smallint NULL,
    Nature char(1) NULL,
    IsReal bit NULL,
    TransferBatchId uniqueidentifier NULL,
    LocalizationId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingFarrowing') IS NULL
CREATE TYPE PO.TypeTableBreedingFarrowing AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    ChildBreedId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    Liveborn smallint NULL,
    Stillborn smallint NULL,
    Mummified smallint NULL,
    MaleLiveborn smallint NULL,
    Adopted smallint NULL,
    Removed smallint NULL,
    Dead smallint NULL,
    Kept smallint NULL,
    LivebornWeight decimal(19,4) NULL
)
GO
IF TYPE_ID('PO.TypeTableGenealogy') IS NULL
CREATE TYPE PO.TypeTableGenealogy AS TABLE (
    DomainId int NULL,
    ParentBreederId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableHealthProtocol') IS NULL
CREATE TYPE PO.TypeTableHealthProtocol AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    Name nvarchar(200) NULL,
    ShortName nvarchar(10) NULL,
    IsVaccine bit NULL,
    HealthReasonId uniqueidentifier NULL,
    Population char(1) NULL,
    Parities nvarchar(7) NULL,
    TreatmentDay smallint NULL,
    IsBatchTreatment bit NULL,
    PrescriberThirdId uniqueidentifier NULL,
    PrescriptionNo nvarchar(20) NULL,
    Comment nvarchar(200) NULL,
    Visible bit NULL,
    SaveDate datetime NULL
)
GO
IF TYPE_ID('PO.TypeTableHealthProtocolVeterinaryProduct') IS NULL
CREATE TYPE PO.TypeTableHealthProtocolVeterinaryProduct AS TABLE (
    DomainId int NULL,
    HealthProtocolId uniqueidentifier NULL,
    Id smallint NULL,
    VeterinaryProductId uniqueidentifier NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    AdministrationRouteId char(1) NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    ScheduleEventKind char(1) NULL,
    ScheduleEventDayNumber smallint NULL,
    ScheduleAnnual nvarchar(4) NULL,
    ScheduleDate date NULL
)
GO
IF TYPE_ID('PO.TypeTableHealthReason') IS NULL
CREATE TYPE PO.TypeTableHealthReason AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    HealthReasonFamilyId char(1) NULL,
    Name nvarchar(200) NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTableHealthUnitFactor') IS NULL
CREATE TYPE PO.TypeTableHealthUnitFactor AS TABLE (
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL
)
GO
IF TYPE_ID('PO.TypeTableLabel') IS NULL
CREATE TYPE PO.TypeTableLabel AS TABLE (
    Id uniqueidentifier NULL,
    Name varchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTablePigletHealthTreatment') IS NULL
CREATE TYPE PO.TypeTablePigletHealthTreatment AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreedingEventId uniqueidentifier NULL,
    VeterinaryProductId uniqueidentifier NULL,
    HealthReasonId uniqueidentifier NULL,
    PrescriberThirdId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    TreatmentDate date NULL,
    TreatmentKind char(1) NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    Comment nvarchar(200) NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    AdministrationRouteId char(1) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    PrescriptionNo nvarchar(20) NULL,
    PigletNumber smallint NULL
)
GO
IF TYPE_ID('PO.TypeTablePostalAddress') IS NULL
CREATE TYPE PO.TypeTablePostalAddress AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    CityName nvarchar(55) NULL,
    CityId nvarchar(10) NULL,
    CountryId nvarchar(2) NULL,
    Address nvarchar(75) NULL,
    AddressComplement nvarchar(75) NULL,
    PostalCode nvarchar(10) NULL,
    PostalCodeCityId nvarchar(10) NULL,
    RegionLevel2Name nvarchar(30) NULL,
    RegionLevel2Code nvarchar(10) NULL,
    PostOfficeId uniqueidentifier NULL,
    PostOfficeCityName nvarchar(55) NULL,
    PostOfficeCityId nvarchar(10) NULL,
    PostOfficePostalCode nvarchar(10) NULL,
    PostOfficePostalCodeCityId nvarchar(10) NULL,
    PostOfficeCedex nvarchar(15) NULL,
    PostOfficeNumber nvarchar(40) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryAdministrationRoute') IS NULL
CREATE TYPE PO.TypeTableRepositoryAdministrationRoute AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryHealthReason') IS NULL
CREATE TYPE PO.TypeTableRepositoryHealthReason AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    NameResourceId varchar(100) NULL,
    Code nvarchar(10) NULL,
    CommentResourceId varchar(100) NULL,
    HealthReasonFamilyId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryHealthReasonFamily') IS NULL
CREATE TYPE PO.TypeTableRepositoryHealthReasonFamily AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryHealthUnitFactor') IS NULL
CREATE TYPE PO.TypeTableRepositoryHealthUnitFactor AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryHealthUnitFactorLink') IS NULL
CREATE TYPE PO.TypeTableRepositoryHealthUnitFactorLink AS TABLE (
    RepositoryId uniqueidentifier NULL,
    RepositoryHealthUnitFactorId uniqueidentifier NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    IsImportDefault bit NULL,
    IsExportDefault bit NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryProjectConceptLink') IS NULL
CREATE TYPE PO.TypeTableRepositoryProjectConceptLink AS TABLE (
    RepositoryId uniqueidentifier NULL,
    RepositoryConceptId uniqueidentifier NULL,
    ProjectConceptId char(1) NULL,
    IsImportDefault bit NULL,
    IsExportDefault bit NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryTherapeuticClass') IS NULL
CREATE TYPE PO.TypeTableRepositoryTherapeuticClass AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    ResourceId varchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryVeterinaryProduct') IS NULL
CREATE TYPE PO.TypeTableRepositoryVeterinaryProduct AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(200) NULL,
    ShortName nvarchar(10) NULL,
    LongName nvarchar(200) NULL,
    StartUseDate date NULL,
    EndUseDate date NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    MarketingAuthorizationNo nvarchar(30) NULL,
    DoseLevel decimal(19,4) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    InstructionLink nvarchar(500) NULL,
    Comment nvarchar(200) NULL,
    HealthUnitFactorId uniqueidentifier NULL,
    TherapeuticClassId uniqueidentifier NULL,
    AdministrationRouteId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableTattooing') IS NULL
CREATE TYPE PO.TypeTableTattooing AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    BreedingEventId uniqueidentifier NULL,
    DeliveryId uniqueidentifier NULL,
    TattooingNo nvarchar(20) NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL,
    SpecificNo nvarchar(20) NULL,
    Sex char(1) NULL,
    IsDead bit NULL,
    IsStillBorn bit NULL,
    IsCastrated bit NULL,
    IsRenewal bit NULL,
    IsSold bit NULL,
    PigletMortalityDate date NULL,
    PigletMortalityId uniqueidentifier NULL,
    GoodTeatsNumber smallint NULL,
    BadRightTeatsNumber smallint NULL,
    BadLeftTeatsNumber smallint NULL,
    GoodRightTeatsNumber smallint NULL,
    GoodLeftTeatsNumber smallint NULL,
    BadTeatsNumber smallint NULL
)
GO
IF TYPE_ID('PO.TypeTableTattooingRemarkValue') IS NULL
CREATE TYPE PO.TypeTableTattooingRemarkValue AS TABLE (
    DomainId int NULL,
    TattooingId uniqueidentifier NULL,
    RemarkId uniqueidentifier NULL,
    RemarkListValueId uniqueidentifier NULL,
    BoolValue bit NULL,
    NumericValue decimal(19,4) NULL,
    TextValue varchar(100) NULL,
    DateValue date NULL,
    TimeValue decimal(7,0) NULL
)
GO
IF TYPE_ID('PO.TypeTableThird') IS NULL
CREATE TYPE PO.TypeTableThird AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ImageId uniqueidentifier NULL,
    PostalAddressId uniqueidentifier NULL,
    UserProjectId uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    Type int NULL,
    Name nvarchar(100) NULL,
    FirstName nvarchar(100) NULL,
    CompanyNumber nvarchar(30) NULL,
    Tel nvarchar(25) NULL,
    Mobile nvarchar(25) NULL,
    Fax nvarchar(25) NULL,
    EMail nvarchar(90) NULL,
    WebSite nvarchar(110) NULL,
    SiteNumber nvarchar(20) NULL,
    TVANumber nvarchar(13) NULL,
    ApprovalNumber nvarchar(16) NULL,
    VeterinaryNumber nvarchar(8) NULL,
    CenterAINumber nvarchar(10) NULL,
    Comment nvarchar(200) NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTableThirdDriver') IS NULL
CREATE TYPE PO.TypeTableThirdDriver AS TABLE (
    DomainId int NULL,
    ThirdId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Name nvarchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTableThirdFarmAI') IS NULL
CREATE TYPE PO.TypeTableThirdFarmAI AS TABLE (
    DomainId int NULL,
    ThirdId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    SiteNumber nvarchar(20) NULL,
    Name nvarchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTableThirdFunction') IS NULL
CREATE TYPE PO.TypeTableThirdFunction AS TABLE (
    DomainId int NULL,
    ThirdId uniqueidentifier NULL,
    [Function] int NULL
)
GO
IF TYPE_ID('PO.TypeTableThirdRegistration') IS NULL
CREATE TYPE PO.TypeTableThirdRegistration AS TABLE (
    DomainId int NULL,
    ThirdId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    RegistrationNumber nvarchar(10) NULL
)
GO
IF TYPE_ID('PO.TypeTableVeterinaryProduct') IS NULL
CREATE TYPE PO.TypeTableVeterinaryProduct AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    HealthReasonId uniqueidentifier NULL,
    Name nvarchar(200) NULL,
    ShortName nvarchar(10) NULL,
    Visible bit NULL,
    StartUseDate date NULL,
    EndUseDate date NULL,
    WithdrawalPeriod int NULL,
    ChineWithdrawalPeriod int NULL,
    MarketingAuthorizationNo nvarchar(30) NULL,
    Comment nvarchar(200) NULL,
    DoseLevel decimal(19,4) NULL,
    HealthUnitId smallint NULL,
    UnitFactorId smallint NULL,
    AdministrationRouteId char(1) NULL,
    Duration smallint NULL,
    MedicationInterval smallint NULL,
    TherapeuticClassId char(1) NULL
)
GO
-- End of the health, genetics, thirds and mobility tables.
