using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Représente le module de sélection des localisations
    /// </summary>
    public class LookupLocalizationModule : UICustomLookupModule<LookupLocalizationModule, Localization, LocalizationView, System.Guid, LocalizationParams>
    {
        /// <summary>
        /// Charge les valeurs.
        /// </summary>
        /// <returns>Liste des entités.</returns>
        protected override IEnumerable<Localization> LoadEntities()
        {
            BusinessResult<List<Localization>> localizationsResult = null;
            BusinessResult<Localization> parentResult = InstanceFor<LocalizationDataProvider>().LoadLocalization(Params.Entity.ParentId);
            
            // Chargement des loges dans le cas d'un sous-stade
            if (CheckBusinessResult(parentResult) && parentResult.Value!=null)
            {
                // Chargement des loges d'une bande (on retourne toutes les loges de la bande)
                if (parentResult.Value.BuildingLocationType == BuildingLocationType.Room)
                {
                    localizationsResult = InstanceFor<LocalizationDataProvider>().LoadLocalizations(Params.Entity.ProductionUnitId, BuildingLocationType.Cage);
                }
                else //Chargement des enfants pour une loge (on retourne les places de la loge)
                {
                    localizationsResult = InstanceFor<LocalizationDataProvider>().LoadChilds(Params.Entity.ParentId, false);
                }
            }
            
            // Affichage des loges du parent
            if (localizationsResult != null && CheckBusinessResult(localizationsResult))
            {
                return localizationsResult.Value;
            }

            // A missing parent or a failed load yields an empty list rather than null.
            return new List<Localization>();
        }

        /// <summary>
        /// Chargement d'une entité à partir d'une clé
        /// </summary>
        /// <param name="key">Clé</param>
        /// <returns>Entité</returns>
        protected override Localization KeyToEntity(System.Guid key)
        {
            var localizationResult = this.InstanceFor<LocalizationDataProvider>().LoadLocalization(key);
            if (CheckBusinessResult(localizationResult))
            {
                return localizationResult.Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Retourne la clé d'une entité.
        /// </summary>
        /// <param name="entity">Entité source.</param>
        /// <returns>Clef associée à l'entité.</returns>
        protected override System.Guid EntityToKey(Localization entity)
        {
            if (entity != null)
            {
                return entity.Id;
            }
            // A null entity maps to Guid.Empty.
            return System.Guid.Empty;
        }

        /// <summary>
        /// Retourne le texte à afficher dans le champ de saisie.
        /// </summary>
        /// <param name="view">Représentation simplifiée de l'entité.</param>
        /// <returns>Texte à afficher.</returns>
        protected override string ViewToText(LocalizationView view)
        {
            if (view != null)
            {
                return view.Code;
            }
            return string.Empty;
        }
    }
}
