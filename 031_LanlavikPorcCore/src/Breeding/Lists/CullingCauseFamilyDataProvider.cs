namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Diagnostics;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.ServiceModel;

	/// <summary>
	/// Stocke les representations des objets CullingCauseFamily qui sont recupere par le fournisseur de services.
	/// </summary>
	/// <remarks>
	/// Recupere les objets CullingCauseFamily si ils n'ont pas deja ete enregistres dans le cache.
	/// </remarks>
	public class CullingCauseFamilyDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// Description associé.
		/// </summary>
		public static readonly BusinessDataProviderDescription<CullingCauseFamilyDataProvider> Description = new BusinessDataProviderDescription<CullingCauseFamilyDataProvider>(ObjectScope.Application);

		// Description de l'objet de cache associé à l'object CullingCauseFamily.
		private static AsyncFullCacheDescription<Guid, CullingCauseFamily> _cullingCauseFamilyCacheDescription = new AsyncFullCacheDescription<Guid, CullingCauseFamily>(ObjectScope.Application, LoadCullingCauses);

		#region Members
		/// <summary>
		/// InstanceFor resolves this provider's family cache from the static description. Both
		/// descriptions are initialised inline with session scope.
		/// </summary>
		private AsyncFullCache<Guid, CullingCauseFamily> CullingCauseFamilyCache
		{
			get { return InstanceFor(_cullingCauseFamilyCacheDescription); }
		}
		#endregion

		/// <summary>
		/// Demande le préchargement du cache des familles de cause de réformes.
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		public void PreloadAsync(Guid farmId)
		{
			Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des familles de causes de réforme - {0}", farmId), TraceLevel.Verbose);
			// The farm id given here is what the loading callback reads back.
			this.CullingCauseFamilyCache.PreloadAsync(farmId);
		}

		/// <summary>
		/// This callback fills the family cache. Unlike the cause list, no parts argument is passed
		/// to the service.
		/// </summary>
		private static BusinessResult<List<CullingCauseFamily>> LoadCullingCauses(AsyncFullCacheCallBackEventArgs e)
		{
			Guid farmId;
			// The parameter must be the Guid passed to PreloadAsync.
			e.GetParameter(out farmId);
			return ServiceProviderHelper<ICullingCauseFamilyService>.Instance.LoadCullingCauseFamilies(farmId);
		}

		#region Methods

		/// <summary>
		/// Rend la collection des causes de réformes.
		/// </summary>
		/// <remarks>
		/// Les elements rendus se fonde sur le cache de connaissance.
		/// </remarks>
		/// <returns>La liste des causes de réformes.</returns>
		public BusinessResult<IEnumerable<CullingCauseFamily>> LoadCullingCauseFamilies()
		{
			// Values returns the family list wrapped in a BusinessResult that also carries any
			// load errors.
			return this.CullingCauseFamilyCache.Values;
		}

		/// <summary>
		/// Rend l'objet CullingCauseFamily dont l'Id a ete fourni.
		/// </summary>
		/// <remarks>
		/// L'element rendu se fonde sur le cache de connaissance.
		/// </remarks>
		/// <param name="id">L'Id de la causes de réformes a obtenir.</param>
		/// <returns>La causes de réformes demandéee.</returns>
		public BusinessResult<CullingCauseFamily> LoadCullingCauseFamily(Guid id)
		{
			// The lookup is by Id, against the cache only.
			return this.CullingCauseFamilyCache.TryGetByTechnicalKey(id);
		}

		/// <summary>
		/// Rend l'objet CullingCauseFamily dont le nom a ete fourni.
		/// </summary>
		/// <remarks>
		/// L'element rendu se fonde sur le cache de connaissance.
		/// </remarks>
		/// <param name="name">La name de la causes de réformes a obtenir.</param>
		/// <returns>La causes de réformes demandéee.</returns>
		public BusinessResult<CullingCauseFamily> LoadCullingCauseFamily(string name)
		{
			BusinessResult<CullingCauseFamily> result = new BusinessResult<CullingCauseFamily>();
			// The lookup by name scans the whole cached list, because the cache is keyed by Id.
			BusinessResult<IEnumerable<CullingCauseFamily>> localResult = this.CullingCauseFamilyCache.Values;
			result.Merge(localResult);

			// When loading failed, the lookup is skipped and only the errors are returned.
			if (result.IsSuccess)
			{
				// The first family whose name matches according to POStringHelper.AreEqual is
				// returned. If none matches, Value is null and the result still succeeds.
				result.Value = localResult.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, name));
			}

			return result;
		}

		/// <summary>
		/// Ajoute les causes de réformes dans le cache des connaissance.
		/// </summary>
		/// <param name="family">objet a cacher.</param>
		public void AddToCache(CullingCauseFamily family)
		{
			// A null family is rejected.
			if (family == null)
			{
				throw new ArgumentNullException("family");
			}

			// The entry is keyed by Id, matching LoadCullingCauseFamily(Guid).
			this.CullingCauseFamilyCache.Add(family.Id, family);
		}

		/// <summary>
		/// Efface le cache des familles de cause de réformes.
		/// </summary>
		public void Clear()
		{
			Trace.WriteLine("Reset du cache des familles de cause de réforme", TraceLevel.Verbose);
			// This clears only the families. CullingCauseDataProvider.Clear calls this method as
			// well.
			this.CullingCauseFamilyCache.Clear();
		}
		#endregion
	}
}
