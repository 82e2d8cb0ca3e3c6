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
IF OBJECT_ID('PO.Breed') IS NULL
CREATE TABLE PO.Breed (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Code nvarchar(10) NULL,
    EndOfUse date NULL,
    FarmId uniqueidentifier NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.CrossBreed') IS NULL
CREATE TABLE PO.CrossBreed (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    BadGoodTeatsTest bit NULL,
    ChildBreedId uniqueidentifier NULL,
    CoveringCondition char(1) NULL,
    FatherBreedId uniqueidentifier NULL,
    FemalesTattooing bit NULL,
    FirstSpecificNumber nvarchar(20) NULL,
    FirstTattooing nvarchar(20) NULL,
    LastSpecificNumber nvarchar(20) NULL,
    LastTattooing nvarchar(20) NULL,
    LeftRightTeatsTest bit NULL,
    MalesTattooing bit NULL,
    MotherBreedId uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    SpecificNumberMask nvarchar(20) NULL,
    SpecificTattooingKind char(1) NULL,
    StillbornsTattooing bit NULL,
    TattooingKind char(1) NULL,
    TattooingMask nvarchar(20) NULL,
    TattooingNewYearIncrement bit NULL,
    TattooingOrder char(1) NULL,
    TeatsTest bit NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.CullingCause') IS NULL
CREATE TABLE PO.CullingCause (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Code nvarchar(10) NULL,
    CullingCauseFamilyId uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    IsUsedForBoar bit NULL,
    IsUsedForSow bit NULL,
    LeavingReason int NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.CullingCauseFamily') IS NULL
CREATE TABLE PO.CullingCauseFamily (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.DataExchangeFormat') IS NULL
CREATE TABLE PO.DataExchangeFormat (
    Id smallint NOT NULL PRIMARY KEY,
    DataKind nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    Polarity smallint NULL,
    ReaderClass nvarchar(max) NULL,
    Version nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.DataExchangeFormatCountry') IS NULL
CREATE TABLE PO.DataExchangeFormatCountry (
    CountryId nvarchar(255) NULL,
    DataExchangeFormatId smallint NULL
)
GO
IF OBJECT_ID('PO.DataExchangeFormatRepositoryKind') IS NULL
CREATE TABLE PO.DataExchangeFormatRepositoryKind (
    DataExchangeFormatId smallint NULL,
    RepositoryKind nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.DefaultValue') IS NULL
CREATE TABLE PO.DefaultValue (
    DomainId int NULL,
    ConceptId uniqueidentifier NULL,
    ConceptKind nvarchar(255) NULL,
    FarmGroupId uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    Name nvarchar(255) NULL,
    ProductionUnitId uniqueidentifier NULL,
    UserProjectId uniqueidentifier NULL,
    Value nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.Delegation') IS NULL
CREATE TABLE PO.Delegation (
    DomainId int NULL,
    DataAll bit NULL,
    FarmGroupId uniqueidentifier NULL,
    FunctionalSetAccess int NULL,
    InputAll bit NULL
)
GO
IF OBJECT_ID('PO.ExportDataHistory') IS NULL
CREATE TABLE PO.ExportDataHistory (
    DomainId int NULL,
    ConceptId uniqueidentifier NULL,
    EndPeriodDate datetime NULL,
    LastExportDate datetime NULL,
    RepositoryExportDataId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL,
    StartPeriodDate datetime NULL
)
GO
IF OBJECT_ID('PO.Farm') IS NULL
CREATE TABLE PO.Farm (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Active bit NULL,
    Activity int NULL,
    Comment nvarchar(max) NULL,
    CompanyNumber nvarchar(255) NULL,
    EMail nvarchar(255) NULL,
    FarmGroupId uniqueidentifier NULL,
    Fax nvarchar(255) NULL,
    MemberNumber nvarchar(255) NULL,
    Mobile nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    PersonInCharge nvarchar(255) NULL,
    PostalAddressId uniqueidentifier NULL,
    Tel nvarchar(255) NULL,
    WebSite nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.FarmGroup') IS NULL
CREATE TABLE PO.FarmGroup (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    IntegratedProfileId uniqueidentifier NULL,
    LicenceClientId nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    Type int NULL
)
GO
IF OBJECT_ID('PO.HistoSiteNumber') IS NULL
CREATE TABLE PO.HistoSiteNumber (
    DomainId int NULL,
    EndUseDate datetime NULL,
    Number nvarchar(255) NULL,
    SiteId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.HostedUser') IS NULL
CREATE TABLE PO.HostedUser (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    ProfileId uniqueidentifier NULL,
    Type int NULL,
    UserDirectoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.Image') IS NULL
CREATE TABLE PO.Image (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Data varbinary(max) NULL
)
GO
IF OBJECT_ID('PO.Localization') IS NULL
CREATE TABLE PO.Localization (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    BuildingLocationType char(1) NULL,
    Code nvarchar(10) NULL,
    GrowFinishStageType char(1) NULL,
    Name nvarchar(100) NULL,
    ParentId uniqueidentifier NULL,
    PlaceNumber int NULL,
    ProductionUnitId uniqueidentifier NULL,
    StageType char(1) NULL,
    SubStageType char(1) NULL,
    Surface decimal(19, 4) NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.Partnership') IS NULL
CREATE TABLE PO.Partnership (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ImplementationClassName nvarchar(max) NULL,
    Name nvarchar(255) NULL,
    StaticParameter nvarchar(max) NULL,
    TestStaticParameter nvarchar(max) NULL,
    UserParameterLevels smallint NULL
)
GO
IF OBJECT_ID('PO.PartnershipAccess') IS NULL
CREATE TABLE PO.PartnershipAccess (
    Exclude bit NULL,
    FunctionName nvarchar(255) NULL,
    PartnershipId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PartnershipDataExchangeFormat') IS NULL
CREATE TABLE PO.PartnershipDataExchangeFormat (
    DataExchangeFormatId smallint NULL,
    PartnershipId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PartnershipDomain') IS NULL
CREATE TABLE PO.PartnershipDomain (
    DomainId int NULL,
    PartnershipId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PartnershipFarm') IS NULL
CREATE TABLE PO.PartnershipFarm (
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    PartnershipId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PartnershipFarmGroup') IS NULL
CREATE TABLE PO.PartnershipFarmGroup (
    DomainId int NULL,
    FarmGroupId uniqueidentifier NULL,
    PartnershipId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PartnershipProductionUnit') IS NULL
CREATE TABLE PO.PartnershipProductionUnit (
    DomainId int NULL,
    PartnershipId uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PartnershipRepository') IS NULL
CREATE TABLE PO.PartnershipRepository (
    PartnershipId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PortFolio') IS NULL
CREATE TABLE PO.PortFolio (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    ProfileId uniqueidentifier NULL,
    UserProjectId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PortFolioDelegation') IS NULL
CREATE TABLE PO.PortFolioDelegation (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Data bit NULL,
    FarmGroupId uniqueidentifier NULL,
    Input bit NULL,
    ProductionUnitId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.PreferenceCategory') IS NULL
CREATE TABLE PO.PreferenceCategory (
    Category nvarchar(255) NULL,
    PreferenceId int NULL
)
GO
IF OBJECT_ID('PO.PreferenceDefinition') IS NULL
CREATE TABLE PO.PreferenceDefinition (
    FormatText nvarchar(255) NULL,
    Mandatory bit NULL,
    MaxValue decimal(18, 4) NULL,
    MinValue decimal(18, 4) NULL,
    PreferenceId int NULL,
    ReadOnly bit NULL,
    SpecificationId smallint NULL
)
GO
IF OBJECT_ID('PO.PreferenceValue') IS NULL
CREATE TABLE PO.PreferenceValue (
    DomainId int NULL,
    BoolValue bit NULL,
    DecimalValue decimal(18, 4) NULL,
    FarmGroupId uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    GuidValue uniqueidentifier NULL,
    IntValue int NULL,
    PreferenceId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    SpecificationId smallint NULL,
    UserProjectId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.ProductionUnit') IS NULL
CREATE TABLE PO.ProductionUnit (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Active bit NULL,
    Activity int NULL,
    CompanyNumber nvarchar(255) NULL,
    EMail nvarchar(255) NULL,
    FarmId uniqueidentifier NULL,
    Fax nvarchar(255) NULL,
    LivestockNumber nvarchar(255) NULL,
    Main bit NULL,
    Mobile nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    PostalAddressId uniqueidentifier NULL,
    SiteId uniqueidentifier NULL,
    Specialization int NULL,
    Tel nvarchar(255) NULL,
    Type int NULL
)
GO
IF OBJECT_ID('PO.Profile') IS NULL
CREATE TABLE PO.Profile (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Description nvarchar(max) NULL,
    FarmGroupId uniqueidentifier NULL,
    Name nvarchar(255) NULL,
    Type int NULL
)
GO
IF OBJECT_ID('PO.ProfileAccess') IS NULL
CREATE TABLE PO.ProfileAccess (
    DomainId int NULL,
    FunctionName nvarchar(255) NULL,
    ProfileId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.Remark') IS NULL
CREATE TABLE PO.Remark (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Alert char(1) NULL,
    Code nvarchar(10) NULL,
    ConceptKind char(1) NULL,
    FarmId uniqueidentifier NULL,
    FormatText nvarchar(20) NULL,
    IsPreviewed bit NULL,
    Kind char(1) NULL,
    MaxValue decimal(18, 4) NULL,
    MinValue decimal(18, 4) NULL,
    Name nvarchar(100) NULL,
    PreviewOrder int NULL,
    RemarksCategoryId uniqueidentifier NULL,
    SubConceptKind char(1) NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.RemarkListValue') IS NULL
CREATE TABLE PO.RemarkListValue (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    RemarkId uniqueidentifier NULL,
    Sort int NULL,
    Value varchar(100) NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.RemarksCategory') IS NULL
CREATE TABLE PO.RemarksCategory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Code nvarchar(10) NULL,
    ConceptKind char(1) NULL,
    ControlField char(1) NULL,
    FarmId uniqueidentifier NULL,
    FormatText nvarchar(20) NULL,
    IsPreviewed bit NULL,
    Kind char(1) NULL,
    Name nvarchar(100) NULL,
    Operator int NULL,
    PreviewOrder int NULL,
    SubConceptKind char(1) NULL,
    Visible bit NULL,
    WithSum bit NULL
)
GO
IF OBJECT_ID('PO.Report') IS NULL
CREATE TABLE PO.Report (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    BodyContentId uniqueidentifier NULL,
    Code nvarchar(255) NULL,
    ConditionQuery nvarchar(max) NULL,
    CountryId varchar(2) NULL,
    FunctionalTheme smallint NULL,
    HighDocContentId uniqueidentifier NULL,
    HighPageContentId uniqueidentifier NULL,
    LanguageId varchar(2) NULL,
    LicenseClientId nvarchar(50) NULL,
    LicenseModule nvarchar(255) NULL,
    LowDocContentId uniqueidentifier NULL,
    LowPageContentId uniqueidentifier NULL,
    Name nvarchar(255) NULL,
    PartnershipId uniqueidentifier NULL,
    Setting int NULL,
    VersionAppMin nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.ReportContent') IS NULL
CREATE TABLE PO.ReportContent (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Data varbinary(max) NULL,
    Name nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.ReportExclusion') IS NULL
CREATE TABLE PO.ReportExclusion (
    ExcludedReportId uniqueidentifier NULL,
    ReportId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.ReportFactoryParameter') IS NULL
CREATE TABLE PO.ReportFactoryParameter (
    Data nvarchar(max) NULL,
    FunctionalTheme smallint NULL
)
GO
IF OBJECT_ID('PO.ReportParameter') IS NULL
CREATE TABLE PO.ReportParameter (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Data nvarchar(max) NULL,
    FarmGroupId uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    ReportId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.Repository') IS NULL
CREATE TABLE PO.Repository (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    CountryId varchar(2) NULL,
    DefaultCode nvarchar(10) NULL,
    IsLinkLocked bit NULL,
    Kind char(1) NULL,
    LanguageId varchar(2) NULL,
    NameResourceId varchar(100) NULL,
    RepositoryEditorId smallint NULL,
    ShowInLookup bit NULL,
    Version nvarchar(10) NULL
)
GO
IF OBJECT_ID('PO.RepositoryBreed') IS NULL
CREATE TABLE PO.RepositoryBreed (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(10) NULL,
    EndOfUse date NULL,
    NameResourceId varchar(100) NULL,
    RepositoryId uniqueidentifier NULL,
    RepositoryPigBreedingOrganizationId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryCrossBreed') IS NULL
CREATE TABLE PO.RepositoryCrossBreed (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    BadGoodTeatsTest bit NULL,
    ChildRepositoryBreedId uniqueidentifier NULL,
    CoveringCondition char(1) NULL,
    FatherRepositoryBreedId uniqueidentifier NULL,
    FemalesTattooing bit NULL,
    FirstSpecificNumber nvarchar(20) NULL,
    FirstTattooing nvarchar(20) NULL,
    LastSpecificNumber nvarchar(20) NULL,
    LastTattooing nvarchar(20) NULL,
    LeftRightTeatsTest bit NULL,
    MalesTattooing bit NULL,
    MotherRepositoryBreedId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL,
    SpecificNumberMask nvarchar(20) NULL,
    StillbornsTattooing bit NULL,
    TattooingMask nvarchar(20) NULL,
    TattooingNewYearIncrement bit NULL,
    TeatsTest bit NULL
)
GO
IF OBJECT_ID('PO.RepositoryCullingCause') IS NULL
CREATE TABLE PO.RepositoryCullingCause (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(10) NULL,
    IsUsedForBoar bit NULL,
    IsUsedForSow bit NULL,
    LeavingReason int NULL,
    NameResourceId varchar(100) NULL,
    RepositoryCullingCauseFamilyId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryCullingCauseFamily') IS NULL
CREATE TABLE PO.RepositoryCullingCauseFamily (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    NameResourceId varchar(100) NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryDomain') IS NULL
CREATE TABLE PO.RepositoryDomain (
    DomainId int NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryEditor') IS NULL
CREATE TABLE PO.RepositoryEditor (
    Id smallint NOT NULL PRIMARY KEY,
    Code nvarchar(255) NULL,
    Name nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.RepositoryExportData') IS NULL
CREATE TABLE PO.RepositoryExportData (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(255) NULL,
    ImplementationClassName nvarchar(max) NULL,
    Kind nvarchar(255) NULL,
    NameResourceId nvarchar(255) NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryFarm') IS NULL
CREATE TABLE PO.RepositoryFarm (
    FarmId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryFarmGroup') IS NULL
CREATE TABLE PO.RepositoryFarmGroup (
    DomainId int NULL,
    FarmGroupId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryLink') IS NULL
CREATE TABLE PO.RepositoryLink (
    RepositoryConceptId1 uniqueidentifier NULL,
    RepositoryConceptId2 uniqueidentifier NULL,
    RepositoryId1 uniqueidentifier NULL,
    RepositoryId2 uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryRemark') IS NULL
CREATE TABLE PO.RepositoryRemark (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(10) NULL,
    ConceptKind char(1) NULL,
    FormatText nvarchar(20) NULL,
    Kind char(1) NULL,
    MaxValue decimal(18, 4) NULL,
    MinValue decimal(18, 4) NULL,
    NameResourceId varchar(100) NULL,
    RepositoryId uniqueidentifier NULL,
    RepositoryRemarksCategoryId uniqueidentifier NULL,
    SubConceptKind char(1) NULL
)
GO
IF OBJECT_ID('PO.RepositoryRemarkListValue') IS NULL
CREATE TABLE PO.RepositoryRemarkListValue (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    RepositoryId uniqueidentifier NULL,
    RepositoryRemarkId uniqueidentifier NULL,
    Sort int NULL,
    ValueResourceId varchar(100) NULL
)
GO
IF OBJECT_ID('PO.RepositoryRemarksCategory') IS NULL
CREATE TABLE PO.RepositoryRemarksCategory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(10) NULL,
    ConceptKind char(1) NULL,
    ControlField char(1) NULL,
    FormatText nvarchar(20) NULL,
    Kind char(1) NULL,
    NameResourceId varchar(100) NULL,
    Operator int NULL,
    RepositoryId uniqueidentifier NULL,
    SubConceptKind char(1) NULL
)
GO
IF OBJECT_ID('PO.ResultCriterion') IS NULL
CREATE TABLE PO.ResultCriterion (
    Id smallint NOT NULL PRIMARY KEY,
    AverageFormat nvarchar(255) NULL,
    Format nvarchar(255) NULL,
    Kind int NULL,
    Name nvarchar(255) NULL,
    Nature nvarchar(255) NULL,
    PropertyName nvarchar(255) NULL,
    ShortName nvarchar(255) NULL,
    ShowInFilter bit NULL,
    StandardDeviation decimal(18, 4) NULL,
    StandardDeviationDirection int NULL,
    TargetPreferenceId int NULL
)
GO
IF OBJECT_ID('PO.ResultModel') IS NULL
CREATE TABLE PO.ResultModel (
    Id smallint NOT NULL PRIMARY KEY,
    Code nvarchar(255) NULL,
    Kind nvarchar(255) NULL,
    SpecificationId smallint NULL
)
GO
IF OBJECT_ID('PO.ResultModelItem') IS NULL
CREATE TABLE PO.ResultModelItem (
    Important bit NULL,
    ParentResultCriterionId smallint NULL,
    ResultCriterionId smallint NULL,
    ResultModelId smallint NULL,
    Sort int NULL,
    Value nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.Site') IS NULL
CREATE TABLE PO.Site (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    Activity int NULL,
    EMail nvarchar(255) NULL,
    Fax nvarchar(255) NULL,
    Mobile nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    Number nvarchar(255) NULL,
    PostalAddressId uniqueidentifier NULL,
    Specialization int NULL,
    Tel nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.Specification') IS NULL
CREATE TABLE PO.Specification (
    Id smallint NOT NULL PRIMARY KEY,
    BreedingCalculationKind nvarchar(255) NULL,
    Code nvarchar(255) NULL,
    CountryId nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    ProductivityGapMax int NULL,
    RegistrationRateCoveringMin int NULL,
    RegistrationRateMummifiedMin int NULL,
    RepositoryEditorId smallint NULL
)
GO
IF OBJECT_ID('PO.TaskParameter') IS NULL
CREATE TABLE PO.TaskParameter (
    DomainId int NULL,
    Parameter nvarchar(max) NULL,
    TaskId uniqueidentifier NULL,
    TaskQueueId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.TattooingRemarkValue') IS NULL
CREATE TABLE PO.TattooingRemarkValue (
    DomainId int NULL,
    BoolValue bit NULL,
    DateValue datetime NULL,
    NumericValue decimal(18, 4) NULL,
    RemarkId uniqueidentifier NULL,
    RemarkListValueId uniqueidentifier NULL,
    TattooingId uniqueidentifier NULL,
    TextValue nvarchar(255) NULL,
    TimeValue decimal(18, 4) NULL
)
GO
IF OBJECT_ID('PO.UserProfile') IS NULL
CREATE TABLE PO.UserProfile (
    DomainId int NULL,
    AccessAllProductionUnit bit NULL,
    ProfileId uniqueidentifier NULL,
    UserProjectId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.UserProject') IS NULL
CREATE TABLE PO.UserProject (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    FarmGroupId uniqueidentifier NULL,
    IsAdmin bit NULL,
    UserDirectoryId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.View') IS NULL
CREATE TABLE PO.[View] (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    FarmGroupId uniqueidentifier NULL,
    FormId nvarchar(255) NULL,
    FormVersion nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    PrinterOrientation nvarchar(255) NULL,
    SpecificationId smallint NULL,
    UserProjectId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.ViewData') IS NULL
CREATE TABLE PO.ViewData (
    Data nvarchar(max) NULL,
    ViewId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.ViewLastUsed') IS NULL
CREATE TABLE PO.ViewLastUsed (
    DomainId int NULL,
    UserProjectId uniqueidentifier NULL,
    ViewId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.ViewLink') IS NULL
CREATE TABLE PO.ViewLink (
    FactoryViewId uniqueidentifier NULL,
    Replace bit NULL,
    ViewId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableBoolId') IS NULL
CREATE TYPE PO.TypeTableBoolId AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    Value bit NULL
)
GO
IF TYPE_ID('PO.TypeTableBreed') IS NULL
CREATE TYPE PO.TypeTableBreed AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL,
    EndOfUse date NULL
)
GO
IF TYPE_ID('PO.TypeTableCrossBreed') IS NULL
CREATE TYPE PO.TypeTableCrossBreed AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    FatherBreedId uniqueidentifier NULL,
    MotherBreedId uniqueidentifier NULL,
    ChildBreedId uniqueidentifier NULL,
    FemalesTattooing bit NULL,
    MalesTattooing bit NULL,
    StillbornsTattooing bit NULL,
    Visible bit NULL,
    TeatsTest bit NULL,
    LeftRightTeatsTest bit NULL,
    BadGoodTeatsTest bit NULL,
    TattooingKind char(1) NULL,
    TattooingOrder char(1) NULL,
    CoveringCondition char(1) NULL,
    FirstTattooing nvarchar(20) NULL,
    LastTattooing nvarchar(20) NULL,
    TattooingMask nvarchar(20) NULL,
    TattooingNewYearIncrement bit NULL,
    FirstSpecificNumber nvarchar(20) NULL,
    SpecificTattooingKind char(1) NULL,
    SpecificNumberMask nvarchar(20) NULL,
    LastSpecificNumber nvarchar(20) NULL
)
GO
IF TYPE_ID('PO.TypeTableCullingCause') IS NULL
CREATE TYPE PO.TypeTableCullingCause AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    CullingCauseFamilyId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    IsUsedForSow bit NULL,
    IsUsedForBoar bit NULL,
    LeavingReason int NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTableCullingCauseFamily') IS NULL
CREATE TYPE PO.TypeTableCullingCauseFamily AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTableDateId') IS NULL
CREATE TYPE PO.TypeTableDateId AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    Value date NULL
)
GO
IF TYPE_ID('PO.TypeTableExportDataHistory') IS NULL
CREATE TYPE PO.TypeTableExportDataHistory AS TABLE (
    DomainId int NULL,
    ConceptId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL,
    RepositoryExportDataId uniqueidentifier NULL,
    LastExportDate datetime NULL,
    StartPeriodDate datetime NULL,
    EndPeriodDate datetime NULL
)
GO
IF TYPE_ID('PO.TypeTableLocalization') IS NULL
CREATE TYPE PO.TypeTableLocalization AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    ParentId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    StageType char(1) NULL,
    SubStageType char(1) NULL,
    GrowFinishStageType char(1) NULL,
    BuildingLocationType char(1) NULL,
    PlaceNumber int NULL,
    Surface decimal(19, 4) NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTablePreferenceValue') IS NULL
CREATE TYPE PO.TypeTablePreferenceValue AS TABLE (
    DomainId int NULL,
    FarmGroupId uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    UserProjectId uniqueidentifier NULL,
    PreferenceId int NULL,
    IntValue int NULL,
    DecimalValue decimal(18, 4) NULL,
    BoolValue bit NULL,
    GuidValue uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableRemark') IS NULL
CREATE TYPE PO.TypeTableRemark AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    RemarksCategoryId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    Kind char(1) NULL,
    ConceptKind char(1) NULL,
    SubConceptKind char(1) NULL,
    FormatText nvarchar(20) NULL,
    MinValue decimal(18, 4) NULL,
    MaxValue decimal(18, 4) NULL,
    IsPreviewed bit NULL,
    PreviewOrder int NULL,
    Visible bit NULL,
    Alert char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTableRemarkListValue') IS NULL
CREATE TYPE PO.TypeTableRemarkListValue AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    RemarkId uniqueidentifier NULL,
    Value varchar(100) NULL,
    Sort int NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTableRemarksCategory') IS NULL
CREATE TYPE PO.TypeTableRemarksCategory AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    Kind char(1) NULL,
    ConceptKind char(1) NULL,
    SubConceptKind char(1) NULL,
    FormatText nvarchar(20) NULL,
    IsPreviewed bit NULL,
    PreviewOrder int NULL,
    Visible bit NULL,
    Operator int NULL,
    ControlField char(1) NULL,
    WithSum bit NULL
)
GO
IF TYPE_ID('PO.TypeTableRepository') IS NULL
CREATE TYPE PO.TypeTableRepository AS TABLE (
    Id uniqueidentifier NULL,
    Version nvarchar(10) NULL,
    NameResourceId varchar(100) NULL,
    CountryId varchar(2) NULL,
    LanguageId varchar(2) NULL,
    RepositoryEditorId smallint NULL,
    Kind char(1) NULL,
    IsLinkLocked bit NULL,
    ShowInLookup bit NULL,
    DefaultCode nvarchar(10) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryBreed') IS NULL
CREATE TYPE PO.TypeTableRepositoryBreed AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    RepositoryPigBreedingOrganizationId uniqueidentifier NULL,
    NameResourceId varchar(100) NULL,
    Code nvarchar(10) NULL,
    EndOfUse date NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryConceptLink') IS NULL
CREATE TYPE PO.TypeTableRepositoryConceptLink AS TABLE (
    DomainId int NULL,
    RepositoryId uniqueidentifier NULL,
    RepositoryConceptId uniqueidentifier NULL,
    ConceptId uniqueidentifier NULL,
    IsLocked bit NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryCrossBreed') IS NULL
CREATE TYPE PO.TypeTableRepositoryCrossBreed AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    FatherRepositoryBreedId uniqueidentifier NULL,
    MotherRepositoryBreedId uniqueidentifier NULL,
    ChildRepositoryBreedId uniqueidentifier NULL,
    FemalesTattooing bit NULL,
    MalesTattooing bit NULL,
    StillbornsTattooing bit NULL,
    TeatsTest bit NULL,
    BadGoodTeatsTest bit NULL,
    LeftRightTeatsTest bit NULL,
    TattooingNewYearIncrement bit NULL,
    CoveringCondition char(1) NULL,
    TattooingMask nvarchar(20) NULL,
    FirstTattooing nvarchar(20) NULL,
    LastTattooing nvarchar(20) NULL,
    SpecificNumberMask nvarchar(20) NULL,
    FirstSpecificNumber nvarchar(20) NULL,
    LastSpecificNumber nvarchar(20) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryCullingCause') IS NULL
CREATE TYPE PO.TypeTableRepositoryCullingCause AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    NameResourceId varchar(100) NULL,
    RepositoryCullingCauseFamilyId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    IsUsedForSow bit NULL,
    IsUsedForBoar bit NULL,
    LeavingReason int NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryCullingCauseFamily') IS NULL
CREATE TYPE PO.TypeTableRepositoryCullingCauseFamily AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    NameResourceId varchar(100) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryId') IS NULL
CREATE TYPE PO.TypeTableRepositoryId AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    NewId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryLink') IS NULL
CREATE TYPE PO.TypeTableRepositoryLink AS TABLE (
    RepositoryId1 uniqueidentifier NULL,
    RepositoryConceptId1 uniqueidentifier NULL,
    RepositoryId2 uniqueidentifier NULL,
    RepositoryConceptId2 uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryRemark') IS NULL
CREATE TYPE PO.TypeTableRepositoryRemark AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    RepositoryRemarksCategoryId uniqueidentifier NULL,
    NameResourceId varchar(100) NULL,
    Code nvarchar(10) NULL,
    Kind char(1) NULL,
    ConceptKind char(1) NULL,
    SubConceptKind char(1) NULL,
    FormatText nvarchar(20) NULL,
    MinValue decimal(18, 4) NULL,
    MaxValue decimal(18, 4) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryRemarkListValue') IS NULL
CREATE TYPE PO.TypeTableRepositoryRemarkListValue AS TABLE (
    RepositoryId uniqueidentifier NULL,
    RepositoryRemarkId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    ValueResourceId varchar(100) NULL,
    Sort int NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryRemarksCategory') IS NULL
CREATE TYPE PO.TypeTableRepositoryRemarksCategory AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    NameResourceId varchar(100) NULL,
    Code nvarchar(10) NULL,
    Kind char(1) NULL,
    ConceptKind char(1) NULL,
    SubConceptKind char(1) NULL,
    FormatText nvarchar(20) NULL,
    Operator int NULL,
    ControlField char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTableResourceString') IS NULL
CREATE TYPE PO.TypeTableResourceString AS TABLE (
    ResourceId varchar(100) NULL,
    LanguageId varchar(2) NULL,
    CountryId varchar(2) NULL,
    Text nvarchar(max) NULL,
    Target varchar(20) NULL
)
GO
IF TYPE_ID('PO.TypeTableString') IS NULL
CREATE TYPE PO.TypeTableString AS TABLE (
    DomainId int NULL,
    Value nvarchar(255) NULL
)
GO
IF TYPE_ID('PO.TypeTableStringId') IS NULL
CREATE TYPE PO.TypeTableStringId AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    Value nvarchar(255) NULL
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

-- End of the health, genetics, thirds and mobility tables.
