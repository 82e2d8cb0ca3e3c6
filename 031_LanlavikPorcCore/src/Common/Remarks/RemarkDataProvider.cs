using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Session-scoped provider that filters farm remarks by concept and sub-concept, and for
    /// animals by the control field of the remark's category.
    /// </summary>
    public class RemarkDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<RemarkDataProvider> Description =
            new BusinessDataProviderDescription<RemarkDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// One full cache per session, filled by LoadRemarks for the farm passed to PreloadAsync.
        /// </summary>
        private static AsyncFullCacheDescription<Guid, Remark> _remarkCacheDescription =
            new AsyncFullCacheDescription<Guid, Remark>(Lanlavik.ComponentModel.ObjectScope.Application, LoadRemarks);

        private AsyncFullCache<Guid, Remark> RemarkCache
        {
            get
            {
                return InstanceFor(_remarkCacheDescription);
            }
        }

        /// <summary>
        /// Supprime toutes les entrées du cache local.
        /// </summary>
        public void Clear()
        {
            Lanlavik.Diagnostics.Trace.WriteLine("Reset du cache des remarques", Lanlavik.Diagnostics.TraceLevel.Verbose);
            RemarkCache.Clear();
        }

        /// <summary>
        /// Effectue un chargement asynchrone du contenu du cache.
        /// </summary>
        public void PreloadAsync(Guid farmId)
        {
            Lanlavik.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Demande de chargement du cache des remarques - {0}", farmId), Lanlavik.Diagnostics.TraceLevel.Verbose);
            RemarkCache.PreloadAsync(farmId);
        }

        /// <summary>
        /// Cache loader callback: gets the farm id from the arguments and loads all remarks of that
        /// farm.
        /// </summary>
        private static BusinessResult<List<Remark>> LoadRemarks(AsyncFullCacheCallBackEventArgs e)
        {
            Guid farmId;
            e.GetParameter(out farmId);
            return ServiceProviderHelper<IRemarkService>.Instance.LoadRemarks(farmId);
        }

        /// <summary>
        /// Charge les remarques à partir du cache, en fonction du type (CmdAltServices, AgriMachaltServices, etc.) et de la sous-famille (Cultures, Sol, etc.) 
        /// </summary>
        /// <param name="conceptKind"></param>
        /// <param name="subConceptKind"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public BusinessResult<IEnumerable<Remark>> LoadRemarks(RemarkConceptKind conceptKind, RemarkSubConceptKind subConceptKind)
        {
            BusinessResult<IEnumerable<Remark>> result = new BusinessResult<IEnumerable<Remark>>();

            // charge toutes les remarques depuis le cache
            BusinessResult<IEnumerable<Remark>> remarks = RemarkCache.Values;
            result.Merge(remarks);

            if (result.IsSuccess)
            {
                // For services, NoSubConcept returns every services remark. Otherwise the matching
                // sub-concept plus the Unspecified ones are returned.
                if (conceptKind == RemarkConceptKind.CmdAltServices)
                {
                    result.Value = remarks.Value.Where(item => item.ConceptKind == conceptKind && (subConceptKind == RemarkSubConceptKind.NoSubConcept || item.SubConceptKind == subConceptKind || item.SubConceptKind == RemarkSubConceptKind.None));
                }
                else if (conceptKind == RemarkConceptKind.Animal)
                {
                    // NoSubConcept means no movement type is known, so no category check is made.
                    if (subConceptKind == RemarkSubConceptKind.NoSubConcept)
                    {
                        result.Value = remarks.Value.Where(item => item.ConceptKind == conceptKind).ToList();
                    }
                    else
                    {
                        // BUG GESTION ANIMAUX dans spécifications : filtre supplémentaire sur la catégorie des remarques :
                        // "Ne proposer que les remarques qui peuvent être associées au champ associé au contrôle de la catégorie"
                        result.Value = new List<Remark>();
                        // Remarks with a category whose control field does not fit the movement
                        // sub-concept are dropped. Remarks with no category, or with a category
                        // without a control field, are kept.
                        var selectedRemarks = remarks.Value.Where(item => item.ConceptKind == conceptKind);
                        foreach (Remark remark in selectedRemarks)
                        {
                            // Once a category lookup has failed, the loop stops and the list built
                            // so far is kept along with the error.
                            if (!result.IsSuccess)
                                break;
                            if (remark.RemarksCategoryId.IsNullOrEmpty())
                            {
                                // pas de catégorie de remarque => on ajoute la remarque
                                ((List<Remark>)result.Value).Add(remark);
                            }
                            else
                            {
                                // la remarque a une catégorie
                                BusinessResult<RemarksCategory> brRemarksCategory = InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).LoadRemarksCategory((Guid)remark.RemarksCategoryId);
                                result.Merge(brRemarksCategory);
                                // A category id missing from the category cache with no error
                                // drops the remark silently.
                                if (result.IsSuccess && brRemarksCategory.Value != null)
                                {
                                    if (brRemarksCategory.Value.ControlField.HasValue)
                                    {
                                        if (!RemarkRule.IsRemarkControlFieldCompatible((RemarksCategoryControlField)brRemarksCategory.Value.ControlField, subConceptKind))
                                        {
                                            // contrôle non compatible avec type de mvt animal => on n'ajoute pas à la liste
                                            continue;
                                        }
                                    }
                                    ((List<Remark>)result.Value).Add(remark);
                                }
                            }
                        }
                    }
                }
                else if (conceptKind == RemarkConceptKind.CmdAltGoods)
                {
                    // cmaltGoods : pas de sous-concept, pas de filtre sur category, on remonte toute la liste
                    if (subConceptKind == RemarkSubConceptKind.None)
                    {
                        // For goods, Unspecified returns every goods remark. Any other value,
                        // NoSubConcept included, keeps exact matches plus Unspecified ones.
                        result.Value = remarks.Value.Where(item => item.ConceptKind == conceptKind).ToList();
                    }
                    else
                    {
                        // filtre sur le sous-concept ou sur le concept + sous-concept non défini
                        result.Value = remarks.Value.Where(item => item.ConceptKind == conceptKind && (item.SubConceptKind == subConceptKind || item.SubConceptKind == RemarkSubConceptKind.None)).ToList();
                    }
                }
                else
                {
                    // filtre la liste sur le type de concept et sur la sous-catégorie si elle est renseignée
                    if (subConceptKind != RemarkSubConceptKind.NoSubConcept)
                    {
                        // Exact sub-concept match only; Unspecified remarks are not added here.
                        result.Value = remarks.Value.Where(item => item.ConceptKind == conceptKind && item.SubConceptKind == subConceptKind).ToList();
                    }
                    else
                    {
                        result.Value = remarks.Value.Where(item => item.ConceptKind == conceptKind).ToList();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge une remarque dont on connait l'Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BusinessResult<Remark> LoadRemark(Guid id)
        {
            return RemarkCache.TryGetByTechnicalKey(id);
        }

        /// <summary>
        /// True if at least one remark for this concept and sub-concept has a category. A failed
        /// cache read returns false.
        /// </summary>
        public bool ExistCategory(RemarkConceptKind conceptKind, RemarkSubConceptKind subConceptKind)
        {
            bool result = false;

            // charge toutes les remarques depuis le cache
            BusinessResult<IEnumerable<Remark>> remarks = RemarkCache.Values;
            if (remarks.IsSuccess)
            {
                // Same sub-concept rule as LoadRemarks for services, but applied to goods too, and
                // it requires a category.
                if (conceptKind == RemarkConceptKind.CmdAltServices || conceptKind == RemarkConceptKind.CmdAltGoods)
                {
                    result = remarks.Value.Any(r => r.ConceptKind == conceptKind && (subConceptKind == RemarkSubConceptKind.NoSubConcept || r.SubConceptKind == subConceptKind || r.SubConceptKind == RemarkSubConceptKind.None) && !r.RemarksCategoryId.IsNullOrEmpty());
                }
                else if (conceptKind == RemarkConceptKind.Animal)
                {
                    result = false;

                    // BUG GESTION ANIMAUX dans spécifications : filtre supplémentaire sur la catégorie des remarques :
                    // "Remonter le nombre de remarques possibles (filtrées sur le type et le sous-type) en utilisant la même méthode que le navigateur"
                    // donc c'est la même démarche que dans la méthode LoadRemarks ci-dessus
                    // or, dans le navigateur, on teste s'il y a remarques OU dans le cas d'un concept MOU on n'a pas de liste déroulante de sous-concept
                    // donc pas de prise en compte des catégories COMMANDS4 ou COMMANDS5 spécifiques à chaque sous-concept !!! (à cause des remarques sans sous-concept)

                    var selectedRemarks = remarks.Value.Where(item => item.ConceptKind == conceptKind);
                    // Stops at the first animal remark whose category fits the movement. Unlike
                    // LoadRemarks, remarks without a category never count.
                    foreach (Remark remark in selectedRemarks)
                    {
                        if (!remarks.IsSuccess)
                            break;

                        if (!remark.RemarksCategoryId.IsNullOrEmpty())
                        {
                            // la remarque a une catégorie
                            BusinessResult<RemarksCategory> brRemarksCategory = InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).LoadRemarksCategory((Guid)remark.RemarksCategoryId);
                            // Lookup errors are merged into the cache result, so the next
                            // iteration stops on them.
                            remarks.Merge(brRemarksCategory);
                            if (remarks.IsSuccess && brRemarksCategory.Value != null)
                            {
                                if (brRemarksCategory.Value.ControlField.HasValue)
                                {
                                    if (!RemarkRule.IsRemarkControlFieldCompatible((RemarksCategoryControlField)brRemarksCategory.Value.ControlField, subConceptKind))
                                    {
                                        // contrôle non compatible avec type de mvt animal => on n'ajoute pas à la liste
                                        continue;
                    }
                                }
                                result = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // filtre la liste sur le type de concept, le sous-concept  et qu'il y a une catégorie de remarque
                    result = remarks.Value.Any(r => r.ConceptKind == conceptKind && r.SubConceptKind == subConceptKind && !r.RemarksCategoryId.IsNullOrEmpty());
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the new remark in the local cache.
        /// </summary>
        /// <param name="remark"></param>
        public void AddToCache(Remark remark)
        {
            // Remark must be non-null. It is keyed by its Id in the session cache.
            if (remark == null)
                throw new ArgumentNullException("remark");

            RemarkCache.Add(remark.Id, remark);
        }
    }
}
