using System;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports {

	/// <summary>
	/// Représente le proxy du service IImportRepositoryServiceStreaming.
	/// </summary>
	public class IImportRepositoryServiceStreaming_Proxy: ServiceProxyBase<IImportRepositoryServiceStreaming>, IImportRepositoryServiceStreaming {

		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut qui crée un nouveau proxy côté client à partir d'un proxy spécifié.
		/// </summary>
		/// <param name="endpointConfigurationName">Le nom de la configuration du endpoint</param>
		/// <param name="wcfFileConfig">Le nom du fichier de configuration à utiliser</param>
		/// <param name="context">Le type du client qui représente le contexte de l'appel</param>
		/// <param name="serviceProvider">Le type du fournisseur du service</param>
		public IImportRepositoryServiceStreaming_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
		}

		#endregion

		#region Proxy

		/// <summary>
		/// The same parameter object is passed to the retry. If it carries a stream that the first
		/// attempt already read, the second call may start from a position other than the
		/// beginning.
		/// </summary>
		public virtual  ResponseBase ImportStream(ImportRepositoryStreamParameter parameter) {
			BeforeCall("ImportStream");
			try {
				return InnerInterface.ImportStream(parameter);
			} catch (FaultException faultEx) {
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				if (OnExceptionCall(ex)) {
					try {
						// This retry is reached only when OnExceptionCall allows it; a
						// FaultException from the import is never retried.
						return InnerInterface.ImportStream(parameter);	
					} catch (Exception exSecond) {
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("ImportStream");
			}
		}

		#endregion
	}
}
