namespace Lanlavik.Porc.Core.Breeding.Repositories
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Breeding.Lists;
	using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
	using Lanlavik.Porc.Core.Common.Repositories.Imports;

	/// <summary>
	/// Gestionnaire de l'import des causes de réformes
	/// </summary>
	internal class ImportRepositoryCullingCauseManager : IImportRepositoryResourceManager
	{
		#region Private constants

		/// <summary>
		/// La version structurelle courante du fichier d'import
		/// </summary>
		private const short _currentStructuralVersion = 1;

		/// <summary>
		/// La version structurelle minimale du fichier d'import
		/// </summary>
		private const short _minimalStructuralVersion = 1;

		#endregion

		#region Private Variables

		/// <summary>
		/// Les différences détectées sur les causes de réformes
		/// </summary>
		private ItemDifferences<ImportRepositoryCullingCause> _differenceCullingCauses;

		/// <summary>
		/// Les différences détectées sur les familles de causes de réformes
		/// </summary>
		private ItemDifferences<ImportRepositoryCullingCauseFamily> _differenceCullingCauseFamilies;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets la version structurelle courante du fichier d'import
		/// </summary>
		/// <value>>La version structurelle courante du fichier d'import</value>
		public short CurrentStructuralVersion
		{
			get { return _currentStructuralVersion; }
		}

		/// <summary>
		/// Gets la version structurelle minimale du fichier d'import
		/// </summary>
		/// <value>La version structurelle minimale du fichier d'import</value>
		public short MinimalStructuralVersion
		{
			get { return _minimalStructuralVersion; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Mets a jour les ressources importées
		/// </summary>
		/// <param name="importRepository">Les causes de réformes importées</param>
		/// <param name="updatedResources">Les ressourcess importées mises a jour</param>
		public void AddUpdatedLocalizedResources(ImportRepository importRepository, List<ImportLocalizedResource> updatedResources)
		{
			if (importRepository == null)
			{
				throw new ArgumentNullException("importRepository");
			}

			if (updatedResources == null)
			{
				throw new ArgumentNullException("updatedResources");
			}

			// Any repository that is not an ImportRepositoryCullingCauseLoaded becomes null here,
			// and the loops below then throw a NullReferenceException.
			var importCullingCauses = importRepository as ImportRepositoryCullingCauseLoaded;
			foreach (var resource in updatedResources)
			{
				// For each resources we check if the resource is used in a culling cause
				// or a culling cause family
				bool found = false;

				// 1. CullingCauses
				for (int i = 0; i < importCullingCauses.CullingCauses.Count && found == false; i++)
				{
					// This relies on ComputeDifferences having run first, since
					// _differenceCullingCauses is still null until then.
					if (importCullingCauses.CullingCauses[i].NameResourceId.Equals(resource.Id, StringComparison.OrdinalIgnoreCase))
					{
						found = true;
						// The Any check keeps an item from being queued twice when several updated
						// resources point at it, for example two languages of one label.
						if (!_differenceCullingCauses.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importCullingCauses.CullingCauses[i].Id)))
						{
							_differenceCullingCauses.UpdatedItems.Add(importCullingCauses.CullingCauses[i]);
						}
					}
				}


				// 2. CullingCauseFamilies
				for (int i = 0; i < importCullingCauses.CullingCauseFamilies.Count && found == false; i++)
				{
					if (importCullingCauses.CullingCauseFamilies[i].NameResourceId.Equals(resource.Id, StringComparison.OrdinalIgnoreCase))
					{
						found = true;
						if (!_differenceCullingCauseFamilies.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importCullingCauses.CullingCauseFamilies[i].Id)))
						{
							_differenceCullingCauseFamilies.UpdatedItems.Add(importCullingCauses.CullingCauseFamilies[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Calcule les différences entre repositorys utilisateur et importé
		/// </summary>
		/// <param name="currentRepository">repository utilisateur</param>
		/// <param name="newRepository">repository importé</param>
		public void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository)
		{
			var currentRepositoryCullingCauses = currentRepository as ImportRepositoryCullingCauseLoaded;
			var newRepositoryCullingCauses = newRepository as ImportRepositoryCullingCauseLoaded;

			// Si <CurrentCullingCauses> est null, ca veut dire que l'utilisateur n'a rien de causes de réformes
			// on prépare tout pour l'ajout
			if (currentRepository == null)
			{
				_differenceCullingCauses = new ItemDifferences<ImportRepositoryCullingCause>();
				_differenceCullingCauseFamilies = new ItemDifferences<ImportRepositoryCullingCauseFamily>();

				// The imported lists are assigned by reference, not copied, so later changes to
				// UpdatedItems or AddedItems affect the same lists the new repository holds.
				_differenceCullingCauses.AddedItems = newRepositoryCullingCauses.CullingCauses;
				_differenceCullingCauseFamilies.AddedItems = newRepositoryCullingCauses.CullingCauseFamilies;
			}
			else
			{
				_differenceCullingCauses = DifferenceHelper.GetDifferences<ImportRepositoryCullingCause>(currentRepositoryCullingCauses.CullingCauses, newRepositoryCullingCauses.CullingCauses, new ImportRepositoryCullingCauseComparer());
				_differenceCullingCauseFamilies = DifferenceHelper.GetDifferences<ImportRepositoryCullingCauseFamily>(currentRepositoryCullingCauses.CullingCauseFamilies, newRepositoryCullingCauses.CullingCauseFamilies, new ImportRepositoryCullingCauseFamilyComparer());
			}
		}

		/// <summary>
		/// Indique si l'import contient des modifications a persister
		/// </summary>
		/// <returns>True si il y'a des modifications, sinon False</returns>
		public bool HasDifference()
		{
			// This throws if ComputeDifferences has not been called, because both difference
			// fields start out null.
			return _differenceCullingCauses.HasDifferences() || _differenceCullingCauseFamilies.HasDifferences();
		}

		/// <summary>
		/// Indique si un élément de référentiel est en cours d'Update
		/// </summary>
		/// <param name="repositoryConceptId">Identifiant de l'élément, à vérifier</param>
		/// <returns>True si dans les éléments mis à jour, False sinon</returns>
		public bool IsUpdated(Guid repositoryConceptId)
		{
			// Only culling causes are checked, so an id found only among the updated families
			// returns false.
			return _differenceCullingCauses.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, repositoryConceptId));
		}

		/// <summary>
		/// Charges le contenu d'un repository importé
		/// </summary>
		/// <param name="repositoryId">Identifiant du repository importé</param>
		/// <returns>Root class identifying the repository</returns>
		public BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId)
		{
			var result = new BusinessResult<ImportRepository>();
			
			// Created repository
			var repository = new ImportRepositoryCullingCauseLoaded();
			result.Value = repository;

			using (var session = new PODataAccessSession(result))
			{
				// Loads Culling Cause
				var loadCullingCausesResult = ImportRepositoryCullingCauseDal.LoadRepositoryCullingCauses(repositoryId);
				result.Merge(loadCullingCausesResult);
				// Each later load runs only if every earlier one succeeded, so the first failure
				// leaves the remaining lists unset on the returned repository.
				if (result.IsSuccess)
				{
					repository.CullingCauses = loadCullingCausesResult.Value;
				}

				// Loads Culling Cause Families
				if (result.IsSuccess)
				{
					var loadCullingCauseFamilies = ImportRepositoryCullingCauseDal.LoadRepositoryCullingCauseFamilies(repositoryId);
					result.Merge(loadCullingCauseFamilies);
					if (result.IsSuccess)
					{
						repository.CullingCauseFamilies = loadCullingCauseFamilies.Value;
					}
				}

				// Loads Repository Links
				if (result.IsSuccess)
				{
					var loadRepositoryLinksResult = ImportRepositoryDal.LoadRepositoryLinks(repositoryId);
					result.Merge(loadRepositoryLinksResult);
					if (result.IsSuccess)
					{
						repository.Links = loadRepositoryLinksResult.Value;
					}
				}

				// Loads Resources
				if (result.IsSuccess)
				{
					// extract resourcesIds
					var resourcesIds = new List<string>();

					// CullingCause
					foreach (var cullingCause in repository.CullingCauses)
					{
						resourcesIds.Add(cullingCause.NameResourceId);
					}

					// CullingCauseFamily
					foreach (var cullingCauseFamily in repository.CullingCauseFamilies)
					{
						resourcesIds.Add(cullingCauseFamily.NameResourceId);
					}

					// Resources stays unset when there are no culling causes nor families, and code reading it
					// must allow for that.
					if (!resourcesIds.IsNullOrEmpty())
					{
						var loadResourcesResult = ImportRepositoryDal.LoadResources(resourcesIds);
						result.Merge(loadResourcesResult);
						if (result.IsSuccess)
						{
							repository.Resources = loadResourcesResult.Value;
						}
					}
				}

				// Commit Transaction
				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Charges les element de référentiel issus de l'owner.
		/// </summary>
		/// <param name="userConceptKeys">Clé des concepts de référentiel de l'owner</param>
		/// <returns>Les elements de référentiels issus de l'owner</returns>
		public BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys)
		{
			return ImportRepositoryCullingCauseDal.LoadCullingCauseUserConcepts(userConceptKeys);
		}

		/// <summary>
		/// Supprime les links qui ne sont pas possibles car la base de données est dans un état inconnu.
		/// </summary>
		/// <param name="repositoryId">Identifiant du repository importé</param>
		/// <param name="links">Liste de link du repository.</param>
		public BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
		{
			return ImportRepositoryDal.CheckPossibleRepositoryLinks(repositoryId, links);
		}


		/// <summary>
		/// Persistes les modification
		/// </summary>
		/// <param name="repository">le repository a modifier</param>
		public BusinessResult SaveRepository(ImportRepository repository)
		{
			if (repository == null)
			{
				throw new ArgumentNullException("repository");
			}

			var result = new BusinessResult();

			using (var session = new PODataAccessSession(result))
			{
				// Added
				if (result.IsSuccess && !_differenceCullingCauseFamilies.AddedItems.IsNullOrEmpty())
				{
					result.Merge(ImportRepositoryCullingCauseDal.AddRepositoryCullingCauseFamilies(repository.Id, _differenceCullingCauseFamilies.AddedItems));
				}
				if (result.IsSuccess && !_differenceCullingCauses.AddedItems.IsNullOrEmpty())
				{
					result.Merge(ImportRepositoryCullingCauseDal.AddRepositoryCullingCauses(repository.Id, _differenceCullingCauses.AddedItems));
				}

				// Updated
				if (result.IsSuccess && !_differenceCullingCauseFamilies.UpdatedItems.IsNullOrEmpty())
				{
					result.Merge(ImportRepositoryCullingCauseDal.UpdateRepositoryCullingCauseFamilies(repository.Id, _differenceCullingCauseFamilies.UpdatedItems));
				}
				if (result.IsSuccess && !_differenceCullingCauses.UpdatedItems.IsNullOrEmpty())
				{
					result.Merge(ImportRepositoryCullingCauseDal.UpdateRepositoryCullingCauses(repository.Id, _differenceCullingCauses.UpdatedItems));
				}

				// Deleted
				if (result.IsSuccess && !_differenceCullingCauses.DeletedItems.IsNullOrEmpty())
				{
					result.Merge(ImportRepositoryCullingCauseDal.DeleteRepositoryCullingCauses(repository.Id, _differenceCullingCauses.DeletedItems.Select(item => item.Id)));
				}

				if (result.IsSuccess && !_differenceCullingCauseFamilies.DeletedItems.IsNullOrEmpty())
				{
					result.Merge(ImportRepositoryCullingCauseDal.DeleteRepositoryCullingCauseFamilies(repository.Id, _differenceCullingCauseFamilies.DeletedItems.Select(item => item.Id)));
				}

				// Remove unused resources (which don't exist in culling causes anymore)
				if (result.IsSuccess)
				{
					// Only the label resources of deleted causes are removed; those of deleted
					// families are kept.
					var resourceIds = _differenceCullingCauses.DeletedItems.Select(item => item.NameResourceId).ToList();

					if (!resourceIds.IsNullOrEmpty())
					{
						result.Merge(Lanlavik.ResourcesAccessor.DeleteResources(resourceIds.AsReadOnly()));
					}
				}

				// The session is completed only when every step succeeded, so any failure discards
				// all additions, updates and deletions together.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Lie les culling causes du repository courant avec les culling causes du repository importé.
		/// </summary>
		/// <param name="currentRepository">Le repository courant</param>
		/// <param name="newRepository">Le repository importé</param>
		/// <param name="strongLinks">Les liens a mettre à jour.</param>
		public BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
		{
			var result = new BusinessResult();

			// If currentRepository is not an ImportRepositoryCullingCauseLoaded this is null and
			// the lookup in the loop throws.
			var currentCullingCauses = currentRepository as ImportRepositoryCullingCauseLoaded;

			// On étend les liens de la base de données courante avec ceux que l'on viens de détecter,
			// ainsi chaque cause de réforme liée doit avoir un libellé de ressource.
			var currentCullingCauseByConceptId = new Dictionary<Guid, string>();
			// With no strong links nothing is loaded or written and a successful result is
			// returned.
			if (!strongLinks.IsNullOrEmpty())
			{
				var currentConceptKeys = new List<ConceptKey>();
				foreach (var importRepositoryLink in strongLinks)
				{
					var currentConceptKey = new ConceptKey
					{
						DomainId = importRepositoryLink.DomainId,
						ConceptId = importRepositoryLink.ConceptId
					};

					currentConceptKeys.Add(currentConceptKey);
				}

				// The current causes are loaded in one call for all links rather than one query
				// per link.
				var loadCurrentCullingCausesResult = CullingCauseDal.LoadCullingCauses(currentConceptKeys);
				result.Merge(loadCurrentCullingCausesResult);

				if (result.IsSuccess)
				{
					foreach (var strongLink in strongLinks)
					{
						var importCullingCause = currentCullingCauses.CullingCauses.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.RepositoryConceptId));
						var currentCullingCause = loadCurrentCullingCausesResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.ConceptId));


						if (importCullingCause != null && currentCullingCause != null)
						{
							// The label from the matching imported resource is preferred to the
							// name already stored for the cause.
							var importLocalizedResource = ImportRepositoryHelper.GetCorrespondingLocalizedResource(importCullingCause.NameResourceId, currentCullingCause.Name, currentRepository.Resources, newRepository.Resources);
							if (importLocalizedResource != null)
							{
								// Two strong links to the same ConceptId keep the last label found.
								currentCullingCauseByConceptId[currentCullingCause.Id] = importLocalizedResource.Text;
							}
						}

						// Si on a pas pu associer le résource, on met celle déjà en base 
						if (currentCullingCause != null && !currentCullingCauseByConceptId.ContainsKey(strongLink.ConceptId))
						{
							currentCullingCauseByConceptId.Add(currentCullingCause.Id, currentCullingCause.Name);
						}
					}
				}

				// On modifie la Base de données pour que les causes de réformes données aient pour libellé de ressource ce libellé
				if (result.IsSuccess)
				{
					// The update runs with the dictionary as built, so a link whose cause was not
					// found gets no label entry.
					result.Merge(ImportRepositoryCullingCauseDal.UpdateStrongLinks(newRepository as ImportRepositoryCullingCauseLoaded, strongLinks, currentCullingCauseByConceptId));
				}
			}

			return result;
		}

		/// <summary>
		/// Ajoute les links enregistrés.
		/// Un link faible c'est link qui associe un element de référentiel a un seul produit.
		/// </summary>
		/// <param name="importRepository">Le repository importé</param>
		/// <param name="weakLinks">les liens</param>
		public BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks)
		{
			// Update weak links
			return ImportRepositoryCullingCauseDal.UpdateWeakLinks(importRepository as ImportRepositoryCullingCauseLoaded, weakLinks);
		}
		#endregion
	}


}
