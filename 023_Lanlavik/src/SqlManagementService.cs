using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.ServiceModel;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Description;

namespace Lanlavik
{
	/// <summary>
	/// Service managing the SQL Server databases.
	/// </summary>
	public class SqlManagementService : ServiceBase, Lanlavik.ISqlManagementService
	{
		#region ISqlManagementService Members

		/// <summary>
		/// Create a database.
		/// </summary>
		/// <param name="logicalBaseName">Name of databse</param>
		/// <param name="physicalBaseName">Name of the database file if different that the logical base name</param>
		/// <param name="baseSize">Size of database</param>
		/// <param name="baseLang">Default language database</param>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		public void CreateDatabase(string logicalBaseName, string physicalBaseName, int baseSize, string baseLang, out BusinessResult br)
		{
			SqlHelper manager = new ();
			br = new BusinessResult();
			// Stays true until the name check passes, so a database that already existed is never
			// deleted by the catch blocks.
			bool failed = true;
			try
			{
				if (manager.ExistBase(logicalBaseName))
				{
					br.Violations.Add(
						BusinessErrorKinds.DatabaseRef.DatabaseExist,
						BusinessViolationLevel.Error,
						ResourceTypes.Framework,
						"Errors.DatabaseExist",
						logicalBaseName);

					// An existing database yields an error violation and leaves the database
					// untouched.
					return;
				}

				failed = false;
				string pathFile = manager.DatabaseDirectoryPath;
				string pathLdf = manager.DatabaseDirectoryLogPath;

				if (SqlHelper.IsDedicatedServer)
				{
					// Supprime les ':' du chemin
					string directory = Path.GetDirectoryName(logicalBaseName);
					// Under a dedicated server the directory part of the logical name becomes a
					// subfolder; colons are removed because they are not allowed inside a path
					// segment, so "C:\Db\X" gives "C\Db".
					directory = directory.Replace(":", "");
					pathFile = Path.Combine(pathFile, directory);
					manager.CreateDirectory(pathFile);
					// Both the data folder and the log folder are created here.
					pathLdf = Path.Combine(pathLdf, directory);
					manager.CreateDirectory(pathLdf);
				}

				// The file names come from the physical name: "Sales" gives "Sales.mdf" and
				// "Sales_log.ldf".
				string datafile = Path.Combine(pathFile, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.mdf", physicalBaseName));
				string transactionLogfile = Path.Combine(pathLdf, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_log.ldf", physicalBaseName));

				manager.CreateBase(logicalBaseName, datafile, transactionLogfile, baseSize, baseLang);
			}
			catch (SqlException ex)
			{
				if (!failed)
				{
					// Rolls back a partly created database once the existence check has passed, so
					// a failed creation leaves no database behind.
					manager.DeleteBase(logicalBaseName);
				}

				// SQL errors are turned into violations in br; any other exception is rethrown
				// after the same cleanup.
				SqlExceptionHandler.Analyze(ex, br);
			}
			catch (Exception)
			{
				if (!failed)
				{
					manager.DeleteBase(logicalBaseName);
				}

				throw;
			}
		}

		/// <summary>
		/// Gets a parameter from a predefined section in the application configuration file.
		/// </summary>
		/// <param name="name">Name of the parameter</param>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		/// <returns>The value of the property parameter</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")] // name is done with string.Equals()
		public string GetParameter(string name, out BusinessResult br)
		{
			br = new BusinessResult();
			const string FormatKey = "Default_DBConnectionString";

			// Only the default connection string key, matched ignoring case, is computed; all
			// other names are read from the setup parameters.
			if (name != null && name.Equals(FormatKey, StringComparison.OrdinalIgnoreCase))
			{
				// The temporary rule is active only inside this using block, so the connection
				// string must be built before the context is disposed.
				using (ConnectionStringRuleContext ctx = new (BuildTemporaryLocateDataSourceByBaseNameConnectionStringRule()))
				{
					ConnectBase db = new (ConnectionType.Default);
					return db.ConnectionString;
				}
			}
			else
			{
				string value = string.Empty;
				// An unknown name returns an empty string with a warning rather than an error, so
				// the call is still reported as a success.
				if (SetupParameters.Default.Service.Properties[name] != null)
				{
					value = SetupParameters.Default.Service[name] as string;
				}
				else
				{
					br.Violations.Add(
						BusinessErrorKinds.Rule.UnknownParameterName,
						BusinessViolationLevel.Warning,
						ResourceTypes.Framework,
						"Errors.UnknownParameterName",
						name);
				}

				return value;
			}
		}

		private static ConnectionStringRuleBase BuildTemporaryLocateDataSourceByBaseNameConnectionStringRule()
		{
			// If ServiceApplicationBase.Instance is null, the default connection string rule is used.
			return ServiceApplicationBase.Instance == null
				? ConnectBase.ConnectionStringRule
				: ServiceApplicationBase.Instance.BuildTemporaryLocateDataSourceByBaseNameConnectionStringRule();
		}

		/// <summary>
		/// Management of index i.e rebuild or reorganize a table.
		/// </summary>
		/// <param name="baseName">Name of database.</param>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		public void ManageIndex(string baseName, out BusinessResult br)
		{
			br = new BusinessResult();
			try
			{
				SqlHelper manager = new ();
				manager.ManageIndex(baseName);
			}
			catch (SqlException ex)
			{
				SqlExceptionHandler.Analyze(ex, br);
			}
		}

		/// <summary>
		/// Management of index i.e rebuild or reorganize a table.
		/// </summary>
		/// <param name="baseName">Name of database.</param>
		/// <param name="fragmentationLevel1">Levrl for reorganize index</param>
		/// <param name="fragmentationLevel2">Level for rebuilding index</param>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		public void ManageIndex(string baseName, int fragmentationLevel1, int fragmentationLevel2, out BusinessResult br)
		{
			br = new BusinessResult();
			try
			{
				SqlHelper manager = new ();
				manager.ManageIndex(baseName, fragmentationLevel1, fragmentationLevel2);
			}
			catch (SqlException ex)
			{
				SqlExceptionHandler.Analyze(ex, br);
			}
		}

		/// <summary>
		/// Management of index i.e rebuild or reorganize a table.
		/// </summary>
		/// <param name="baseName">Name of database.</param>
		/// <param name="fragmentationLevel1">Levrl for reorganize index</param>
		/// <param name="fragmentationLevel2">Level for rebuilding index</param>
		/// <param name="fillFactor">IMPORTANT: this parameter is unused. It is kept here only for backward compatibility.</param>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		public void ManageIndex(string baseName, int fragmentationLevel1, int fragmentationLevel2, int fillFactor, out BusinessResult br)
		{
			br = new BusinessResult();
			// The fill factor is ignored; the work goes to the three-level overload, which
			// replaces br.
			this.ManageIndex(baseName, fragmentationLevel1, fragmentationLevel2, out br);
		}

		/// <summary>
		/// Rebuild the index
		/// </summary>
		/// <param name="baseName">Name of database</param>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		public void RebuildIndex(string baseName, out BusinessResult br)
		{
			br = new BusinessResult();
			try
			{
				SqlHelper manager = new ();
				manager.RebuildIndex(baseName);
			}
			catch (SqlException ex)
			{
				SqlExceptionHandler.Analyze(ex, br);
			}
		}

		/// <summary>
		/// Rebuild the index
		/// </summary>
		/// <param name="baseName">Name of database</param>
		/// <param name="fillFactor">IMPORTANT: this parameter is unused. It is kept here only for backward compatibility.</param>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		public void RebuildIndex(string baseName, int fillFactor, out BusinessResult br)
		{
			br = new BusinessResult();
			// The fill factor is ignored; br is replaced by the one-argument overload.
			RebuildIndex(baseName, out br);
		}

		/// <summary>
		/// Create database checkpoint
		/// </summary>
		/// <param name="br">A business result. Call the <c>IsSuccess</c> property
		/// to determine if the behavior succeeds or not (then consult the <c>Violations</c> property)</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")] // Any failure of the checkpoint is only traced
		public void CreateCheckpoint(out BusinessResult br)
		{
			br = new BusinessResult();
			try
			{
				SqlHelper manager = new ();

				// GetDatabaseName can return null when no database is reachable; that case is
				// passed on to the checkpoint as it is.
				manager.CreateCheckpoint(GetDatabaseName());
			}
			catch (Exception ex)
			{
				// Every failure is only traced, so br always reports success to the caller.
				Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Checkpoint failed on database: {0}", ex.Message), TraceLevel.Warning);
			}
		}

		/// <summary>
		/// Finalize the database
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")] // Function designed to not raise any error
		public void FinalizeDatabase()
		{
			try
			{
				string databaseName = GetDatabaseName();

				SqlHelper sqlHelper = new ();

				// Post mortem: use Checkpoint: to empty the data cache
				sqlHelper.CreateCheckpoint(databaseName);

				// The checkpoint is attempted before this check, so it also runs when the name is
				// null or empty.
				if (string.IsNullOrEmpty(databaseName))
				{
					return; // There is no database, just return
				}

				// The index rebuild runs only for net.tcp calls when the service and SQL Server
				// share a machine name.
				if (ServiceContextBase.Current.Communication.Protocol == Protocol.NetTcp &&
					Environment.MachineName.Equals(sqlHelper.SqlServerMachineName, StringComparison.OrdinalIgnoreCase))
				{
					sqlHelper.IndexRebuildWithTimer(databaseName);
				}
			}
			catch (Exception e)
			{
				// Any failure is traced as a warning so that finalization never raises.
				Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "FinalizeDatabase failed on database: {0}", e.Message), TraceLevel.Warning);
			}
		}

		/// <summary>
		/// Returns null instead of throwing when the server or the database cannot be reached,
		/// because the service must run without a database.
		/// </summary>
		private static string GetDatabaseName()
		{
			string databaseName = null;

			// We don't display an error when database is unknown or inaccessible: the service needs to work without database.
			// The exception is caught so that context return to caller allows the service to continue, because
			// the database name is not mandatory.
			try
			{
				using ConnectBase db = ConnectBase.Create();
				databaseName = db.CurrentDatabase;
			}
			catch (SqlHelperException)
			{ // e.g. connection to the server failed
				databaseName = null;
			}
			catch (SqlException)
			{ // If database is unknown
				databaseName = null;
			}

			return databaseName;
		}
		#endregion
	}
}
