using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning;


namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>
    /// Module definissant le lookup sur les truies pour la saisie des mises bas
    /// </summary>
    /// <remarks>
    /// <list type="table">
    /// <listheader>
    ///     <term>Date</term>
    ///     <description>Commentaires</description>
    /// </listheader>
    /// <item>
    ///     <term>26/03/2011</term>
    ///     <description>Création</description>
    /// </item>
    /// </list>
    /// </remarks>
    public class LookupFarrowingWeaningSowModule : UICustomLookupModule<LookupFarrowingWeaningSowModule, FarrowingWeaningSow, InputBreedingFarrowingWeaning.FarrowingWeaningSowView, Guid, LookupParamsEmpty>
    {
        /// <summary>
        /// Accesseur du contexte de navigation courant
        /// </summary>
        private NavigationContext CurrentNavigationContext
        {
            get { return InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        /// <summary>
        /// Méthode de transformation d'une clé en entité
        /// </summary>
        /// <param name="key">Clé</param>
        /// <returns>Entité charger depuis la clé </returns>
        protected override FarrowingWeaningSow KeyToEntity(Guid key)
        {
            // Sows are always looked up within the current production unit; throws if none is
            // selected.
            var productionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            var sow = InstanceFor(FarrowingWeaningSowDataProvider.Description).LoadSow(productionUnitId, key);


            return sow;
        }

        /// <summary>
        /// Méthode de chargement des entités depuis les paramètres de recherche
        /// </summary>
        /// <returns>Liste d'entités chargées</returns>
        protected override IEnumerable<FarrowingWeaningSow> LoadEntities()
        {
            // Without search parameters the lookup shows an empty list instead of querying every
            // sow.
            if (FilterParams == null)
                return new List<FarrowingWeaningSow>();
            else
            {
                // CountMax is read with .Value, so the search parameters must carry a maximum
                // count or this throws.
                var result = InstanceFor(FarrowingWeaningSowDataProvider.Description).LoadSows(CurrentNavigationContext.ProductionUnitId.Value, FilterParams.Criteria, FilterParams.CountMax.Value);
                CheckBusinessResult(result);
                return result.Value;
            }
        }

        /// <summary>
        /// transforme la chaine en nouvelle entité s'il n'existe pas de valeur forcémment similaire dans la base 
        /// </summary>
        /// <param name="text">chaine à transformer en entité</param>
        /// <returns>la nouvelle entité associé à la chaine</returns>
        protected override FarrowingWeaningSow UnknownValueToNewEntity(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                var productionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
                // Asks for at most one sow matching the typed text, so only the first hit is
                // compared.
                var sowResult = InstanceFor(FarrowingWeaningSowDataProvider.Description).LoadSows(productionUnitId, text,1);
                // The hit is used only when its register number equals the typed text; a partial
                // match falls back to the base behaviour.
                if (CheckBusinessResult(sowResult) && sowResult.Value!=null && sowResult.Value.Count>0 &&  POStringHelper.AreEqual(sowResult.Value[0].RegisterNo, text))
                    return sowResult.Value[0];
            }
            // Reached for empty text, a failed load, no result, or a register number that differs.
            return base.UnknownValueToNewEntity(text);
        }

        /// <summary>
        /// Conversion de la vue d'entité en texte
        /// </summary>
        /// <param name="view">Vue de l'entité</param>
        /// <returns>Texte de l'entité</returns>
        protected override string ViewToText(InputBreedingFarrowingWeaning.FarrowingWeaningSowView view)
        {
            if (view == null) throw new ArgumentNullException("view");

            // The register number is the text shown for a sow, the same value compared when text
            // is typed.
            return view.Entity.RegisterNo;
        }
    }
}
