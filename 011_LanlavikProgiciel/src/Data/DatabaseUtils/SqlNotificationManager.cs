/*
 * Sets up and checks the automatic backup for one SQL Server instance in two places. One is
 * Windows scheduled tasks, named from the prefixes and the SaveAllBdd label, that run a console
 * program with backup and e-mail arguments. The other is a SQL Server Agent job with its mail
 * setup, configured by running embedded SQL scripts. The constructor fixes the server and instance
 * used by the SQL-side methods and the task command line, while the window-task check and removal
 * take the instance name on each call. Methods taking a BusinessResult clear its violation list on
 * entry, and most also record failures there as resource keys alongside the boolean they return.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Platform;
using Lanlavik.ServiceModel;
using SqlHelper = Lanlavik.Data.SqlClient.SqlHelper;

namespace Lanlavik.Progiciel.Data.DatabaseUtils
{
    /// <overview>
    ///   <para>SqlNotificationManager</para>
    /// </overview>
    /// <summary>
    ///   <para>Class for managing alerts for SQL.</para>
    /// </summary>
    /// <date>17/02/2014 11:11:10</date>
    public class SqlNotificationManager
    {
        #region public static readonly string[] Prefixes

        /// <summary>
        ///   <para>Summarizes the prefixes.</para>
        /// </summary>
        /// <value>
        ///   <para>Provides the prefixes.</para>
        /// </value>
        public static readonly string[] Prefixes =
        {
            "IW", "IP"
        };

        #endregion

        /// <summary>
        ///   <para>
        ///   The constant value of the IM service name that is to be notified
        ///   when a databse has been backedup.
        ///   </para>
        /// </summary>
        public const string LabelBackupLanlavikTask = "SaveAllBdd";

        private const string LABELBACKUPISAGRISQL = "DatabaseAllTasks";
        private const string NAMEEXEMAINTCALLED = @"IM.Application.Console.exe";
        private const string LABELPROFILENAME = "Messagerie SQL";
        private const string LABELACCOUNTNAME = "SQL";

        /// <summary>
        /// Placeholder names handed, with their values, to the embedded scripts through the
        /// parameter dictionary in AddTaskToSql; each is added only once per call, since
        /// Dictionary.Add throws on a repeated key and those catch blocks do not handle that
        /// exception.
        /// </summary>
        private const string CONSTOPERATORNAME = "@SqlOperatorName";
        private const string CONSTOPERATOREMAIL = "@SqlOperatorEMail";
        private const string CONSTPROFILENAME = "@SqlProfileName";
        private const string CONSTACCOUNTNAME = "@SqlAccountName";
        private const string CONSTSMTPHOSTNAME = "@SqlSMTPHostName";
        private const string CONSTNOTIFYINGNAME = "@SqlNotifyingName";
        private const string CONSTNOTIFYINGEMAIL = "@SqlNotifyingEMail";
        private const string CONSTTASKAGENTNAME = "@SqlTaskName";

        /// <summary>
        /// Set once in the constructor. Server and instance feed AddWindowTask's validation and
        /// command line and AddTaskToSql's SqlHelper, while the connection string is read only by
        /// ExistBackupTaskToSql.
        /// </summary>
        private readonly string _serverName;
        private readonly string _instanceName;
        private readonly string _connectionString;

        /// <overview>
        ///   <para>SqlNotificationManager</para>
        /// </overview>
        /// <summary>
        ///   <para>Constructor of SqlNotificationManager.</para>
        /// </summary>
        /// <date>07/03/2014 10:46:23</date>
        /// <param name="serverName">
        ///   <para>serverName.</para>
        /// </param>
        /// <param name="instanceName">
        ///   <para>instanceName.</para>
        /// </param>
        public SqlNotificationManager(string serverName, string instanceName)
        {
            _serverName = serverName;
            _instanceName = instanceName;
            // The data source is always built as server\instance: SRV01 and SQLEXPRESS give
            // SRV01\SQLEXPRESS, and an empty instance still leaves a trailing backslash.
            _connectionString = DataBaseManager.GetConnectionString(
                $"{_serverName}\\{_instanceName}",
                string.Empty);
        }

        /// <overview>
        ///   <para>ExistBackupWindowTask</para>
        /// </overview>
        /// <summary>
        ///   <para>Check that the automatic backup is active.</para>
        ///   <para>This represents the backup window task.</para>
        /// </summary>
        /// <date>13/02/2014 10:22:57</date>
        /// <param name="result">
        ///   <para>Contains validated information.</para>
        /// </param>
        /// <param name="instanceName">
        ///   <para>Contains the database instance name.</para>
        /// </param>
        /// <returns>
        ///   <para>True if the task exists, false otherwise.</para>
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public bool ExistBackupWindowTask(BusinessResult result, string instanceName)
        {
            // Cleared on entry so the result only carries problems from this call; with a null
            // result or list, errors are simply not recorded and only the return value reports
            // them.
            if (result != null && result.Violations != null)
            {
                result.Violations.Clear();
            }

            bool bReturn = false;

            try
            {
                // Four task names are probed, two per prefix. With instanceName INST they are
                // IW_SaveAllBdd, IW_SaveAllBddINST, IP_SaveAllBdd and IP_SaveAllBddINST. The ||
                // skips the suffixed name when the plain one exists, and |= keeps true once any
                // prefix matched, so the method returns true if any of the four exists.
                foreach (string sPrefix in Prefixes)
                {
                    bReturn |= WindowTaskManager.ExistWindowsTask(
                                   string.Format(
                                       CultureInfo.InvariantCulture,
                                       "{0}_{1}",
                                       sPrefix,
                                       LabelBackupLanlavikTask)) ||
                               WindowTaskManager.ExistWindowsTask(
                                   string.Format(
                                       CultureInfo.InvariantCulture,
                                       "{0}_{1}{2}",
                                       sPrefix,
                                       LabelBackupLanlavikTask,
                                       instanceName));
                }
            }
            catch (InvalidOperationException)
            {
                if (result != null &&
                    result.Violations != null)
                {
                    // InvalidOperationException maps to the OperationError key and
                    // ArgumentNullException below to the SystemError key, both filed under
                    // BackupSqlRef.ActionException.
                    result.Violations.Add(
                        BusinessErrorKinds.BackupSqlRef.ActionException,
                        BusinessViolationLevel.Error,
                        "SqlNotification.OperationError_WindowTask");
                }

                // Reset because an earlier prefix may already have set it to true; an exception
                // abandons the remaining probes and reports false even if a task was found.
                bReturn = false;
            }
            catch (ArgumentNullException)
            {
                if (result != null && result.Violations != null)
                {
                    result.Violations.Add(
                        BusinessErrorKinds.BackupSqlRef.ActionException,
                        BusinessViolationLevel.Error,
                        "SqlNotification.SystemError_WindowTask");
                }

                bReturn = false;
            }

            return bReturn;
        }

        /// <overview>
        ///   <para>ExistBackupTaskToSql</para>
        /// </overview>
        /// <summary>
        ///   <para>Check that the automatic backup is active.</para>
        ///   <para>This represents the backup sql task.</para>
        /// </summary>
        /// <date>13/02/2014 10:22:57</date>
        /// <param name="result">
        ///   <para>Contains validated information.</para>
        /// </param>
        /// <returns>
        ///   <para>True if the task exists, false otherwise.</para>
        /// </returns>
        public bool ExistBackupTaskToSql(BusinessResult result)
        {
            // Only the list is cleared here; this method never adds a violation, so the caller
            // learns about failures from the return value alone.
            if (result != null && result.Violations != null)
            {
                result.Violations.Clear();
            }

            var bReturn = false;

            try
            {
                // Presence is inferred from the call not throwing: the job data sp_help_job sends
                // back is never read. An unknown job or an unreachable server both surface as
                // exceptions that are swallowed below, so the caller cannot tell them apart.
                using (var oConnect = new ConnectBase(_connectionString, null))
                {
                    oConnect.Open();
                    oConnect.CreateSqlCommand(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "EXEC msdb.dbo.sp_help_job @job_name=N'{0}'",
                            LABELBACKUPISAGRISQL))
                        .ExecuteNonQuery();
                    bReturn = true;
                }
            }
            catch (SqlException)
            {
            }
            catch (SqlHelperException)
            {
            }

            return bReturn;
        }

        #region "---- AddWindowTask ----"

        /// <overview>
        ///   <para>RemoveWindowTask</para>
        /// </overview>
        /// <summary>
        ///   <para>Remove the backup window tasks.</para>
        /// </summary>
        /// <date>13/02/2014 10:22:57</date>
        /// <param name="result">
        ///   <para>Contains validated information.</para>
        /// </param>
        /// <param name="instanceName">
        ///   <para>Contains the database instance name.</para>
        /// </param>
        /// <returns>
        ///   <para>True if the deletion was successful, false otherwise.</para>
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public bool RemoveWindowTask(BusinessResult result, string instanceName)
        {
            if (result != null && result.Violations != null)
            {
                result.Violations.Clear();
            }

            var bReturn = false;

            try
            {
                // Both name forms are removed for each prefix, four names in total. The return
                // becomes true as soon as any single removal reports success, so true does not
                // mean every task was present or removed.
                foreach (string sPrefix in Prefixes)
                {
                    bReturn |= WindowTaskManager.RemoveWindowsTask(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}_{1}",
                            sPrefix,
                            LabelBackupLanlavikTask));
                    bReturn |= WindowTaskManager.RemoveWindowsTask(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}_{1}{2}",
                            sPrefix,
                            LabelBackupLanlavikTask,
                            instanceName));
                }
            }
            catch (InvalidOperationException)
            {
                if (result?.Violations != null)
                {
                    result.Violations.Add(
                        BusinessErrorKinds.BackupSqlRef.ActionException,
                        BusinessViolationLevel.Error,
                        "SqlNotification.OperationError_WindowTask");
                }

                // Removals already done before the exception stay done, even though false is
                // returned.
                bReturn = false;
            }
            catch (ArgumentNullException)
            {
                if (result?.Violations != null)
                {
                    result.Violations.Add(
                        BusinessErrorKinds.BackupSqlRef.ActionException,
                        BusinessViolationLevel.Error,
                        "SqlNotification.SystemError_WindowTask");
                }

                bReturn = false;
            }

            return bReturn;
        }

        /// <overview>
        ///   <para>RemoveTaskToSql</para>
        /// </overview>
        /// <summary>
        ///   <para>Not used.</para>
        /// </summary>
        /// <date>13/02/2014 10:22:57</date>
        public void RemoveTaskToSql()
        {
        }

        /// <overview>
        ///   <para>AddWindowTask</para>
        /// </overview>
        /// <summary>
        ///   <para>Create a plan to trigger backup window task.</para>
        /// </summary>
        /// <date>13/02/2014 10:22:57</date>
        /// <param name="operatorEMail">
        ///   <para>Contains the operator's e-mail.</para>
        /// </param>
        /// <param name="sSmtpHostName">
        ///   <para>Contains name smtpHost.</para>
        /// </param>
        /// <param name="notifyingEMail">
        ///   <para>Contains the notifying's e-mail</para>
        /// </param>
        /// <param name="result">
        ///   <para>Contains validated information.</para>
        /// </param>
        /// <param name="instanceName">
        ///   <para>Contains the database instance name.</para>
        /// </param>
        /// <param name="executionTime">
        ///   <para>Contains the execution window task time.</para>
        /// </param>
        /// <returns>
        ///   <para>True if the addition was successful, false otherwise.</para>
        /// </returns>
        public bool AddWindowTask(
            string pathIMApplication,
            string operatorEMail,
            string sSmtpHostName,
            string notifyingEMail,
            BusinessResult result,
            string instanceName,
            int executionTime = 21)
        {
            // A null result returns false at once without creating anything, because the
            // validation below records its errors in the result.
            if (result != null)
            {
                if (result.Violations != null)
                {
                    result.Violations.Clear();
                }

                var bReturn = false;

                // The server and instance checked here are the constructor's, which go into the
                // /hostname argument. The instanceName parameter only names the task, so the two
                // can differ.
                if (string.IsNullOrEmpty(_serverName) || string.IsNullOrEmpty(_instanceName) ||
                    string.IsNullOrEmpty(pathIMApplication))
                {
                    // The Empty kind is added without a message key; the count check below is what
                    // keeps the task from being created.
                    result.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Error);
                }

                if (result.Violations.Count == 0)
                {
                    try
                    {
                        // Only the IP-prefixed, instance-suffixed name is created, e.g.
                        // IP_SaveAllBddINST, one of the four names the check and removal methods
                        // probe. The verbatim format puts backslash-escaped quotes around the
                        // program path and plain quotes around the other values. The SMTP host
                        // goes to /ServerEMail, operatorEMail to /SenderEMail and notifyingEMail
                        // to /DestinationEMail.
                        bReturn = WindowTaskManager.AddWindowsTask(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "IP_{0}{1}",
                                LabelBackupLanlavikTask,
                                instanceName),
                            string.Format(
                                CultureInfo.InvariantCulture,
                                @"\""{0}\"" /backup /simplebackupfilename /hostname={1}\{2} /ServerEMail=""{3}"" /SenderEMail=""{4}"" /DestinationEMail=""{5}""",
                                pathIMApplication,
                                _serverName,
                                _instanceName,
                                sSmtpHostName,
                                operatorEMail,
                                notifyingEMail),
                            WindowTaskRate.Daily,
                            new DateTime(2012, 1, 1, executionTime, 0, 0),
                            WindowTaskManager.SystemAccountName);
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        // Only the hour of the start time varies: executionTime 21 gives 21:00 on
                        // the fixed date. A value outside 0 to 23 makes the DateTime constructor
                        // throw before the task manager is called, and this catch records the
                        // exception message as the violation.
                        if (result?.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                e.Message);
                        }

                        bReturn = false;
                    }
                    catch (InvalidOperationException)
                    {
                        // An ArgumentNullException from the task manager is not caught in this
                        // method and reaches the caller, unlike in the check and removal methods.
                        if (result?.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                "SqlNotification.OperationError_WindowTask");
                        }

                        bReturn = false;
                    }
                }

                return bReturn;
            }

            return false;
        }

        /// <overview>
        ///   <para>AddTaskToSql</para>
        /// </overview>
        /// <summary>
        ///   <para>Create a plan to trigger backup with SQL task.</para>
        ///   <para>and create an operator name with an email.</para>
        ///   <para>And create a messaging account name and a SMTP host.</para>
        /// </summary>
        /// <date>13/02/2014 10:22:57</date>
        /// <param name="operatorEMail">
        ///   <para>Contains the operator's e-mail.</para>
        /// </param>
        /// <param name="sSmtpHostName">
        ///   <para>Contains name smtpHost.</para>
        /// </param>
        /// <param name="notifyingEMail">
        ///   <para>Contains the notifying's e-mail</para>
        /// </param>
        /// <param name="result">
        ///   <para>Contains validated information.</para>
        /// </param>
        /// <returns>
        ///   <para>True if the addition was successful, false otherwise.</para>
        /// </returns>
        public bool AddTaskToSql(
            string operatorName,
            string operatorEMail,
            string sSmtpHostName,
            string notifyingName,
            string notifyingEMail,
            BusinessResult result)
        {
            // This helper targets the constructor's server and instance directly rather than
            // _connectionString, so the SQL steps here and ExistBackupTaskToSql build their
            // connections differently.
            var oSql = new SqlHelper(_serverName, _instanceName);
           
            if (result != null && result.Violations != null)
            {
                result.Violations.Clear();
            }

            var bReturn = true;
            // bStopFailed records that the service could not be stopped, so the restart at the end
            // is skipped. bReturn doubles as the gate that lets each script run only when every
            // earlier step succeeded.
            var bStopFailed = false;

            var oWindowsServicesList = new WindowServicesManager();
            // StopService is tried only when the service exists; when it does not, the scripts run
            // with nothing stopped and no error recorded.
            if (oWindowsServicesList.ExistService(LABELBACKUPISAGRISQL) &&
                !oWindowsServicesList.StopService(LABELBACKUPISAGRISQL))
            {
                if (result != null && result.Violations != null)
                {
                    result.Violations.Add(
                        BusinessErrorKinds.BackupSqlRef.ActionException,
                        BusinessViolationLevel.Error,
                        "SqlNotification.SqlHelperError_StartStopSQLTask");
                }

                bReturn = false;
                bStopFailed = true;
            }

            if (bReturn)
            {
                // One dictionary is shared by all four scripts and only grows. The first script
                // gets 2 parameters, the next two get 7 and the last gets 8, each still carrying
                // the earlier entries.
                var parametrers = new Dictionary<string, string>();

                try
                {
                    // The operator placeholders receive the notifying name and e-mail, while the
                    // notifying placeholders added later receive the operator name and e-mail; the
                    // scripts see the values under these crossed names.
                    parametrers.Add(CONSTOPERATORNAME, notifyingName);
                    parametrers.Add(CONSTOPERATOREMAIL, notifyingEMail);

                    // Each script is loaded by resource name from IP.Data.dll. Both
                    // SqlHelperException and SqlException map to the same step-specific key, so
                    // the key tells which step failed but not how.
                    oSql.ExecuteScriptResource(
                        string.Empty,
                        "IP.Data.dll",
                        "Lanlavik.Progiciel.Data.DatabaseUtils.ScriptsSQL.Operateur.sql",
                        parametrers,
                        null);
                }
                catch (SqlHelperException)
                {
                    if (result != null && result.Violations != null)
                    {
                        result.Violations.Add(
                            BusinessErrorKinds.BackupSqlRef.ActionException,
                            BusinessViolationLevel.Error,
                            "SqlNotification.SqlHelperError_OperatorSQLTask");
                    }

                    bReturn = false;
                }
                catch (SqlException)
                {
                    if (result != null && result.Violations != null)
                    {
                        result.Violations.Add(
                            BusinessErrorKinds.BackupSqlRef.ActionException,
                            BusinessViolationLevel.Error,
                            "SqlNotification.SqlHelperError_OperatorSQLTask");
                    }

                    bReturn = false;
                }

                if (bReturn)
                {
                    try
                    {
                        // Adds the fixed profile and account labels and the SMTP host for the mail
                        // configuration script.
                        parametrers.Add(CONSTPROFILENAME, LABELPROFILENAME);
                        parametrers.Add(CONSTACCOUNTNAME, LABELACCOUNTNAME);
                        parametrers.Add(CONSTSMTPHOSTNAME, sSmtpHostName);
                        parametrers.Add(CONSTNOTIFYINGNAME, operatorName);
                        parametrers.Add(CONSTNOTIFYINGEMAIL, operatorEMail);

                        oSql.ExecuteScriptResource(
                            string.Empty,
                            "IP.Data.dll",
                            "Lanlavik.Progiciel.Data.DatabaseUtils.ScriptsSQL.Configuration_Messagerie_BdD.sql",
                            parametrers,
                            null);
                    }
                    catch (SqlHelperException)
                    {
                        if (result != null && result.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                "SqlNotification.SqlHelperError_MessengerSQLTask");
                        }

                        bReturn = false;
                    }
                    catch (SqlException)
                    {
                        if (result != null && result.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                "SqlNotification.SqlHelperError_MessengerSQLTask");
                        }

                        bReturn = false;
                    }
                }

                if (bReturn)
                {
                    try
                    {
                        // Adds no parameters of its own and reuses the seven already collected.
                        oSql.ExecuteScriptResource(
                            string.Empty,
                            "IP.Data.dll",
                            "Lanlavik.Progiciel.Data.DatabaseUtils.ScriptsSQL.Lien_Agent_Messagerie_BdD.sql",
                            parametrers,
                            null);
                    }
                    catch (SqlHelperException)
                    {
                        if (result != null && result.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                "SqlNotification.SqlHelperError_AgentSQLTask");
                        }

                        bReturn = false;
                    }
                    catch (SqlException)
                    {
                        if (result != null && result.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                "SqlNotification.SqlHelperError_AgentSQLTask");
                        }

                        bReturn = false;
                    }
                }

                if (bReturn)
                {
                    try
                    {
                        // The job name added here is the same label as the service stopped above.
                        parametrers.Add(CONSTTASKAGENTNAME, LABELBACKUPISAGRISQL);

                        oSql.ExecuteScriptResource(
                            string.Empty,
                            "IP.Data.dll",
                            "Lanlavik.Progiciel.Data.DatabaseUtils.ScriptsSQL.Modification_Job_Notification_Mail.sql",
                            parametrers,
                            null);
                    }
                    catch (SqlHelperException)
                    {
                        if (result != null && result.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                "SqlNotification.SqlHelperError_JobSQLTask");
                        }

                        bReturn = false;
                    }
                    catch (SqlException)
                    {
                        if (result != null && result.Violations != null)
                        {
                            result.Violations.Add(
                                BusinessErrorKinds.BackupSqlRef.ActionException,
                                BusinessViolationLevel.Error,
                                "SqlNotification.SqlHelperError_JobSQLTask");
                        }

                        bReturn = false;
                    }
                }
            }

            // The service is restarted whether or not the steps succeeded, unless it could not be
            // stopped.
            if (oWindowsServicesList.ExistService(LABELBACKUPISAGRISQL))
            {
                // A failed restart only turns the return false when result and its Violations are
                // non-null, because those tests sit in the same condition. With a null result, a
                // failed restart still returns whatever the script steps produced.
                if (!bStopFailed &&
                    !oWindowsServicesList.StartService(LABELBACKUPISAGRISQL) &&
                    result != null &&
                    result.Violations != null)
                {
                    if (result != null && result.Violations != null)
                    {
                        result.Violations.Add(
                            BusinessErrorKinds.BackupSqlRef.ActionException,
                            BusinessViolationLevel.Error,
                            "SqlNotification.SqlHelperError_StartStopSQLTask");
                    }

                    bReturn = false;
                }
            }

            // True when every step that ran succeeded: the stop, all four scripts and the restart,
            // or just the scripts when the service does not exist.
            return bReturn;
        }

        #endregion
    }
}
