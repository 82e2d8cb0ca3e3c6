using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
	/// <summary>
	/// Fournit les informations d'un robot foin.
	/// </summary>
	public class NursingRobotDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// The production unit whose robots are currently cached. Null means nothing has been
		/// loaded yet.
		/// </summary>
		private Guid? _productionUnitId = null;

		#region Static Members

		/// <summary>
		/// Description du fournisseur de données métier.
		/// </summary>
		public static readonly BusinessDataProviderDescription<NursingRobotDataProvider> Description =
			new BusinessDataProviderDescription<NursingRobotDataProvider>(ObjectScope.Application);

		/// <summary>
		/// The cache uses Application scope, so it is shared beyond a single session. It holds the
		/// robots of one production unit at a time.
		/// </summary>
		private static CacheDescription<Guid, NursingRobot> _nursingRobotCacheDescription =
			new CacheDescription<Guid, NursingRobot>(ObjectScope.Application);

		#endregion
		
		#region Methods

		/// <summary>
		/// Charge le cache.
		/// </summary>
		public BusinessResult LoadCache(Guid productionUnitId)
		{
			BusinessResult result = new BusinessResult();

			// Record not already loaded or not in cache
			if (GuidHelper.IsNullOrEmpty(_productionUnitId) || !GuidHelper.IsEqual(_productionUnitId, productionUnitId) ||
				_nursingRobotCache.State != CacheState.Ok)
			{
				// Déchargement du cache
				_nursingRobotCache.Clear();

				// Appel de service
				BusinessResult<List<NursingRobot>> resultCall = ServiceProviderHelper<INursingRobotService>.Instance.LoadNursingRobots(productionUnitId);
				result.Merge(resultCall);

				// Mise à jour du cache
				if (result.IsSuccess)
				{
					foreach (NursingRobot nursingRobot in resultCall.Value)
					{
						_nursingRobotCache.Add(nursingRobot.Id, nursingRobot);
					}

					_nursingRobotCache.State = CacheState.Ok;
					// The unit is recorded only after a successful load, so a failure is never
					// mistaken for a cached unit.
					_productionUnitId = productionUnitId;
				}
			}

			return result;
		}

		/// <summary>
		/// Charge un robot foin.
		/// </summary>
		public BusinessResult<NursingRobot> LoadNursingRobot(Guid productionUnitId, Guid key)
		{
			BusinessResult<NursingRobot> result = new BusinessResult<NursingRobot>();
			result.Merge(LoadCache(productionUnitId));

			// An unknown key gives a successful result with no value.
			if (result.IsSuccess && _nursingRobotCache.ContainsByTechnicalKey(key))
			{
				result.Value = _nursingRobotCache.GetByTechnicalKey(key);
			}

			return result;
		}

		/// <summary>
		/// Récupère tous les robots foins de l'élevage
		/// </summary>
		/// <param name="productionUnitId">Id de l'élevage</param>
		/// <returns>List des robots foin</returns>
		public BusinessResult<List<NursingRobot>> LoadNursingRobots(Guid productionUnitId)
		{
			BusinessResult<List<NursingRobot>> result = new BusinessResult<List<NursingRobot>>();
			result.Merge(LoadCache(productionUnitId));

			if (result.IsSuccess)
			{
				result.Value = _nursingRobotCache.Values.ToList();
			}

			return result;
		}

		/// <summary>
		/// Efface les données en cache.
		/// </summary>
		public void Clear()
		{
			_nursingRobotCache.Clear();
			// Resetting the unit as well forces the next LoadCache to call the service again.
			_productionUnitId = null;
		}

		#endregion

		#region Private Methods

		private Cache<Guid, NursingRobot> _nursingRobotCache
		{
			get
			{
				return InstanceFor(_nursingRobotCacheDescription);
			}
		}

		#endregion
	}
}
