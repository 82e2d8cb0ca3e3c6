namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.ServiceModel;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Diagnostics;
	using Lanlavik.ServiceModel;

	/// <summary>
	/// Stocke les representations des objets CoveringType qui sont recupere par le fournisseur de services.
	/// </summary>
	/// <remarks>
	/// Recupere les objets CoveringType si ils n'ont pas deja ete enregistres dans le cache.
	/// </remarks>
	public class CoveringTypeDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// Description associé.
		/// </summary>
		public static readonly BusinessDataProviderDescription<CoveringTypeDataProvider> Description;

		/// <summary>
		/// Both descriptions are session scoped, so the covering types stay loaded until Clear is
		/// called or the session ends.
		/// </summary>
		static CoveringTypeDataProvider()
		{
			CoveringTypeDataProvider.Description = new BusinessDataProviderDescription<CoveringTypeDataProvider>(ObjectScope.Application);

			// Description de l'objet de cache associé à l'object CoveringType.
			_coveringTypeCacheDescription = new AsyncFullCacheDescription<Guid, CoveringType>(ObjectScope.Application, LoadCoveringTypes);
		}

		#region Fields

		// Description de l'objet de cache associé à l'object CoveringType.
		private static AsyncFullCacheDescription<Guid, CoveringType> _coveringTypeCacheDescription;
		#endregion

		#region Members
		/// <summary>
		/// InstanceFor returns the cache instance tied to this provider for the static description.
		/// </summary>
		private AsyncFullCache<Guid, CoveringType> CoveringTypeCache
		{
			get { return InstanceFor(_coveringTypeCacheDescription); }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Charge les types de saillie.
		/// </summary>
		/// <param name="e">Arguments de rappel.</param>
		/// <returns>Les types de saillie.</returns>
		private static BusinessResult<List<CoveringType>> LoadCoveringTypes(AsyncFullCacheCallBackEventArgs e)
		{
			Guid farmId;
			// The parameter must be the Guid passed to PreloadAsync. Only the standard item parts
			// are requested.
			e.GetParameter(out farmId);
			return ServiceProviderHelper<ICoveringTypeService>.Instance.LoadCoveringTypes(farmId, CoveringTypePart.All);
		}

		/// <summary>
		/// Demande le préchargement du cache des types de saillies
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		public void PreloadAsync(Guid farmId)
		{
			Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des types de saillies - {0}", farmId), TraceLevel.Verbose);
			// Preloading starts the fill early, so later reads of Values can use the loaded list.
			this.CoveringTypeCache.PreloadAsync(farmId);
		}
		#endregion

		#region Methods Accesseur
		/// <summary>
		/// Rend la collection des types de saillie.
		/// </summary>
		/// <remarks>
		/// Les elements rendus se fonde sur le cache de connaissance.
		/// </remarks>
		/// <returns>La liste des types de saillie.</returns>
		public BusinessResult<IEnumerable<CoveringType>> LoadCoveringTypes()
		{
			// Values returns the list wrapped in a BusinessResult that also carries any load
			// errors.
			return this.CoveringTypeCache.Values;
		}

		/// <summary>
		/// Rend l'objet CoveringType dont l'Id a ete fourni.
		/// </summary>
		/// <remarks>
		/// L'element rendu se fonde sur le cache de connaissance.
		/// </remarks>
		/// <param name="id">L'Id de type de saillie a obtenir.</param>
		/// <returns>Le type de saillie demandé.</returns>
		public BusinessResult<CoveringType> LoadCoveringType(Guid id)
		{
			// The lookup is by Id against the cache only.
			return this.CoveringTypeCache.TryGetByTechnicalKey(id);
		}

		/// <summary>
		/// Ajoute les types de saillie dans le cache des connaissance.
		/// </summary>
		/// <param name="coveringTypes">Collection de types de saillie a cacher.</param>
		public void AddToCache(List<CoveringType> coveringTypes)
		{
			// A null list is rejected. An empty list leaves the cache unchanged.
			if (coveringTypes == null)
			{
				throw new ArgumentNullException("coveringTypes");
			}

			foreach (CoveringType covering in coveringTypes)
			{
				// Entries are keyed by Id, matching LoadCoveringType.
				this.CoveringTypeCache.Add(covering.Id, covering);
			}
		}
		#endregion

		/// <summary>
		/// Efface le cache des types de saillie.
		/// </summary>
		public void Clear()
		{
			Trace.WriteLine("Reset du cache des types de saillie", TraceLevel.Verbose);
			// After Clear, the next read or preload asks the service again.
			this.CoveringTypeCache.Clear();
		}
	}
}
