namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Actions of the database administration (<see cref="GestionBaseActionLookupModule"/>, <see cref="GestionBaseForm"/>).
    /// </summary>
    public enum GestionBaseAction
    {
        None,
        Supervision,
        Synchronisation,
        SynchronisationPartielle,
        SynchronisationTransfert,
        SynchronisationReprise,
        WorkloadPrediction,
        SpareceParts,
        Jobpacking,
        Travel,
        WorkingHours,
        Avail,
        Availability,
        Reservation,
        ExtensionEquipment,
        ExtensionBehavior,
        SpecificTreatment,
        Notification,
        GammeAndPlanning,
        DetailsBase,
        Administration,
        CustomConsolidation,
        Lifecycle,
        History,
        BaseAttach,
        BaseBackUp,
        BaseCreation,
        BaseDetach,
        BaseMove,
        BaseRestore,
        BaseRestoreControl,
        CheckDatabaseIntegrity,
        CreateSqlServerInstance,
        CreateSqlTablesScript,
        DatabaseUpgrade,
        DisableDatabaseIndex,
        ExecuteSqlQuery,
        GetInfoSqlServer,
        ListingTable,
        NoBackupScripts,
        RebuildIndex,
        SetOfflineDatabase,
        SetOnlineDatabase,

        // The names the view (Gestion_BaseView) reads for the actions that the form and its lookup call BaseAttach,
        // BaseRestore and BaseRestoreControl: the same actions.
        Attach = BaseAttach,
        RestoreBase = BaseRestore,
        RestoreBaseAndOptimize = BaseRestoreControl,
    }

    /// <summary>
    /// State of a database, as <see cref="GestionBaseActionLookupParams.DataBaseState"/> holds it.
    /// </summary>
    public enum GestionBaseState
    {
        Declared,
        Prepared,
        Installed,
        Restored,
        Treatment,
        Blocked,
        Clotured,
    }
}
