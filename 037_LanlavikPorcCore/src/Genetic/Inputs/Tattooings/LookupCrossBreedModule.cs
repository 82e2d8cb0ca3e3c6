using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
	/// <summary>
	/// Représente le module de la liste déroulante autocomplétive de la fiche croisement.
	/// </summary>
	public class LookupCrossBreedModule : UICustomLookupModule<LookupCrossBreedModule, Breed, System.Guid, CrossBreedParams>
	{
		/// <summary>
		/// Convertit la valeur de la clé en objet métier.
		/// </summary>
		/// <param name="key">Clé de la liste.</param>
		/// <returns>Objet métier sélectionné.</returns>
		protected override Breed KeyToEntity(System.Guid key)
		{
			var result = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(key);
			CheckBusinessResult(result);
			return result.Value;
		}
		/// <summary>
		/// Charge les Breed comme source de données disponible pour la recherche lors de la saisie du filtre dans la liste.
		/// </summary>
		/// <returns>Collection de Breed disponible pour la recherche.</returns>
		protected override IEnumerable<Breed> LoadEntities()
		{
			var result = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreeds();
			CheckBusinessResult(result);

			var breeds = new List<Breed>();

			// When the unit tattoos without cross-breed, every visible breed is offered; otherwise
			// only children of the parents' declared crosses are.
			if (!BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(Params.Entity.ProductionUnitId).IsTattooingWithoutCrossBreed)
			{
				var crossbreedResult = InstanceFor<CrossBreedDataProvider>(CrossBreedDataProvider.Description).LoadCrossBreeds(Params.Entity.ProductionUnitId, false);
				CheckBusinessResult(crossbreedResult);

				// An empty cross-breed list or a missing mother or father leaves the list empty
				// apart from the current child breed.
				if (crossbreedResult.IsSuccess && !crossbreedResult.Value.IsEmpty())
				{
					if (Params.Entity.MotherBreedId != null)
					{
						if (Params.Entity.FatherBreedId != null)
						{
							// A cross counts only when both parents match and it is visible; for a
							// mother A and father B, only visible A×B crosses give child breeds.
							var crossBreeds = crossbreedResult.Value.Where((item) => item.MotherBreedId == Params.Entity.MotherBreedId && item.FatherBreedId == Params.Entity.FatherBreedId && item.Visible).ToList();
							if (!crossBreeds.IsNullOrEmpty())
							{
								breeds.AddRange(result.Value.Where((breed) => crossBreeds.Any((crossBreed) => crossBreed.ChildBreedId == breed.Id)));
							}
						}
					}
				}

				// The breed already chosen is added even when no longer allowed, so an existing
				// value can still be shown. If its id is absent from the loaded breeds, a null
				// entry is added.
				if (Params.Entity.ChildBreedId != null && !breeds.Any((item) => item.Id == Params.Entity.ChildBreedId))
				{
					breeds.Add(result.Value.FirstOrDefault((breed) => breed.Id == Params.Entity.ChildBreedId));
				}
			}
			else
			{
				breeds = result.Value.Where((item) => item.Visible).ToList();
			}

			return breeds;
		}

		/// <summary>
		/// Définit la valeur à afficher dans la liste en fonction de l'objet métier reçu.
		/// </summary>
		/// <param name="view">Vue correspondant à une instance de l'objet métier.</param>
		/// <returns>Le code métier.</returns>
		protected override string ViewToText(EntityViewBase<Breed> view)
		{
			if (view == null)
			{
				throw new System.ArgumentNullException("view");
			}
			return view.Entity.Code;
		}

		/// <summary>
		/// Gère la transformation en nouvelle entité lorsque le saisi ne correspond à aucun élément de la liste.
		/// </summary>
		/// <param name="text">Saisie de l'utilisateur.</param>
		/// <returns>La race dont le nom ou le code correspond à la saisie, sinon null.</returns>
		protected override Breed UnknownValueToNewEntity(string text)
		{
			Breed breed = null;

			var result = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreeds();
			CheckBusinessResult(result);
			if (result.IsSuccess)
			{
				// Name and code are both tried, so typing either picks the first breed that
				// matches, whether visible or not.
				breed = result.Value.FirstOrDefault((item) => item.Name.AreEqual(text) || item.Code.AreEqual(text));
			}

			return breed;
		}
	}
}
