/*
 * Public entry points that build a ConnectBase from a server-and-instance name and a database
 * name, with two empty strings and ConnectionType.Default, and pass it to
 * MaintenancePlanningAccessor. Each call makes a fresh connection; none is reused between calls.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Maintenance;
using Lanlavik.Maintenance;

namespace Lanlavik
{
    public static class MaintenancePlanningHelper
    {
        public static BusinessResult<List<MaintenancePlanning>> GetListMaintenancePlannings(string serverNameAndInstance, string baseName)
        {
            var connection = new ConnectBase(serverNameAndInstance, baseName, String.Empty, String.Empty, ConnectionType.Default);
            return MaintenancePlanningAccessor.GetListMaintenancePlannings(connection);
        }

        /// <summary>
        /// The connection is passed unopened and the accessor's session receives it as is, unlike
        /// the list read, whose accessor opens and closes it itself.
        /// </summary>
        public static BusinessResult InsertMaintenancePlanning(string serverNameAndInstance, string baseName, MaintenancePlanning maintenancePlanning)
        {
            var connection = new ConnectBase(serverNameAndInstance, baseName, String.Empty, String.Empty, ConnectionType.Default);
            return MaintenancePlanningAccessor.InsertMaintenancePlanning(connection, maintenancePlanning);
        }

        public static BusinessResult UpdateMaintenancePlanning(string serverNameAndInstance, string baseName, MaintenancePlanning maintenancePlanning)
        {
            var connection = new ConnectBase(serverNameAndInstance, baseName, String.Empty, String.Empty, ConnectionType.Default);
            return MaintenancePlanningAccessor.UpdateMaintenancePlanning(connection, maintenancePlanning);
        }

        public static BusinessResult<bool> IsMaintenanceSupported(string serverNameAndInstance, string baseName)
        {
            var connection = new ConnectBase(serverNameAndInstance, baseName, String.Empty, String.Empty, ConnectionType.Default);

            var result = new BusinessResult<bool>();

            // The accessor's IsMaintenanceSupported expects an open connection, so it is opened
            // here; the finally closes it even when Open or the query throws, and the exception
            // still propagates.
            try
            {
                connection.Open();
                result = MaintenancePlanningAccessor.IsMaintenanceSupported(connection);
            }
            finally
            {
                connection.Close();
            }
            return result;
        }
    }
}
