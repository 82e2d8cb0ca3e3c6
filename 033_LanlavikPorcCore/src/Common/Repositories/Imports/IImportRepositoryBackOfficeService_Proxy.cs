using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports {

	/// <summary>
	/// Représente le proxy du service IImportRepositoryBackOfficeService.
	/// </summary>
	public class IImportRepositoryBackOfficeService_Proxy: ServiceProxyBase<IImportRepositoryBackOfficeService>, IImportRepositoryBackOfficeService {

		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut qui crée un nouveau proxy côté client à partir d'un proxy spécifié.
		/// </summary>
		/// <param name="endpointConfigurationName">Le nom de la configuration du endpoint</param>
		/// <param name="wcfFileConfig">Le nom du fichier de configuration à utiliser</param>
		/// <param name="context">Le type du client qui représente le contexte de l'appel</param>
		/// <param name="serviceProvider">Le type du fournisseur du service</param>
		public IImportRepositoryBackOfficeService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
		}

		#endregion

		#region Proxy

		/// <summary>
		/// Starts a full update of every registry. A retry after a non-fault error can run the
		/// whole update a second time if the first request had already reached the service.
		/// </summary>
		public virtual  BusinessResult UpdateAllRepositories() {
			BeforeCall("UpdateAllRepositories");
			try {
				return InnerInterface.UpdateAllRepositories();
			} catch (FaultException faultEx) {
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				if (OnExceptionCall(ex)) {
					try {
						return InnerInterface.UpdateAllRepositories();	
					} catch (Exception exSecond) {
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("UpdateAllRepositories");
			}
		}

		public virtual  void UpdateAllRepositoriesTask(Guid taskId, Guid taskQueueId) {
			BeforeCall("UpdateAllRepositoriesTask");
			try {
				// The extra inner try is needed because the method returns void. The retry path
				// ends with an explicit return, while the outer finally still calls AfterCall
				// exactly once.
				try {
				InnerInterface.UpdateAllRepositoriesTask(taskId, taskQueueId);
				} catch (FaultException faultEx) {
					OnFaultException(faultEx);
					throw;
				} catch (Exception ex) {
					if (OnExceptionCall(ex)) {
						try {
							InnerInterface.UpdateAllRepositoriesTask(taskId, taskQueueId);	
							// Without this return, a successful retry would fall out of the catch
							// block and end the method normally anyway. The return makes it plain
							// that the first exception is swallowed once the retry succeeds.
							return;
						} catch (Exception exSecond) {
							OnExceptionSecondCall(exSecond);
							throw;
						}
					} else throw;
				} 
			} finally { 
				AfterCall("UpdateAllRepositoriesTask");
			}
		}

		#endregion
	}
}
