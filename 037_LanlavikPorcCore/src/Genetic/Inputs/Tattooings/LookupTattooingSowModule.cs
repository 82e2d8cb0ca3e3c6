using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
	/// <summary>
	/// Représente le module de la liste déroulante autocomplétive des truies de Tatouage.
	/// </summary>
	public class LookupTattooingSowModule : UICustomLookupModule<LookupTattooingSowModule, TattooingSow, Guid, TattooingSowParams>
	{
		/// <summary>
		/// Obtient les préférences de fiches entrée des ondulations construite à partir de la préférence de fiches entrée principale
		/// et des paramétrages spécifiques des ondulations (notamment les paramétrages de contrôle via les <see cref="Configurations"/>).
		/// </summary>
		/// <value>
		/// L'objet contenant les préférences de fiches entrée des ondulations.
		/// </value>
		public static PreferenceInputFarm PreferenceInputFarm
		{
			get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm; }
		}

		/// <summary>
		/// Obtient le libellé de la mise bas.
		/// </summary>
		/// <value>
		/// Le libellé de la mise bas.
		/// </value>
		public static string FarrowingLabel
		{
			get { return EnumHelper.GetResourceString(BreedingEventKind.Farrowing); }
		}

		/// <summary>
		/// Convertit la valeur de la clé en objet métier.
		/// </summary>
		/// <param name="key">Clé de la liste.</param>
		/// <returns>Objet métier sélectionné.</returns>
		protected override TattooingSow KeyToEntity(Guid key)
		{
			return InstanceFor<TattooingSowDataProvider>(TattooingSowDataProvider.Description).LoadTattooingSowLastParity(key);
		}

		/// <summary>
		/// Charge les TattooingSows comme source de données disponible pour la recherche lors de la saisie du filtre dans la liste.
		/// </summary>
		/// <returns>Collection de TattooingSows disponible pour la recherche.</returns>
		protected override IEnumerable<TattooingSow> LoadEntities()
		{
			// Without filter parameters nothing is searched and the list stays empty. CountMax is
			// read with .Value, so it must be set whenever FilterParams is.
			if (FilterParams != null)
			{
				// Sows are limited to the production unit and to the farrowings listed in the
				// parameters, and each comes with its last parity.
				return InstanceFor<TattooingSowDataProvider>(TattooingSowDataProvider.Description).LoadTattooingSowsLastParity(Params.Entity.ProductionUnitId, FilterParams.Criteria, FilterParams.CountMax.Value, Params.Entity.FarrowingIds);
			}
			else
			{
				return new List<TattooingSow>();
			}
		}
		/// <summary>
		/// Gère la transformation en nouvelle entité lorsque le saisi ne correspond à aucun élément de la liste.
		/// </summary>
		/// <param name="text">Saisie de l'utilisateur.</param>
		/// <returns>TattooingSow dont la vue listing correspond à la saisie du filtre, sinon null.</returns>
		protected override TattooingSow UnknownValueToNewEntity(string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				// Only one sow is fetched, and it is accepted only if its register number equals
				// the text; a partial match falls back to the base behaviour.
				var sows = InstanceFor<TattooingSowDataProvider>(TattooingSowDataProvider.Description).LoadTattooingSowsLastParity(Params.Entity.ProductionUnitId, text, 1, Params.Entity.FarrowingIds);

				if (!sows.IsNullOrEmpty() && sows[0].RegisterNo.AreEqual(text))
				{
					return sows[0];
				}
			}

			return base.UnknownValueToNewEntity(text);
		}

		/// <summary>
		/// Définit la valeur à afficher dans la liste en fonction de l'objet métier reçu.
		/// </summary>
		/// <param name="view">Vue correspondant à une instance de l'objet métier.</param>
		/// <returns>La valeur numérique du numéro d'enregistrement</returns>
		protected override string ViewToText(EntityViewBase<TattooingSow> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			// Text shown and text typed are both the register number, which makes the lookup and
			// UnknownValueToNewEntity agree.
			return view.Entity.RegisterNo;
		}

    }
}
