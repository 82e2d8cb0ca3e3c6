-- Schema IP: the tables that the IP layer's own queries read and write (domains, licences, backup settings,
-- locations and history, scheduled tasks and their queue, treatment reports).
-- Plainest form: each table created when missing, nothing else.
IF SCHEMA_ID('IP') IS NULL EXEC ('CREATE SCHEMA IP')
GO
IF OBJECT_ID('IP.Domain') IS NULL
CREATE TABLE IP.Domain (
    Id int NOT NULL PRIMARY KEY,
    IsActivated bit NOT NULL,
    Name nvarchar(255) NULL
)
GO
IF OBJECT_ID('IP.Licence') IS NULL
CREATE TABLE IP.Licence (
    ApplicationName nvarchar(50) NOT NULL,
    DomainId int NOT NULL,
    ClientId nvarchar(50) NOT NULL,
    ProviderClientId nvarchar(50) NULL,
    LicenceId nvarchar(50) NULL,
    Infos varbinary(max) NULL,
    CLSID nvarchar(255) NULL,
    Updated bit NULL,
    ExtendedInfos varbinary(max) NULL,
    PRIMARY KEY (ApplicationName, DomainId, ClientId)
)
GO
IF OBJECT_ID('IP.BackupLocation') IS NULL
CREATE TABLE IP.BackupLocation (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    LocationType int NOT NULL,
    WebLocationType int NULL,
    Path nvarchar(max) NULL,
    ComputerName nvarchar(255) NULL,
    Label nvarchar(255) NULL
)
GO
IF OBJECT_ID('IP.BackupSettings') IS NULL
CREATE TABLE IP.BackupSettings (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NOT NULL,
    EndDomainTurnOver int NULL,
    Authorisations int NULL,
    IsEndDomainActive bit NULL
)
GO
IF OBJECT_ID('IP.BackupSettingsLocation') IS NULL
CREATE TABLE IP.BackupSettingsLocation (
    SettingsId uniqueidentifier NOT NULL,
    LocationId uniqueidentifier NOT NULL,
    SettingLocationType int NOT NULL,
    DomainId int NOT NULL,
    PRIMARY KEY (SettingsId, SettingLocationType)
)
GO
IF OBJECT_ID('IP.BackupHistory') IS NULL
CREATE TABLE IP.BackupHistory (
    IdProcess uniqueidentifier NOT NULL PRIMARY KEY,
    State int NOT NULL,
    Rate float NOT NULL,
    Label nvarchar(max) NULL,
    Details nvarchar(max) NULL,
    LastRequest bit NOT NULL,
    StepStart int NULL,
    StepCur int NULL,
    StepEnd int NULL,
    DomainId int NULL,
    ContentType int NULL,
    GeneratedDate datetime NULL,
    Size bigint NULL,
    FileInfo nvarchar(max) NULL
)
GO
IF OBJECT_ID('IP.Task') IS NULL
CREATE TABLE IP.Task (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    TaskGroupId uniqueidentifier NULL
)
GO
IF OBJECT_ID('IP.TaskQueue') IS NULL
CREATE TABLE IP.TaskQueue (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    TaskId uniqueidentifier NOT NULL,
    DomainId int NOT NULL,
    OwnerId uniqueidentifier NULL,
    StatusId nvarchar(50) NOT NULL,
    Priority smallint NULL,
    LaunchingCommand nvarchar(max) NULL,
    LaunchingParameters nvarchar(max) NULL,
    Token nvarchar(max) NULL,
    QueueingTime datetime NOT NULL
)
GO
IF OBJECT_ID('IP.TaskOwners') IS NULL
CREATE TABLE IP.TaskOwners (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    OwnerId uniqueidentifier NOT NULL,
    OwnerName nvarchar(255) NULL,
    OwnerDomainId int NULL,
    IsExclusive bit NOT NULL
)
GO
IF OBJECT_ID('IP.TaskOwners_TaskType') IS NULL
CREATE TABLE IP.TaskOwners_TaskType (
    TaskOwnersId uniqueidentifier NOT NULL,
    TaskTypeId uniqueidentifier NOT NULL,
    PRIMARY KEY (TaskOwnersId, TaskTypeId)
)
GO
IF OBJECT_ID('IP.ScheduledTaskSetting') IS NULL
CREATE TABLE IP.ScheduledTaskSetting (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NOT NULL,
    TaskId uniqueidentifier NOT NULL,
    OwnerId uniqueidentifier NULL,
    OwnerInfos nvarchar(max) NULL,
    LaunchingCommand nvarchar(max) NULL,
    LaunchingParameters nvarchar(max) NULL,
    Token nvarchar(max) NULL,
    BeginDate datetime NOT NULL,
    NextExecutionDate datetime NULL,
    IsDisabled bit NOT NULL,
    MonthsFrequency smallint NULL,
    DaysOfWeek int NULL,
    Priority int NOT NULL,
    MinDate datetime NULL,
    MaxDate datetime NULL
)
GO
IF OBJECT_ID('IP.TaskQueueScheduledTaskSetting') IS NULL
CREATE TABLE IP.TaskQueueScheduledTaskSetting (
    TaskQueueId uniqueidentifier NOT NULL,
    ScheduledTaskSettingId uniqueidentifier NOT NULL,
    DomainId int NOT NULL,
    PRIMARY KEY (TaskQueueId, ScheduledTaskSettingId)
)
GO
IF OBJECT_ID('IP.ScheduledTaskMail') IS NULL
CREATE TABLE IP.ScheduledTaskMail (
    ScheduledTaskSettingId uniqueidentifier NOT NULL,
    EMail nvarchar(255) NOT NULL,
    ResultType nvarchar(50) NOT NULL
)
GO
IF OBJECT_ID('IP.ScheduledTaskMaintenance') IS NULL
CREATE TABLE IP.ScheduledTaskMaintenance (
    ScheduledTaskSettingId uniqueidentifier NOT NULL,
    MaintenancePlanningId uniqueidentifier NOT NULL,
    PRIMARY KEY (ScheduledTaskSettingId, MaintenancePlanningId)
)
GO
IF OBJECT_ID('IP.TreatmentType') IS NULL
CREATE TABLE IP.TreatmentType (
    Id smallint NOT NULL PRIMARY KEY,
    ResourceIdApplication nvarchar(255) NOT NULL,
    ResourceIdType nvarchar(255) NOT NULL
)
GO
IF OBJECT_ID('IP.TreatmentState') IS NULL
CREATE TABLE IP.TreatmentState (
    Id tinyint NOT NULL PRIMARY KEY,
    ResourceId nvarchar(255) NOT NULL
)
GO
IF OBJECT_ID('IP.TreatmentReport') IS NULL
CREATE TABLE IP.TreatmentReport (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NOT NULL,
    FunctionalId uniqueidentifier NULL,
    TreatmentTypeId smallint NOT NULL,
    TreatmentStateId tinyint NOT NULL,
    StartDate datetime NOT NULL,
    EndDate datetime NULL,
    Title nvarchar(255) NULL,
    Comment nvarchar(max) NULL,
    ComputerName nvarchar(255) NULL,
    Grouping nvarchar(255) NULL,
    UserCode nvarchar(255) NULL,
    VersionApplication nvarchar(50) NULL
)
GO
IF OBJECT_ID('IP.TreatmentReportInformation') IS NULL
CREATE TABLE IP.TreatmentReportInformation (
    Id nvarchar(100) NOT NULL,
    TreatmentReportId uniqueidentifier NOT NULL,
    DomainId int NOT NULL,
    TreatmentTypeId smallint NOT NULL,
    Comment nvarchar(max) NULL,
    PRIMARY KEY (TreatmentReportId, Id)
)
GO
IF OBJECT_ID('IP.PSScheduledTaskSettingMAJ') IS NOT NULL DROP PROCEDURE IP.PSScheduledTaskSettingMAJ
GO
-- Stores a scheduled task (TaskManagerService.AddScheduledTaskSetting/UpdateScheduledTaskSetting): updated when its Id
-- is known, else added.
CREATE PROCEDURE IP.PSScheduledTaskSettingMAJ
    @eId uniqueidentifier, @eDomainId int, @eTaskId uniqueidentifier, @eOwnerId uniqueidentifier, @eOwnerInfos nvarchar(max),
    @eLaunchingParameters nvarchar(max), @eLaunchingCommand nvarchar(max), @eToken nvarchar(max), @eBeginDate datetime,
    @eNextExecutionDate datetime, @eIsDisabled bit, @eMonthsFrequency smallint, @eDaysOfWeek int, @ePriority int,
    @eMinDate datetime, @eMaxDate datetime
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM IP.ScheduledTaskSetting WHERE Id = @eId)
        UPDATE IP.ScheduledTaskSetting SET DomainId = @eDomainId, TaskId = @eTaskId, OwnerId = @eOwnerId, OwnerInfos = @eOwnerInfos,
            LaunchingParameters = @eLaunchingParameters, LaunchingCommand = @eLaunchingCommand, Token = @eToken, BeginDate = @eBeginDate,
            NextExecutionDate = @eNextExecutionDate, IsDisabled = @eIsDisabled, MonthsFrequency = @eMonthsFrequency,
            DaysOfWeek = @eDaysOfWeek, Priority = @ePriority, MinDate = @eMinDate, MaxDate = @eMaxDate
        WHERE Id = @eId
    ELSE
        INSERT INTO IP.ScheduledTaskSetting (Id, DomainId, TaskId, OwnerId, OwnerInfos, LaunchingParameters, LaunchingCommand, Token,
            BeginDate, NextExecutionDate, IsDisabled, MonthsFrequency, DaysOfWeek, Priority, MinDate, MaxDate)
        VALUES (@eId, @eDomainId, @eTaskId, @eOwnerId, @eOwnerInfos, @eLaunchingParameters, @eLaunchingCommand, @eToken,
            @eBeginDate, @eNextExecutionDate, @eIsDisabled, @eMonthsFrequency, @eDaysOfWeek, @ePriority, @eMinDate, @eMaxDate)
END
GO
