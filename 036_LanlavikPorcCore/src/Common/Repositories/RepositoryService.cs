/*
 * Gathers the repositories available in a farm context and picks one of them by kind and editor
 * id. LoadRepositories builds its list in three layers. The first holds the editor repositories
 * from the current specification, the second those linked to active partnerships, and the third
 * those of the current domain. A repository is added only if its Id is not already present, so the
 * earlier layers win on duplicates, and each layer runs only while the accumulated result is still
 * successful. The last repository used for each farm and kind is stored and read back as a default
 * value under the key "Id".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common.TreatmentReports;

namespace Lanlavik.Porc.Core.Common.Repositories
{
	public class RepositoryService : ServiceBase, IRepositoryService
	{
		public BusinessResult<List<Repository>> LoadRepositories(Guid? farmGroupId, Guid? farmId, Guid? productionUnitId = null)
		{
			BusinessResult<List<Repository>> resultValue = new BusinessResult<List<Repository>>
			{
				Value = new List<Repository>()
			};

			List<Partnership> validPartnerships = new List<Partnership>();
			HashSet<Guid> repositoryIds = new HashSet<Guid>();

			// chargement du référentiel actuel
			SpecificationService specificationService = new SpecificationService();
			// With a provider licence the specification is loaded with a null farm group;
			// otherwise it is loaded for the given farm group.
			BusinessResult<Specification> brCurrentSpec = specificationService.LoadCurrentSpecification(ServiceContext.Current.InstalledLicence.IsProviderLicence ? (Guid?)null : farmGroupId);
			resultValue.Merge(brCurrentSpec);
			// An editor id of 0 skips the editor load, and the list stays empty.
			if (resultValue.IsSuccess && brCurrentSpec.Value != null && brCurrentSpec.Value.RepositoryEditorId != 0)
			{
				BusinessResult<List<Repository>> brGetRepositoriesFromDataSet = RepositoryDal.LoadRepositoriesFromEditor(brCurrentSpec.Value.RepositoryEditorId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
				resultValue.Merge(brGetRepositoriesFromDataSet);
				if (resultValue.IsSuccess)
				{
					// The editor repositories replace the initial empty list, and later layers add
					// to them.
					resultValue.Value = brGetRepositoriesFromDataSet.Value;
				}
			}

			PartnershipService partnershipService = new PartnershipService();

			if (resultValue.IsSuccess)
			{
				BusinessResult<List<Partnership>> brGetValidPartnershipsForRepositories = partnershipService.LoadActivePartnerships(farmGroupId, farmId,
					productionUnitId, !productionUnitId.HasValue);

				resultValue.Merge(brGetValidPartnershipsForRepositories);

				if (resultValue.IsSuccess)
				{
					validPartnerships = brGetValidPartnershipsForRepositories.Value;
				}
			}

			// on cherche les ids des référentiels de chacun des partenariats valides
			if (resultValue.IsSuccess && !validPartnerships.IsNullOrEmpty())
			{
				// Repository ids are requested only for the partnerships that were returned as
				// active.
				BusinessResult<Dictionary<Guid, List<Guid>>> brGetDictionary = partnershipService.LoadRepositoryIds(validPartnerships.Select(item => item.Id));

				resultValue.Merge(brGetDictionary);

				if (resultValue.IsSuccess && brGetDictionary.Value.IsNotNullOrEmpty())
				{
					// on ne prend que les valeurs de la liste dont la clé est un partenariat valide
					foreach (Guid key in brGetDictionary.Value.Keys)
					{
						foreach (Guid guid in brGetDictionary.Value[key])
						{
							repositoryIds.Add(guid);
						}
					}
				}
			}
			// on charge tous les référentiels cross
			if (resultValue.IsSuccess && !repositoryIds.IsNullOrEmpty())
			{
				var getCrossRepositories = RepositoryDal.LoadRepositories(repositoryIds, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
				resultValue.Merge(getCrossRepositories);
				if (resultValue.IsSuccess)
				{
					foreach (Repository repository in getCrossRepositories.Value)
					{
						// Deduplication is a linear scan on Id, so a cross repository that is
						// already in the editor list is skipped.
						if (!resultValue.Value.Any(item => item.Id.IsEqual(repository.Id)))
						{
							resultValue.Value.Add(repository);
						}
					}
				}
			}

			// on charge tous les référentiels de la domaine

			if (resultValue.IsSuccess)
			{
				// Domain repositories are filtered by the current domain and by the optional farm
				// group and farm, in the current language and country.
				BusinessResult<List<Repository>> brGetDomainRepositories = RepositoryDal.LoadRepositories(ServiceContext.Current.DomainId, farmGroupId, farmId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);

				resultValue.Merge(brGetDomainRepositories);
				if (resultValue.IsSuccess)
				{
					foreach (Repository repository in brGetDomainRepositories.Value)
					{
						if (!resultValue.Value.Any(item => item.Id.IsEqual(repository.Id)))
						{
							resultValue.Value.Add(repository);
						}
					}
				}
			}

			return resultValue;

		}

        public BusinessResult<List<Repository>> LoadAllRepositories()
        {
            // Returns every repository in the current language and country, with no farm or
            // partnership filter.
            return RepositoryDal.LoadRepositories(ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        public BusinessResult<Repository> LoadRepository(RepositoryKind repositoryKind, int repositoryEditorId, Guid? farmGroupId, Guid? farmId, Guid? productionUnitId = null)
        {
            BusinessResult<Repository> resultValue = new BusinessResult<Repository>();

            // load all repository available (partnership, domaine courant ...)
            BusinessResult<List<Repository>> brAvailableRepositories = LoadRepositories(farmGroupId, farmId, productionUnitId);
            resultValue.Merge(brAvailableRepositories);

            // Takes the first available repository that matches both the editor id and the kind;
            // Value is null if none matches.
            if (resultValue.IsSuccess)
                resultValue.Value = brAvailableRepositories.Value.FirstOrDefault(item => item.EditorId == repositoryEditorId && item.Kind == repositoryKind);

            // if no repository found with his editor id, it can have been replaced
            // get the new default repository for this farm
            if (resultValue.IsSuccess && resultValue.Value == null)
            {
                // Unlike LoadRepositories, this always loads the specification for farmGroupId,
                // whatever the licence.
                BusinessResult<Specification> brSpecification = new SpecificationService().LoadCurrentSpecification(farmGroupId);

                resultValue.Merge(brSpecification);

                if (resultValue.IsSuccess && brSpecification.Value != null)
                    resultValue.Value = brAvailableRepositories.Value.FirstOrDefault(item => item.EditorId == brSpecification.Value.RepositoryEditorId && item.Kind == repositoryKind);
            }

            return resultValue;
        }

		public BusinessResult<List<RepositoryEditor>> LoadRepositoryEditors()
		{
			return RepositoryDal.LoadRepositoryEditors();
		}

		public BusinessResult SaveLastRepository(Guid farmId, Guid repositoryId, RepositoryKind kind)
		{
			// The kind's data value separates the entries, so each farm keeps one last repository
			// per kind, stored as {"Id": repositoryId}.
			return Lanlavik.Porc.Common.DefaultValues.DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, farmId, null, Lanlavik.Porc.Common.DefaultValues.DefaultValueConceptKind.DefaultRepository, kind.GetDataValue(), new Dictionary<string, string> { { "Id", repositoryId.ToString() } });
		}

		public BusinessResult<Guid?> LoadLastRepository(Guid farmId, RepositoryKind kind)
		{
			BusinessResult<Guid?> resultValue = new BusinessResult<Guid?>();

			BusinessResult<Dictionary<string, string>> brLoadLastRepository = Lanlavik.Porc.Common.DefaultValues.DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, farmId, null, Lanlavik.Porc.Common.DefaultValues.DefaultValueConceptKind.DefaultRepository, kind.GetDataValue());

			resultValue.Merge(brLoadLastRepository);

			// Without a saved "Id" entry the result is a success with a null Value.
			if (resultValue.IsSuccess && brLoadLastRepository.Value.ContainsKey("Id"))
			{
				// The stored text is parsed back into a Guid; text that is not a valid Guid makes
				// the constructor throw a FormatException.
				resultValue.Value = new Guid(brLoadLastRepository.Value["Id"]);
			}

			return resultValue;
		}
	}
}
