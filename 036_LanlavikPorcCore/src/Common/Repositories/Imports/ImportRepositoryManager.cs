/*
 * Imports a repository delivered as an ImportRepository flow. It first checks that the flow's
 * structural version range overlaps the range supported by a kind-specific
 * IImportRepositoryResourceManager, and it refuses a flow older than the stored version. It then
 * compares the flow with the stored content and saves resources, editor, definition, content and
 * links between repositories inside one data access session. After that save it recomputes links
 * between user concepts and repositories: it deletes links that the new flow contradicts, creates
 * unlocked links that the flow maps unambiguously, and lets the manager update the user concepts
 * tied to changed content. A single BusinessResult carries errors through every step, and each
 * step runs only while that result reports success, so the first error stops the rest. The manager
 * instance chosen from RepositoryKind, and the flow's Links list once it has been filtered, are
 * shared by all later steps.
 */
namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.Resources;
    using Lanlavik.Porc;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Repositories;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Health.Repositories;

    using Lanlavik.Porc.Core.Common.Repositories;

    using BusinessErrorKindsCore = Lanlavik.Porc.Core.BusinessErrorKindsCore.ImportRepository;

    /// <summary>
    /// ImportRepositoryData is the entry point and does the whole import. Every other member is
    /// static. The internal helpers GetUserConceptAuthorizations, GetUpdateUserConceptLinks and the
    /// two IsLinkValid methods make no data access calls. They only compute over the lists they are
    /// given, apart from the in-place edits GetUpdateUserConceptLinks makes to its userConceptLinks
    /// argument.
    /// </summary>
    public class ImportRepositoryManager
    {
        /// <summary>
        /// Business errors are returned inside the BusinessResult rather than thrown. The null
        /// check just below is the only explicit throw in this method.
        /// </summary>
        public BusinessResult ImportRepositoryData(ImportRepository importRepository)
        {
            if (importRepository == null)
            {
                throw new ArgumentNullException("importRepository");
            }

            Diagnostics.Trace.WriteLine(string.Format("Import du référentiel {0} - Version {1}", importRepository.Id, importRepository.Version), Lanlavik.Diagnostics.TraceLevel.Warning);

            // Shared accumulator. Each later block tests IsSuccess before it runs, so once any
            // step adds or merges an error, all remaining steps are skipped and the method falls
            // through to return that result.
            BusinessResult result = new BusinessResult();

            // Récupération du référentiel en base
            ImportRepository repositoryFromDatabase = null;
            // Both locals stay null when LoadRepository finds nothing for this id. In that
            // first-import case the content load is skipped, ComputeDifferences and
            // UpdateStrongLinks receive null, and the localized resource comparison does not run.
            Repository databaseRepository = null;

            IImportRepositoryResourceManager resourceManager = null;

            if (result.IsSuccess)
            {
                // Chooses the manager from the flow's kind; a RepositoryKind outside the switch
                // yields null. This one instance is then passed to every later step, so all calls,
                // from ComputeDifferences through IsUpdated to UpdateWeakLinks, reach the same
                // object.
                resourceManager = CreateImportRepositoryResourceManager(importRepository.Kind);
            }

            // Vérification de la version de structure
            if (result.IsSuccess)
            {
                // The two version ranges must overlap. Example: the manager supports 3 to 5
                // (Minimal 3, Current 5). A flow requiring at least 6 fails the first test (5 <
                // 6). A flow whose current version is 2 fails the second test (3 > 2). A flow
                // spanning 4 to 7 passes.
                if ((resourceManager.CurrentStructuralVersion < importRepository.MinimalStructuralVersion) ||
                    (resourceManager.MinimalStructuralVersion > importRepository.CurrentStructuralVersion))
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Version de structure incompatible", Lanlavik.Diagnostics.TraceLevel.Error);
                    // Once the error is added, the later IsSuccess checks fail, so nothing is
                    // loaded or saved for a flow with an incompatible structure.
                    result.AddError(BusinessErrorKindsCore.StructuralVersionError, "Core.Common.Repositories.ImportRepository.StructuralVersionError", new object[0]);
                }
            }

            // Récupération du référentiel en base
            if (result.IsSuccess)
            {
                // The stored definition is looked up by the flow's id, with the flow's default
                // language and country. The checks below treat a null Value as a repository that
                // has not been stored yet.
                BusinessResult<Repository> loadRepository = RepositoryDal.LoadRepository(importRepository.Id, importRepository.DefaultLanguageId, importRepository.DefaultCountryId);
                result.Merge(loadRepository);

                // Only a stored version strictly newer than the flow is refused. Example: stored 4
                // with incoming 3 gives VersionError, while stored 3 with incoming 3 continues, so
                // the same version can be imported again.
                if (result.IsSuccess && loadRepository.Value != null && loadRepository.Value.Version > importRepository.Version)
                {
                    result.AddError(BusinessErrorKindsCore.VersionError, "Core.Common.Repositories.ImportRepository.VersionError", new object[0]);
                    Lanlavik.Diagnostics.Trace.WriteLine(string.Format("Version de référentiel plus récente (Flux : {0}, Base : {1})", importRepository.Version, loadRepository.Value.Version), Lanlavik.Diagnostics.TraceLevel.Error);
                }
                else if (result.IsSuccess && loadRepository.Value != null)
                {
                    // Only an existing repository whose stored version is equal to or older than
                    // the flow reaches this point. From here on, the stored content is loaded for
                    // comparison.
                    databaseRepository = loadRepository.Value;
                }
            }

            // Récupération du contenu
            if (result.IsSuccess && databaseRepository != null)
            {
                // The manager loads the stored content by the stored id and returns it as an
                // ImportRepository, the same shape as the incoming flow, so the two can be
                // compared side by side.
                BusinessResult<ImportRepository> content = resourceManager.LoadRepositoryContent(databaseRepository.Id);
                result.Merge(content);

                if (result.IsSuccess)
                {
                    repositoryFromDatabase = content.Value;
                }
            }

            // Recheche des différences
            if (result.IsSuccess)
            {
                Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Recherche des différences", Lanlavik.Diagnostics.TraceLevel.Warning);

                // Runs on both first import (null first argument) and re-import. It is called
                // before the flow's links are filtered below and before anything is saved.
                resourceManager.ComputeDifferences(repositoryFromDatabase, importRepository);

                // Comparing localized resources needs a stored copy, so this comparison is skipped
                // on first import.
                if (repositoryFromDatabase != null)
                {
                    // Différences dans les ressources traduites
                    ItemDifferences<ImportLocalizedResource> differences = DifferenceHelper.GetDifferences(repositoryFromDatabase.Resources, importRepository.Resources, new ImportLocalizedResourceComparer());

                    // Only UpdatedItems are passed on, and the call is skipped when that list is
                    // null or empty. Resources that the flow adds or drops are not handed to
                    // AddUpdatedLocalizedResources here. ImportLocalizedResourceComparer decides
                    // which stored and incoming resources are matched.
                    if (!differences.UpdatedItems.IsNullOrEmpty())
                    {
                        resourceManager.AddUpdatedLocalizedResources(importRepository, differences.UpdatedItems);
                    }
                }

                // On supprime les liens vers des référentiels désormais inexistants
                BusinessResult<List<ImportRepositoryLink>> repositoryLinks = resourceManager.RemoveUnknownRepositoryLinks(importRepository.Id, importRepository.Links);
                // Runs on every successful path, first import included, because the flow may
                // reference repositories that no longer exist.
                result.Merge(repositoryLinks);

                if (result.IsSuccess)
                {
                    // Replacing Links on the incoming object matters. SaveRepositoryLinks,
                    // UpdateUserConceptLinks and GetUpdateUserConceptLinks all read
                    // importRepository.Links afterwards, so they see only the filtered list. If
                    // filtering fails, the original list stays in place, but the save below is
                    // skipped anyway.
                    importRepository.Links = repositoryLinks.Value;
                }
            }

            if (result.IsSuccess)
            {
                // repositoryFromDatabase is the stored content loaded above, not the Repository
                // definition. It is null on first import and is passed through unchanged down to
                // UpdateStrongLinks.
                result.Merge(SaveRepository(repositoryFromDatabase, importRepository, resourceManager));
            }

            return result;
        }

        /// <summary>
        /// Writes the import in a fixed order: translated resources, editor, definition,
        /// kind-specific content, links between repositories, user concept links, then user
        /// concepts. Each step runs only while the result is still successful. All steps share one
        /// PODataAccessSession created on the same result.
        /// </summary>
        private static BusinessResult SaveRepository(ImportRepository databaseRepository, ImportRepository importRepository, IImportRepositoryResourceManager resourceManager)
        {
            BusinessResult result = new BusinessResult();

            // Enregistrement du référentiel
            Diagnostics.Trace.WriteLine("Import référentiel : Début enregistrement du référentiel", Lanlavik.Diagnostics.TraceLevel.Warning);
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Enregistrement des ressources traductibles
                if (result.IsSuccess && !importRepository.Resources.IsNullOrEmpty())
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Enregistrement des ressources traductibles", Lanlavik.Diagnostics.TraceLevel.Warning);
                    ReadOnlyCollection<ResourceParameter> resourcesParameter = new ReadOnlyCollection<ResourceParameter>(
                                                                                        importRepository.Resources
                                                                                            .Select(item => new ResourceParameter { CountryId = item.Country, LanguageId = item.Language, ResourceId = item.Id, ResourceValue = item.Text, Target = null })
                                                                                            .ToList());

                    result.Merge(ResourcesAccessor.AddOrUpdateResources(resourcesParameter));
                }

                // Enregistrement de l'éditeur
                if (result.IsSuccess)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Enregistrement de l'éditeur", Lanlavik.Diagnostics.TraceLevel.Warning);

                    result.Merge(RepositoryDal.SaveRepositoryEditor(importRepository.Editor));
                }

                // Enregistrement de la définition
                if (result.IsSuccess)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Enregistrement de la définition", Lanlavik.Diagnostics.TraceLevel.Warning);
                    // The generic definition goes through RepositoryDal here, while the
                    // kind-specific content is saved by the resource manager in the next step.
                    result.Merge(RepositoryDal.SaveRepository(importRepository));
                }

                // Enregistrement du contenu
                if (result.IsSuccess)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Enregistrement du contenu", Lanlavik.Diagnostics.TraceLevel.Warning);

                    result.Merge(resourceManager.SaveRepository(importRepository));
                }

                // Enregistrement des liens entre référentiels
                if (result.IsSuccess)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Enregistrement des liens entre référentiel", Lanlavik.Diagnostics.TraceLevel.Warning);

                    // Writes the links that were filtered in ImportRepositoryData, under the
                    // imported repository's id.
                    result.Merge(ImportRepositoryDal.SaveRepositoryLinks(importRepository.Id, importRepository.Links));
                }

                if (result.IsSuccess)
                {
                    // Mise à jour des liens avec les fermes, groupes et domaines
                    Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Mise à jour des liens entre les référentiels et les ressources propres", Lanlavik.Diagnostics.TraceLevel.Warning);

                    // Runs after the repository links are saved and before UpdateUserConcepts. As
                    // a result, the concept-link load inside UpdateUserConcepts comes after the
                    // deletions and additions made here.
                    result.Merge(UpdateUserConceptLinks(importRepository, resourceManager));
                }

                if (result.IsSuccess)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Mise à jour des ressources propres en lien", Lanlavik.Diagnostics.TraceLevel.Warning);

                    // Mise à jour des ressources propres en lien avec les référentiels
                    result.Merge(UpdateUserConcepts(databaseRepository, importRepository, resourceManager));
                }

                if (result.IsSuccess)
                {
                    // Complete is reached only when every step above succeeded. After any error
                    // the session is disposed without being completed.
                    session.Complete();
                }
            }

            Lanlavik.Diagnostics.Trace.WriteLine("Import référentiel : Fin enregistrement du référentiel", Lanlavik.Diagnostics.TraceLevel.Warning);

            return result;
        }

        /// <summary>
        /// Recomputes which user concepts are linked to which repositories after an import. It
        /// gathers every repository touched by the flow's links and loads the stored concept links
        /// on them, the user concepts behind those links, and the domain, farm group and farm
        /// authorizations. It passes these to GetUserConceptAuthorizations and
        /// GetUpdateUserConceptLinks, then applies deletions before additions. When no concept link
        /// is stored on those repositories, nothing beyond the first query is loaded and nothing is
        /// written.
        /// </summary>
        private static BusinessResult UpdateUserConceptLinks(ImportRepository importRepository, IImportRepositoryResourceManager resourceManager)
        {
            BusinessResult result = new BusinessResult();

            // Récupération des liens avec les ressources propres déjà enregistrés pour ces référentiels
            // Recherche des ressources propres déjà liée sur les référentiels sur lesquels on applique les mises à jour
            HashSet<Guid> repositoryIds = new HashSet<Guid>();
            // Both ends of every flow link are collected, so the set covers the imported
            // repository and each repository it is linked to. Example: links A–B and A–C give {A,
            // B, C}.
            foreach (var repositoryLink in importRepository.Links)
            {
                if (!repositoryIds.Contains(repositoryLink.RepositoryId1))
                {
                    repositoryIds.Add(repositoryLink.RepositoryId1);
                }
                if (!repositoryIds.Contains(repositoryLink.RepositoryId2))
                {
                    repositoryIds.Add(repositoryLink.RepositoryId2);
                }
            }

            // Stays null unless every load succeeds and at least one stored concept link exists.
            // The null checks on the deletion and addition steps below rely on this.
            ImportUpdateUserLinks updateUserLink = null;
            Dictionary<int, List<Guid>> domainAuthorizedRepositories = null;
            Dictionary<Guid, List<Guid>> farmGroupAuthorizedRepositories = null;
            Dictionary<Guid, List<Guid>> farmAuthorizedRepositories = null;
            List<ImportRepositoryConceptLink> repositoryConceptLinksInDatabase = new List<ImportRepositoryConceptLink>();
            List<ImportUserConcept> userConcepts = new List<ImportUserConcept>();

            BusinessResult<List<ImportRepositoryConceptLink>> loadResult = ImportRepositoryDal.LoadRepositoryConceptLinks(repositoryIds);
            result.Merge(loadResult);

            if (result.IsSuccess)
            {
                repositoryConceptLinksInDatabase = loadResult.Value;
            }

            if (result.IsSuccess && !repositoryConceptLinksInDatabase.IsNullOrEmpty())
            {
                // Chargement des concepts propres
                HashSet<ConceptKey> keys = new HashSet<ConceptKey>();
                // Reduces the links to distinct (domain, concept) pairs, because links of one user
                // concept on several repositories all name the same concept. The set decides
                // duplicates through ConceptKey's equality.
                foreach (var linkResult in loadResult.Value)
                {
                    ConceptKey conceptKey = new ConceptKey()
                    {
                        DomainId = linkResult.DomainId,
                        ConceptId = linkResult.ConceptId
                    };

                    if (!keys.Contains(conceptKey))
                    {
                        keys.Add(conceptKey);
                    }
                }

                BusinessResult<List<ImportUserConcept>> userConceptsResult = resourceManager.LoadUserConcepts(keys);
                result.Merge(userConceptsResult);

                if (result.IsSuccess && userConceptsResult.Value != null)
                {
                    // When the Value is null, the empty list stays in place, so the later loops
                    // run zero times.
                    userConcepts = userConceptsResult.Value;
                }

                // Récupération des autorisations de ces concepts propres
                if (result.IsSuccess)
                {
                    // All three authorization maps are loaded for the same repository set. Going
                    // by how GetUserConceptAuthorizations reads them, they are keyed by domain id,
                    // farm group id and farm id, and each value is a list of repository ids.
                    BusinessResult<Dictionary<int, List<Guid>>> domainAuthorizedResult = ImportRepositoryDal.LoadDomainAuthorizedRepositories(repositoryIds);
                    result.Merge(domainAuthorizedResult);

                    if (result.IsSuccess)
                    {
                        domainAuthorizedRepositories = domainAuthorizedResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<Dictionary<Guid, List<Guid>>> farmGroupAuthorizedResult = ImportRepositoryDal.LoadFarmGroupAuthorizedRepositories(repositoryIds);
                    result.Merge(farmGroupAuthorizedResult);

                    if (result.IsSuccess)
                    {
                        farmGroupAuthorizedRepositories = farmGroupAuthorizedResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<Dictionary<Guid, List<Guid>>> farmAuthorizedResult = ImportRepositoryDal.LoadFarmAuthorizedRepositories(repositoryIds);
                    result.Merge(farmAuthorizedResult);

                    if (result.IsSuccess)
                    {
                        farmAuthorizedRepositories = farmAuthorizedResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    Dictionary<Guid, List<Guid>> userConceptAuthorizations = GetUserConceptAuthorizations(userConcepts, domainAuthorizedRepositories, farmGroupAuthorizedRepositories, farmAuthorizedRepositories);
                    // repositoryConceptLinksInDatabase is handed over as a list reference.
                    // GetUpdateUserConceptLinks removes entries from it and adds entries to it
                    // while it works.
                    updateUserLink = GetUpdateUserConceptLinks(importRepository, repositoryConceptLinksInDatabase, userConceptAuthorizations, userConcepts);
                }
            }

            if (result.IsSuccess && updateUserLink != null && !updateUserLink.ToDeleteLinks.IsNullOrEmpty())
            {
                // Deletions run before additions, and both run inside the session opened by
                // SaveRepository.
                result.Merge(ImportRepositoryDal.DeleteRepositoryConceptLinks(updateUserLink.ToDeleteLinks));
            }

            if (result.IsSuccess && updateUserLink != null && !updateUserLink.ToAddLinks.IsNullOrEmpty())
            {
                result.Merge(ImportRepositoryDal.AddRepositoryConceptLinks(updateUserLink.ToAddLinks));
            }

            return result;
        }

        /// <summary>
        /// Détermine la liste des référentiels sur lesquels on peut effectuer un lien avec un concept propre.
        /// </summary>
        internal static Dictionary<Guid, List<Guid>> GetUserConceptAuthorizations(List<ImportUserConcept> userConcepts, Dictionary<int, List<Guid>> domainAuthorizations, Dictionary<Guid, List<Guid>> farmGroupAuthorizations, Dictionary<Guid, List<Guid>> farmAuthorizations)
        {
            // The dictionary is keyed by ConceptId alone, so a second user concept with the same
            // ConceptId makes Add throw. Every concept gets an entry, possibly an empty list, and
            // GetUpdateUserConceptLinks indexes that entry without checking for it.
            Dictionary<Guid, List<Guid>> userConceptAuthorizations = new Dictionary<Guid, List<Guid>>();

            foreach (ImportUserConcept userConcept in userConcepts)
            {
                userConceptAuthorizations.Add(userConcept.ConceptId, new List<Guid>());

                // A concept in a Common farm group takes the whole domain list, but only when the
                // domain authorizes more than one repository. With a single repository the list
                // stays empty, and the Count > 1 test in GetUpdateUserConceptLinks then leaves
                // that concept alone.
                if (userConcept.FarmGroupKind == FarmGroupType.Common)
                {
                    if (domainAuthorizations.ContainsKey(userConcept.DomainId) && domainAuthorizations[userConcept.DomainId].Count > 1)
                    {
                        userConceptAuthorizations[userConcept.ConceptId].AddRange(domainAuthorizations[userConcept.DomainId]);
                    }
                }
                else
                {
                    if (farmGroupAuthorizations.ContainsKey(userConcept.FarmGroupId))
                    {
                        // The farm list is merged into the farm group list, skipping catalogues
                        // already present, so a catalogue authorized at both levels counts once
                        // in the Count > 1 test in GetUpdateUserConceptLinks.
                        userConceptAuthorizations[userConcept.ConceptId].AddRange(farmGroupAuthorizations[userConcept.FarmGroupId]);
                    }

                    if (farmAuthorizations.ContainsKey(userConcept.FarmId))
                    {
                        // Example: farm group list [A, B] and farm list [B, C] leave the concept
                        // with [A, B, C]. ToList builds the filtered farm entries against the list
                        // as it stands before any of them is appended.
                        userConceptAuthorizations[userConcept.ConceptId].AddRange(farmAuthorizations[userConcept.FarmId].Where(id => !userConceptAuthorizations[userConcept.ConceptId].Contains(id)).ToList());
                    }
                }
            }

            return userConceptAuthorizations;
        }

        /// <summary>
        /// Détermine les liens entre une ressource propre et un référentiel à ajouter ou supprimer.
        /// </summary>
        /// <param name="importRepository">Référentiel en cours d'importation.</param>
        /// <param name="userConceptLinks">Liste des liens entre ressources propre et référentiel en base de données.</param>
        /// <param name="userConceptAuthorizations">Liste des référentiels sur lesquels une ressource propre peut s'appliquer.</param>
        /// <param name="userConcepts">Ressources propres en lien avec des référentiels.</param>
        internal static ImportUpdateUserLinks GetUpdateUserConceptLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> userConceptLinks, Dictionary<Guid, List<Guid>> userConceptAuthorizations, List<ImportUserConcept> userConcepts)
        {
            // Returns the links to delete and the links to add, without writing anything. It also
            // edits userConceptLinks in place: it removes the links it deletes and, when a locked
            // link is present, adds the links it creates.
            ImportUpdateUserLinks result = new ImportUpdateUserLinks();

            // Uses the same repository set as UpdateUserConceptLinks. Stored links on repositories
            // outside this set are ignored below.
            HashSet<Guid> repositoryIds = new HashSet<Guid>();
            foreach (var repositoryLink in importRepository.Links)
            {
                if (!repositoryIds.Contains(repositoryLink.RepositoryId1))
                {
                    repositoryIds.Add(repositoryLink.RepositoryId1);
                }
                if (!repositoryIds.Contains(repositoryLink.RepositoryId2))
                {
                    repositoryIds.Add(repositoryLink.RepositoryId2);
                }
            }

            // Recherche des modifications à effectuer sur les ressources propres
            if (!userConceptLinks.IsNullOrEmpty())
            {
                // Parcours de chaque ressource propre en lien avec des référentiels dans la base
                foreach (ImportUserConcept userConcept in userConcepts)
                {
                    // A concept authorized on fewer than two repositories is skipped entirely,
                    // existing links included. For the others, remainedLinks holds this concept's
                    // stored links that sit on a repository in the set above. An empty
                    // userConceptLinks skips the whole loop and returns an empty result.
                    if (userConceptAuthorizations[userConcept.ConceptId].Count > 1)
                    {
                        List<ImportRepositoryConceptLink> remainedLinks = userConceptLinks
                                                                                    .Where(item => item.DomainId == userConcept.DomainId &&
                                                                                                    item.ConceptId.IsEqual(userConcept.ConceptId) &&
                                                                                                    repositoryIds.Contains(item.RepositoryId))
                                                                                    .ToList();

                        // Recherche si la ressource propre est reliée à un référentiels à lien fort
                        ImportRepositoryConceptLink strongLink = remainedLinks.FirstOrDefault(item => item.IsLocked);
                        // The first locked link found becomes the anchor, even if several exist.
                        // Every other authorized repository is then checked against it: a link
                        // that no longer agrees with the flow is removed, and a missing link is
                        // created when the flow maps the anchor's concept to exactly one concept
                        // on that repository.
                        if (strongLink != null)
                        {
                            // Vérification sur les autres référentiels. Si le contenu d'un référentiel n'est plus en lien avec ce référentiel
                            // ou un que lien d'un autre référentiel n'est plus valable, alors on le supprime
                            foreach (Guid repositoryConceptId in userConceptAuthorizations[userConcept.ConceptId])
                            {
                                if (!strongLink.RepositoryId.IsEqual(repositoryConceptId))
                                {
                                    ImportRepositoryConceptLink currentRepositoryLink = remainedLinks.FirstOrDefault(item => item.RepositoryId.IsEqual(repositoryConceptId));

                                    // On contrôle que le lien précédent est toujours correct (pour éviter les liens parasites lors de changements de référentiel)
                                    if (currentRepositoryLink != null)
                                    {
                                        // Uniquement pour les référentiels modifiés liés à un exploitation ou un groupe
                                        if (strongLink.RepositoryId.IsEqual(importRepository.Id) || currentRepositoryLink.RepositoryId.IsEqual(importRepository.Id))
                                        {
                                            // Checked only when the anchor or the link under test
                                            // sits on the imported repository. Links between two
                                            // other repositories are kept without checking.
                                            if (!IsLinkValidWithStrongLink(importRepository.Links, strongLink, currentRepositoryLink))
                                            {
                                                // On supprime le lien
                                                userConceptLinks.Remove(currentRepositoryLink);
                                                remainedLinks.Remove(currentRepositoryLink);
                                                // The link is dropped from both lists. The check
                                                // just below then sees the repository as unlinked
                                                // and may create a replacement link there straight
                                                // away.
                                                result.ToDeleteLinks.Add(currentRepositoryLink);
                                            }
                                        }
                                    }

                                    // Looks for flow links joining the anchor's (repository,
                                    // concept) to this repository, in either direction. Example:
                                    // anchor R1/c1 and a single flow link (R1, c1)–(R2, c7) give a
                                    // new unlocked link on R2 with concept c7. Two flow links from
                                    // c1 into R2 are ambiguous, and nothing is created.
                                    if (!remainedLinks.Any(item => item.RepositoryId.IsEqual(repositoryConceptId)))
                                    {
                                        // Contrôle s'il est possible de créer un lien automatiquement
                                        List<ImportRepositoryLink> repositoryLinks = importRepository.Links
                                                                                            .Where(item => (item.RepositoryId1.IsEqual(strongLink.RepositoryId) &&
                                                                                                            item.RepositoryConceptId1.IsEqual(strongLink.RepositoryConceptId) &&
                                                                                                            item.RepositoryId2.IsEqual(repositoryConceptId))
                                                                                                            ||
                                                                                                            (item.RepositoryId2.IsEqual(strongLink.RepositoryId) &&
                                                                                                            item.RepositoryConceptId2.IsEqual(strongLink.RepositoryConceptId) &&
                                                                                                            item.RepositoryId1.IsEqual(repositoryConceptId)))
                                                                                            .ToList();
                                        if (repositoryLinks.Count == 1)
                                        {
                                            // Takes the concept from whichever end of the flow
                                            // link lies on the target repository.
                                            Guid repositoryConceptId1 = repositoryLinks[0].RepositoryId1.IsEqual(repositoryConceptId) ? repositoryLinks[0].RepositoryConceptId1 : repositoryLinks[0].RepositoryConceptId2;
                                            ImportRepositoryConceptLink newLink = new ImportRepositoryConceptLink()
                                            {
                                                RepositoryId = repositoryConceptId,
                                                RepositoryConceptId = repositoryConceptId1,
                                                DomainId = userConcept.DomainId,
                                                ConceptId = userConcept.ConceptId,
                                                IsLocked = false
                                            };
                                            
                                            // Added to userConceptLinks and ToAddLinks, but not to
                                            // remainedLinks.
                                            userConceptLinks.Add(newLink);
                                            result.ToAddLinks.Add(newLink);
                                        }
                                    }
                                }
                            }
                        }
                        // Recherche si la ressource propre est reliée un référentiel modifié
                        else
                        {
                            // Without a locked link, the concept's stored link on the imported
                            // repository, if there is one, becomes the starting point for new
                            // links.
                            ImportRepositoryConceptLink userLink = remainedLinks.FirstOrDefault(item => item.RepositoryId.IsEqual(importRepository.Id));

                            // Création automatique des liens si une ressource propre liée à un référentiel modifié n'est pas liée
                            // sur un autre référentiel
                            if (userLink != null)
                            {
                                List<ImportRepositoryLink> repositoryLinks = importRepository.Links
                                                                                            .Where(item => (item.RepositoryId1.IsEqual(userLink.RepositoryId) &&
                                                                                                            item.RepositoryConceptId1.IsEqual(userLink.RepositoryConceptId)) ||
                                                                                                            (item.RepositoryId2.IsEqual(userLink.RepositoryId) &&
                                                                                                            item.RepositoryConceptId2.IsEqual(userLink.RepositoryConceptId)))
                                                                                            .ToList();
                                if (!repositoryLinks.IsNullOrEmpty())
                                {
                                    // Recherche des référentiels vers lesquels peuvent être liés le concept propre sur référentiel à lien fort
                                    Dictionary<Guid, List<ImportRepositoryLink>> strongLinkRepositories = new Dictionary<Guid, List<ImportRepositoryLink>>();
                                    // Groups the flow links leaving that (repository, concept) by
                                    // the repository at their far end, judged against the imported
                                    // repository id. Example: links (I, c1)–(R2, x) and (I,
                                    // c1)–(R2, y) put two entries under R2, which blocks any link
                                    // there.
                                    foreach (ImportRepositoryLink repositoryLink in repositoryLinks)
                                    {
                                        Guid repositoryId = repositoryLink.RepositoryId1.IsEqual(importRepository.Id) ? repositoryLink.RepositoryId2 : repositoryLink.RepositoryId1;
                                        if (!strongLinkRepositories.ContainsKey(repositoryId))
                                        {
                                            strongLinkRepositories.Add(repositoryId, new List<ImportRepositoryLink>());
                                        }

                                        strongLinkRepositories[repositoryId].Add(repositoryLink);
                                    }

                                    // An authorized repository with no remaining link gets a new
                                    // unlocked link only when exactly one flow link reaches it.
                                    // The imported repository itself is skipped, because userLink
                                    // is already in remainedLinks.
                                    foreach (Guid repositoryId in userConceptAuthorizations[userConcept.ConceptId])
                                    {
                                        if (!remainedLinks.Any(item => item.RepositoryId.IsEqual(repositoryId)))
                                        {
                                            // On ne peut créer un lien que si le contenu du référentiel possède un lien unique avec le référentiel modifié
                                            // ou le concept propre
                                            if (strongLinkRepositories.ContainsKey(repositoryId) && strongLinkRepositories[repositoryId].Count == 1)
                                            {
                                                ImportRepositoryLink repositoryLink = strongLinkRepositories[repositoryId][0];
                                                // The concept comes from whichever end of the single
                                                // flow link lies on the target repository.
                                                Guid repositoryConceptId = repositoryLink.RepositoryId1.IsEqual(repositoryId) ? repositoryLink.RepositoryConceptId1 : repositoryLink.RepositoryConceptId2;
                                                // Unlike the locked case, this new link goes only
                                                // into ToAddLinks; userConceptLinks is left
                                                // unchanged.
                                                result.ToAddLinks.Add(new ImportRepositoryConceptLink()
                                                {
                                                    DomainId = userConcept.DomainId,
                                                    ConceptId = userConcept.ConceptId,
                                                    IsLocked = false,
                                                    RepositoryId = repositoryId,
                                                    RepositoryConceptId = repositoryConceptId
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                            // Création automatique des liens faîbles sur les référentiels pour lesquels le concept propre n'est plus lié à un autre référentiel
                            else
                            {
                                // The concept has no link on the imported repository. The first
                                // remaining link whose (repository, concept) appears in exactly
                                // one flow link proposes an unlocked link on the imported
                                // repository. Its concept is taken from end 1 of that flow link
                                // when end 1 is the imported repository, and from end 2 otherwise.
                                ImportRepositoryConceptLink weakLink = null;
                                foreach (ImportRepositoryConceptLink currentUserLink in remainedLinks)
                                {
                                    List<ImportRepositoryLink> repositoryLinks = importRepository.Links
                                                                                                .Where(item => (item.RepositoryId1.IsEqual(currentUserLink.RepositoryId) &&
                                                                                                                item.RepositoryConceptId1.IsEqual(currentUserLink.RepositoryConceptId)) ||
                                                                                                                (item.RepositoryId2.IsEqual(currentUserLink.RepositoryId) &&
                                                                                                                item.RepositoryConceptId2.IsEqual(currentUserLink.RepositoryConceptId)))
                                                                                                .ToList();
                                    if (repositoryLinks.Count == 1)
                                    {
                                        var repositoryConceptId1 = repositoryLinks[0].RepositoryId1.IsEqual(importRepository.Id) ? repositoryLinks[0].RepositoryConceptId1 : repositoryLinks[0].RepositoryConceptId2;
                                        weakLink = new ImportRepositoryConceptLink()
                                        {
                                            DomainId = userConcept.DomainId,
                                            ConceptId = userConcept.ConceptId,
                                            IsLocked = false,
                                            RepositoryId = importRepository.Id,
                                            RepositoryConceptId = repositoryConceptId1
                                        };

                                        // The first usable proposal wins, and later remaining
                                        // links are not tried as sources.
                                        break;
                                    }
                                }

                                // The proposal is then tested against every other authorized
                                // repository that still holds a remaining link, and a single
                                // failure discards it. Authorized repositories without a remaining
                                // link are not checked.
                                if (weakLink != null)
                                {
                                    // Contrôle que pour chaque référentiel autorisé, il soit possible de créer un lien faible
                                    // sur celui en cours de traitement
                                    foreach (Guid repositoryId in userConceptAuthorizations[userConcept.ConceptId])
                                    {
                                        if (!repositoryId.IsEqual(weakLink.RepositoryId))
                                        {
                                            ImportRepositoryConceptLink remainedLink = remainedLinks.FirstOrDefault(item => item.RepositoryId.IsEqual(repositoryId));
                                            if (remainedLink != null)
                                            {
                                                // Both argument orders are needed, because each call
                                                // only looks at flow links leaving its second
                                                // argument's (repository, concept). Example:
                                                // proposal I/c1 and remaining link R2/x. A flow link
                                                // (I, c1)–(R2, y) fails the first call. A flow link
                                                // (R2, x)–(I, c2) fails the second call.
                                                if (!IsLinkValidWithWeakLink(importRepository.Links, weakLink, remainedLink) ||
                                                    !IsLinkValidWithWeakLink(importRepository.Links, remainedLink, weakLink))
                                                {
                                                    weakLink = null;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (weakLink != null)
                                {
                                    result.ToAddLinks.Add(weakLink);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Détermine si un lien proposé est cohérent avec un lien fort déjà existant.
        /// </summary>
        internal static bool IsLinkValidWithStrongLink(List<ImportRepositoryLink> repositoryLinks, ImportRepositoryConceptLink strongLink, ImportRepositoryConceptLink linkToValidate)
        {
            // Example with anchor R1/c1 and link under test R2/c2. A flow link (R1, c1)–(R2, c2)
            // makes it valid, while (R1, c1)–(R2, c3) makes it invalid. With no flow link from c1
            // into R2, a flow link (R2, c2)–(R1, c5) makes it invalid. With no relevant flow links
            // at all, it stays valid.
            bool result = true;

            List<ImportRepositoryLink> existingLinks = repositoryLinks
                                                            .Where(item => (item.RepositoryId1.IsEqual(strongLink.RepositoryId) &&
                                                                            item.RepositoryConceptId1.IsEqual(strongLink.RepositoryConceptId) &&
                                                                            item.RepositoryId2.IsEqual(linkToValidate.RepositoryId))
                                                                            ||
                                                                            (item.RepositoryId2.IsEqual(strongLink.RepositoryId) &&
                                                                            item.RepositoryConceptId2.IsEqual(strongLink.RepositoryConceptId) &&
                                                                            item.RepositoryId1.IsEqual(linkToValidate.RepositoryId)))
                                                            .ToList();
            if (!existingLinks.IsNullOrEmpty())
            {
                // && binds tighter than ||, so this reads as (end 1 matches repository and
                // concept) or (end 2 matches repository and concept).
                result = existingLinks.Any(item => item.RepositoryId1.IsEqual(linkToValidate.RepositoryId) &&
                                                    item.RepositoryConceptId1.IsEqual(linkToValidate.RepositoryConceptId) ||
                                                    item.RepositoryId2.IsEqual(linkToValidate.RepositoryId) &&
                                                    item.RepositoryConceptId2.IsEqual(linkToValidate.RepositoryConceptId));
            }
            else
            {
                // Reached when the flow does not map the anchor's concept into the tested
                // repository. The link then fails only if the flow maps the tested concept into
                // the anchor's repository. Such a mapping would have to target a concept other
                // than the anchor's, because a mapping to the anchor's concept would have been
                // caught by the first query.
                result = !repositoryLinks.Any(item => (item.RepositoryId1.IsEqual(linkToValidate.RepositoryId) &&
                                                        item.RepositoryConceptId1.IsEqual(linkToValidate.RepositoryConceptId) &&
                                                        item.RepositoryId2.IsEqual(strongLink.RepositoryId))
                                                        ||
                                                        (item.RepositoryId2.IsEqual(linkToValidate.RepositoryId) && 
                                                        item.RepositoryConceptId2.IsEqual(linkToValidate.RepositoryConceptId) &&
                                                        item.RepositoryId1.IsEqual(strongLink.RepositoryId)));
            }

            return result;
        }

        /// <summary>
        /// Détermine si un lien proposé est cohérent avec un lien faible déjà existant.
        /// </summary>
        internal static bool IsLinkValidWithWeakLink(List<ImportRepositoryLink> repositoryLinks, ImportRepositoryConceptLink weakLink, ImportRepositoryConceptLink linkToValidate)
        {
            // Same first test as IsLinkValidWithStrongLink. When the flow has no link from the
            // weak link's concept into the tested repository, however, the result stays true. The
            // reverse direction is covered by the caller, which also calls this method with the
            // arguments swapped.
            bool result = true;

            List <ImportRepositoryLink> existingLinks = repositoryLinks
                                                            .Where(item => (item.RepositoryId1.IsEqual(weakLink.RepositoryId) &&
                                                                            item.RepositoryConceptId1.IsEqual(weakLink.RepositoryConceptId) &&
                                                                            item.RepositoryId2.IsEqual(linkToValidate.RepositoryId))
                                                                            ||
                                                                            (item.RepositoryId2.IsEqual(weakLink.RepositoryId) &&
                                                                            item.RepositoryConceptId2.IsEqual(weakLink.RepositoryConceptId) &&
                                                                            item.RepositoryId1.IsEqual(linkToValidate.RepositoryId)))
                                                            .ToList();
            if (!existingLinks.IsNullOrEmpty() && !existingLinks.Any(item => item.RepositoryId1.IsEqual(linkToValidate.RepositoryId) &&
                                                                              item.RepositoryConceptId1.IsEqual(linkToValidate.RepositoryConceptId) ||
                                                                              item.RepositoryId2.IsEqual(linkToValidate.RepositoryId) &&
                                                                              item.RepositoryConceptId2.IsEqual(linkToValidate.RepositoryConceptId)))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Loads only the concept links stored on the imported repository and keeps those whose
        /// repository concept the manager reports as updated. It splits them by IsLocked into
        /// strong and weak lists and hands each list to the manager. It opens its own
        /// PODataAccessSession while the one from SaveRepository is still open.
        /// </summary>
        private static BusinessResult UpdateUserConcepts(ImportRepository databaseRepository, ImportRepository importRepository, IImportRepositoryResourceManager resourceManager)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Chargement des liens entre les référentiels et les ressources propres
                List<ImportRepositoryConceptLink> strongLinks = new List<ImportRepositoryConceptLink>();
                List<ImportRepositoryConceptLink> weakLinks = new List<ImportRepositoryConceptLink>();
                List<ConceptKey> conceptWithWeakLinks = new List<ConceptKey>();

                // Read after UpdateUserConceptLinks has applied its deletions and additions.
                BusinessResult<List<ImportRepositoryConceptLink>> loadLinksResult = ImportRepositoryDal.LoadRepositoryConceptLinks(new List<Guid> { importRepository.Id });
                result.Merge(loadLinksResult);

                if (result.IsSuccess)
                {
                    foreach (var link in loadLinksResult.Value)
                    {
                        // On détermine si la ressource propre est en rapport avec le référentiel mi à jour
                        if (resourceManager.IsUpdated(link.RepositoryConceptId))
                        {
                            if (link.IsLocked)
                            {
                                strongLinks.Add(link);
                            }
                            else
                            {
                                weakLinks.Add(link);
                                // One key is added per weak link, so a concept with several weak
                                // links appears several times in the key list.
                                conceptWithWeakLinks.Add(new ConceptKey()
                                {
                                    DomainId = link.DomainId,
                                    ConceptId = link.ConceptId
                                });
                            }
                        }
                    }
                }

                if (result.IsSuccess && !weakLinks.IsNullOrEmpty())
                {
                    // Suppression des liens faibles qui disposent chacun d'un lien fort
                    BusinessResult<List<ConceptKey>> loadStrongLinksResult = ImportRepositoryDal.LoadConceptWithStrongLinks(conceptWithWeakLinks);
                    result.Merge(loadStrongLinksResult);

                    if (result.IsSuccess)
                    {
                        // Each returned key names a concept that has a locked link. All of that
                        // concept's weak links are removed, so UpdateWeakLinks receives none of
                        // them.
                        foreach (ConceptKey conceptKey in loadStrongLinksResult.Value)
                        {
                            weakLinks.RemoveAll(item => item.DomainId == conceptKey.DomainId && item.ConceptId.IsEqual(conceptKey.ConceptId));
                        }
                    }
                }

                // Mise à jour des de la date de dernière modification des ressources propres en lien fort
                if (result.IsSuccess)
                {
                    // databaseRepository is the content stored before this import, and it is null
                    // on first import.
                    result.Merge(resourceManager.UpdateStrongLinks(databaseRepository, importRepository, strongLinks));
                }

                // Traitement des ressources propres sur les liens faibles
                if (result.IsSuccess)
                {
                    result.Merge(resourceManager.UpdateWeakLinks(importRepository, weakLinks));
                }

                session.Complete();
            }
            
            return result;
        }

        /// <summary>
        /// Maps each listed RepositoryKind to its own manager class. Any kind not named in the
        /// switch leaves the result null.
        /// </summary>
        private static IImportRepositoryResourceManager CreateImportRepositoryResourceManager(RepositoryKind kind)
        {
            IImportRepositoryResourceManager resourceManager = null;

            switch (kind)
            {
                case RepositoryKind.Breed:
                    resourceManager = new ImportRepositoryBreedManager();
                    break;
                case RepositoryKind.CoveringType:
                    resourceManager = new ImportRepositoryCoveringTypeManager();
                    break;
                case RepositoryKind.CullingCause:
                    resourceManager = new ImportRepositoryCullingCauseManager();
                    break;
                case RepositoryKind.Remark:
                    resourceManager = new ImportRepositoryRemarkManager();
                    break;
                case RepositoryKind.PigletsMortality:
                    resourceManager = new ImportRepositoryPigletMortalityManager();
                    break;
                case RepositoryKind.VeterinaryProduct:
                    resourceManager = new ImportRepositoryVeterinaryProductManager();
                    break;
                case RepositoryKind.HealthReason:
                    resourceManager = new ImportRepositoryHealthReasonManager();
                    break;
            }

            return resourceManager;
        }
    }
}
