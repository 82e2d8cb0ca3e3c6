using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Service des causes de réforme
	/// </summary>
	public class CullingCauseService : Lanlavik.ServiceModel.ServiceBase, ICullingCauseService
	{
		#region Publics
		/// <summary>
		/// Récupère la liste de toutes les causes de réforme de la cohorte
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage</param>
		/// <returns>un résultat métier avec la liste des causes de réforme et le statut de succès de l'opération</returns>
		public BusinessResult<List<CullingCause>> LoadCullingCauses(Guid farmId, CullingCausePart part)
		{
			return CullingCauseDal.LoadCullingCauses(ServiceContext.Current.DomainId, farmId, part);
		}

		/// <summary>
		/// Récupère une cause de causes de réforme
		/// </summary>
		/// <param name="id">Identifiant de la cause de réforme</param>
		/// <returns>un résultat métier avec la cause et le statut de succès de l'opération</returns>
		public BusinessResult<CullingCause> LoadCullingCause(Guid id)
		{
			return CullingCauseDal.LoadCullingCause(ServiceContext.Current.DomainId, id, CullingCausePart.Common | CullingCausePart.Repository);
		}

		/// <summary>
		/// Ajoute une cause de réforme
		/// </summary>
		/// <param name="farmId">Le Guid de l'élevage</param>
		/// <param name="cause">Cause de réforme</param>
		/// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public BusinessResult AddCullingCause(Guid farmId, CullingCause cause)
		{
			return CullingCauseDal.AddCullingCause(ServiceContext.Current.DomainId, farmId, cause);
		}

		/// <summary>
		/// Ajoute une liste de causes de réforme
		/// </summary>
		/// <param name="farmId">Le Guid de l'élevage</param>
		/// <param name="causes">Causes de réforme</param>
		/// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public BusinessResult AddCullingCauses(Guid farmId, List<CullingCause> causes)
		{
			return CullingCauseDal.AddCullingCauses(ServiceContext.Current.DomainId, farmId, causes);
		}

		/// <summary>
		/// Modifie une cause de réforme
		/// </summary>
		/// <param name="cause">Cause de réforme</param>
		/// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public BusinessResult UpdateCullingCause(Guid farmId, CullingCause cause)
		{
			return CullingCauseDal.UpdateCullingCause(ServiceContext.Current.DomainId, farmId, cause);
		}

		/// <summary>
		/// Supprime une liste de causes de réforme
		/// </summary>
		/// <param name="ids">Identifiants des causes de réforme</param>
		/// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public BusinessResult<List<Guid>> DeleteCullingCauses(List<Guid> ids)
		{
			return CullingCauseDal.DeleteCullingCauses(ServiceContext.Current.DomainId, ids);
		}

		/// <summary>
		/// Récupère la liste des causes de réforme d'un référentiel
		/// </summary>
		/// <param name="repositoryId">Établissement du référentiel</param>
		/// <returns>un résultat métier avec la liste des causes de réforme présentes dans ce référentiel</returns>
		public BusinessResult<List<RepositoryCullingCause>> LoadRepositoryCullingCauses(Guid repositoryId)
		{
			return CullingCauseDal.LoadRepositoryCullingCauses(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
		}

		/// <summary>
		/// Importe un ou plusieurs causes de réforme depuis un référentiel
		/// </summary>
		/// <param name="farmId">Elevage de la cohorte</param>
		/// <param name="repositoryId">Identifiant du référentiel</param>
		/// <param name="language">langue de l'utilisateur</param>
		/// <param name="country">Pays de l'utilisateur</param>
		/// <param name="isToCreate">L'action doit elle créer une nouvelle famille associé à la cause de réforme</param>
		/// <param name="cullingCauseCodes">Les codes des causes de réforme à importer</param>
		/// <returns>Résultat métier avec les paires dictionnaire code de la cause de réforme / identifiants de la cause de réforme importée</returns>
		public BusinessResult<Dictionary<string, List<Guid>>> ImportCullingCauses(Guid farmId, Guid? repositoryId, List<string> cullingCauseCodes, string language, string country, bool isToCreate = true)
		{
			BusinessResult<Dictionary<string, List<Guid>>> result = new BusinessResult<Dictionary<string, List<Guid>>>();
			result.Value = new Dictionary<string, List<Guid>>();

			// A null or empty repository id means an import without a repository.
			if (GuidHelper.IsNullOrEmpty(repositoryId))
			{
				BusinessResult<Dictionary<string, Guid>> resultWithoutRepo = CullingCauseDal.ImportCullingCausesWithoutRepository(ServiceContext.Current.DomainId, farmId, cullingCauseCodes, isToCreate);
				result.Merge(resultWithoutRepo);
				if (result.IsSuccess)
				{
					// That path yields one Guid per code, so each one is wrapped in a one-element
					// list to fit the shared return shape.
					foreach (string key in resultWithoutRepo.Value.Keys)
					{
						result.Value.Add(key, new List<Guid> { resultWithoutRepo.Value[key] });
					}
				}
			}
			else
			{
				// This replaces the result object outright, so it carries only the errors and
				// values from the repository import.
				result = CullingCauseDal.ImportCullingCausesWithRepository(ServiceContext.Current.DomainId, farmId, repositoryId.Value, cullingCauseCodes, language, country, isToCreate);
			}

			return result;
		}

		/// <summary>
		/// Permet de charger les liens entre les causes de réformes passés en paramètres
		/// et le référentiel que l'utilisateur peut voir en fonction de son éditeur / groupement / exploitation
		/// </summary>
		/// <param name="repositoryEditorId">identifiant de l'éditeur</param>
		/// <param name="farmGroupId">identifiant du groupement</param>
		/// <param name="farmId">identifiant de l'exploitation</param>
		/// <param name="cullingCauseIds">Liste des identifiants de causes de réformes</param>
		/// <returns>Dictionnaire contenant un couple cause de réforme / code de produit</returns>
		public BusinessResult<Dictionary<Guid, string>> LoadCullingCauseRepositoryLinks(int repositoryEditorId, Guid? farmGroupId, Guid? farmId, IEnumerable<Guid> cullingCauseIds)
		{
			BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
			result.Value = new Dictionary<Guid, string>();

			BusinessResult<Lanlavik.Porc.Core.Common.Repositories.Repository> repositoryResult = new RepositoryService().LoadRepository(RepositoryKind.CausesDeReforme, repositoryEditorId, farmGroupId, farmId);
			result.Merge(repositoryResult);

			// When no matching repository is found, the result still succeeds with an empty
			// dictionary.
			if (result.IsSuccess && repositoryResult.Value != null)
			{
				BusinessResult<Dictionary<Guid, string>> resultDal = CullingCauseDal.LoadCullingCauseRepositoryLinks(ServiceContext.Current.DomainId, repositoryResult.Value.Id, cullingCauseIds);
				result.Merge(resultDal);

				// The DAL dictionary replaces the empty one only on success. On failure the caller
				// gets an empty dictionary together with the errors.
				if (result.IsSuccess)
				{
					result.Value = resultDal.Value;
				}
			}

			return result;
		}

		#endregion
	}
}
