namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.ServiceModel;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Diagnostics;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.ServiceModel;

	/// <summary>
	/// Stocke les representation des objets Race qui sont recupere par le fournisseur de services.
	/// </summary>
	/// <remarks>
	/// Recupere les objets Race si ils n'ont pas deja ete enregistres dans le cache.
	/// </remarks>
	public class BreedDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// Description associé.
		/// </summary>
		public static readonly BusinessDataProviderDescription<BreedDataProvider> Description;

		/// <summary>
		/// Both descriptions use session scope, so the breed list is kept for the whole session.
		/// </summary>
		static BreedDataProvider()
		{
			BreedDataProvider.Description = new BusinessDataProviderDescription<BreedDataProvider>(ObjectScope.Application);
			// The LoadBreeds callback fills the full cache on demand. It reads the farm id that
			// was passed to PreloadAsync.
			_breedCacheDescription = new AsyncFullCacheDescription<Guid, Breed>(ObjectScope.Application, LoadBreeds);
		}

		#region Fields
		// Description de l'objet de cache associé à l'object Breed.
		private static AsyncFullCacheDescription<Guid, Breed> _breedCacheDescription;
		#endregion

		#region Members
		/// <summary>
		/// InstanceFor resolves this provider's cache instance from the shared static description.
		/// </summary>
		private AsyncFullCache<Guid, Breed> BreedCache
		{
			get { return InstanceFor(_breedCacheDescription); }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Efface le cache des race d'animaux.
		/// </summary>
		public void Clear()
		{
			Trace.WriteLine("Reset du cache des races", TraceLevel.Verbose);
			this.BreedCache.Clear();
		}

		/// <summary>
		/// Demande le préchargement du cache des races.
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		public void PreloadAsync(Guid farmId)
		{
			Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des races - {0}", farmId), TraceLevel.Verbose);
			// The farm id given here becomes the callback parameter that LoadBreeds reads back.
			this.BreedCache.PreloadAsync(farmId);
		}

		/// <summary>
		/// Charge les races.
		/// </summary>
		/// <param name="e">Arguments de rappel.</param>
		/// <returns>Les races.</returns>
		private static BusinessResult<List<Breed>> LoadBreeds(AsyncFullCacheCallBackEventArgs e)
		{
			Guid farmId;
			// The parameter is read as a Guid, so PreloadAsync must always be given a farm id.
			e.GetParameter(out farmId);
			return ServiceProviderHelper<IBreedService>.Instance.LoadBreeds(farmId, BreedPart.All);
		}
		#endregion

		#region Methods Accesseur
		/// <summary>
		/// Rend la collection de race d'une exploitation.
		/// </summary>
		/// <remarks>
		/// Les elements rendus se fonde sur le cache de connaissance.
		/// </remarks>
		/// <returns>La liste des races.</returns>
		public BusinessResult<IEnumerable<Breed>> LoadBreeds()
		{
			// Cached values come back wrapped in a BusinessResult, so load failures reach the
			// caller as errors rather than exceptions.
			return this.BreedCache.Values;
		}

		/// <summary>
		/// Rend l'objet Breed dont l'Id a ete fourni.
		/// </summary>
		/// <remarks>
		/// L'element rendu se fonde sur le cache de connaissance.
		/// </remarks>
		/// <param name="id">L'Id de la race a obtenir.</param>
		/// <returns>La race demandée.</returns>
		public BusinessResult<Breed> LoadBreed(Guid id)
		{
			// The lookup uses only the cache, keyed by Id.
			return this.BreedCache.TryGetByTechnicalKey(id);
		}

		/// <summary>
		/// Ajoute les Races dans le cache des connaissance.
		/// </summary>
		/// <param name="breeds">Collection de Race a cacher.</param>
		public void AddToCache(List<Breed> breeds)
		{
			// A null list is rejected before any entry is added. An empty list adds nothing.
			if (breeds == null)
			{
				throw new ArgumentNullException("breeds");
			}

			foreach (Breed breed in breeds)
			{
				// Each breed is keyed by its Id, the same key LoadBreed looks up.
				this.BreedCache.Add(breed.Id, breed);
			}
		}
		#endregion
	}
}
