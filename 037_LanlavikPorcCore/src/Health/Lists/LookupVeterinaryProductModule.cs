/*
 * Builds a veterinary product picker whose list is filtered by visibility, vaccine or non-vaccine
 * therapeutic class and date of use. In filter mode with AddRepository set, it appends products
 * from one health repository that no farm product links to yet. Each appended product gets a fresh
 * Guid and is kept in a dictionary. When a chosen key is not a stored farm product, KeyToEntity
 * finds it in that dictionary and imports it into the current farm, so a filtered LoadEntities
 * must run before such keys can resolve. A value converter shows products carrying a repository
 * concept key in italics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Define the LookupVeterinaryProduct module.
    /// </summary>
    public class LookupVeterinaryProductModule : UICustomLookupModule<LookupVeterinaryProductModule, VeterinaryProduct, Guid, VeterinaryProductParams>
    {
        #region Methods
        /// <summary>
        /// Transforms entity to corresponding key.
        /// </summary>
        /// <param name="entity">Define the entity.</param>
        /// <returns>Return the corresponding key.</returns>
        protected override Guid EntityToKey(VeterinaryProduct entity)
        {
            // A null entity throws instead of yielding Guid.Empty.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // For repository entries this Id is the Guid generated in LoadEntities, which is also
            // their key in _repositoryVeterinaryProductDico.
            return entity.Id;
        }

        /// <summary>
        /// Transforms view to corresponding string.
        /// </summary>
        /// <param name="view">Define the view.</param>
        /// <returns>Return the corresponding string found.</returns>
        protected override string ViewToText(EntityViewBase<VeterinaryProduct> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // The text shown in the lookup is the product name, so view.Entity must be set.
            return view.Entity.Name;
        }

        /// <summary>
        /// Transforms key to corresponding entity.
        /// </summary>
        /// <param name="key">Define the key.</param>
        /// <returns>Return the corresponding entity found.</returns>
        protected override VeterinaryProduct KeyToEntity(Guid key)
        {
            // The farm's stored products are searched first, and only a miss falls through to the
            // repository dictionary.
            BusinessResult<VeterinaryProduct> vpRequest = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(key);
            CheckBusinessResult(vpRequest);

            // A successful load with no value means the key is not a stored product. It may be a
            // repository entry offered by the last filtered LoadEntities.
            if (vpRequest.IsSuccess && vpRequest.Value == null)
            {
                // The key only resolves if the most recent filtered load with AddRepository put it
                // in the dictionary, because that load clears and refills it.
                if (Params.Entity.AddRepository && _repositoryVeterinaryProductDico.ContainsKey(key))
                {
                    // The import needs a current farm: reading Value on a FarmId without a value
                    // throws InvalidOperationException.
                    var farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
                    // This finds the product's link whose Key equals its repository concept key,
                    // so its IsLocked flag can be passed to the import.
                    var repositoryLink = _repositoryVeterinaryProductDico[key].RepositoryConceptLinks.Links.FirstOrDefault(l => l.Key.Value == _repositoryVeterinaryProductDico[key].RepositoryConceptEntityKey.Value);
                    // The product is imported under the same Guid key it had in the lookup, so
                    // later loads by that key find it in the farm data.
                    BusinessResult<Guid> addVeterinaryProductBr = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).AddVeterinaryProductFromRepository(farmId, 
                                                                                                                                                                                    UserContext.Current.Specification.Id, 
                                                                                                                                                                                    key,
                                                                                                                                                                                    _repositoryVeterinaryProductDico[key].RepositoryConceptEntityKey.Value,
                                                                                                                                                                                    repositoryLink.IsLocked);

                    CheckBusinessResult(addVeterinaryProductBr);

                    // Only a successful import makes the dictionary entity the result. Otherwise
                    // vpRequest.Value stays null.
                    if (addVeterinaryProductBr.IsSuccess)
                    {
                        vpRequest.Value = _repositoryVeterinaryProductDico[key];
                    }
                }
            }

            // The result is null when the key is neither stored nor importable.
            return vpRequest.Value;
        }

        /// <summary>
        /// Loads entities.
        /// </summary>
        /// <returns>Return the entities loaded.</returns>
        protected override IEnumerable<VeterinaryProduct> LoadEntities()
        {
            // fullList stays null if loading therapeutic classes or products fails, and the caller
            // then receives null.
            List<VeterinaryProduct> fullList = null;
            // Classes tell vaccines apart from other products. Every product's TherapeuticClassId
            // must match a loaded class, because First throws when none matches.
            BusinessResult<IEnumerable<TherapeuticClass>> brTherapeuticClasses = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClasses();

            if(CheckBusinessResult(brTherapeuticClasses))
            {
                BusinessResult<IEnumerable<VeterinaryProduct>> result = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProducts();
                if (CheckBusinessResult(result))
                {
                    // A product passes when it is visible or OnlyVisible is off, and its class
                    // matches a requested kind. If both IsVaccine and IsNoVaccine are false,
                    // nothing passes. The date window is skipped in filter mode or without
                    // DateOfUse; otherwise a missing bound is open. For example, a product with no
                    // start date and an end date before DateOfUse is excluded.
                    fullList = result.Value.Where
                    (
                        product => (!Params.Entity.OnlyVisible || product.Visible) &&
                        (
                            (Params.Entity.IsVaccine && brTherapeuticClasses.Value.First(item => item.Id.Equals(product.TherapeuticClassId)).IsVaccine) ||
                            (Params.Entity.IsNoVaccine && !brTherapeuticClasses.Value.First(item => item.Id.Equals(product.TherapeuticClassId)).IsVaccine)
                        ) &&
                        ( 
                            InFilter || 
                             !Params.Entity.DateOfUse.HasValue || 
                             (( !product.StartUseDate.HasValue || DateHelper.IsLessThanOrEqualTo( product.StartUseDate, Params.Entity.DateOfUse) ) && 
                             ( !product.EndUseDate.HasValue || DateHelper.IsGreaterThanOrEqualTo( product.EndUseDate, Params.Entity.DateOfUse) ) )
                         )
                    ).ToList();

                    // Repository entries are only offered while the user is filtering and the
                    // params ask for them.
                    if (InFilter && Params.Entity.AddRepository)
                    {
                        // Vider les produits vétos des référentiels issus du lookup précédent
                        _repositoryVeterinaryProductDico.Clear();

                        // All health repositories are loaded, then narrowed to those marked
                        // ShowInLookup.
                        BusinessResult<List<Repository>> brRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Health);
                        CheckBusinessResult(brRepositories);
                        if (brRepositories.IsSuccess && !brRepositories.Value.IsNullOrEmpty())
                        {
                            var veterinaryRepositories = brRepositories.Value.Where(r => r.ShowInLookup).ToList();
                            Repository lookupRepository = null;
                            // Zero candidates, or three or more, leave lookupRepository null, and
                            // no repository products are added.
                            if (veterinaryRepositories.Any())
                            {
                                // S'il y a un seul référentiel proposé
                                if(veterinaryRepositories.Count == 1)
                                {
                                    lookupRepository = veterinaryRepositories.First();
                                }
                                else// S'il y a 2 référentiels proposés, on garde celui qui n'est pas de l'éditeur de référentiel de l'utilisateur
                                    if(veterinaryRepositories.Count == 2)
                                    {
                                        // When both candidates share the user's editor, or neither
                                        // does, the count is not one and no repository is used.
                                        veterinaryRepositories = veterinaryRepositories.Where(item => item.EditorId != UserContext.Current.Specification.RepositoryEditorId).ToList();
                                        if(veterinaryRepositories.Count == 1)
                                        {
                                            lookupRepository = veterinaryRepositories.First();
                                        }
                                    }
                            }

                            // Récuperation des produits vétos du référentiel Health
                            if (lookupRepository != null)
                            {
                                // Every product of the chosen repository is fetched, whatever its
                                // class or name.
                                BusinessResult<IEnumerable<RepositoryVeterinaryProduct>> repositoryProductsBr = InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).GetEntities(new RepositoryVeterinaryProductParams { RepositoryId = lookupRepository.Id });
                                CheckBusinessResult(repositoryProductsBr);
                                if (repositoryProductsBr.IsSuccess && !repositoryProductsBr.Value.IsNullOrEmpty())
                                {
                                    List<RepositoryConceptEntityKey> veterinaryProductKeys = new List<RepositoryConceptEntityKey>();

                                    // Keys come from the unfiltered result.Value, so a repository
                                    // concept linked to a farm product hidden by the filters still
                                    // counts as taken.
                                    foreach (var veterinaryProduct in result.Value)
                                    {
                                        if (veterinaryProduct.RepositoryConceptLinks != null)
                                        {
                                            var repositoryLink = veterinaryProduct.RepositoryConceptLinks.Links.FirstOrDefault(link => link.RepositoryId.IsEqual(lookupRepository.Id));
                                            if (repositoryLink != null)
                                            {
                                                if (repositoryLink.Key.HasValue)
                                                {
                                                    veterinaryProductKeys.Add(repositoryLink.Key.Value);
                                                }
                                            }
                                        }
                                    }

                                    List<VeterinaryProduct> repositoryVeterinaryProductList = new List<VeterinaryProduct>();
                                    foreach (var repositoryProduct in repositoryProductsBr.Value)
                                    {
                                        // Repository products already linked to a farm product are
                                        // skipped to avoid duplicates.
                                        if (!veterinaryProductKeys.Any(link => link == repositoryProduct.Key))
                                        {
                                            // The repository product's class is found by
                                            // ProjectTherapeuticClassId, and the same vaccine rule
                                            // as the farm list applies.
                                            var tc = brTherapeuticClasses.Value.First(item => item.Id.Equals(repositoryProduct.ProjectTherapeuticClassId));
                                            if ((Params.Entity.IsVaccine && tc.IsVaccine) || (Params.Entity.IsNoVaccine && !tc.IsVaccine))
                                            {
                                                // A repository product is also skipped when any farm
                                                // product, filtered or not, has a name that AreEqual
                                                // matches.
                                                if (!result.Value.Any(product => product.Name.AreEqual(repositoryProduct.Name)))
                                                {
                                                    // A new Guid is made on every load, so keys of
                                                    // repository entries change between lookups. The
                                                    // lock flag comes from the repository's
                                                    // IsLinkLocked.
                                                    var productToAdd = VeterinaryProductRule.ConvertRepositoryVeterinaryProductToVeterinaryProduct(repositoryProduct, Guid.NewGuid(), lookupRepository.IsLinkLocked);
                                                    // The concept key lets KeyToEntity find the matching
                                                    // link and makes the converter italicise the row.
                                                    productToAdd.RepositoryConceptEntityKey = repositoryProduct.Key;
                                                    // Ajout des produit mis à jour dans la liste
                                                    repositoryVeterinaryProductList.Add(productToAdd);
                                                    // Ajout des produits mis à jour dans le dictionnaire pour traitement dans la méthode KeyToEntity
                                                    _repositoryVeterinaryProductDico.Add(productToAdd.Id, productToAdd);
                                                }
                                            }
                                        }
                                    }

                                    // Trie de la liste par ordre alphabétique
                                    fullList = fullList.OrderBy(item => item.Name).ToList();
                                    // Farm products come first and repository products after, each
                                    // group sorted by name. Outside this branch fullList keeps the
                                    // provider's order.
                                    fullList = fullList.Concat(repositoryVeterinaryProductList.OrderBy(item => item.Name)).ToList();
                                }
                            }
                        }
                    }
                }
            }

            return fullList;
        }

        /// <summary>
        /// Transforms unknown value to a new entity.
        /// </summary>
        /// <param name="text">Define the string.</param>
        /// <returns>Return the entity required.</returns>
        protected override VeterinaryProduct UnknownValueToNewEntity(string text) 
        {
            // Null is returned when loads fail or no product matches the text.
            VeterinaryProduct result = null;
            // Classes and products are reloaded on every call rather than taken from LoadEntities.
            BusinessResult<IEnumerable<TherapeuticClass>> brTherapeuticClasses = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClasses();
            if(CheckBusinessResult(brTherapeuticClasses))
            {
                BusinessResult<IEnumerable<VeterinaryProduct>> result2 = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProducts();
                if (CheckBusinessResult(result2))
                {
                    // The first stored product whose name AreEqual-matches the text and whose
                    // class fits a requested kind is returned. Visibility, dates and repository
                    // entries are not considered, so no new entity is created here.
                    result = result2.Value.FirstOrDefault(product => product.Name.AreEqual(text) && 
                    ((Params.Entity.IsVaccine && brTherapeuticClasses.Value.First(item => item.Id.Equals(product.TherapeuticClassId)).IsVaccine) ||
                    (Params.Entity.IsNoVaccine && !brTherapeuticClasses.Value.First(item => item.Id.Equals(product.TherapeuticClassId)).IsVaccine)));
                }
            }

            return result;
        }
        #endregion

        #region Fields
        /// <summary>
        /// LoadEntities fills this map of lookup Guid to converted repository product, and
        /// KeyToEntity reads it. It is cleared at the start of each filtered repository load.
        /// </summary>
        private Dictionary<Guid, VeterinaryProduct> _repositoryVeterinaryProductDico = new Dictionary<Guid, VeterinaryProduct>();
        #endregion
    }

    [ValueConversion(typeof(VeterinaryProduct), typeof(System.Drawing.Font))]
    public class VeterinaryProductToFontStyleConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// "Italic" is returned for a VeterinaryProduct whose RepositoryConceptEntityKey has a
        /// value. Every other value, null included, gets "Normal".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is VeterinaryProduct)
            {
                var vpLine = (VeterinaryProduct)value;
                if (vpLine.RepositoryConceptEntityKey.HasValue)
                {
                    return "Italic";
                }
                else
                {
                    return "Normal";
                }
            }

            return "Normal";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is one-way, so ConvertBack returns null.
            return null;
        }
    }
}
