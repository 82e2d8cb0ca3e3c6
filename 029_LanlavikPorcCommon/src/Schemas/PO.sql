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
    ConceptId nvarchar(255) NULL,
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
    Category int NULL,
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

IF OBJECT_ID('PO.AnimalCareerInit') IS NULL
CREATE TABLE PO.AnimalCareerInit (
    DomainId int NOT NULL,
    BreederId uniqueidentifier NULL,
    BoarBreederId uniqueidentifier NULL,
    BreedId uniqueidentifier NULL,
    CoveringTypeId uniqueidentifier NULL,
    RegisterNo nvarchar(20) NULL,
    BirthDate date NULL,
    BirthThirdId uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    EntryDate datetime NULL,
    Sex char(1) NULL,
    CoveringDate date NULL,
    FarrowingDate datetime NULL,
    LivebornNumber smallint NULL,
    StillbornNumber int NULL,
    AdoptedNumber smallint NULL,
    RemovedNumber int NULL,
    WeaningDate datetime NULL,
    WeanedNumber int NULL,
    DeadNumber int NULL,
    LastParity int NULL,
    EntryParity smallint NULL,
    ProductionUnitId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.ArtificialWeaning') IS NULL
CREATE TABLE PO.ArtificialWeaning (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ProductionUnitId uniqueidentifier NULL,
    WeaningDate datetime NULL,
    BatchId uniqueidentifier NULL,
    NursingRobotId uniqueidentifier NULL,
    Adopted smallint NULL,
    Removed smallint NULL,
    Dead smallint NULL,
    WeanedBy smallint NULL,
    WeanedAverageAge smallint NULL,
    WeanedTotalWeight decimal(19,4) NULL,
    AdoptionDate datetime NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.Batch') IS NULL
CREATE TABLE PO.Batch (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    ProductionUnitId uniqueidentifier NULL,
    EventDate date NULL,
    Name nvarchar(10) NULL,
    GroupNo tinyint NULL,
    NumberOfCovering smallint NULL,
    NumberOfFarrowing smallint NULL,
    NumberOfWeaning smallint NULL,
    Figure99 tinyint NULL,
    Figure999 smallint NULL,
    Letter char(1) NULL,
    CoveredSow smallint NOT NULL DEFAULT 0,
    FarrowingSow smallint NOT NULL DEFAULT 0,
    WeanedSow smallint NOT NULL DEFAULT 0,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.BatchParameter') IS NULL
CREATE TABLE PO.BatchParameter (
    DomainId int NOT NULL,
    ProductionUnitId uniqueidentifier NULL,
    BatchFarrowing char(1) NULL,
    GroupNumber tinyint NULL,
    RegularInterval tinyint NULL,
    IrregularInterval tinyint NULL,
    IrregularGroupNo tinyint NULL,
    BatchFormat nvarchar(255) NULL,
    Increment char(1) NULL,
    DayOfWeek tinyint NULL,
    DayNumber tinyint NULL,
    WeaningAgeRegular tinyint NULL
)
GO
IF OBJECT_ID('PO.BoarAI') IS NULL
CREATE TABLE PO.BoarAI (
    DomainId int NOT NULL,
    BreederId uniqueidentifier NULL,
    StartProductionDate date NULL,
    EndProductionDate date NULL,
    CenterAIThirdId uniqueidentifier NULL,
    ThirdFarmAIId uniqueidentifier NULL,
    DataSource char(1) NULL,
    BreedId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.Breeder') IS NULL
CREATE TABLE PO.Breeder (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    AdditionalNo nvarchar(20) NULL,
    Sex char(1) NULL,
    SpecificNo nvarchar(20) NULL,
    BreedId uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    BirthDate datetime NULL,
    BirthThirdId uniqueidentifier NULL,
    Name nvarchar(100) NULL,
    OriginNo nvarchar(20) NULL,
    ToCull bit NOT NULL DEFAULT 0,
    TeatsNumber smallint NULL,
    IsValidCareer bit NOT NULL DEFAULT 1,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.BreederRemarkValue') IS NULL
CREATE TABLE PO.BreederRemarkValue (
    DomainId int NOT NULL,
    BreederId uniqueidentifier NULL,
    RemarkId uniqueidentifier NULL,
    BoolValue bit NULL,
    NumericValue decimal(19,4) NULL,
    TextValue varchar(100) NULL,
    DateValue date NULL,
    TimeValue decimal(7,0) NULL,
    RemarkListValueId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingAbortion') IS NULL
CREATE TABLE PO.BreedingAbortion (
    DomainId int NOT NULL,
    Runt smallint NULL,
    BreedingEventId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingAdoptiveWeaning') IS NULL
CREATE TABLE PO.BreedingAdoptiveWeaning (
    DomainId int NOT NULL,
    Adopted smallint NULL,
    BreedingEventId uniqueidentifier NULL,
    WeanedAverageAge smallint NULL,
    WeanedBy smallint NULL,
    WeanedTotalWeight decimal(19,4) NULL,
    Removed smallint NULL,
    Dead smallint NULL,
    OperatorThirdId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingCovering') IS NULL
CREATE TABLE PO.BreedingCovering (
    DomainId int NOT NULL,
    BreedingEventId uniqueidentifier NULL,
    CoveringTypeId uniqueidentifier NULL,
    DayMoment char(1) NULL,
    BoarBreedId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingCoveringBeforeEntry') IS NULL
CREATE TABLE PO.BreedingCoveringBeforeEntry (
    DomainId int NOT NULL,
    BreedingEventEntryId uniqueidentifier NULL,
    BreedingEventCoveringId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingCoveringBoar') IS NULL
CREATE TABLE PO.BreedingCoveringBoar (
    DomainId int NOT NULL,
    BreederId uniqueidentifier NULL,
    BreedingEventId uniqueidentifier NULL,
    OrderNo int NULL,
    BoarId uniqueidentifier NULL,
    SowId uniqueidentifier NULL,
    Parity smallint NULL
)
GO
IF OBJECT_ID('PO.BreedingEntry') IS NULL
CREATE TABLE PO.BreedingEntry (
    DomainId int NOT NULL,
    BreedingEventId uniqueidentifier NULL,
    OriginThirdId uniqueidentifier NULL,
    Weight decimal(19,4) NULL,
    Source char(1) NULL,
    VoucherNumber nvarchar(50) NULL,
    InvoiceNumber nvarchar(50) NULL,
    DeliveryDate datetime NULL,
    PurchasePrice decimal(19,4) NULL
)
GO
IF OBJECT_ID('PO.BreedingEvent') IS NULL
CREATE TABLE PO.BreedingEvent (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    EventDate datetime NULL,
    Kind char(1) NULL,
    ProductionUnitId uniqueidentifier NULL,
    BatchId uniqueidentifier NULL,
    TransferBatchId uniqueidentifier NULL,
    Nature char(1) NULL,
    Parity smallint NULL,
    BreederId uniqueidentifier NULL,
    IsReal bit NULL,
    LocalizationId uniqueidentifier NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.BreedingEventPigletMortalityValue') IS NULL
CREATE TABLE PO.BreedingEventPigletMortalityValue (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    Number smallint NULL,
    BreedingEventId uniqueidentifier NULL,
    Date datetime NULL,
    EventDate datetime NULL,
    LocalizationId uniqueidentifier NULL,
    PigletMortalityId uniqueidentifier NULL,
    Weight decimal(19,4) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.BreedingEventRemarkValue') IS NULL
CREATE TABLE PO.BreedingEventRemarkValue (
    DomainId int NOT NULL,
    RemarkId uniqueidentifier NULL,
    BreedingEventId uniqueidentifier NULL,
    NumericValue decimal(19,4) NULL,
    BoolValue bit NULL,
    TextValue varchar(100) NULL,
    DateValue date NULL,
    TimeValue decimal(7,0) NULL,
    RemarkListValueId uniqueidentifier NULL,
    ConceptId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingFarrowing') IS NULL
CREATE TABLE PO.BreedingFarrowing (
    DomainId int NOT NULL,
    LiveBorn smallint NULL,
    Adopted smallint NULL,
    BreedingEventId uniqueidentifier NULL,
    MaleLiveborn smallint NULL,
    Stillborn smallint NULL,
    Mummified smallint NULL,
    Dead smallint NULL,
    Kept smallint NULL,
    Removed smallint NULL,
    LiveBornWeight decimal(19,4) NULL,
    OperatorThirdId uniqueidentifier NULL,
    ChildBreedId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingOutput') IS NULL
CREATE TABLE PO.BreedingOutput (
    DomainId int NOT NULL,
    LeavingReason int NULL,
    BreedingEventId uniqueidentifier NULL,
    Pregnancy char(1) NULL,
    CullingCauseId uniqueidentifier NULL,
    Weight decimal(19,4) NULL,
    SaleReason char(1) NULL,
    InvoiceNumber nvarchar(50) NULL,
    RecipientThirdId uniqueidentifier NULL,
    VoucherNumber nvarchar(50) NULL,
    SalePrice decimal(19,4) NULL
)
GO
IF OBJECT_ID('PO.BreedingTransfer') IS NULL
CREATE TABLE PO.BreedingTransfer (
    DomainId int NOT NULL,
    BreedingEventEntryId uniqueidentifier NULL,
    BreedingEventOutputId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingUltrasonography') IS NULL
CREATE TABLE PO.BreedingUltrasonography (
    DomainId int NOT NULL,
    BreedingEventId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.BreedingWeaning') IS NULL
CREATE TABLE PO.BreedingWeaning (
    DomainId int NOT NULL,
    WeanedBy smallint NULL,
    BreedingEventId uniqueidentifier NULL,
    WeanedTotalWeight decimal(19,4) NULL,
    WeanedOf smallint NULL,
    OperatorThirdId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.CoveringType') IS NULL
CREATE TABLE PO.CoveringType (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    BoarOrigin int NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL,
    FarmId uniqueidentifier NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.Genealogy') IS NULL
CREATE TABLE PO.Genealogy (
    DomainId int NOT NULL,
    ParentBreederId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.NursingRobot') IS NULL
CREATE TABLE PO.NursingRobot (
    DomainId int NOT NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    ProductionUnitId uniqueidentifier NULL,
    Visible bit NULL
)
GO
IF OBJECT_ID('PO.PigletMortality') IS NULL
CREATE TABLE PO.PigletMortality (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL,
    FarmId uniqueidentifier NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.ProductionUnitBreeder') IS NULL
CREATE TABLE PO.ProductionUnitBreeder (
    DomainId int NOT NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL,
    LocalizationId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.RepositoryConceptLink') IS NULL
CREATE TABLE PO.RepositoryConceptLink (
    DomainId int NOT NULL,
    ConceptId uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL,
    RepositoryConceptId uniqueidentifier NULL,
    IsLocked bit NULL
)
GO
IF OBJECT_ID('PO.RepositoryCoveringType') IS NULL
CREATE TABLE PO.RepositoryCoveringType (
    Id uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    NameResourceId varchar(100) NULL,
    BoarOrigin int NULL
)
GO
IF OBJECT_ID('PO.RepositoryPigBreedingOrganization') IS NULL
CREATE TABLE PO.RepositoryPigBreedingOrganization (
    Id uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL,
    Code nvarchar(max) NULL,
    Name nvarchar(max) NULL
)
GO
IF OBJECT_ID('PO.RepositoryPigletMortality') IS NULL
CREATE TABLE PO.RepositoryPigletMortality (
    Id uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    NameResourceId varchar(100) NULL
)
GO
IF OBJECT_ID('PO.SowsGroup') IS NULL
CREATE TABLE PO.SowsGroup (
    DomainId int NOT NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    ProductionUnitId uniqueidentifier NULL,
    Type nvarchar(10) NULL,
    IsActive bit NULL,
    Comment nvarchar(200) NULL,
    Criteria nvarchar(255) NULL
)
GO
IF OBJECT_ID('PO.SowsGroupSow') IS NULL
CREATE TABLE PO.SowsGroupSow (
    DomainId int NOT NULL,
    BreederId uniqueidentifier NULL,
    SowsGroupId uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL
)
GO
IF OBJECT_ID('PO.TempHerd') IS NULL
CREATE TABLE PO.TempHerd (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    AdditionalNo nvarchar(20) NULL,
    ProductionUnitId uniqueidentifier NULL,
    RepositoryEditorId smallint NULL,
    OriginNo nvarchar(20) NULL,
    OriginSiteNumber nvarchar(20) NULL,
    SpecificNo nvarchar(20) NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL,
    Sex char(1) NULL,
    BreedCode nvarchar(10) NULL,
    TeatsNumber smallint NULL,
    BirthDate date NULL,
    FatherBreederId uniqueidentifier NULL,
    MotherBreederId uniqueidentifier NULL,
    DeliveryDate date NULL,
    DeliveryNumber nvarchar(50) NULL,
    CoveringParity int NULL,
    CoveringDate date NULL,
    CoveringTypeCode nvarchar(10) NULL,
    CoveringBoarAdditionalNo nvarchar(20) NULL,
    Weight decimal(19,4) NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF OBJECT_ID('PO.TempHerdGenealogy') IS NULL
CREATE TABLE PO.TempHerdGenealogy (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL,
    BreedCode nvarchar(10) NULL,
    ProductionUnitId uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    OriginSiteNumber nvarchar(20) NULL,
    Sex char(1) NULL,
    BirthDate date NULL,
    PRIMARY KEY (DomainId, Id)
)
GO
IF TYPE_ID('PO.TypeTableActivityFollowUp') IS NULL
CREATE TYPE PO.TypeTableActivityFollowUp AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    EventDate datetime NULL,
    Dead smallint NULL,
    LocalizationId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableArtificialWeaning') IS NULL
CREATE TYPE PO.TypeTableArtificialWeaning AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    NursingRobotId uniqueidentifier NULL,
    BatchId uniqueidentifier NULL,
    AdoptionDate datetime NULL,
    WeaningDate datetime NULL,
    Adopted smallint NULL,
    Removed smallint NULL,
    Dead smallint NULL,
    WeanedBy smallint NULL,
    WeanedAverageAge smallint NULL,
    WeanedTotalWeight decimal(19,4) NULL
)
GO
IF TYPE_ID('PO.TypeTableBatch') IS NULL
CREATE TYPE PO.TypeTableBatch AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    Name nvarchar(10) NULL,
    EventDate date NULL,
    GroupNo tinyint NULL,
    NumberOfCovering smallint NULL,
    NumberOfFarrowing smallint NULL,
    NumberOfWeaning smallint NULL,
    Figure99 tinyint NULL,
    Figure999 smallint NULL,
    Letter char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTableBoarAIImport') IS NULL
CREATE TYPE PO.TypeTableBoarAIImport AS TABLE (
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    BirthDate date NULL,
    OriginNo nvarchar(20) NULL,
    Name nvarchar(100) NULL,
    BreedId uniqueidentifier NULL,
    StartProductionDate date NULL,
    EndProductionDate date NULL,
    CenterAIId uniqueidentifier NULL,
    ThirdFarmAIId uniqueidentifier NULL,
    SpecificNo nvarchar(20) NULL,
    DataSource char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTableBoarAIOriginNo') IS NULL
CREATE TYPE PO.TypeTableBoarAIOriginNo AS TABLE (
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    OriginNo nvarchar(20) NULL
)
GO
IF TYPE_ID('PO.TypeTableBreeder') IS NULL
CREATE TYPE PO.TypeTableBreeder AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    BreedId uniqueidentifier NULL,
    BirthThirdId uniqueidentifier NULL,
    BirthDate datetime NULL,
    AdditionalNo nvarchar(20) NULL,
    Sex char(1) NULL,
    OriginNo nvarchar(20) NULL,
    Name nvarchar(100) NULL,
    ToCull bit NULL,
    IsValidCareer bit NULL,
    SpecificNo nvarchar(20) NULL,
    TeatsNumber smallint NULL
)
GO
IF TYPE_ID('PO.TypeTableBreederParent') IS NULL
CREATE TYPE PO.TypeTableBreederParent AS TABLE (
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    Sex char(1) NULL,
    BreedId uniqueidentifier NULL,
    BirthThirdId uniqueidentifier NULL,
    BirthDate date NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingAbortion') IS NULL
CREATE TYPE PO.TypeTableBreedingAbortion AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    Runt smallint NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingAdoptiveWeaning') IS NULL
CREATE TYPE PO.TypeTableBreedingAdoptiveWeaning AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    Adopted smallint NULL,
    Removed smallint NULL,
    Dead smallint NULL,
    WeanedBy smallint NULL,
    WeanedAverageAge smallint NULL,
    WeanedTotalWeight decimal(19,4) NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingCovering') IS NULL
CREATE TYPE PO.TypeTableBreedingCovering AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    CoveringTypeId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    DayMoment char(1) NULL,
    BoarBreedId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingCoveringBeforeEntry') IS NULL
CREATE TYPE PO.TypeTableBreedingCoveringBeforeEntry AS TABLE (
    DomainId int NULL,
    BreedingEventEntryId uniqueidentifier NULL,
    BreedingEventCoveringId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingCoveringBoar') IS NULL
CREATE TYPE PO.TypeTableBreedingCoveringBoar AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    OrderNo int NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingEntry') IS NULL
CREATE TYPE PO.TypeTableBreedingEntry AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    OriginThirdId uniqueidentifier NULL,
    Weight decimal(19,4) NULL,
    VoucherNumber nvarchar(50) NULL,
    InvoiceNumber nvarchar(50) NULL,
    DeliveryDate datetime NULL,
    PurchasePrice decimal(19,4) NULL,
    Source char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingEntryBreeder') IS NULL
CREATE TYPE PO.TypeTableBreedingEntryBreeder AS TABLE (
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    Sex char(1) NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL,
    OriginNo nvarchar(20) NULL,
    BreedId uniqueidentifier NULL,
    BirthThirdId uniqueidentifier NULL,
    BirthDate datetime NULL,
    Name nvarchar(100) NULL,
    LocalizationId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingEventPigletMortalityValue') IS NULL
CREATE TYPE PO.TypeTableBreedingEventPigletMortalityValue AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    BreedingEventId uniqueidentifier NULL,
    PigletMortalityId uniqueidentifier NULL,
    Number smallint NULL,
    Date datetime NULL,
    Weight decimal(19,4) NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingFarrowingSearchChild') IS NULL
CREATE TYPE PO.TypeTableBreedingFarrowingSearchChild AS TABLE (
    DomainId int NULL,
    FarrowingId uniqueidentifier NULL,
    MotherId uniqueidentifier NULL,
    BirthDate datetime2 NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingOutput') IS NULL
CREATE TYPE PO.TypeTableBreedingOutput AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    CullingCauseId uniqueidentifier NULL,
    RecipientThirdId uniqueidentifier NULL,
    Pregnancy char(1) NULL,
    LeavingReason int NULL,
    InvoiceNumber nvarchar(50) NULL,
    VoucherNumber nvarchar(50) NULL,
    SalePrice decimal(19,4) NULL,
    Weight decimal(19,4) NULL,
    SaleReason char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingTransfer') IS NULL
CREATE TYPE PO.TypeTableBreedingTransfer AS TABLE (
    DomainId int NULL,
    BreedingEventEntryId uniqueidentifier NULL,
    BreedingEventOutputId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingUltrasonography') IS NULL
CREATE TYPE PO.TypeTableBreedingUltrasonography AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableBreedingWeaning') IS NULL
CREATE TYPE PO.TypeTableBreedingWeaning AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    OperatorThirdId uniqueidentifier NULL,
    WeanedBy smallint NULL,
    WeanedOf smallint NULL,
    WeanedTotalWeight decimal(19,4) NULL
)
GO
IF TYPE_ID('PO.TypeTableCoveringType') IS NULL
CREATE TYPE PO.TypeTableCoveringType AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    FarmId uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    BoarOrigin int NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTableDeleteTempHerd') IS NULL
CREATE TYPE PO.TypeTableDeleteTempHerd AS TABLE (
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    Sex char(1) NULL,
    BirthDate date NULL,
    BreedId uniqueidentifier NULL,
    OriginThirdId uniqueidentifier NULL,
    BirthThirdId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableLivestock') IS NULL
CREATE TYPE PO.TypeTableLivestock AS TABLE (
    DomainId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    EntryNature char(1) NULL
)
GO
IF TYPE_ID('PO.TypeTablePigletMortality') IS NULL
CREATE TYPE PO.TypeTablePigletMortality AS TABLE (
    DomainId int NULL,
    FarmId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(10) NULL,
    Name nvarchar(100) NULL,
    Visible bit NULL
)
GO
IF TYPE_ID('PO.TypeTableProductionUnitBreeder') IS NULL
CREATE TYPE PO.TypeTableProductionUnitBreeder AS TABLE (
    DomainId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL,
    LocalizationId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableProductionUnitId') IS NULL
CREATE TYPE PO.TypeTableProductionUnitId AS TABLE (
    DomainId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    Id uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableReallocateBatchSequence') IS NULL
CREATE TYPE PO.TypeTableReallocateBatchSequence AS TABLE (
    DomainId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL,
    BatchId uniqueidentifier NULL,
    StartDate date NULL,
    EndDate date NULL,
    Parity smallint NULL
)
GO
IF TYPE_ID('PO.TypeTableRemarkValue') IS NULL
CREATE TYPE PO.TypeTableRemarkValue AS TABLE (
    DomainId int NULL,
    ConceptId uniqueidentifier NULL,
    RemarkId uniqueidentifier NULL,
    RemarkListValueId uniqueidentifier NULL,
    BoolValue bit NULL,
    NumericValue decimal(19,4) NULL,
    TextValue varchar(100) NULL,
    DateValue date NULL,
    TimeValue decimal(7,0) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryConceptKey') IS NULL
CREATE TYPE PO.TypeTableRepositoryConceptKey AS TABLE (
    Id uniqueidentifier NULL,
    RepositoryId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryCoveringType') IS NULL
CREATE TYPE PO.TypeTableRepositoryCoveringType AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    NameResourceId varchar(100) NULL,
    Code nvarchar(10) NULL,
    BoarOrigin int NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryPigBreedingOrganization') IS NULL
CREATE TYPE PO.TypeTableRepositoryPigBreedingOrganization AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    Code nvarchar(max) NULL,
    Name nvarchar(max) NULL
)
GO
IF TYPE_ID('PO.TypeTableRepositoryPigletMortality') IS NULL
CREATE TYPE PO.TypeTableRepositoryPigletMortality AS TABLE (
    RepositoryId uniqueidentifier NULL,
    Id uniqueidentifier NULL,
    NameResourceId varchar(100) NULL,
    Code nvarchar(10) NULL
)
GO
IF TYPE_ID('PO.TypeTableSowParity') IS NULL
CREATE TYPE PO.TypeTableSowParity AS TABLE (
    DomainId int NULL,
    SowId uniqueidentifier NULL,
    BirthDate datetime NULL,
    AdditionalNo nvarchar(20) NULL,
    BreedId uniqueidentifier NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL,
    Parity smallint NULL,
    AllEvents bit NULL,
    ToCull bit NULL
)
GO
IF TYPE_ID('PO.TypeTableSowsGroupSow') IS NULL
CREATE TYPE PO.TypeTableSowsGroupSow AS TABLE (
    DomainId int NULL,
    ProductionUnitId uniqueidentifier NULL,
    SowsGroupId uniqueidentifier NULL,
    BreederId uniqueidentifier NULL
)
GO
IF TYPE_ID('PO.TypeTableTempHerd') IS NULL
CREATE TYPE PO.TypeTableTempHerd AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    RepositorytEditorId int NULL,
    AdditionalNo nvarchar(20) NULL,
    OriginNo nvarchar(20) NULL,
    OriginSiteNumber nvarchar(20) NULL,
    Sex char(1) NULL,
    BreedCode nvarchar(10) NULL,
    BirthDate date NULL,
    FatherBreederId uniqueidentifier NULL,
    MotherBreederId uniqueidentifier NULL,
    DeliveryDate date NULL,
    DeliveryNumber nvarchar(50) NULL,
    CoveringParity int NULL,
    CoveringDate date NULL,
    CoveringTypeCode nvarchar(10) NULL,
    CoveringBoarAdditionalNo nvarchar(20) NULL,
    Weight decimal(19,4) NULL,
    SpecificNo nvarchar(20) NULL,
    TeatsNumber smallint NULL,
    RegisterNo nvarchar(20) NULL,
    EarTagNo nvarchar(20) NULL
)
GO
IF TYPE_ID('PO.TypeTableTempHerdGenealogy') IS NULL
CREATE TYPE PO.TypeTableTempHerdGenealogy AS TABLE (
    DomainId int NULL,
    Id uniqueidentifier NULL,
    ProductionUnitId uniqueidentifier NULL,
    AdditionalNo nvarchar(20) NULL,
    OriginSiteNumber nvarchar(20) NULL,
    Sex char(1) NULL,
    BreedCode nvarchar(10) NULL,
    BirthDate date NULL
)
GO
IF TYPE_ID('PO.TypeTableTransferBatchId') IS NULL
CREATE TYPE PO.TypeTableTransferBatchId AS TABLE (
    DomainId int NULL,
    BreedingEventId uniqueidentifier NULL,
    TransferBatchId uniqueidentifier NULL
)
GO
-- PO.Livestock: no query writes it, every one reads it; each breeder of a production unit (PO.ProductionUnitBreeder)
-- with its entry and output there, its first covering, its last breeding event (last in date, last of the last
-- parity; entries and outputs are not breeding events) and its last full weaning, from PO.BreedingEvent.
IF OBJECT_ID('PO.Livestock') IS NULL
EXEC ('CREATE VIEW PO.Livestock AS
SELECT pb.DomainId, pb.ProductionUnitId, pb.BreederId, en.EventDate AS EntryDate, en.Parity AS EntryParity, en.Nature AS EntryNature,
    o.EventDate AS OutputDate, o.Nature AS OutputNature,
    (SELECT MIN(c.EventDate) FROM PO.BreedingEvent c
        WHERE c.DomainId = pb.DomainId AND c.ProductionUnitId = pb.ProductionUnitId AND c.BreederId = pb.BreederId AND c.Kind = ''S'') AS FirstCoveringDate,
    (SELECT TOP 1 r.Id FROM PO.BreedingEvent r
        WHERE r.DomainId = pb.DomainId AND r.ProductionUnitId = pb.ProductionUnitId AND r.BreederId = pb.BreederId AND r.Kind NOT IN (''C'', ''W'')
        ORDER BY r.EventDate DESC) AS LastEventId,
    (SELECT TOP 1 r.Id FROM PO.BreedingEvent r
        WHERE r.DomainId = pb.DomainId AND r.ProductionUnitId = pb.ProductionUnitId AND r.BreederId = pb.BreederId AND r.Kind NOT IN (''C'', ''W'')
        ORDER BY r.Parity DESC, r.EventDate DESC) AS LastEventLastParityId,
    (SELECT MAX(r.EventDate) FROM PO.BreedingEvent r
        WHERE r.DomainId = pb.DomainId AND r.ProductionUnitId = pb.ProductionUnitId AND r.BreederId = pb.BreederId) AS LastEventDateInUP,
    (SELECT MAX(w.EventDate) FROM PO.BreedingEvent w
        WHERE w.DomainId = pb.DomainId AND w.ProductionUnitId = pb.ProductionUnitId AND w.BreederId = pb.BreederId AND w.Kind = ''M'' AND w.Nature <> ''F'') AS LastWeaningDateInUPWithoutPartial
FROM PO.ProductionUnitBreeder pb
    OUTER APPLY (SELECT TOP 1 e.EventDate, e.Parity, e.Nature FROM PO.BreedingEvent e
        WHERE e.DomainId = pb.DomainId AND e.ProductionUnitId = pb.ProductionUnitId AND e.BreederId = pb.BreederId AND e.Kind = ''C'' ORDER BY e.EventDate DESC) en
    OUTER APPLY (SELECT TOP 1 x.EventDate, x.Nature FROM PO.BreedingEvent x
        WHERE x.DomainId = pb.DomainId AND x.ProductionUnitId = pb.ProductionUnitId AND x.BreederId = pb.BreederId AND x.Kind = ''W'' ORDER BY x.EventDate DESC) o')
GO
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
