using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Service de familles de causes de réforme
	/// </summary>
	public class CullingCauseFamilyService : Lanlavik.ServiceModel.ServiceBase, ICullingCauseFamilyService
	{
		#region Publics

		/// <summary>
		/// Récupère la liste de toutes les familles de causes de réforme de la cohorte
		/// </summary>
		/// <returns>un résultat métier avec la liste des familles de causes de réforme et le statut de succès de l'opération</returns>
		public BusinessResult<List<CullingCauseFamily>> LoadCullingCauseFamilies(Guid farmId)
		{
			// The domain always comes from the service context, never from the client, so callers
			// only reach data in their current domain.
			return CullingCauseFamilyDal.LoadCullingCauseFamilies(ServiceContext.Current.DomainId, farmId);
		}

        /// <summary>
        /// Récupère une famille de causes de réforme
        /// </summary>
        /// <param name="id">Identifiant de la famille de causes de réforme</param>
        /// <returns>un résultat métier avec la famille et le statut de succès de l'opération</returns>
		public BusinessResult<CullingCauseFamily> LoadCullingCauseFamily(Guid id)
		{
			// The lookup is by domain and id only. The family is not checked against any farm.
			return CullingCauseFamilyDal.LoadCullingCauseFamily(ServiceContext.Current.DomainId, id);
		}

        /// <summary>
        /// Ajoute une famille de causes de réforme
        /// </summary>
        /// <param name="family">Famille de causes de réforme</param>
        /// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public BusinessResult AddCullingCauseFamily(Guid farmId, CullingCauseFamily family)
		{
			return CullingCauseFamilyDal.AddCullingCauseFamily(ServiceContext.Current.DomainId, farmId, family);
		}

        /// <summary>
        /// Modifie une famille de causes de réforme
        /// </summary>
        /// <param name="family">Famille de causes de réforme</param>
        /// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public BusinessResult UpdateCullingCauseFamily(CullingCauseFamily family)
		{
			// The update is scoped by domain and family id. No farm is passed, because the family
			// row keeps its own FarmId.
			return CullingCauseFamilyDal.UpdateCullingCauseFamily(ServiceContext.Current.DomainId, family);
		}

        /// <summary>
        /// Supprime une liste de familles de causes de réforme
        /// </summary>
        /// <param name="ids">Identifiants des familles de causes de réforme</param>
        /// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public BusinessResult<List<Guid>> DeleteCullingCauseFamilies(List<Guid> ids)
		{
			// The returned list holds the families that were skipped because causes still
			// reference them. Every other id is deleted.
			return CullingCauseFamilyDal.DeleteCullingCauseFamilies(ServiceContext.Current.DomainId, ids);
		}

		/// <summary>
		/// Récupère la liste des familles de causes de réforme d'un référentiel
		/// </summary>
		/// <param name="repositoryId">Établissement du référentiel</param>
		/// <returns>un résultat métier avec la liste des familles de causes de réforme présentes dans ce référentiel</returns>
		public BusinessResult<List<RepositoryCullingCauseFamily>> LoadRepositoryCullingCauseFamilies(Guid repositoryId)
		{
			// The two-letter ISO language name and the context country select the translated
			// names. The query falls back to the repository's own defaults when no translation
			// exists.
			return CullingCauseFamilyDal.LoadRepositoryCullingCauseFamilies(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
		}

		#endregion
	}
}
