using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
	/// <summary>
	/// Représente le module de la liste déroulante autocomplétive des parités de Tatouage.
	/// </summary>
	public class LookupTattooingSowParityModule : UICustomLookupModule<LookupTattooingSowParityModule, TattooingSow, Guid, TattooingParityParams>
	{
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
            var dataResult = InstanceFor<TattooingSowDataProvider>(TattooingSowDataProvider.Description).LoadTattooingSowsParity(Params.Entity.SowId);
			
            var tattooingSowsParity = dataResult;
			// Excluded parities are removed so one sow's parity cannot be picked twice; with no
			// exclusions the provider result is returned unchanged.
			if (Params.Entity.ParitiesExcluded.Any())
			{
                tattooingSowsParity = dataResult.Where((item) => !Params.Entity.ParitiesExcluded.Any((parity) => parity == item.Parity)).ToList();
			}

            return tattooingSowsParity;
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
				// Typed text is resolved within the selected sow only; when no parity matches, the
				// base behaviour applies.
				var sow = InstanceFor<TattooingSowDataProvider>(TattooingSowDataProvider.Description).LoadTattooingSowsParity(text, Params.Entity.SowId);

				if (sow != null)
				{
					return sow;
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

			// The parity is shown in the current culture, so typed text is compared with what the
			// user sees in the list.
			return view.Entity.Parity.ToString(CultureInfo.CurrentCulture);
		}
		
	}
}
