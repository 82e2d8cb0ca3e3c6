using System;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Common.Repositories {

	/// <summary>
	/// Représente le proxy du service IRepositoryService.
	/// </summary>
	public class IRepositoryService_Proxy: ServiceProxyBase<IRepositoryService>, IRepositoryService {

		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut qui crée un nouveau proxy côté client à partir d'un proxy spécifié.
		/// </summary>
		/// <param name="endpointConfigurationName">Le nom de la configuration du endpoint</param>
		/// <param name="wcfFileConfig">Le nom du fichier de configuration à utiliser</param>
		/// <param name="context">Le type du client qui représente le contexte de l'appel</param>
		/// <param name="serviceProvider">Le type du fournisseur du service</param>
		public IRepositoryService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
		}

		#endregion

		#region Proxy

		/// <summary>
		/// Recherche dans la base de donnée tous les éléments de donnés sur les registres pour une liste particulière d'affaires.
		///<param name="farmGroupId"> Id du groupe d'affaires
		/// <param name="farmId"> Id de l'affaire
		/// <param name="productionUnitId"> Id de l'unité de production
		/// </summary>
		public virtual  BusinessResult<List<Repository> > LoadRepositories(Guid? farmGroupId , Guid? farmId, Guid? productionUnitId) {
			// Every call is bracketed by BeforeCall and AfterCall with the same operation name;
			// the finally block makes AfterCall run on success, on fault and after a failed retry
			// alike.
			BeforeCall("LoadRepositories");
			try {
				return InnerInterface.LoadRepositories(farmGroupId, farmId, productionUnitId);
			} catch (FaultException faultEx) {
				// A FaultException is an error returned by the service itself, so it is reported
				// and rethrown without any retry.
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				// Any other exception is retried at most once, and only when OnExceptionCall
				// returns true; otherwise the original exception is rethrown unchanged.
				if (OnExceptionCall(ex)) {
					try {
						return InnerInterface.LoadRepositories(farmGroupId, farmId, productionUnitId);	
					} catch (Exception exSecond) {
						// The second failure is reported separately and propagates; the first
						// exception is not rethrown once the retry has been attempted.
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("LoadRepositories");
			}
		}

		/// <summary>
		/// Recherche dans la base de donnée tous les éléments de donnés sur les registres .
		/// </summary>
		public virtual  BusinessResult<List<Repository> > LoadAllRepositories() {
			BeforeCall("LoadAllRepositories");
			try {
				return InnerInterface.LoadAllRepositories();
			} catch (FaultException faultEx) {
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				if (OnExceptionCall(ex)) {
					try {
						return InnerInterface.LoadAllRepositories();	
					} catch (Exception exSecond) {
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("LoadAllRepositories");
			}
		}

		/// <summary>
		/// Same pattern as the other operations: a non-fault failure leads to at most one retry,
		/// decided by OnExceptionCall.
		/// </summary>
		public virtual  BusinessResult<List<RepositoryEditor> > LoadRepositoryEditors() {
			BeforeCall("LoadRepositoryEditors");
			try {
				return InnerInterface.LoadRepositoryEditors();
			} catch (FaultException faultEx) {
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				if (OnExceptionCall(ex)) {
					try {
						return InnerInterface.LoadRepositoryEditors();	
					} catch (Exception exSecond) {
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("LoadRepositoryEditors");
			}
		}

		/// <summary>
		/// Charger un seul registre
		///<param name="repositoryKind">Type de registre
		///<param name="repositoryEditorId">Id dans l'enum du PGD
		///<param name="farmGroupId"> Id du groupe d'affaires
		///<param name="farmId"> Id de l'affaire
		/// <param name="productionUnitId"> Id de l'unité de production
		/// </summary>
		public virtual  BusinessResult<Repository> LoadRepository(RepositoryKind repositoryKind, int repositoryEditorId, Guid? farmGroupId, Guid? farmId, Guid? productionUnitId) {
			// The retry repeats the call with the same five arguments, including null ids, so both
			// attempts ask for the same registry.
			BeforeCall("LoadRepository");
			try {
				return InnerInterface.LoadRepository(repositoryKind, repositoryEditorId, farmGroupId, farmId, productionUnitId);
			} catch (FaultException faultEx) {
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				if (OnExceptionCall(ex)) {
					try {
						return InnerInterface.LoadRepository(repositoryKind, repositoryEditorId, farmGroupId, farmId, productionUnitId);	
					} catch (Exception exSecond) {
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("LoadRepository");
			}
		}

		/// <summary>
		/// Methode pour sauvegarder un registre choisi comme registre par defaut pour une kind et une ferme (choix radio bouton)
		/// </summary>
		/// <param name="farmId">Id de la ferme</param>
		/// <param name="repositoryId">Id du nouveau registre par defaut</param>
		/// <param name="kind"> type du registre</param>
		/// <returns> Transaction avec le succees ou eschec de l'operation</returns>
		public virtual  BusinessResult SaveLastRepository(Guid farmId, Guid repositoryId, RepositoryKind kind) {
			// This call saves the farm's default registry. If the first attempt reaches the
			// service but fails on the way back, the retry sends the same save a second time, so
			// the service must accept a repeated identical save.
			BeforeCall("SaveLastRepository");
			try {
				return InnerInterface.SaveLastRepository(farmId, repositoryId, kind);
			} catch (FaultException faultEx) {
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				if (OnExceptionCall(ex)) {
					try {
						return InnerInterface.SaveLastRepository(farmId, repositoryId, kind);	
					} catch (Exception exSecond) {
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("SaveLastRepository");
			}
		}

		/// <summary>
		/// Methode pour charger le registre par defaut pour une kind et une ferme (choix radio bouton)
		/// </summary>
		/// <param name="kind">Type de registre</param>
		/// <param name="farmId">Id de la ferme</param>
		public virtual  BusinessResult<Nullable<Guid>> LoadLastRepository(Guid farmId, RepositoryKind kind) {
			// The result wraps a nullable Guid, so a successful call may still carry no default
			// registry for this farm and kind.
			BeforeCall("LoadLastRepository");
			try {
				return InnerInterface.LoadLastRepository(farmId, kind);
			} catch (FaultException faultEx) {
				OnFaultException(faultEx);
				throw;
			} catch (Exception ex) {
				if (OnExceptionCall(ex)) {
					try {
						return InnerInterface.LoadLastRepository(farmId, kind);	
					} catch (Exception exSecond) {
						OnExceptionSecondCall(exSecond);
						throw;
					}
				} else throw;
			} finally { 
				AfterCall("LoadLastRepository");
			}
		}

		#endregion
	}
}
