using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;

namespace Lanlavik.Zenrolin.Common
{
	/// <summary>
	/// Classe d'accès à un IBackupHistoryService
	/// </summary>
	public class BackupHistoryServiceInstanceProxy : IBackupHistoryService, IServiceProvider
	{
		private static BackupHistoryServiceInstanceProxy instance;

		/// <summary>
		/// Accès instance partagée du proxy
		/// </summary>
		public static IBackupHistoryService Instance
		{
			get
			{
				// Created on first access, then reused by every caller.
				if (instance == null)
				{
					instance = new BackupHistoryServiceInstanceProxy();
				}
				return instance;
			}
		}

		#region IBackupHistoryService Members

		/// <summary>
		/// Récupère l'intégralité de l'historique
		/// </summary>
		/// <param name="instanceName">Nom de l'instance à interroger</param>
		/// <param name="dataBaseName">Nom de la base de données à interroger</param>
		/// <param name="br">Résultat métier</param>
		/// <returns>L'historique</returns>
		public IEnumerable<BackupFileInfo> GetFullHistory(string instanceName, string dataBaseName, out BusinessResult br)
		{
			// Starts as an empty list, so after a critical failure the caller gets an empty
			// history, never null.
			IEnumerable<BackupFileInfo> historyFile = new List<BackupFileInfo>();
			// Created before the call so the catch block and the helper both add violations to the
			// same result.
			br = new BusinessResult();
			try
			{
				historyFile = BackupHistoryHelper.GetFullHistory(instanceName, dataBaseName, br);
			}
			catch (SqlCriticalException ex)
			{
				// Only SqlCriticalException becomes a reported Error violation carrying the
				// exception message; any other exception still reaches the caller.
				br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorHistoryLoadError, BusinessViolationLevel.Error,
				"Application.BackupHistory.HistoryLoadErrorMessage0", new object[] { ex.Message });
			}
			return historyFile;
		}

		/// <summary>
		/// Supprime une ou plusieurs entrées de l'historique
		/// </summary>
		/// <param name="idsToDelete">Ids des entrées à supprimées</param>
		/// <param name="instanceName">Nom de l'instance à interroger</param>
		/// <param name="dataBaseName">Nom de la base de données à interroger</param>
		/// <param name="br">Résultat métier</param>
		public void DeleteHistoryEntries(IEnumerable<Guid> idsToDelete, string instanceName, string dataBaseName, out BusinessResult br)
		{
			br = new BusinessResult();
			// Nothing is caught here, so failures while deleting reach the caller.
			BackupHistoryHelper.DeleteBackupHistory(idsToDelete, instanceName, dataBaseName, br);
		}

		#endregion

		#region IServiceProvider Members

		/// <summary>
		/// Récupère un service du type précisé
		/// </summary>
		/// <param name="serviceType">Type de service recherché</param>
		/// <returns>Service du type demandé</returns>
		public object GetService(Type serviceType)
		{
			// Returns this proxy whatever type is requested.
			return this;
		}

		#endregion
	}
}
