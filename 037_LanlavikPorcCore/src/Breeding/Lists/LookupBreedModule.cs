namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Linq;
	
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Windows.Lookups;
	
	/// <summary>
	///  Module pour le composant Lookup des races.
	/// </summary>
	public class LookupBreedModule : UICustomLookupModule<LookupBreedModule, Breed, Guid, BreedParam>
	{
		#region Overridden methods

		/// <summary>
		/// Charge une entité à partir de sa clé et retourne l'entité ou null.
		/// </summary>
		protected override Breed KeyToEntity(Guid key)
		{
			// Returns whatever the provider loaded for this key; CheckBusinessResult runs before
			// the value is read.
			var result = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(key);
			CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Charge la collection d'entités.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<Breed> LoadEntities()
		{
			var result = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreeds();
			CheckBusinessResult(result);
			if (!result.IsSuccess || result.Value == null)
			{
				return Enumerable.Empty<Breed>();
			}
			
			// A breed is kept only if it passes every test. The date test is skipped when
			// DateOfUse or EndOfUse is missing, and it compares by day, so a breed ending on the
			// day of use is kept. A null OnlyBreedIds allows every id; an empty one allows none.
			return result.Value.Where(breed =>
		          {
		          	// filtre uniquement les races visibles
					if (Params.UpdatingEntity.OnlyVisible && !breed.Visible) return false;

					// filtre sur la date
					if (Params.UpdatingEntity.DateOfUse.HasValue
						&& breed.EndOfUse.HasValue
						&& !DateHelper.IsLessThanOrEqualTo(Params.UpdatingEntity.DateOfUse.Value, breed.EndOfUse, DateComparisonType.Day))
						return false;

					// filtre sur les ids à exclure
					if (!Params.UpdatingEntity.ExcludeBreedIds.IsNullOrEmpty()
						&& Params.UpdatingEntity.ExcludeBreedIds.Contains(breed.Id))
						return false;

					// filtre sur les ids autorisés
					return Params.UpdatingEntity.OnlyBreedIds == null || Params.UpdatingEntity.OnlyBreedIds.Contains(breed.Id);
		          });
		}

		/// <summary>
		/// Converti un EntityView en string.
		/// </summary>
		protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<Breed> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
	
			// The code, not the name, is the text shown in the lookup box.
			return view.Entity.Code;
		}

		/// <summary>
		/// Converti une valeur inconue en un nouvelle entité (retourne null si
		/// aucune correspondance trouvée).
		/// </summary>
		protected override Breed UnknownValueToNewEntity(string text)
		{
			Breed newItem = null;
			var resul = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreeds();
			CheckBusinessResult(resul);
			
			if (resul.IsSuccess)
			{
				// Typed text may match either the name or the code. The first match in load order
				// wins, and the result is null when nothing matches, so no new breed is ever
				// created here.
				newItem = resul.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text) || POStringHelper.AreEqual(item.Code, text));
			}
		
			return newItem;
		}

		#endregion
		
		#region Public constructors

		public LookupBreedModule()
		{
		}

		#endregion
	}
}
