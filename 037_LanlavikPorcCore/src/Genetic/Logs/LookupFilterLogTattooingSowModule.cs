using System;
using System.Collections.Generic;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
	/// <summary>
    /// Lookup du FilterLogTattooingSowParams
    /// </summary>
    public class LookupFilterLogTattooingSowModule : UICustomLookupModule<
	LookupFilterLogTattooingSowModule, FilteredSow, FilteredSowView, Guid,
	FilterLogTattooingSowParams>
    {
		#region Methods
		/// <summary>
		/// Retourne l'entity à partir d'une clé
		/// </summary>
		/// <param name="key">Clé d'entity</param>
		/// <returns>Entity issue de la clé</returns>
		protected override FilteredSow KeyToEntity(Guid key)
        {
           return InstanceFor<FilterSowSheetDataProvider>(FilterSowSheetDataProvider.Description).LoadSow(key);
        }

        /// <summary>
        /// Charge la liste des entities possibles dans la liste
        /// </summary>
        /// <returns>Liste des entities possibles dans la liste</returns>
        protected override IEnumerable<FilteredSow> LoadEntities()
        {
            // Without filter parameters the list is empty instead of loading every sow.
            if (FilterParams == null) {
                return new List<FilteredSow>();
            }

            // Assumes CountMax has a value; a null CountMax throws here.
            var result = InstanceFor<FilterSowSheetDataProvider>((FilterSowSheetDataProvider.Description)).LoadSows(this.Params.Entity.ProductionUnitId, FilterParams.Criteria, FilterParams.CountMax.Value, false, Params.Entity.OnlySows);
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Crée une nouvelle entity à partir d'un texte non reconnu
        /// </summary>
        /// <param name="text">Texte non reconnu</param>
        /// <returns>Nouvelle entity</returns>
        protected override FilteredSow UnknownValueToNewEntity(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                // Asks for at most one sow matching the typed text, limited to the current
                // production unit and the OnlySows setting.
                var result = InstanceFor<FilterSowSheetDataProvider>((FilterSowSheetDataProvider.Description)).LoadSows(this.Params.Entity.ProductionUnitId, text, 1, false, Params.Entity.OnlySows);
                if (this.CheckBusinessResult(result))
                {
                    // The typed text is accepted only when the first match has exactly that
                    // register number; a partial or fuzzy match falls through to the base
                    // behaviour.
                    if (result.Value != null && result.Value.Count > 0 && POStringHelper.AreEqual(result.Value[0].RegisterNo, text))
                    {
                        return result.Value[0];
                    }
                }
            }
            // Reached for empty text, a failed business result, no match, or a register number
            // that differs.
            return base.UnknownValueToNewEntity(text);
        }

        /// <summary>
        /// Convertir le view en libellé
        /// </summary>
        /// <param name="view">Objet EntityView</param>
        /// <returns>Le libellé</returns>
        protected override string ViewToText(FilteredSowView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }
            // The register number is the display text, the same value that UnknownValueToNewEntity
            // matches typed text against.
            return view.Entity.RegisterNo;
        }

		/// <summary>
		/// Méthode appelée lors de l'initialisation du contrôle utilisant le module
		/// </summary>
		/// <param name="trigger">Méthode utilisée pour initialiser le contrôle</param>
		/// <param name="param">Paramètre passé au contrôle pour l'initialisation</param>
		protected override void OnInitialize(InitializeTrigger trigger, ref object param)
		{
			base.OnInitialize(trigger, ref param);
			// The right depends on the farm's breeding preferences, so bindings are told to read
			// it again once initialisation has finished.
			RaisePropertyChanged(nameof(IsInputAdditionalNoRightType));
		}
		#endregion Methods

		#region Rights
		/// <summary>
		/// Permet de déterminer si l'utilisateur possède le droit "Afficher les animaux sans no" .
		/// </summary>
		public static Rights.RightType IsInputAdditionalNoRightType
		{
			get
			{
				// Access is granted only when the farm preference allows additional numbers; this
				// reads the breeding preference default context, not the user's own rights.
				if (BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo)
				{
					return RightType.Access;
				}
				else
				{
					return RightType.NoAccess;
				}
			}
		}
		#endregion Rights
	}
}
