#region Imports

using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;

#endregion

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Service des médicaments vétérinaire
    /// </summary>
    public class VeterinaryProductService : Lanlavik.ServiceModel.ServiceBase, IVeterinaryProductService
    {
        #region Methods

        #region Médicaments vétérinaire

        /// <summary>
        /// Charge les médicaments vétérinaire
        /// </summary>
        /// <param name="farmId">identifiant de l'élevage</param>
        /// <returns>résultat métier avec la liste des médicaments vétérinaire</returns>
        public BusinessResult<List<VeterinaryProduct>> LoadVeterinaryProducts(Guid farmId)
        {
            // Récupère l'exploitation courante
            int domainId = ServiceContext.Current.DomainId;

            return VeterinaryProductDal.LoadVeterinaryProducts(domainId, farmId, VeterinaryProductPart.WithEnabledData);// chargement avec données affectées au Protocoles Sanitaires
        }

        /// <summary>
        /// Charge le médicament sélectionné
        /// </summary>
        /// <param name="id">identifiant du médicament vétérinaire</param>
        /// <returns></returns>
        public BusinessResult<VeterinaryProduct> LoadVeterinaryProduct(Guid id)
        {
            // Récupère l'exploitation courante
            int domainId = ServiceContext.Current.DomainId;

            return VeterinaryProductDal.LoadVeterinaryProduct(domainId, id);
        }

        /// <summary>
        /// Ajout des nouveaux médicaments vétérinaire
        /// </summary>
        /// <param name="farmId">élevage</param>
        /// <param name="specificationId">identifiant de l'objet spécification entrée du Domaine</param>
        /// <param name="veterinaryProducts">médicaments vétérinaire à ajouter</param>
        /// <returns></returns>
        public BusinessResult AddVeterinaryProducts(Guid farmId, int specificationId, List<VeterinaryProduct> veterinaryProducts)
        {
            // retourne le résultat métier après exécution
            BusinessResult result = CheckVeterinaryProducts(farmId, specificationId, veterinaryProducts);

            // Nothing is written unless every product in the list passes validation, so one
            // invalid product blocks the whole batch.
            if (result.IsSuccess)
            {
                // Ajout des médicaments vétérinaire
                result = VeterinaryProductDal.AddVeterinaryProducts(ServiceContext.Current.DomainId, farmId, veterinaryProducts);
            }

            return result;
        }
        
        /// <summary>
        /// Ajout d'un nouveau médicament vétérinaire
        /// </summary>
        /// <param name="farmId">élevage</param>
        /// <param name="specificationId">identifiant de l'objet spécification entrée du Domaine</param>
        /// <param name="veterinaryProduct">médicament vétérinaire à ajouter</param>
        /// <returns></returns>
        public BusinessResult AddVeterinaryProduct(Guid farmId, int specificationId, VeterinaryProduct veterinaryProduct)
        {
            // Wrapping the single product in a list reuses the batch path, so a lone add gets the
            // same duplicate and consistency checks.
            return AddVeterinaryProducts(farmId, specificationId, new List<VeterinaryProduct>(){veterinaryProduct});          
        }

        /// <summary>
        /// Modifie un médicament vétérinaire
        /// </summary>
        /// <param name="farmId">élevage</param>
        /// <param name="specificationId">identifiant de l'objet spécification entrée du Domaine</param>
        /// <param name="veterinaryProduct">médicament vétérinaire à ajouter</param>
        /// <returns></returns>
        public BusinessResult UpdateVeterinaryProduct(Guid farmId, int specificationId, VeterinaryProduct veterinaryProduct)
        {
            // retourne le résultat métier après exécution
            BusinessResult result = new BusinessResult();

            // The session spans the product update and the withdrawal period updates, so a failure
            // in either leaves both uncommitted.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                result = CheckVeterinaryProducts(farmId, specificationId, new List<VeterinaryProduct> { veterinaryProduct });

                if (result.IsSuccess)
                {
                    // Mise à jour des médicaments vétérinaire
                    result = VeterinaryProductDal.UpdateVeterinaryProduct(ServiceContext.Current.DomainId, veterinaryProduct);
                }

                // Détermine les HealthProtocolVeterinaryProduct à modifier
                if (result.IsSuccess)
                {
                    BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> dico = new BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>>();
                    dico.Value = new Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>();
                    // The preset empty dictionary is replaced by this call's result, so dico.Value
                    // is whatever the DAL returns.
                    dico = HealthProtocolDal.ComputeHealthProtocolVeterinaryProductToUpdate(ServiceContext.Current.DomainId, new List<VeterinaryProduct>() { veterinaryProduct });
                    result.Merge(dico);

                    // Mise à jour des HealthProtocolVeterinaryProduct
                    if (result.IsSuccess && dico.Value.IsNotNullOrEmpty())
                    {
                        BusinessResult resultHealthProtocol = HealthProtocolDal.UpdateWithdrawalPeriodVeterinaryProducts(ServiceContext.Current.DomainId, dico.Value);
                        // Merge
                        result.Merge(resultHealthProtocol);
                    }
                }

                if (result.IsSuccess)
                {
                    // Complete is only reached on full success; leaving the using block without it
                    // does not commit the product or protocol changes.
                    session.Complete();
                }
            }

            return result;

        }

        /// <summary>
        /// Supprime les médicaments vétérinaire
        /// </summary>
        /// <param name="ids">identifiants des médicaments vétérinaire</param>
        /// <returns>résultat métier avec la liste des identifiants médicaments vétérinaire supprimés </returns>
        public BusinessResult<List<Guid>> DeleteVeterinaryProducts(List<Guid> ids)
        {
            return VeterinaryProductDal.DeleteVeterinaryProducts(ServiceContext.Current.DomainId, ids);
        }

        /// <summary>
        /// Teste si les médicaments vétérinaire peuvent être ajouté
        /// </summary>
        /// <param name="farmId">élevage</param>
        /// <param name="specificationId">identifiant de l'objet spécification entrée du Domaine</param>
        /// <param name="veterinaryProducts">médicaments vétérinaire à ajouter</param>
        /// <returns></returns>
        private BusinessResult CheckVeterinaryProducts(Guid farmId, int specificationId, List<VeterinaryProduct> veterinaryProducts)
        {
            BusinessResult result = new BusinessResult();

            // Charge les médicaments déjà présents
            var loadVeterinaryProductsBusinessResult = LoadVeterinaryProducts(farmId);
            result.Merge(loadVeterinaryProductsBusinessResult);

            if (result.IsSuccess && !veterinaryProducts.IsNullOrEmpty())
            {
                var healthUnitBusinessResult = new BusinessResult<List<HealthUnit>>();
                var healthReasonBusinessResult = new BusinessResult<List<HealthReason>>();

                // Checks only start after existing products loaded without error; an empty or null
                // input list skips every check and returns that load result as is.
                var therapeuticClassBusinessResult = HealthResourceDal.LoadTherapeuticClasses(ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country, TherapeuticClassPart.None);
                result.Merge(therapeuticClassBusinessResult);
                
                if (result.IsSuccess)
                {
                    healthUnitBusinessResult = HealthResourceDal.LoadHealthUnits(specificationId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                    result.Merge(healthUnitBusinessResult);
                }

                if (result.IsSuccess)
                {
                    healthReasonBusinessResult = HealthReasonDal.LoadHealthReasons(ServiceContext.Current.DomainId, farmId, HealthReasonPart.None);
                    result.Merge(healthReasonBusinessResult);
                }

                if (result.IsSuccess)
                {
                    foreach (VeterinaryProduct veterinaryProduct in veterinaryProducts)
                    {
                        // Nom déjà utilisé
                        if (loadVeterinaryProductsBusinessResult.Value.FirstOrDefault(item => !item.Id.Equals(veterinaryProduct.Id) && POStringHelper.AreEqual(item.Name, veterinaryProduct.Name)) != null)
                        {
                            result.AddError(BusinessErrorKindsCore.Health.VeterinaryProductNameAllreadyUsed, "Core.Health.Lists.InputVeterinaryProductForm.NameAllreadyExists");
                        }

                        // Cohérence entre la motif et le secteur
                        if (result.IsSuccess && !veterinaryProduct.HealthReasonId.IsNullOrEmpty() && healthReasonBusinessResult.Value.FirstOrDefault(item => item.Id.Equals(veterinaryProduct.HealthReasonId.Value)) == null)
                        {
                            result.AddError(() => veterinaryProduct.HealthReasonId, BusinessErrorKindsCore.Health.VeterinaryProductHealthUnitReasonError, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductHealthUnitReasonError");
                        }

                        if (result.IsSuccess)
                        {
                            // therapeuticClass is null when TherapeuticClassId matches no loaded
                            // class; the vaccine comparisons below then skip it.
                            var therapeuticClass = therapeuticClassBusinessResult.Value.FirstOrDefault(item => item.Id.Equals(veterinaryProduct.TherapeuticClassId));

                            HealthUnit healthUnit = null;

                            if (veterinaryProduct.HealthUnitId.HasValue)
                            {
                                healthUnit = healthUnitBusinessResult.Value.FirstOrDefault(item => item.Id == veterinaryProduct.HealthUnitId.Value);
                            }

                            // Cohérence entre la classe thérapeutique et l'utilisation
                            VeterinaryProduct actualVeterinaryProduct = loadVeterinaryProductsBusinessResult.Value.FirstOrDefault(item => item.Id.Equals(veterinaryProduct.Id));
                            if (result.IsSuccess && actualVeterinaryProduct != null)
                            {
                                TherapeuticClass actualTherapeuticClass = therapeuticClassBusinessResult.Value.FirstOrDefault(item => item.Id.Equals(actualVeterinaryProduct.TherapeuticClassId));
                                if (actualTherapeuticClass != null)
                                {
                                    // IsUsed is taken from the stored product, so the value sent
                                    // by the caller is overwritten before validation and saving.
                                    veterinaryProduct.IsUsed = actualVeterinaryProduct.IsUsed;

                                    // A product already used may not switch between vaccine and
                                    // non-vaccine classes, in either direction; unused products
                                    // may change freely.
                                    if (veterinaryProduct.IsUsed && therapeuticClass != null && actualTherapeuticClass.IsVaccine && !therapeuticClass.IsVaccine)
                                    {
                                        result.AddError(() => veterinaryProduct.TherapeuticClassId, BusinessErrorKindsCore.Health.VeterinaryProductTherapeuticClassError, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductTherapeuticClassError1");
                                    }

                                    if (veterinaryProduct.IsUsed && therapeuticClass != null && !actualTherapeuticClass.IsVaccine && therapeuticClass.IsVaccine)
                                    {
                                        result.AddError(() => veterinaryProduct.TherapeuticClassId, BusinessErrorKindsCore.Health.VeterinaryProductTherapeuticClassError, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductTherapeuticClassError2");
                                    }
                                }
                            }

                            if (result.IsSuccess)
                            {
                                result.Merge(VeterinaryProductRule.CheckVeterinaryProduct(veterinaryProduct, therapeuticClass, healthUnit));
                            }
                        }

                        // Stops at the first product in error, so the result holds the errors of
                        // one product at most.
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Dépôts
        
        /// <summary>
        /// Charge les médicaments vétérinaire
        /// </summary>
        /// <param name="repositoryId">identifiant du dépôt de médicaments vétérinaire</param>
        /// <returns>résultat métier avec la liste des médicaments vétérinaire</returns>
        public BusinessResult<List<RepositoryVeterinaryProduct>> LoadRepositoryVeterinaryProducts(Guid repositoryId)
        {
            return VeterinaryProductDal.LoadRepositoryVeterinaryProducts(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        /// <summary>
        /// Ajoute un médicament à partir du dépôt
        /// Remarque: La gestion des entités PORepositoryLink sont en liaison avec la sauvegarde complète des données, 
        ///             et ne sont pas directement modifiées (car modification du dépôt)
        /// </summary>
        /// <param name="farmId">élevage</param>
        /// <param name="specificationId">identifiant de l'objet spécification entrée du Domaine</param>
        /// <param name="veterinaryProductId">identifiant médicament vétérinaire de l'élevage</param>
        /// <param name="repositoryVeterinaryProductKey">structure de l'identifiant du médicament vétérinaire du dépôt</param>
        /// <param name="isLinkLocked">indique si le lien entre le médicament ajouté et le dépôt est verrouillé</param>
        /// <returns></returns>
        public BusinessResult<VeterinaryProduct> AddVeterinaryProductFromRepository(Guid farmId, int specificationId, Guid veterinaryProductId, RepositoryConceptEntityKey repositoryVeterinaryProductKey, bool isLinkLocked)
        {
            BusinessResult<VeterinaryProduct> result = new BusinessResult<VeterinaryProduct>();
            // The session wraps the nested AddVeterinaryProduct call so the converted product is
            // committed only if this whole method succeeds.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                BusinessResult<RepositoryVeterinaryProduct> loadrepositoryVeterinaryProductBusinessResult = VeterinaryProductDal.LoadRepositoryVeterinaryProduct(repositoryVeterinaryProductKey, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                result.Merge(loadrepositoryVeterinaryProductBusinessResult);

                // When the catalogue entry is not found the method succeeds with a null Value and
                // adds nothing.
                if (result.IsSuccess && loadrepositoryVeterinaryProductBusinessResult.Value != null)
                {
                    // Conversion dépôt => élevage
                    VeterinaryProduct veterinaryProduct = VeterinaryProductRule.ConvertRepositoryVeterinaryProductToVeterinaryProduct(loadrepositoryVeterinaryProductBusinessResult.Value, veterinaryProductId, isLinkLocked);

                    // Ajout
                    BusinessResult addBusinessResult = AddVeterinaryProduct(farmId, specificationId, veterinaryProduct);
                    result.Merge(addBusinessResult);

                    if (result.IsSuccess)
                    {
                        // Value is only set after the add succeeded, so callers never receive a
                        // product that was rejected.
                        result.Value = veterinaryProduct;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les dépots liés au médicament vétérinaire 
        /// </summary>
        /// <param name="repositoryEditorId">identifiant de l'éditeur du dépôt</param>
        /// <param name="farmGroupId">identifiant du groupe d'exploitation</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="veterinaryProductIds">identifiants des médicaments vétérinaire à contrôler</param>
        /// <returns>résultat métier avec la liste des identifiants des médicaments vétérinaire liés au dépôt</returns>
        public BusinessResult<Dictionary<Guid, string>> LoadVeterinayProductRepositoryLinks(int repositoryEditorId, Guid? farmGroupId, Guid? farmId, IEnumerable<Guid> veterinaryProductIds)
        {
            // retourne le résultat métier après exécution
            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            // Initialised empty so callers get an empty dictionary, not null, when no repository
            // exists for these parameters.
            result.Value = new Dictionary<Guid, string>();

            // Récupère le dépôt des médicaments vétérinaire
            BusinessResult<Repository> loadRepositoryResult = new RepositoryService().LoadRepository(RepositoryKind.MedicinalProducts, repositoryEditorId, farmGroupId, farmId);
            result.Merge(loadRepositoryResult);

            // With no repository found, the empty dictionary is returned as a success.
            if (result.IsSuccess && loadRepositoryResult.Value != null)
            {
                // Recherche les médicaments (élevage) liés à ce dépôt
                BusinessResult<Dictionary<Guid, string>> loadFarmRepositoryProductLinkResult =
                    VeterinaryProductDal.LoadVeterinaryProductRepositoryLinks(ServiceContext.Current.DomainId, loadRepositoryResult.Value.Id, veterinaryProductIds);
                result.Merge(loadFarmRepositoryProductLinkResult);
                if (result.IsSuccess)
                {
                    result.Value = loadFarmRepositoryProductLinkResult.Value;
                }
            }

            return result;
        }
        
        #endregion

        #endregion
    }
}
