-- Schema IP: the tables that the IP layer's own queries read and write (domains, licences, backup settings,
-- locations and history, scheduled tasks and their queue, treatment reports), the table types and the procedures that
-- the task manager calls.
-- Plainest form: each table and type created when missing, each procedure written anew.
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
    QueueingTime datetime NOT NULL,
    OwnerInfos nvarchar(max) NULL,
    TreatmentReportId uniqueidentifier NULL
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
IF TYPE_ID('IP.TypeTableTaskForTaskQueueGetDuplicate') IS NULL
CREATE TYPE IP.TypeTableTaskForTaskQueueGetDuplicate AS TABLE (TaskId uniqueidentifier, DomainId int, Token nvarchar(max), OwnerId uniqueidentifier)
GO
IF TYPE_ID('IP.TypeTableTaskForUpdateNextExecutionDate') IS NULL
CREATE TYPE IP.TypeTableTaskForUpdateNextExecutionDate AS TABLE (DomainId int, ScheduledTaskSettingId uniqueidentifier, NextExecutionDate datetime2 NULL)
GO
IF OBJECT_ID('IP.PSTaskOwnersRegister') IS NOT NULL DROP PROCEDURE IP.PSTaskOwnersRegister
GO
-- Registers a task service (TaskManagerService.GetQueueTasksToExecute): its rows replace the ones it had, one per domain
-- it serves (a single one without a domain when it serves them all), each with the task types it takes.
CREATE PROCEDURE IP.PSTaskOwnersRegister
    @etTaskTypeIds IW.TypeTable_Guid READONLY, @etOwnerDomainIds IW.TypeTable_Int READONLY, @eOwnerName nvarchar(255),
    @eIsExclusive bit, @eOwnerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM IP.TaskOwners_TaskType WHERE TaskOwnersId IN (SELECT Id FROM IP.TaskOwners WHERE OwnerId = @eOwnerId)
    DELETE FROM IP.TaskOwners WHERE OwnerId = @eOwnerId
    INSERT INTO IP.TaskOwners (Id, OwnerId, OwnerName, OwnerDomainId, IsExclusive)
    SELECT NEWID(), @eOwnerId, @eOwnerName, Value, @eIsExclusive FROM @etOwnerDomainIds
    IF NOT EXISTS (SELECT 1 FROM @etOwnerDomainIds)
        INSERT INTO IP.TaskOwners (Id, OwnerId, OwnerName, OwnerDomainId, IsExclusive) VALUES (NEWID(), @eOwnerId, @eOwnerName, NULL, @eIsExclusive)
    INSERT INTO IP.TaskOwners_TaskType (TaskOwnersId, TaskTypeId)
    SELECT o.Id, t.Value FROM IP.TaskOwners o CROSS JOIN @etTaskTypeIds t WHERE o.OwnerId = @eOwnerId
END
GO
IF OBJECT_ID('IP.PSTaskQueueGet') IS NOT NULL DROP PROCEDURE IP.PSTaskQueueGet
GO
-- The queued tasks a task service may take (TaskManagerService.GetQueueTasksToExecute): to launch (undefined status),
-- of no owner or its own, none of the same task and domain waiting or running, of the task types and domains it takes
-- (all when it names none), and, unless it is exclusive, none that an exclusive service takes.
CREATE PROCEDURE IP.PSTaskQueueGet
    @eStatusIdWait nvarchar(50), @eStatusIdRun nvarchar(50), @eStatusIdUndefined nvarchar(50), @eOwnerId uniqueidentifier,
    @eIsExclusive bit, @etTaskTypeIds IW.TypeTable_Guid READONLY, @etOwnerDomainIds IW.TypeTable_Int READONLY
AS
BEGIN
    SET NOCOUNT ON
    SELECT tq.Id, tq.Priority, tq.LaunchingCommand, tq.LaunchingParameters, tq.Token, tq.QueueingTime
    FROM IP.TaskQueue tq
    WHERE tq.StatusId = @eStatusIdUndefined
        AND (tq.OwnerId IS NULL OR tq.OwnerId = '00000000-0000-0000-0000-000000000000' OR tq.OwnerId = @eOwnerId)
        AND NOT EXISTS (SELECT 1 FROM IP.TaskQueue r WHERE r.TaskId = tq.TaskId AND r.DomainId = tq.DomainId AND r.StatusId IN (@eStatusIdWait, @eStatusIdRun))
        AND (NOT EXISTS (SELECT 1 FROM @etTaskTypeIds) OR tq.TaskId IN (SELECT Value FROM @etTaskTypeIds))
        AND (NOT EXISTS (SELECT 1 FROM @etOwnerDomainIds) OR tq.DomainId IN (SELECT Value FROM @etOwnerDomainIds))
        AND (@eIsExclusive = 1 OR NOT EXISTS (SELECT 1 FROM IP.TaskOwners o LEFT JOIN IP.TaskOwners_TaskType t ON t.TaskOwnersId = o.Id
            WHERE o.IsExclusive = 1 AND o.OwnerId <> @eOwnerId AND (o.OwnerDomainId = tq.DomainId OR t.TaskTypeId = tq.TaskId)))
    ORDER BY tq.Priority, tq.QueueingTime
END
GO
IF OBJECT_ID('IP.PSTaskQueueGetDuplicate') IS NOT NULL DROP PROCEDURE IP.PSTaskQueueGetDuplicate
GO
-- The queued tasks that due scheduled tasks would duplicate (TaskManagerService): same task, domain and token, of the
-- scheduled task's owner when it has one, still to launch or waiting.
CREATE PROCEDURE IP.PSTaskQueueGetDuplicate
    @eStatusIdUndefined nvarchar(50), @eStatusIdWait nvarchar(50), @etTask IP.TypeTableTaskForTaskQueueGetDuplicate READONLY
AS
BEGIN
    SET NOCOUNT ON
    SELECT DISTINCT tq.Id
    FROM IP.TaskQueue tq
        JOIN @etTask t ON t.TaskId = tq.TaskId AND t.DomainId = tq.DomainId AND t.Token = tq.Token AND (t.OwnerId IS NULL OR t.OwnerId = tq.OwnerId)
    WHERE tq.StatusId IN (@eStatusIdUndefined, @eStatusIdWait)
END
GO
IF OBJECT_ID('IP.PSTaskQueueAdd') IS NOT NULL DROP PROCEDURE IP.PSTaskQueueAdd
GO
-- Queues a task (TaskManagerService.AddTaskInQueue) with its treatment report, and its scheduled task when it has one.
CREATE PROCEDURE IP.PSTaskQueueAdd
    @eId uniqueidentifier, @eTaskId uniqueidentifier, @eDomainId int, @eStatusId nvarchar(50), @eOwnerId uniqueidentifier,
    @eOwnerInfos nvarchar(max), @eQueueingTime datetime, @eLaunchingParameters nvarchar(max), @eLaunchingCommand nvarchar(max),
    @eToken nvarchar(max), @ePriority int, @eTreatmentReportId uniqueidentifier, @eTreatmentReportTypeId smallint,
    @eScheduledTaskSettingId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO IP.TaskQueue (Id, TaskId, DomainId, OwnerId, StatusId, Priority, LaunchingCommand, LaunchingParameters, Token,
        QueueingTime, OwnerInfos, TreatmentReportId)
    VALUES (@eId, @eTaskId, @eDomainId, @eOwnerId, @eStatusId, @ePriority, @eLaunchingCommand, @eLaunchingParameters, @eToken,
        @eQueueingTime, @eOwnerInfos, @eTreatmentReportId)
    IF @eScheduledTaskSettingId IS NOT NULL
        INSERT INTO IP.TaskQueueScheduledTaskSetting (TaskQueueId, ScheduledTaskSettingId, DomainId)
        VALUES (@eId, @eScheduledTaskSettingId, @eDomainId)
END
GO
IF OBJECT_ID('IP.PSTaskQueueUpdate') IS NOT NULL DROP PROCEDURE IP.PSTaskQueueUpdate
GO
-- Sets the status of queued tasks (TaskManagerService.UpdateQueueTasksStatus), and their owner when one is given.
CREATE PROCEDURE IP.PSTaskQueueUpdate
    @eStatusId nvarchar(50), @eOwnerId uniqueidentifier, @etQueueTasksIds IW.TypeTable_Guid READONLY
AS
BEGIN
    SET NOCOUNT ON
    UPDATE IP.TaskQueue SET StatusId = @eStatusId, OwnerId = ISNULL(@eOwnerId, OwnerId)
    WHERE Id IN (SELECT Value FROM @etQueueTasksIds)
END
GO
IF OBJECT_ID('IP.PSScheduledTaskSettingUpdateNextExecutionDate') IS NOT NULL DROP PROCEDURE IP.PSScheduledTaskSettingUpdateNextExecutionDate
GO
-- Stores the next execution date of the scheduled tasks just queued (TaskManagerService.UpdateNextExecutionDate).
CREATE PROCEDURE IP.PSScheduledTaskSettingUpdateNextExecutionDate
    @etTask IP.TypeTableTaskForUpdateNextExecutionDate READONLY
AS
BEGIN
    SET NOCOUNT ON
    UPDATE s SET NextExecutionDate = t.NextExecutionDate
    FROM IP.ScheduledTaskSetting s JOIN @etTask t ON t.ScheduledTaskSettingId = s.Id AND t.DomainId = s.DomainId
END
GO
IF OBJECT_ID('IP.PSTreatmentReportMAJ') IS NOT NULL DROP PROCEDURE IP.PSTreatmentReportMAJ
GO
-- Stores a treatment report (TreatmentReportAccessor): updated when its Id is known, else added.
CREATE PROCEDURE IP.PSTreatmentReportMAJ
    @eDomainId int, @eTreatmentTypeId smallint, @eId uniqueidentifier, @eTreatmentStateId tinyint, @eStartDt datetime,
    @eEndDt datetime, @eTitle nvarchar(255), @eFunctionalId uniqueidentifier, @eGrouping nvarchar(255), @eUserCode nvarchar(255),
    @eComputerName nvarchar(255), @eComment nvarchar(max), @eVersionApplication nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM IP.TreatmentReport WHERE Id = @eId)
        UPDATE IP.TreatmentReport SET DomainId = @eDomainId, TreatmentTypeId = @eTreatmentTypeId, TreatmentStateId = @eTreatmentStateId,
            StartDate = @eStartDt, EndDate = @eEndDt, Title = @eTitle, FunctionalId = @eFunctionalId, Grouping = @eGrouping,
            UserCode = @eUserCode, ComputerName = @eComputerName, Comment = @eComment, VersionApplication = @eVersionApplication
        WHERE Id = @eId
    ELSE
        INSERT INTO IP.TreatmentReport (Id, DomainId, FunctionalId, TreatmentTypeId, TreatmentStateId, StartDate, EndDate, Title, Comment,
            ComputerName, Grouping, UserCode, VersionApplication)
        VALUES (@eId, @eDomainId, @eFunctionalId, @eTreatmentTypeId, @eTreatmentStateId, @eStartDt, @eEndDt, @eTitle, @eComment,
            @eComputerName, @eGrouping, @eUserCode, @eVersionApplication)
END
GO
IF OBJECT_ID('IP.PSTreatementReportUpdateCommentTaskQueue') IS NOT NULL DROP PROCEDURE IP.PSTreatementReportUpdateCommentTaskQueue
GO
-- Adds a comment to the treatment reports of queued tasks and sets their state (TaskManagerService.UpdateTasksTreatmentReport),
-- and their end date when one is given.
CREATE PROCEDURE IP.PSTreatementReportUpdateCommentTaskQueue
    @evtQueueTasks IW.TypeTable_Guid READONLY, @eComment nvarchar(max), @eTreatmentStateId int, @eEndDate datetime
AS
BEGIN
    SET NOCOUNT ON
    UPDATE r SET Comment = ISNULL(r.Comment, N'') + @eComment, TreatmentStateId = @eTreatmentStateId, EndDate = ISNULL(@eEndDate, r.EndDate)
    FROM IP.TreatmentReport r JOIN IP.TaskQueue tq ON tq.TreatmentReportId = r.Id JOIN @evtQueueTasks t ON t.Value = tq.Id
END
GO
