namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    #region Using Directives

    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputBreedingOutput;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;

    #endregion

    /// <summary>
    /// Représente le module du lookup [OutputBreeder]
    /// </summary>
    public class LookupOutputBreederModule : UICustomLookupModule<LookupOutputBreederModule, OutputBreeder, OutputBreederView, System.Guid, LookupParamsEmpty>
    {
        #region Propriétés

        /// <summary>
        /// Gets Preference de saisie par individu
        /// </summary>
        public static PreferenceInputFarm PreferenceInputFarm
        {
            get
            {
                // This is static, so it reads the shared default preference context rather than
                // one tied to this lookup.
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm;
            }
        }
        #endregion
        #region Méthodes

        /// <summary>
        /// Charge l'objet reproducteur par sa clef unique.
        /// </summary>
        /// <param name="key">La clef de l'objet reproducteur.</param>
        /// <returns>Si l'objet reproducteur a pu être chargé:<c>OutputBreeder</c> sinon <c>null</c> .</returns>
        protected override OutputBreeder KeyToEntity(System.Guid key)
        {
            OutputBreederDataProvider provider = this.InstanceFor<OutputBreederDataProvider>(OutputBreederDataProvider.Description);
            return provider.LoadBreeder(key);
        }

        /// <summary>
        /// Charge une liste de reproducteurs répondant aux critères de la recherche.
        /// </summary>
        /// <returns>
        /// Liste des reproducteurs trouvées.
        /// </returns>
        protected override IEnumerable<OutputBreeder> LoadEntities()
        {
            // With no filter, an empty list is returned and no provider is called.
            if (this.FilterParams == null)
            {
                return new List<OutputBreeder>();
            }

            OutputBreederDataProvider provider = this.InstanceFor<OutputBreederDataProvider>(OutputBreederDataProvider.Description);
            Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider navigationProvider = this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description);
            // ProductionUnitId and CountMax must both be set, since .Value throws when either is
            // null. Criteria is cast through object, so a criteria value that is not a string
            // throws InvalidCastException.
            Data.BusinessResult<List<OutputBreeder>> result = provider.LoadBreeders(navigationProvider.CurrentNavigationContext.ProductionUnitId.Value, (string)(object)this.FilterParams.Criteria, this.FilterParams.CountMax.Value);

            // The result is checked before its value is handed back to the lookup.
            this.CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Retourne une entité construite avec le texte donné.
        /// </summary>
        /// <param name="text">Le texte associé à l'entité.</param>
        /// <returns>L'entité construite avec le texte donné.</returns>
        protected override OutputBreeder UnknownValueToNewEntity(string text)
        {
            // Null or empty text skips the search and goes straight to the base behaviour.
            if (!string.IsNullOrEmpty(text))
            {
                OutputBreederDataProvider provider = this.InstanceFor<OutputBreederDataProvider>(OutputBreederDataProvider.Description);
                Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider navigationProvider = this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description);
                // Only one breeder is requested. If the provider returns a different breeder
                // first, an exact match further down is never seen.
                Data.BusinessResult<List<OutputBreeder>> result = provider.LoadBreeders(navigationProvider.CurrentNavigationContext.ProductionUnitId.Value, text, 1);

                // The checks run in this order so that the result is checked, then tested for null
                // and empty, before the first element is read. A breeder whose register number
                // differs from the text is not accepted.
                if (this.CheckBusinessResult(result) && result.Value != null && result.Value.Count > 0 && POStringHelper.AreEqual(result.Value[0].RegisterNo, text))
                {
                    return result.Value[0];
                }
            }

            return base.UnknownValueToNewEntity(text);
        }

        /// <summary>
        /// Retourne la représentation textuelle de la vue.
        /// </summary>
        /// <param name="view">La vue à convertir.</param>
        /// <returns>La représentation textuelle de la vue.</returns>
        protected override string ViewToText(OutputBreederView view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }

            // The register number is the text shown, which is also what UnknownValueToNewEntity
            // compares typed text against. view.Entity must not be null here.
            return view.Entity.RegisterNo;
        }
        #endregion
    }
}
