/*
 * WCF service contract for reading and deleting the backup file history of a database on a named
 * instance; each operation reports its outcome through an out BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.ServiceModel;
#pragma warning disable 1591

namespace Lanlavik.Zenrolin.Common
{
	[StandardFaults]
	[ServiceContract]
	public interface IBackupHistoryService : System.IServiceProvider
	{
		[OperationContract]
		IEnumerable<BackupFileInfo> GetFullHistory(string instanceName, string dataBaseName, out BusinessResult br);

		[OperationContract]
		void DeleteHistoryEntries(IEnumerable<Guid> idsToDelete, string instanceName, string dataBaseName, out BusinessResult br);
	}
}
