/*
 * Builds the sorted list of database management actions offered for one database and narrows it by
 * the database's state and by the server edition. LoadValues takes its parameters from the
 * adapter's entity and starts from two fixed groups of actions. It sorts them by their resource
 * text, then removes the entries that the state switch excludes. When an instance name is set, it
 * reads the server's edition id through a SQL helper and also drops Lifecycle for the single-user
 * edition; a failed read leaves the list as it is.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Values read by LoadValues through the adapter's Entity: Instance selects the server to query
    /// and DataBaseState selects which actions are removed.
    /// </summary>
    public class GestionBaseActionLookupParams
    {
        public string Instance { get; set; }

        public string Database { get; set; }

        /// <summary>
        /// Kept as an int and matched against GestionBaseState members cast to int; null is a case
        /// of its own, and a value matching none of the cases removes nothing.
        /// </summary>
        public int? DataBaseState { get; set; }
    }

    /// <summary>
    /// LookupModule permettant de générer l'ensemble des actions possibles pour la gestion des bases.
    /// </summary>
    public class GestionBaseActionLookupModule : EnumLookupModule<GestionBaseActionLookupModule, GestionBaseAction, GestionBaseActionLookupParams>
    {
        /// <summary>
        /// Identifiant de l'édition mono-utilisateur du serveur de base de données.
        /// </summary>
        private const long SingleUserEditionId = -1592396055;

        /// <summary>
        /// Chargement des valeurs de l'enumeration.
        /// </summary>
        /// <returns>Ensemble des valeurs du lookup.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "Prise en compte linguistique volontaire.", MessageId = "System.Linq.Enumerable.OrderBy<Lanlavik.Zenrolin.Common.GestionBaseAction,System.String>(System.Collections.Generic.IEnumerable`1<Lanlavik.Zenrolin.Common.GestionBaseAction>,System.Func`2<Lanlavik.Zenrolin.Common.GestionBaseAction,System.String>,System.Collections.Generic.IComparer`1<System.String>)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Pas de besoin de gerer d'erreur à ce niveau.")]
        protected override IEnumerable<GestionBaseAction> LoadValues()
        {
            // Params is cast without a check, so anything other than an EditableAdapterBase of
            // these parameters throws InvalidCastException here.
            var adapter = (EditableAdapterBase<GestionBaseActionLookupParams>)Params;
            var param = adapter.Entity;

            var list = new List<GestionBaseAction>();
            // The helper is only queried further down, and only when Instance is neither null nor
            // empty.
            var helper = new Lanlavik.Data.SqlClient.SqlHelper(param.Instance);

            // The two groups together hold 38 entries, and every later step works on this one
            // list.
            list.AddRange(new List<GestionBaseAction>
            {
                GestionBaseAction.Supervision,
                GestionBaseAction.Synchronisation,
                GestionBaseAction.SynchronisationPartielle,
                GestionBaseAction.SynchronisationTransfert,
                GestionBaseAction.SynchronisationReprise,
                GestionBaseAction.WorkloadPrediction,
                GestionBaseAction.SpareceParts,
                GestionBaseAction.Jobpacking,
                GestionBaseAction.Travel,
                GestionBaseAction.WorkingHours,
                GestionBaseAction.Avail,
                GestionBaseAction.Availability,
                GestionBaseAction.Reservation,
                GestionBaseAction.ExtensionEquipment,
                GestionBaseAction.ExtensionBehavior,
                GestionBaseAction.SpecificTreatment,
                GestionBaseAction.Notification,
                GestionBaseAction.GammeAndPlanning,
                GestionBaseAction.DetailsBase,
                GestionBaseAction.Administration,
                GestionBaseAction.CustomConsolidation,
                GestionBaseAction.Lifecycle,
                GestionBaseAction.History
            });

            // Also the actions that the form (GestionBaseForm.CanExecuteAction) and its module (GestionBaseModule.ExecuteAction)
            // carry out.
            list.AddRange(new List<GestionBaseAction>
            {
                GestionBaseAction.BaseAttach,
                GestionBaseAction.BaseBackUp,
                GestionBaseAction.BaseCreation,
                GestionBaseAction.BaseDetach,
                GestionBaseAction.BaseRestore,
                GestionBaseAction.BaseRestoreControl,
                GestionBaseAction.CheckDatabaseIntegrity,
                GestionBaseAction.CreateSqlTablesScript,
                GestionBaseAction.DatabaseUpgrade,
                GestionBaseAction.DisableDatabaseIndex,
                GestionBaseAction.ExecuteSqlQuery,
                GestionBaseAction.GetInfoSqlServer,
                GestionBaseAction.RebuildIndex,
                GestionBaseAction.SetOfflineDatabase,
                GestionBaseAction.SetOnlineDatabase
            });

            // Sorting happens before the removals, and List.Remove keeps the remaining items in
            // order, so the returned list stays sorted by the resource text, compared
            // case-insensitively under the invariant culture.
            list = list.OrderBy(action => EnumHelper.GetResourceString(action), StringComparer.InvariantCultureIgnoreCase).ToList();

            // Each List.Remove drops the first matching entry and returns false without error when
            // it is absent. For example, Prepared removes 11 of the 38 entries, while Restored
            // removes only Availability, WorkingHours and Travel.
            switch (param.DataBaseState)
            {
                case (int)GestionBaseState.Blocked:
                    list.Remove(GestionBaseAction.Synchronisation);
                    list.Remove(GestionBaseAction.Availability);
                    break;
                case (int)GestionBaseState.Clotured:
                    list.Remove(GestionBaseAction.Availability);
                    break;
                case (int)GestionBaseState.Declared:
                    list.Remove(GestionBaseAction.Availability);
                    break;
                case (int)GestionBaseState.Installed:
                    list.Remove(GestionBaseAction.Availability);
                    break;
                case (int)GestionBaseState.Prepared:
                    list.Remove(GestionBaseAction.SpareceParts);
                    list.Remove(GestionBaseAction.Supervision);
                    list.Remove(GestionBaseAction.Synchronisation);
                    list.Remove(GestionBaseAction.SynchronisationPartielle);
                    list.Remove(GestionBaseAction.Jobpacking);
                    list.Remove(GestionBaseAction.WorkloadPrediction);
                    list.Remove(GestionBaseAction.WorkingHours);
                    list.Remove(GestionBaseAction.Avail);
                    list.Remove(GestionBaseAction.Reservation);
                    list.Remove(GestionBaseAction.GammeAndPlanning);
                    list.Remove(GestionBaseAction.Administration);
                    break;
                case (int)GestionBaseState.Restored:
                    list.Remove(GestionBaseAction.Availability);
                    list.Remove(GestionBaseAction.WorkingHours);
                    list.Remove(GestionBaseAction.Travel);
                    break;
                case (int)GestionBaseState.Treatment:
                    list.Remove(GestionBaseAction.Availability);
                    break;
                // A database with no known state loses the widest set here: 15 of the 38 entries,
                // Synchronisation and Availability among them.
                case null:
                    list.Remove(GestionBaseAction.Synchronisation);
                    list.Remove(GestionBaseAction.WorkloadPrediction);
                    list.Remove(GestionBaseAction.Jobpacking);
                    list.Remove(GestionBaseAction.Travel);
                    list.Remove(GestionBaseAction.WorkingHours);
                    list.Remove(GestionBaseAction.Avail);
                    list.Remove(GestionBaseAction.Availability);
                    list.Remove(GestionBaseAction.Reservation);
                    list.Remove(GestionBaseAction.SpareceParts);
                    list.Remove(GestionBaseAction.GammeAndPlanning);
                    list.Remove(GestionBaseAction.Administration);
                    list.Remove(GestionBaseAction.ExtensionBehavior);
                    list.Remove(GestionBaseAction.Notification);
                    list.Remove(GestionBaseAction.SpecificTreatment);
                    list.Remove(GestionBaseAction.CustomConsolidation);
                    break;
            }

            // Cette action ne doit pas être disponible si le serveur tourne en édition mono-utilisateur.
            if (!string.IsNullOrEmpty(param.Instance))
            {
                // Stays null when reading the edition throws, and a null never equals the
                // constant, so Lifecycle is kept whenever the edition cannot be read.
                System.Int64? idCoreEdition = null;
                try
                {
                    // Any exception from this read is swallowed, so a server that cannot be
                    // reached does not stop the lookup from loading.
                    idCoreEdition = helper.DataBaseEditionId;
                }
                catch (Exception)
                {
                    // Les exceptions sont ignorées ici.
                }

                // Lifted comparison of a long? against a long constant: true only when the read
                // succeeded and returned exactly SingleUserEditionId.
                if (idCoreEdition == SingleUserEditionId)
                {
                    list.Remove(GestionBaseAction.Lifecycle);
                }
            }

            // The caller receives the list after both the state filtering and the edition check,
            // still in the order set by the earlier sort.
            return list;
        }
    }
}
