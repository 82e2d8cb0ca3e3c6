namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.ServiceModel;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Diagnostics;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.ServiceModel;

	/// <summary>
	/// Stocke les representations des objets CullingCause qui sont recupere par le fournisseur de services.
	/// </summary>
	/// <remarks>
	/// Recupere les objects CullingCause si ils n'ont pas deja ete enregistres dans le cache.
	/// </remarks>
	public class CullingCauseDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// Description associé.
		/// </summary>
		public static readonly BusinessDataProviderDescription<CullingCauseDataProvider> Description;

		/// <summary>
		/// Both descriptions are session scoped, so culling causes are shared for the session.
		/// </summary>
		static CullingCauseDataProvider()
		{
			Description = new BusinessDataProviderDescription<CullingCauseDataProvider>(ObjectScope.Application);

			// Description de l'objet de cache associé à l'object CullingCause.
			_cullingCauseCacheDescription = new AsyncFullCacheDescription<Guid, CullingCause>(ObjectScope.Application, LoadCullingCauses);
		}

		#region Fields

		// Description de l'objet de cache associé à l'object CullingCause.
		private static AsyncFullCacheDescription<Guid, CullingCause> _cullingCauseCacheDescription;
		#endregion

		#region Members
		/// <summary>
		/// InstanceFor resolves the cache for this provider from the static description.
		/// </summary>
		private AsyncFullCache<Guid, CullingCause> CullingCauseCache
		{
			get { return InstanceFor(_cullingCauseCacheDescription); }
		}
		#endregion

		#region Methods

		/// <summary>
		/// The callback reads the farm id as a Guid and asks for the standard item parts only.
		/// </summary>
		private static BusinessResult<List<CullingCause>> LoadCullingCauses(AsyncFullCacheCallBackEventArgs e)
		{
			Guid farmId;
			e.GetParameter(out farmId);
			return ServiceProviderHelper<ICullingCauseService>.Instance.LoadCullingCauses(farmId, CullingCausePart.All);
		}

		/// <summary>
		/// Demande le préchargement du cache des causes de réforme
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		public void PreloadAsync(Guid farmId)
		{
			Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des causes de réforme - {0}", farmId), TraceLevel.Verbose);
			this.CullingCauseCache.PreloadAsync(farmId);
		}
		#endregion

		#region Methods Accesseur
		/// <summary>
		/// Rend la collection des causes de réformes.
		/// </summary>
		/// <remarks>
		/// Les elements rendus se fonde sur le cache de connaissance.
		/// </remarks>
		/// <returns>La liste des causes de réformes.</returns>
		public BusinessResult<IEnumerable<CullingCause>> LoadCullingCauses()
		{
			// Cached values come back wrapped in a BusinessResult together with any load errors.
			return this.CullingCauseCache.Values;
		}

		/// <summary>
		/// Rend l'objet CullingCause dont l'Id a ete fourni.
		/// </summary>
		/// <remarks>
		/// L'element rendu se fonde sur le cache de connaissance.
		/// </remarks>
		/// <param name="id">L'Id de la causes de réformes a obtenir.</param>
		/// <returns>La causes de réformes demandéee.</returns>
		public BusinessResult<CullingCause> LoadCullingCause(Guid id)
		{
			// The lookup is by Id, against the cache only.
			return this.CullingCauseCache.TryGetByTechnicalKey(id);
		}

		/// <summary>
		/// Rend l'objet CullingCause dont le nom a ete fourni.
		/// </summary>
		/// <remarks>
		/// L'element rendu se fonde sur le cache de connaissance.
		/// </remarks>
		/// <param name="name">La name de la causes de réformes a obtenir.</param>
		/// <returns>La causes de réformes demandéee.</returns>
		public BusinessResult<CullingCause> LoadCullingCause(string name)
		{
			BusinessResult<CullingCause> result = new BusinessResult<CullingCause>();
			// The name lookup reads the full cached list, because the cache is keyed only by Id.
			BusinessResult<IEnumerable<CullingCause>> localResult = this.CullingCauseCache.Values;
			result.Merge(localResult);

			// When loading failed, no lookup is done and Value stays unset, while the errors
			// travel with the result.
			if (result.IsSuccess)
			{
				// The first entry whose name matches according to POStringHelper.AreEqual wins. If
				// no name matches, the result still succeeds with a null Value.
				result.Value = localResult.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, name));
			}

			return result;
		}

		/// <summary>
		/// Efface le cache des causes de réformes.
		/// </summary>
		public void Clear()
		{
			Trace.WriteLine("Reset du cache des causes de réforme", TraceLevel.Verbose);
			this.CullingCauseCache.Clear();
			// Clearing the causes also clears the culling cause family cache, so the two lists are
			// reloaded together.
			this.InstanceFor(CullingCauseFamilyDataProvider.Description).Clear();
		}

		/// <summary>
		/// Ajoute les causes de réformes dans le cache des connaissance.
		/// </summary>
		/// <param name="cullingCause">objet a cacher.</param>
		public void AddToCache(CullingCause cullingCause)
		{
			// A null cause is rejected before the cache is touched.
			if (cullingCause == null)
			{
				throw new ArgumentNullException("cullingCause");
			}

			// The entry is keyed by Id, the key that LoadCullingCause(Guid) uses.
			this.CullingCauseCache.Add(cullingCause.Id, cullingCause);
		}
		#endregion
	}
}
