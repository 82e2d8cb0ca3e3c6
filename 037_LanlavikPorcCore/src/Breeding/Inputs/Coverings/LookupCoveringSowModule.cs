namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Lookup module used for selecting a COVERING SOW
    /// </summary>
    public class LookupCoveringSowModule : Lanlavik.Windows.Lookups.UICustomLookupModule<LookupCoveringSowModule, CoveringSow, InputBreedingCovering.CoveringSowView, System.Guid, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty>
    {
        /// <summary>
        /// Load entity by key
        /// </summary>
        protected override CoveringSow KeyToEntity(System.Guid key)
        {
            // Loads by key through the same data provider used for searches, so a key-based lookup
            // and a text search return the same CoveringSow shape.
            return InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSow(key);
        }

        /// <summary>
        /// LoadEntities() : List de CoveringSow
        /// </summary>        
        protected override System.Collections.Generic.IEnumerable<CoveringSow> LoadEntities()
        {
            // With no filter params there is no criteria or count limit to search with, so an
            // empty list is returned and no query is made.
            if (this.FilterParams == null)
                return new System.Collections.Generic.List<CoveringSow>();
            // The search is scoped to the production unit of the current navigation context;
            // ProductionUnitId.Value throws if no unit is selected.
            Lanlavik.Data.BusinessResult<System.Collections.Generic.List<CoveringSow>> result = this.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSows(this.InstanceFor<Core.Company.Navigations.NavigationDataProvider>(Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, this.FilterParams.Criteria, this.FilterParams.CountMax.Value);
            // The business result is checked before reading Value so a failed load is reported
            // instead of being treated as an empty list.
            this.CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Trouver le CoveringSow (identifié par son n° registre) à partir du texte tapé dans le champ de l'IHM et si non trouvé on passe dans le else et on envoi un message
        /// </summary>
        /// <param name="text">Texte tapé dans le champ IHM</param>
        protected override CoveringSow UnknownValueToNewEntity(string text)
        {
            //si le texte tapé à l'écran n'est pas vide
            if (!string.IsNullOrEmpty(text))
            {
                //lancer une recherche sur le n° de regitre dans la base
                Lanlavik.Data.BusinessResult<System.Collections.Generic.List<CoveringSow>> result = this.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSows(InstanceFor<Core.Company.Navigations.NavigationDataProvider>(Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, text, 1);
                //si pas d'erreur SQL et résultat dans la base et que la liste n'est pas vide et que le 1er CoveringSow trouvé dans la base correspond à ce qui a été tapé
                //alors afficher le CoveringSow
                if (this.CheckBusinessResult(result) &&
                    result.Value != null &&
                    result.Value.Count > 0 &&
                    Lanlavik.Porc.POStringHelper.AreEqual(result.Value[0].RegisterNo, text))
                {
                    // Only an exact register number match is accepted; a sow found by a looser
                    // criteria match falls through to the base handling.
                    return result.Value[0];
                }
            }

            //sinon afficher un message d'erreur
            return base.UnknownValueToNewEntity(text);
        }

        /// <summary>
        /// Convertit la vue en Entity
        /// </summary>
        protected override string ViewToText(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowView view)
        {
            // The view is required because the displayed text is always taken from its entity's
            // register number.
            if (view == null)
                throw new System.ArgumentNullException("view");
            return view.Entity.RegisterNo;
        }
    }
}
