using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows.Backup;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.ComponentModel;
using System;
using System.Windows.Input;
using Lanlavik.Progiciel.Data.Backup;


namespace Lanlavik.Zenrolin.Common 
{
	/// <summary>
	/// Module de consultation de l'historique des sauvegardes d'une base
	/// </summary>
	public class BackupHistoryViewerModule : UIListModule<DescriptionEntity, DescriptionEntityView>
	{
		/// <summary>
		/// Propriété du nom de l'hôte du serveur SQL
		/// </summary>
		public static readonly ViewValueProperty<BackupHistoryViewerModule, string> HostNameProperty = new ViewValueProperty<BackupHistoryViewerModule, string>("HostName");

		/// <summary>
		/// Propriété de l'instance du serveur SQL
		/// </summary>
		public static readonly ViewValueProperty<BackupHistoryViewerModule, string> ServerInstanceProperty = new ViewValueProperty<BackupHistoryViewerModule, string>("ServerInstance");

		/// <summary>
		/// Propriété de la base de données
		/// </summary>
		public static readonly ViewValueProperty<BackupHistoryViewerModule, string> DataBaseProperty = new ViewValueProperty<BackupHistoryViewerModule, string>("DataBase");

		/// <summary>
        /// Constructor
        /// </summary>
		public BackupHistoryViewerModule()
			: base()
		{
			Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
			Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
			Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);

			// On creation both are still empty, so this picks a default server on the local
			// machine; a host or instance already set keeps it from running.
			if(string.IsNullOrEmpty(HostName) && string.IsNullOrEmpty(InstanceName))
			{
				BusinessResult businessResult;
				IEnumerable<SqlInstanceList> instances = InstanceFor<SqlInstanceDataProvider>().GetEntities("localhost", out businessResult);
				if(instances != null && instances.Any())
				{
					// Only a server with at least one instance name starting with "IP" is taken.
					SqlInstanceList sqlInstance = instances.FirstOrDefault(T => T.Instances.Any(instance => instance.StartsWith("IP")));
					if(sqlInstance != null)
					{
						HostName = sqlInstance.ServerName;
						// First() takes the server's first instance, which may not be the "IP" one
						// that matched above.
						ServerInstance = sqlInstance.Instances.First();
					}
				}

				// Any lookup error is raised even when a server was found.
				ThrowBusinessResult(businessResult);
			}

			// The history is kept in the base of the backup connections (IP.BackupHistory), the one the setup
			// parameters give.
			using (var connection = new ConnectBase(ConnectionType.BackupConnections))
			{
				DataBase = connection.CurrentDatabase;
			}
		}

		#region Manager events

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult businessResult = new BusinessResult(); 

            // Sends only the Ids of entities marked deleted; Id.Value throws if any of them has no
            // Id.
            BackupHistoryService.DeleteHistoryEntries(base.DeletedEntities.Select(item => item.Id.Value), InstanceName, DataBase, out businessResult);

            // Reports failure back to the manager so the save is not treated as done.
            e.Success = businessResult.IsSuccess;

            CheckBusinessResult(businessResult);
        }

		private void Manager_NeedCommandBindings(Object sender, GetCommandBindingsEventArgs e)
		{
			e.CommandBindings.Add(new CommandBinding(BackupHistoryViewerForm.LoadBackupHistoryCommand));
		}

		private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
		{
			BusinessResult businessResult = new BusinessResult();
			List<DescriptionEntity> list = null;

            // Select is lazy, so GetDescriptionEntity runs when the list is built below, and only
            // if the call succeeded; a null history would throw here before the check.
            IEnumerable<DescriptionEntity> backupEntries = BackupHistoryService.GetFullHistory(InstanceName, DataBase, out businessResult).Select(entry => BackupEntitiesHelper.GetDescriptionEntity(entry));

			// On failure the current list is left as it was instead of being cleared.
			if(businessResult.IsSuccess && backupEntries != null)
			{
				list = new List<DescriptionEntity>(backupEntries);

				CurrentEntities.LoadFrom(list);
			}

			e.Success = businessResult.IsSuccess;

			CheckBusinessResult(businessResult);
		}

		#endregion

		/// <summary>
		/// Gets the backup history service.
		/// </summary>
		/// <returns>the backup history service</returns>
		public IBackupHistoryService BackupHistoryService
		{
			get{return BackupHistoryServiceInstanceProxy.Instance;}
		}

		/// <summary>
        /// Right Type du domain column.
        /// </summary>
        /// <value>Type de droit surchargé sur le domain column.</value>
		public RightType DomainColumnRightType
		{
			get { return RightType.ReadOnly; }
		}
		
		public string InstanceName
		{
			get
			{
				// With no instance this is the plain host name; otherwise host and instance joined
				// by a backslash, e.g. "srv" and "IP1" give "srv\IP1". Save and load both use this
				// name.
				return string.IsNullOrEmpty(this.ServerInstance) ? 
					 this.HostName : String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}\\{1}", this.HostName, this.ServerInstance);
			}
		}

		/// <summary>
		/// Nom de l'hôte du serveur SQL
		/// </summary>
		public string HostName
		{
			get { return GetValue(HostNameProperty); }
			set { SetValue(HostNameProperty, value); }
		}



		/// <summary>
		/// Instance du serveur SQL
		/// </summary>
		public string ServerInstance
		{
			get { return GetValue(ServerInstanceProperty); }
			set { SetValue(ServerInstanceProperty, value); }
		}
		
		

		
		/// <summary>
		/// Nom de la base de données
		/// </summary>
		public string DataBase
		{
			get { return GetValue(DataBaseProperty); }
			set { SetValue(DataBaseProperty, value); }
		}

		/// <summary>
		/// Commande de chargement de l'historique des sauvegardes
		/// </summary>
		[DependOn("InstanceName")]
		[DependOn("DataBase")]
		public ViewCommand LoadBackupHistoryCommand
		{
			get
			{
				return GetValue(LoadBackupHistoryCommandProperty);
			}
		}

		/// <summary>
		/// Propriété de la commande de chargement de l'historique des sauvegardes
		/// </summary>
		public static readonly ViewCommandProperty<BackupHistoryViewerModule> LoadBackupHistoryCommandProperty = new ViewCommandProperty<BackupHistoryViewerModule>("LoadBackupHistoryCommand", LoadBackupHistoryCommandProperty_Execute, LoadBackupHistoryCommandProperty_CanExecute);

		private static void LoadBackupHistoryCommandProperty_CanExecute(Object sender, ViewCommandCanExecuteEventArgs<BackupHistoryViewerModule> e)
		{
			// Loading needs both a server name and a database name; with an empty host and
			// instance the name is empty and the command stays disabled.
			e.CanExecute = !string.IsNullOrEmpty(e.EntityView.InstanceName) &&
                           !string.IsNullOrEmpty(e.EntityView.DataBase);
        }

		private static void LoadBackupHistoryCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<BackupHistoryViewerModule> e)
		{
			e.EntityView.Manager.LoadExecutedDefault(e.EntityView);
		}

		/// <summary>
		/// Commande de suppression des entrées sélectionnées de l'historique
		/// </summary>
		[DependOn("CurrentItems[AnyItems].IsSelected")]
		public ViewCommand DeleteBackupHistoryEntriesCommand
		{
			get
			{
				return GetValue(DeleteBackupHistoryEntriesCommandProperty);
			}
		}

		/// <summary>
		/// Propriété de la commande de suppression des entrées de l'historique
		/// </summary>
		public static readonly ViewCommandProperty<BackupHistoryViewerModule> DeleteBackupHistoryEntriesCommandProperty = new ViewCommandProperty<BackupHistoryViewerModule>("DeleteBackupHistoryEntriesCommand", DeleteBackupHistoryEntriesCommandProperty_Execute, DeleteBackupHistoryEntriesCommandProperty_CanExecute);

		private static void DeleteBackupHistoryEntriesCommandProperty_CanExecute(Object sender, ViewCommandCanExecuteEventArgs<BackupHistoryViewerModule> e)
		{
			e.CanExecute = e.EntityView.CurrentItems.SelectedItems.Count > 0;
		}

		private static void DeleteBackupHistoryEntriesCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<BackupHistoryViewerModule> e)
		{
			// Deletion is two steps: mark the selected items deleted, then save at once, which
			// calls Manager_SaveExecuted to remove them on the server.
			e.EntityView.Manager.DeleteExecutedDefault(e.EntityView.CurrentItems);
			e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
		}
	}
}
