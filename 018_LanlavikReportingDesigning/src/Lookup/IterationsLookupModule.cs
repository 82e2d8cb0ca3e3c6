using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Reporting.Designing.Behaviors;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;

namespace Lanlavik.Reporting.Designing.Lookup
{
    /// <summary>
    /// Module de gestion du lookup d'itéré pour le REB
    /// </summary>
    public class IterationsLookupModule : UICustomLookupModule<IterationsLookupModule, IterationInfo, string, IterationsLookupParams>
    {
        #region Private Property

        /// <summary>
        /// Chargement du fournisseurs de données
        /// </summary>
        private IIterationsLookupDataProvider iterationsLookupProvider
        {
            // Resolved anew on each access from the configured description.
            get
            {
                //Chargement du fournisseur de données souhaité par l'utilisateur
                IIterationsLookupDataProvider dataProvider = InstanceFor(AdvancedDesignerDescriptionRequest.IterationsLookupProviderDescription);

                return dataProvider;
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Convertir une clé en objet
        /// </summary>
        protected override IterationInfo KeyToEntity(string key)
        {
            IterationInfo iterationInfo = null;
            // NeedIterationInfo returns null for an unknown key, so businessResult can be null
            // here.
            var businessResult = iterationsLookupProvider.NeedIterationInfo(key);
            if (businessResult == null)
            {
                return iterationInfo;
            }
            if (businessResult.IsSuccess)
            {
                iterationInfo = businessResult.Value;
            }
            // Errors are checked after the value is taken, whether or not the call succeeded.
            CheckBusinessResult(businessResult);

            return iterationInfo;
        }

        /// <summary>
        /// Charger la liste des élément
        /// </summary>
        /// <returns>Liste des élément</returns>
        protected override IEnumerable<IterationInfo> LoadEntities()
        {
            IEnumerable<IterationInfo> iterationsInfo = new List<IterationInfo>();
            // A null filter lists master iterations; otherwise the children of the filter are
            // listed.
            var businessResult = iterationsLookupProvider.NeedListIterationInfo(Params.Entity.IterationFilter);
            if (businessResult.IsSuccess)
            {
                iterationsInfo = businessResult.Value;
            }
            CheckBusinessResult(businessResult);

            // On failure an empty list is returned unless CheckBusinessResult throws.
            return iterationsInfo;
        }

        /// <summary>
        /// Convertir un objet en clé
        /// </summary>
        protected override string EntityToKey(IterationInfo entity)
        {
            // The iteration name is the key itself, so it must be present.
            if (entity == null || string.IsNullOrEmpty(entity.Name))
            {
                throw new DesignerException("The key about iteration cann't be created without name of this.");
            }

            return entity.Name;
        }
        #endregion
    }
}
