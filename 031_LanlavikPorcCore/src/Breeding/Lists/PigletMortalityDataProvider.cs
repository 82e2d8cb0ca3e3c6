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
	/// Stocke les representation des objets Mortalité porcelet qui sont recupere par le fournisseur de services.
	/// </summary>
	/// <remarks>
	/// Recupere les objets Mortalité porcelet si ils n'ont pas deja ete enregistres dans le cache.
	/// </remarks>
	public class PigletMortalityDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// Description associé.
		/// </summary>
		public static readonly BusinessDataProviderDescription<PigletMortalityDataProvider> Description;

		/// <summary>
		/// Both descriptions are session scoped, so piglet death causes are kept for the session.
		/// </summary>
		static PigletMortalityDataProvider()
		{
			Description = new BusinessDataProviderDescription<PigletMortalityDataProvider>(ObjectScope.Application);

			// Description de l'objet de cache associé à l'object PigletMortality.
			_pigletMortalityCacheDescription = new AsyncFullCacheDescription<Guid, PigletMortality>(ObjectScope.Application, LoadPigletMortalities);
		}

		#region Fields

		// Description de l'objet de cache associé à l'object PigletMortality.
		private static AsyncFullCacheDescription<Guid, PigletMortality> _pigletMortalityCacheDescription;
		#endregion

		#region Members
		/// <summary>
		/// InstanceFor resolves the cache instance from the shared static description.
		/// </summary>
		private AsyncFullCache<Guid, PigletMortality> PigletMortalityCache
		{
			get { return InstanceFor(_pigletMortalityCacheDescription); }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Efface le cache des mortalités porcelets.
		/// </summary>
		public void Clear()
		{
			Trace.WriteLine("Reset du cache des mortalités porcelets", TraceLevel.Verbose);
			// After Clear, the next read or preload loads the list from the service again.
			this.PigletMortalityCache.Clear();
		}

		/// <summary>
		/// Demande le préchargement du cache des mortalités porcelet.
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		public void PreloadAsync(Guid farmId)
		{
			Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des mortalités porcelets - {0}", farmId), TraceLevel.Verbose);
			// The farm id given here is the parameter that the callback reads.
			this.PigletMortalityCache.PreloadAsync(farmId);
		}

		/// <summary>
		/// Charge les mortalités porcelets.
		/// </summary>
		/// <param name="e">Arguments de rappel.</param>
		/// <returns>Les mortalités porcelet.</returns>
		private static BusinessResult<List<PigletMortality>> LoadPigletMortalities(AsyncFullCacheCallBackEventArgs e)
		{
			Guid farmId;
			// The parameter is read as a Guid, and the service is called without a parts argument.
			e.GetParameter(out farmId);
			return ServiceProviderHelper<IPigletMortalityService>.Instance.LoadPigletMortalities(farmId);
		}
		#endregion

		#region Methods Accesseur
		/// <summary>
		/// Rend la collection des mortalités porcelet.
		/// </summary>
		/// <remarks>
		/// Les elements rendus se fonde sur le cache de connaissance.
		/// </remarks>
		/// <returns>La liste des mortalités porcelet.</returns>
		public BusinessResult<IEnumerable<PigletMortality>> LoadPigletMortalities()
		{
			// Values returns the list wrapped in a BusinessResult together with any load errors.
			return this.PigletMortalityCache.Values;
		}

		/// <summary>
		/// Rend l'objet PigletMortality dont l'Id a ete fourni.
		/// </summary>
		/// <remarks>
		/// L'element rendu se fonde sur le cache de connaissance.
		/// </remarks>
		/// <param name="id">L'Id de la mortalité porcelet a obtenir.</param>
		/// <returns>La mortalité porcelet demandée.</returns>
		public BusinessResult<PigletMortality> LoadPigletMortality(Guid id)
		{
			// The lookup is by Id, against the cache only.
			return this.PigletMortalityCache.TryGetByTechnicalKey(id);
		}

		/// <summary>
		/// Ajoute les mortalités porcelets dans le cache des connaissance.
		/// </summary>
		/// <param name="pigletMortalities">Collection de mortalité porcelet a cacher.</param>
		public void AddToCache(List<PigletMortality> pigletMortalities)
		{
			// A null list is rejected. An empty list adds nothing.
			if (pigletMortalities == null)
			{
				throw new ArgumentNullException("pigletMortalities");
			}

			foreach (PigletMortality pigletMortality in pigletMortalities)
			{
				// Entries are keyed by Id, matching LoadPigletMortality.
				this.PigletMortalityCache.Add(pigletMortality.Id, pigletMortality);
			}
		}
		#endregion
	}
}
