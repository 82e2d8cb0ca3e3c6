using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
	/// Représente le module de sélection des SubStageType
	/// </summary>
    public class LookupSubStageTypeModule : UICustomLookupModule<LookupSubStageTypeModule, Localization, LocalizationView, SubStageType, SubStageTypeParams>
    {

        /// <summary>
        /// Charge les valeurs.
        /// </summary>
        /// <returns>Liste des entités.</returns>
        protected override IEnumerable<Localization> LoadEntities()
        {
            // Each returned localization stands for one sub-stage type, since EntityToKey uses
            // SubStageType as the key.
            var localizationsResult = InstanceFor<LocalizationDataProvider>().LoadSubStageTypes(Params.Entity.ProductionUnitId, Params.Entity.SubStageType);
            if (CheckBusinessResult(localizationsResult))
            {
                return localizationsResult.Value;
            }
            
            return new List<Localization> { };
        }

        /// <summary>
        /// Chargement d'une entité à partir d'une clé
        /// </summary>
        /// <param name="key">Clé</param>
        /// <returns>Entité</returns>
        protected override Localization KeyToEntity(SubStageType key)
        {
            // Lookup by key is scoped to the production unit from the parameters.
            var localizationResult = this.InstanceFor<LocalizationDataProvider>().LoadSubStageType(Params.Entity.ProductionUnitId, key);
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
        protected override SubStageType EntityToKey(Localization entity)
        {
            if (entity != null)
            {
                return entity.SubStageType;
            }
            // A null entity maps to SubStageType.Undefined, which serves as the empty key.
            return SubStageType.Undefined;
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
                // The field shows the sub-stage type name rather than a localization code.
                return view.SubStageTypeName;
            }
            return string.Empty;
        }
    }
}
