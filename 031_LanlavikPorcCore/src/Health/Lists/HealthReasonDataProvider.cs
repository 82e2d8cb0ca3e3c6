using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Accès aux données des raisons de soin.
    /// </summary>
    public class HealthReasonDataProvider : BusinessDataProviderBase
    {
        #region Description du cache
        /// <summary>
        /// Description du cache.
        /// </summary>
        public static readonly BusinessDataProviderDescription<HealthReasonDataProvider> Description = new BusinessDataProviderDescription<HealthReasonDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// Description du cache des raisons de soin.
        /// </summary>
        private static AsyncFullCacheDescription<Guid, HealthReason> _healthReasonCacheDescription = new AsyncFullCacheDescription<Guid, HealthReason>(Lanlavik.ComponentModel.ObjectScope.Application, LoadHealthReasons);

        /// <summary>
        /// Cache des raisons de soin.
        /// </summary>
        private AsyncFullCache<Guid, HealthReason> HealthReasonCache { get { return InstanceFor(_healthReasonCacheDescription); } }

        /// <summary>
        /// Méthode permettant de renvoyer les données qui seront mise en cache lors du preload.
        /// </summary>
        /// <param name="e">Arguments en entrée.</param>
        private static BusinessResult<List<HealthReason>> LoadHealthReasons(AsyncFullCacheCallBackEventArgs e)
        {
            // The farm id is the parameter given to PreloadAsync.
            Guid farmId;
            e.GetParameter(out farmId);
            return ServiceProviderHelper<IHealthReasonService>.Instance.LoadHealthReasons(farmId);
        }

        #endregion Description du cache

        #region Methodes
        /// <summary>
        /// Demande le chargement des raisons de soin de l'exploitation.
        /// </summary>
        /// <param name="farmId">Exploitation.</param>
        public void PreloadAsync(Guid farmId)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des motifs de traitement - {0}", farmId), TraceLevel.Info);
            // Starts the load in the background; later reads use the AsyncFullCache for the data
            // of this farm.
            HealthReasonCache.PreloadAsync(farmId);
        }

		/// <summary>
		/// Renvoi les raisons de soin de l'exploitation.
		/// </summary>
		/// <returns>Résultat contenant les raisons de soin.</returns>
		public BusinessResult<IEnumerable<HealthReason>> LoadHealthReasons()
		{
            // The farm is the one given to the last preload; no farm id is taken here.
            return HealthReasonCache.Values;
		}

        /// <summary>
        /// Renvoi les raisons de soin de l'exploitation.
        /// </summary>
        /// <param name="id">Identifiant unique de la raison de soin.</param>
        /// <returns>Résultat contenant la raison de soin.</returns>
        public BusinessResult<HealthReason> LoadHealthReason(Guid id)
        {
            return HealthReasonCache.TryGetByTechnicalKey(id);
        }

        /// <summary>
		/// Efface le contenu du cache des raisons de soin.
		/// </summary>
		public void Clear()
		{
			Trace.WriteLine("Reset du cache des motifs de traitement", TraceLevel.Info);
			HealthReasonCache.Clear();
		}

        /// <summary>
        /// Ajoute une raison de soin au cache.
        /// </summary>
        /// <param name="healthReason">Raison de soin.</param>
        public void AddToCache(HealthReason healthReason)
        {
            if (healthReason == null)
            {
                throw new ArgumentNullException("healthReason");
            }
            // Only the cache changes; the reason is not sent to any service.
            HealthReasonCache.Add(healthReason.Id, healthReason);
        }
        #endregion Methodes
    }
}
