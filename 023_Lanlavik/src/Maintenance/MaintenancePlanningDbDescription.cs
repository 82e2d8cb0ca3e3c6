/*
 * Describes the MaintenancePlanning table as a named table description holding six column
 * descriptions. Each is built once in the constructor with its column name and a reference back to
 * this table, and private setters keep them fixed after construction.
 */
#define CODE_ANALYSIS

using Lanlavik.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Maintenance
{
    internal sealed class MaintenancePlanningDbDescription : DataAccessTableDescriptionBase
    {
        #region Propriétés

        #region Redéfinition de DataAccessElementDescriptionBase

        public override string Name
        {
            get
            {
                return "MaintenancePlanning";
            }
        }

        public DataAccessFieldDescription Id { get; private set; }
        public DataAccessFieldDescription PlannedBegin { get; private set; }
        public DataAccessFieldDescription PlannedEnd { get; private set; }
        public DataAccessFieldDescription PlannedDuration { get; private set; }
        public DataAccessFieldDescription State { get; private set; }

        /// <summary>
        /// The inherited GetType method shares this property's name, which rule CA1721 flags; the
        /// attribute survives the build only because CODE_ANALYSIS is defined at the top.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public DataAccessFieldDescription Type { get; private set; }

        #endregion

        #endregion

        #region Constructeurs

        public MaintenancePlanningDbDescription()
        {
            Id = new DataAccessFieldDescription("Id", this);
            PlannedBegin = new DataAccessFieldDescription("PlannedBegin", this);
            PlannedEnd = new DataAccessFieldDescription("PlannedEnd", this);
            PlannedDuration = new DataAccessFieldDescription("PlannedDuration", this);
            State = new DataAccessFieldDescription("State", this);
            Type = new DataAccessFieldDescription("Type", this);
        }

        #endregion
    }
}
