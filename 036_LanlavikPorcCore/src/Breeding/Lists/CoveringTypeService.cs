using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Implémentation de ICoveringTypeService pour <see cref="CoveringType"/>.
    /// <b>Gestion de la transaction dans le service.</b> => declaration de PODataAccessSession dans implémentation de service.
    /// </summary>
    public class CoveringTypeService : ServiceBase, ICoveringTypeService
    {
        #region ICoveringTypeService Membres

        /// <summary>
        /// Chargement des éléments d'une liste.
        /// </summary>
        /// <param name="farmId">identifiant de farm</param>
        /// <param name="part">partie de liste souhaitée</param>
        /// <returns>résultat de l'opération avec liste des éléments demandés</returns>
        public BusinessResult<List<CoveringType>> LoadCoveringTypes(Guid farmId, CoveringTypePart part)
        {
            // Every call reads the domain from the current service context, so these methods only
            // work inside a request that has set it.
            return CoveringTypeDal.LoadCoveringTypes(ServiceContext.Current.DomainId, farmId, part);
        }

        /// <summary>
        /// Chargement d'un élément d'une liste.
        /// </summary>
        /// <param name="id">identifiant de l'élément recherché</param>
        /// <returns>résultat de l'opération avec élément recherché</returns>
        public BusinessResult<CoveringType> LoadCoveringType(Guid id)
        {
            return CoveringTypeDal.LoadCoveringType(ServiceContext.Current.DomainId, id);
        }

        /// <summary>
        /// Ajout d'un élément dans une liste.
        /// </summary>
        /// <param name="farmId">identifiant de farm</param>
        /// <param name="coveringType">élément à ajouter</param>
        /// <returns>résultat de l'opération</returns>
        public BusinessResult AddCoveringType(Guid farmId, CoveringType coveringType)
        {
            return CoveringTypeDal.AddCoveringType(ServiceContext.Current.DomainId, farmId, coveringType);
        }

        /// <summary>
        /// Ajout d'un éléments dans une liste.
        /// </summary>
        /// <param name="farmId">identifiant de farm</param>
        /// <param name="coveringTypes">liste d'éléments à ajouter</param>
        /// <returns>résultat de l'opération</returns>
        public BusinessResult AddCoveringTypes(Guid farmId, List<CoveringType> coveringTypes)
        {
            // The result is created before the session so that a failure to open the session is
            // recorded in it and the loop is skipped.
            BusinessResult result = new BusinessResult();

            // A null or empty list opens no session and returns a successful result with nothing
            // added.
            if ((coveringTypes != null) && (coveringTypes.Count > 0))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        foreach (CoveringType coveringType in coveringTypes)
                        {
                            // All additions run in one session; the first failure stops the loop
                            // and the session is left without Complete, so none of the earlier
                            // additions of this call are kept.
                            result.Merge(CoveringTypeDal.AddCoveringType(
                                ServiceContext.Current.DomainId,
                                farmId,
                                coveringType));
                            if (!result.IsSuccess)
                                break;
                        }
                    }

                    // Complete is reached only when opening the session and every addition
                    // succeeded.
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modification d'un éléments dans une liste.
        /// </summary>
        /// <param name="farmId">identifiant de farm</param>
        /// <param name="coveringType">élément à modifier</param>
        /// <returns>résultat de l'opération</returns>
        public BusinessResult UpdateCoveringType(Guid farmId, CoveringType coveringType)
        {
            return CoveringTypeDal.UpdateCoveringType(ServiceContext.Current.DomainId, farmId, coveringType);
        }

        /// <summary>
        /// Suppression d'éléments d'une liste.
        /// </summary>
        /// <param name="coveringTypeIds">identifiant liste d'éléments à supprimer</param>
        /// <returns>résultat de l'opération avec liste des identifiants des éléments non supprimées</returns>
        public BusinessResult<List<Guid>> DeleteCoveringTypes(List<Guid> coveringTypeIds)
        {
            return CoveringTypeDal.DeleteCoveringTypes(ServiceContext.Current.DomainId, coveringTypeIds);
        }


        /// <summary>
        /// Chargement de la liste des couples type de couverture / unité à partir d'un dépot de type de couverture.
        /// </summary>
        /// <param name="repositoryId">identifiant du dépot de type de couverture à charger.</param>
        /// <returns>résultat de l'opération avec liste des couples type de couverture / unité</returns>
        public BusinessResult<List<RepositoryCoveringType>> LoadRepositoryCoveringTypes(Guid repositoryId)
        {
            // The repository list is read in the language (two-letter ISO code) and country of the
            // current context.
            return CoveringTypeDal.LoadRepositoryCoveringTypes(repositoryId,
                ServiceContext.Current.Language.TwoLetterISOLanguageName,
                ServiceContext.Current.Country);
        }

        /// <summary>
        /// Import des types de couvertures dans la farm spécifiée, en les rapprochant si besoin, ou non, des types de couvertures du dépot spécifié.
        /// </summary>
        /// <param name="farmId">Identifiant de la farm d'import.</param>
        /// <param name="repositoryId">Identifiant du dépot de refernce des types de couvertures à utiliser. Nullable.</param>
        /// <param name="coveringTypeCodes">Codes des types de couvertures à importer.</param>
        /// <param name="language">Langue.</param>
        /// <param name="country">Pays.</param>
        /// <param name="isToCreate">Dit si les types de couvertures à importer doivent Être créés si aucun type de couverture existant ne correspond au type de couverture à importer (vrai), ou non (faux). Vrai par défaut.</param>
        public BusinessResult<Dictionary<string, List<Guid>>> ImportCoveringTypes(Guid farmId, Guid? repositoryId, IEnumerable<string> coveringTypeCodes, string language, string country, bool isToCreate = true)
        {
            BusinessResult<Dictionary<string, List<Guid>>> result = new BusinessResult<Dictionary<string, List<Guid>>>();
            result.Value = new Dictionary<string, List<Guid>>();
            // With no repository (null or empty Guid) each code maps to at most one existing or
            // created covering type; its single Guid is wrapped in a list so both branches return
            // the same shape.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                BusinessResult<Dictionary<string, Guid>> resultImportCoveringTypeWithoutRepository =
                    CoveringTypeDal.ImportCoveringTypesWithoutRepository(
                        ServiceContext.Current.DomainId, farmId, coveringTypeCodes, isToCreate);
                result.Merge(resultImportCoveringTypeWithoutRepository);
                // The values are copied only on success; on failure the caller gets an empty
                // dictionary with the merged errors.
                if (result.IsSuccess)
                {
                    foreach (string code in resultImportCoveringTypeWithoutRepository.Value.Keys)
                    {
                        // Add throws on a duplicate key, so this relies on the returned dictionary
                        // already having one entry per code.
                        result.Value.Add(code, new List<Guid> { resultImportCoveringTypeWithoutRepository.Value[code] });
                    }
                }
            }
            else
            {
                // With a repository the whole result is replaced by the DAL result, so the empty
                // dictionary built above is discarded and a code may map to several Guids.
                result = CoveringTypeDal.ImportCoveringTypesWithRepository(
                    ServiceContext.Current.DomainId, farmId, repositoryId.Value, coveringTypeCodes, isToCreate, language, country);
            }
            return result;
        }

        /// <summary>
        /// Chargement de la liste des lien(s) des type(s) de couverture(s) du dépôt de référence spécifiée.
        /// Rapprochement toujours possible pour des type de couvertures sans unité ou non utilisées.
        /// </summary>
        /// <param name="repositoryEditorId">Identifiant de l'éditeur du dépot de référence des type de couvertures spécifié.</param>
        /// <param name="farmGroupId">Identifiant éventuel du groupe de la ferme spécifié. Nullable.</param>
        /// <param name="farmId">Identifiant éventuel de la ferme spécifiée. Nullable.</param>
        /// <param name="coveringTypeIds">Identifiants des type de couvertures du dépôt de référence spécifié dont charger les liens éventuels. Un lien pour chacun de ces types.</param>
        /// <returns>Le résultat de l'opération de lecture avec liste des liens (identifiants de types de couvertures cibles => Texte à afficher des tic des types de couvertures sources utilisés en vue d'aider à l'identification du type de couverture source associé).</returns>
        public BusinessResult<Dictionary<Guid, string>> LoadCoveringTypeRepositoryLinks(int repositoryEditorId, Guid? farmGroupId, Guid? farmId, IEnumerable<Guid> coveringTypeIds)
        {
            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            result.Value = new Dictionary<Guid, string>();
            // The repository is looked up by kind, editor and optional farm group or farm; the
            // last argument is passed as null.
            BusinessResult<Repository> resultLoadRepository =
                new RepositoryService().LoadRepository(RepositoryKind.CoveringTypes, repositoryEditorId, farmGroupId,
                    farmId, (Guid?)null);
            result.Merge(resultLoadRepository);
            // A missing repository is not an error: the result stays successful with an empty
            // dictionary.
            if (result.IsSuccess && resultLoadRepository.Value != null)
            {
                BusinessResult<Dictionary<Guid, string>> resultLoadCoveringTypeRepositoryLinks =
                    CoveringTypeDal.LoadCoveringTypeRepositoryLinks(ServiceContext.Current.DomainId, resultLoadRepository.Value.Id, coveringTypeIds);
                result.Merge(resultLoadCoveringTypeRepositoryLinks);
                if (result.IsSuccess)
                {
                    // The dictionary is replaced only on success, so a failed read still returns
                    // the empty dictionary with its errors.
                    result.Value = resultLoadCoveringTypeRepositoryLinks.Value;
                }
            }
            return result;
        }
        
        #endregion
    }
}
