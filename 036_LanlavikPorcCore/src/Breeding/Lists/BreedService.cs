#region Usings

using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Lists;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Classe de service de la famille des races.
    /// </summary>
    public class BreedService : ServiceBase, IBreedService
    {
        #region Public Methods

        #region Breeds CRUD

        /// <summary>
        /// Retourne un composant de collection de races d'une exploitation.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="breedPart">Composant d'objet race souhaité.</param>
        /// <returns>Un composant de collection de races.</returns>
        public BusinessResult<List<Breed>> LoadBreeds(Guid farmId, BreedPart breedPart)
        {
            return BreedDal.LoadBreeds(ServiceContext.Current.DomainId, farmId, breedPart);
        }

        /// <summary>
        /// Retourne une race de plateforme.
        /// </summary>
        /// <param name="id">Identifiant de la race.</param>
        /// <returns>La race.</returns>
        public BusinessResult<Breed> LoadBreed(Guid id)
        {
            BusinessResult<Breed> result = new BusinessResult<Breed>();
            // The single id is loaded through the list overload with base data and repository
            // links.
            BusinessResult<List<Breed>> breedsResult = BreedDal.LoadBreeds(ServiceContext.Current.DomainId, new List<Guid>() {id}, BreedPart.BasePart | BreedPart.RepositoryConceptLinks);
            result.Merge(breedsResult);

            // An empty list from a successful load means the id is unknown in the current domain,
            // which is reported as an error instead of an index failure below.
            if (result.IsSuccess && breedsResult.Value.Count == 0)
            {
                result.AddError(BusinessErrorKindsCore.BreedIdNotFound, "//Core.Breeding.Errors.BreedIdNotFound");
            }

            if (result.IsSuccess)
            {
                result.Value = breedsResult.Value[0];
            }

            return result;
        }

        /// <summary>
        /// Permet d'ajouter une race.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="breed">La race à ajouter.</param>
        /// <returns>Le résultat métier de l'opération.</returns>
        public BusinessResult AddBreed(Guid farmId, Breed breed)
        {
            return BreedDal.AddBreed(ServiceContext.Current.DomainId, farmId, breed);
        }

        /// <summary>
        /// Adds all breeds inside one data access session; the session is completed only when every
        /// add succeeded, so one failure stops the loop and nothing is committed.
        /// </summary>
        public BusinessResult AddBreeds(Guid farmId, List<Breed> breeds)
        {
            BusinessResult result = new BusinessResult();
            // A null or empty list returns a success without opening a session.
            if (breeds != null && breeds.Count > 0)
            {
                using (PODataAccessSession dataSession = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        foreach (Breed breed in breeds)
                        {
                            // result is replaced on each add rather than merged, so it holds the
                            // outcome of the last add that ran.
                            result = BreedDal.AddBreed(ServiceContext.Current.DomainId, farmId, breed);
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Imports repository breeds into a farm, creating each breed or updating the farm breed
        /// with the same code and name, then returns the repository key to farm breed ids map
        /// reloaded from storage.
        /// </summary>
        public BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> AddRepositoryBreeds(Guid farmId, List<RepositoryConceptEntityKey> repositoryBreedIds)
        {
            BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> result = new BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>>();
            // on charge les races de l'exploitation
            BusinessResult<List<Breed>> breedsResult = LoadBreeds(farmId, BreedPart.None);
            result.Merge(breedsResult);
            Breed identityBreed = null;

            // With a null or empty key list nothing is loaded or written, and the result value
            // stays null.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(repositoryBreedIds))
            {
                // All keys are assumed to belong to the repository of the first key; repository
                // breeds are loaded only from that repository.
                BusinessResult<List<RepositoryBreed>> repositoryBreedsResult = LoadRepositoryBreeds(repositoryBreedIds[0].RepositoryId);
                result.Merge(repositoryBreedsResult);

                RepositoryBreed repositoryBreed = null;
                Breed breed = null;

                foreach (RepositoryConceptEntityKey key in repositoryBreedIds)
                {
                    if (!repositoryBreedsResult.IsSuccess)
                    {
                        break;
                    }
                    repositoryBreed = repositoryBreedsResult.Value.FirstOrDefault(item => item.Key.Equals(key));
                    if (repositoryBreed == null)
                    {
                        result.AddError(BusinessErrorKindsCore.BreedIdNotFound, "//Core.Breeding.Errors.BreedIdNotFound");
                    }
                    else
                    {
                        breed = new Breed()
                        {
                            Id = Guid.NewGuid(),
                            Code = repositoryBreed.Code,
                            Name = repositoryBreed.Name,
                            EndOfUse = repositoryBreed.EndOfUse,
                            Visible = true,
                            RepositoryConceptLinks = new RepositoryConceptLinks()
                        };

                        // on vérifie s'il existe déjà une race identique
                        if (!EnumerableHelper.IsNullOrEmpty(breedsResult.Value))
                        {
                         // A match needs both code and name equal; a farm breed with the same code
                         // but another name is not reused and a new breed is added.
                         identityBreed = breedsResult.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Code, breed.Code)
                             && POStringHelper.AreEqual(item.Name, breed.Name));
                         // Reusing the existing id makes the later step an update of that farm
                         // breed instead of a duplicate insert.
                         breed.Id = identityBreed != null ? identityBreed.Id : breed.Id;
                        }

                        // association à tous les niveaux du référentiel de type DEFAULT Create is false
                        BusinessResult<List<Repository>> repositoriesResult = RepositoryDal.LoadRepositories(ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                        result.Merge(repositoriesResult);
                        if (repositoriesResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(repositoriesResult.Value))
                        {
                            // One unlocked link without a key is created for each DEFAULT
                            // repository, so the breed is attached to every level even where no
                            // repository breed is known.
                            List<Repository> defaultRepositories = repositoriesResult.Value.Where(item => item.Kind == RepositoryKind.DEFAULT).ToList();
                            foreach (Repository repository in defaultRepositories)
                            {
                                breed.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink()
                                {
                                    Key = null,
                                    RepositoryId = repository.Id,
                                    IsLocked = false
                                });
                            }

                            // Only the link for the repository of the imported key is locked and
                            // given that key; if no DEFAULT repository has that id, no link is
                            // locked.
                            RepositoryConceptLink link = breed.RepositoryConceptLinks.Links.Where(link2 => GuidHelper.IsEqual(link2.RepositoryId, key.RepositoryId)).FirstOrDefault();
                            if(link!=null)
                            {
                                link.IsLocked = true;
                                link.Key = key;
                            }                

                            List<RepositoryConceptEntityKey> linked = new List<RepositoryConceptEntityKey>();
                            linked.Add(key);
                            UpdateLinkedRepositories(breed, repositoryBreed, linked, key.RepositoryId);
                        }                 

                        // identityBreed is declared outside the loop but reassigned only when the
                        // farm has breeds; with an empty farm it stays null and every breed is
                        // added.
                        if (identityBreed == null)
                        {
                            result.Merge(BreedDal.AddBreed(ServiceContext.Current.DomainId, farmId, breed));
                        }
                        else 
                        {
                            result.Merge(BreedDal.UpdateBreed(ServiceContext.Current.DomainId, farmId, breed));
                        }
                    }
                }

                // on recharge la liste des éléments associés
                BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> repositoryBreedBreedLinksResult = LoadRepositoryBreedBreedLinks(repositoryBreedIds[0].RepositoryId, farmId);
                result.Merge(repositoryBreedBreedLinksResult);
                result.Value = repositoryBreedBreedLinksResult.Value;
            }

            return result;
        }

        /// <summary>
        /// Spreads the chosen repository breed key to the breed's links on the other repository
        /// levels, using the repository breed's inner links; the linked list carries the keys
        /// already applied across recursive calls.
        /// </summary>
        private void UpdateLinkedRepositories(Breed breed, RepositoryBreed repositoryBreed, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            // Keeps only inner links whose repository has no other inner link in the same
            // repository breed, so a link is propagated only where the target repository level is
            // unambiguous.
            IEnumerable<RepositoryConceptEntityKey> innerLinksNotLinkedKeys = repositoryBreed.InnerLinks.Where(innerLink => !repositoryBreed.InnerLinks.Exists(link => link.Id != innerLink.Id && link.RepositoryId == innerLink.RepositoryId));
            if(!EnumerableHelper.IsEmpty(innerLinksNotLinkedKeys))
            {
                foreach(RepositoryConceptEntityKey linkedKey in innerLinksNotLinkedKeys)
                {
                    if(!linked.Contains(linkedKey))
                    {
                        linked.Add(linkedKey);
                        RepositoryConceptLink link = breed.RepositoryConceptLinks.Links.Where(item => GuidHelper.IsEqual(item.RepositoryId, linkedKey.RepositoryId)).FirstOrDefault();
                        // The link of the repository the import started from is never touched
                        // here, so the locked link set by the caller keeps its key.
                        if(link != null && (!GuidHelper.IsEqual(link.RepositoryId, repositoryId)))
                        {
                            // Propagated links stay unlocked; only the link of the source
                            // repository is locked.
                            link.IsLocked = false;
                            link.Key = linkedKey;

                            // Recursion always terminates because each pass first adds a key to
                            // linked, and a key already in linked is skipped.
                            UpdateLinkedRepositories(breed, repositoryBreed, linked, repositoryId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permet de modifier une race.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="breed">La race.</param>
        /// <returns>Le résultat métier de l'opération.</returns>
        public BusinessResult UpdateBreed(Guid farmId, Breed breed)
        {
            return BreedDal.UpdateBreed(ServiceContext.Current.DomainId, farmId, breed);
        }

        /// <summary>
        /// Permet de supprimer une ou plusieurs races.
        /// </summary>
        /// <param name="breedIds">Liste des identifiants de races à supprimer</param>
        /// <returns>Le résultat métier de l'opération, contient la liste des identifiants de races supprimées.</returns>
        public BusinessResult<List<Guid>> DeleteBreeds(List<Guid> breedIds)
        {
            return BreedDal.DeleteBreeds(ServiceContext.Current.DomainId, breedIds);
        }
        #endregion

        #region Repository management
        /// <summary>
        /// Charge les races d'un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel.</param>
        /// <returns>Résultat métier contenant la liste des races.</returns>
        public BusinessResult<List<RepositoryBreed>> LoadRepositoryBreeds(Guid repositoryId)
        {
            return BreedDal.LoadRepositoryBreeds(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        /// <summary>
        /// Charge les organisations du PO liées aux races du référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel.</param>
        /// <returns>Résultat métier contenant la liste des organisations du PO.</returns>
        public BusinessResult<List<RepositoryPigBreedingOrganization>> LoadRepositoryPigBreedingOrganizations(Guid repositoryId)
        {
            return BreedDal.LoadRepositoryPigBreedingOrganizations(repositoryId);
        }

        /// <summary>
        /// Charge les identifiants des races de l'exploitation associées aux races du référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <returns>Résultat métier contenant la liste des clés des races du référentiel liées à une liste d'identifiants de races de l'exploitation.</returns>
        public BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> LoadRepositoryBreedBreedLinks(Guid repositoryId, Guid? farmId)
        {
            return BreedDal.LoadRepositoryBreedBreedLinks(ServiceContext.Current.DomainId, repositoryId, farmId);
        }
        #endregion

        /// <summary>
        /// Charge ou crée une race à partir d'une race
        /// Le résultat contient un dictionnaire qui associe à chaque identifiant de race,
        /// l'identifiant de la race correspondante chargée ou créée,
        /// null si la race est non trouvée
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="breedIds">Identifiants des races à charger ou créer</param>
        /// <returns>Résultat métier contenant les correspondances des races et les races créées.</returns>
        public BusinessResult<BreedCreateResources> LoadOrCreateBreedsFromBreeds(Guid farmId, List<Guid> breedIds)
        {
            // Maps each source breed id to a breed of this farm: the same breed, a breed linked to
            // the same repository key, a breed with the same code, or a newly created one.
            BusinessResult<BreedCreateResources> result = new BusinessResult<BreedCreateResources>();
            result.Value = new BreedCreateResources();
            List<Breed> sourceBreeds = null;
            List<Breed> breeds = null;
            BusinessResult<List<Breed>> sourceBreedsResult = BreedDal.LoadBreeds(ServiceContext.Current.DomainId, breedIds, BreedPart.RepositoryConceptLinks);
            result.Merge(sourceBreedsResult);

            if (result.IsSuccess)
            {
                sourceBreeds = sourceBreedsResult.Value;
            }

            if (result.IsSuccess)
            {
                BusinessResult<List<Breed>> breedsResult = LoadBreeds(farmId, BreedPart.RepositoryConceptLinks);
                result.Merge(breedsResult);
                if (result.IsSuccess)
                {
                    breeds = breedsResult.Value;
                }
            }

            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(sourceBreeds))
            {
                foreach (Breed sourceBreed in sourceBreeds)
                {
                    // vérification de droit sur l'exploitation
                    if (breeds.Any(item => GuidHelper.IsEqual(item.Id, sourceBreed.Id)))
                    {
                        result.Value.BreedIds.Add(sourceBreed.Id, sourceBreed.Id);
                        continue;
                    }

                    // récupérer les Ids des races correspondant aux liens du référentiels
                    var sourceBreedLinkDict = GetCorrespondingBreeds(breeds, sourceBreed);
                    // Exactly one farm breed sharing a repository key is an unambiguous match.
                    if (sourceBreedLinkDict.Count == 1)
                    {
                        result.Value.BreedIds.Add(sourceBreed.Id, sourceBreedLinkDict.Keys.ElementAt(0));
                    }
                    else if (sourceBreedLinkDict.Count > 1)    // plusieurs races sont concernées, il faut choisir la bonne côté IHM
                    {
                        // A null target means several farm breeds match; the key is still added,
                        // so the code fallback below is skipped for it.
                        result.Value.BreedIds.Add(sourceBreed.Id, null);
                    }

                    // si la race n'a pas été trouvée dans les race du référentiel,
                    // on la cherche dans les races de l'exploitation (méthode basée sur le CODE+NOM)
                    if (!result.Value.BreedIds.ContainsKey(sourceBreed.Id))
                    {
                        // This fallback compares only the code, unlike the code and name match
                        // used when importing repository breeds.
                        Breed breed = breeds.FirstOrDefault(item => POStringHelper.AreEqual(sourceBreed.Code, item.Code));

                        // l'origine d'une race existe dans les races de l'exploitation, on l'ajoute avec l'identifiant existant.
                        if (breed != null)
                        {
                            result.Value.BreedIds.Add(sourceBreed.Id, breed.Id);
                        }
                        else
                        {
                            Breed newBreed = new Breed();
                            newBreed.Id = Guid.NewGuid();
                            newBreed.Code = sourceBreed.Code;
                            // The name is made unique against the farm breeds loaded above; breeds
                            // created earlier in this loop are not in that list.
                            newBreed.Name = BreedRule.GetUniqueName(sourceBreed.Name, breeds);
                            newBreed.EndOfUse = sourceBreed.EndOfUse;

                            // Initialisation du lien avec pas de référentiel associé
                            newBreed.RepositoryConceptLinks = new RepositoryConceptLinks();

                            newBreed.Visible = true;
                            result.Value.CreatedBreeds.Add(newBreed);

                            result.Value.BreedIds.Add(sourceBreed.Id, newBreed.Id);
                        }
                    }
                }
            }

            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value.CreatedBreeds))
            {
                // Created breeds are saved in a single call after the loop, only when every
                // earlier step succeeded.
                result.Merge(BreedDal.SaveBreeds(ServiceContext.Current.DomainId, farmId, result.Value.CreatedBreeds));
            }

            return result;
        }

        /// <summary>
        /// Returns the farm breeds that share at least one repository key with the source breed,
        /// keyed by id so a breed matching on several links is counted once.
        /// </summary>
        private static Dictionary<Guid, Breed> GetCorrespondingBreeds(List<Breed> breeds, Breed sourceBreed)
        {
            var breedsFound = new Dictionary<Guid, Breed>();

            // S'il y a des références sur d'autres niveaux de référentiels
            if (sourceBreed.RepositoryConceptLinks != null && !EnumerableHelper.IsNullOrEmpty(sourceBreed.RepositoryConceptLinks.Links))
            {
                foreach (var sourceLink in sourceBreed.RepositoryConceptLinks.Links)
                {
                    // Keys are compared with Equals, and a source link with a null key matches
                    // no farm link.
                    var foundBreeds = breeds.Where(item => item.RepositoryConceptLinks.Links.Any(link => sourceLink.Key != null && sourceLink.Key.Equals(link.Key)));
                    if (!EnumerableHelper.IsNullOrEmpty(foundBreeds))
                    {
                        foreach (Breed b in foundBreeds)
                        {
                            if (!breedsFound.ContainsKey(b.Id))
                            {
                                breedsFound.Add(b.Id, b);
                            }
                        }
                    }
                }
            }

            return breedsFound;
        }

        /// <summary>
        /// Retourne un resultat business contenant le dictionnaire des codes des races associés aux identifiants
        /// des races correspondantes. Si l'import des races passe en mode Création des races pas dans le référentiel,
        /// les races créées sont ajoutées à l'exploitation
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="breedCodes">Liste des codes des races à importer</param>
        /// <param name="language">Code de la langue du référentiel</param>
        /// <param name="country">Code du pays du référentiel</param>
        /// <param name="isBreedToCreate">paramètre qui permet de déterminer si on doit créer une race si elle n'existe pas</param>
        /// <returns>Résultat du business contenant le dictionnaire des codes et les listes des identifiants des races.</returns>
        public BusinessResult<Dictionary<string, List<Guid>>> ImportBreeds(Guid farmId, Guid? repositoryId, IEnumerable<string> breedCodes, string language, string country, bool isBreedToCreate=true)
        {
            // Returns, for each imported code, the ids of the matching farm breeds.
            BusinessResult<Dictionary<string, List<Guid>>> result = new BusinessResult<Dictionary<string, List<Guid>>>();
            result.Value = new Dictionary<string, List<Guid>>();

            // Without a repository, each code maps to a single breed id, wrapped in a one-element
            // list to give the same shape as the repository import.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                BusinessResult<Dictionary<string, Guid>> breedsWithoutRepositoryResult = BreedDal.ImportBreedsWithoutRepository(ServiceContext.Current.DomainId, farmId, breedCodes, isBreedToCreate);
                result.Merge(breedsWithoutRepositoryResult);
                if (result.IsSuccess)
                {
                    // le résultat doit être un dictionnaire contenant le jeu de valeurs<string, List<Guid>>
                    // Merge BusinessResult<Dictionary<string, List<Guid>>> result
                    foreach (string breedCode in breedsWithoutRepositoryResult.Value.Keys)
                    {
                        result.Value.Add(breedCode, new List<Guid> { breedsWithoutRepositoryResult.Value[breedCode] });
                    }
                }
            }
            else
            {
                // With a repository, the data access result is returned as is, replacing the empty
                // dictionary created above.
                result = BreedDal.ImportBreedsWithRepository(ServiceContext.Current.DomainId, farmId, repositoryId.Value, breedCodes, language, country, isBreedToCreate);
            }

            return result;
        }

        /// <summary>
        /// Charger les liens des races y compris les races globales (identifiants nuls) 
        /// à partir de l'identifiant du reférentiel. 
        /// </summary>
        /// <param name="repositoryEditorId">Code référentiel (0 pour les codes farms, cf BreedManagerFarms.GetRepositoryConceptEntityLinks)</param>
        /// <param name="farmGroupId">Identifiant du groupe d’exploitations concernées</param>
        /// <param name="farmId">Identifiant de l’exploitation concernée</param>
        /// <param name="breedIds">Liste des races à analyser</param>
        /// <returns>Liste avec les races globales et les liens liés au référentiel</returns>
        public BusinessResult<Dictionary<Guid, string>> LoadBreedRepositoryLinks(int repositoryEditorId, Guid? farmGroupId, Guid? farmId, IEnumerable<Guid> breedIds)
        {
            // Returns the links of the given breeds to the DEFAULT repository found for the editor
            // id, farm group and farm.
            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            result.Value = new Dictionary<Guid, string>();

            // charger le référentiel à partir du repositoryEditorId
            RepositoryService repositoryService = new RepositoryService();
            var repositoryResult = repositoryService.LoadRepository(RepositoryKind.DEFAULT, repositoryEditorId, farmGroupId, farmId, null);
            result.Merge(repositoryResult);

            // When no repository is found, the result stays successful with an empty dictionary.
            if (result.IsSuccess && repositoryResult.Value != null)
            {
                var repositoryBreedsLinksResult = BreedDal.LoadBreedRepositoryLinks(ServiceContext.Current.DomainId, repositoryResult.Value.Id, breedIds);
                result.Merge(repositoryBreedsLinksResult);

                if (result.IsSuccess)
                {                    
                    result.Value = repositoryBreedsLinksResult.Value;
                }
            }

            return result;
        }
        #endregion
    }
}
