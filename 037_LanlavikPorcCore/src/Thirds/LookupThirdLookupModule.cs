/*
 * Builds a lookup of third parties from one of two sources, chosen by the key in the update
 * params: a repository, whose records are keyed by a repository concept key, or a farm's own
 * thirds. Both are flattened into ThirdLookup rows holding type, name, first name and functions,
 * plus postal code and city when an address exists. OnInitialize preselects the source when
 * exactly one is available and sets utilization to New. LoadEntities then filters by type, postal
 * code prefix, city, functions and utilization, where IsUsed tests a record against the current
 * farm's thirds. KeyToEntity rebuilds a single row, using the key's IsRepositorySource flag to
 * choose the provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds.InputThird;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Thirds
{
	public class LookupThirdLookupModule : UICustomLookupModule<LookupThirdLookupModule, ThirdLookup, EntityViewBase<ThirdLookup>, ThirdLookupKey, ThirdLookupParams, ThirdLookupParamsView>
	{
		/// <summary>
		/// The navigation provider is resolved on every read, so this reflects the context at the
		/// moment of the call rather than a cached value.
		/// </summary>
		public NavigationContext CurrentNavigationContext
		{
			get
			{
				return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
			}
		}

		protected override ThirdLookup KeyToEntity(ThirdLookupKey key)
		{
			ThirdLookup thirdLookup = new ThirdLookup();
			// IsRepositorySource decides which part of the key is used: RepositoryConceptKey for
			// repository records, ThirdId for farm thirds; the other part is ignored.
			if (key.IsRepositorySource)
			{
				RepositoryThird repositoryThird = this.InstanceFor<RepositoryThirdDataProvider>(RepositoryThirdDataProvider.Description).KeyToEntity(key.RepositoryConceptKey);
				// The incoming key is copied unchanged, so the rebuilt row keeps the same key the
				// caller passed.
				thirdLookup.Key = key;
				thirdLookup.ThirdType = repositoryThird.ThirdType;
				thirdLookup.Name = repositoryThird.Name;
				thirdLookup.FirstName = repositoryThird.FirstName;
				thirdLookup.ThirdFunctions = repositoryThird.ThirdFunctions;
				// Without an address, postal code and city keep their default values.
				if (repositoryThird.Address != null)
				{
					thirdLookup.PostalCode = repositoryThird.Address.PostalCode;
					thirdLookup.CityName = repositoryThird.Address.CityName;
				}
			}
			else
			{
				Third third = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).KeyToEntity(key.ThirdId);
				thirdLookup.Key = key;
				thirdLookup.ThirdType = third.ThirdType;
				thirdLookup.Name = third.Name;
				thirdLookup.FirstName = third.FirstName;
				thirdLookup.ThirdFunctions = third.ThirdFunctions;
				if (third.Address != null)
				{
					thirdLookup.PostalCode = third.Address.PostalCode;
					thirdLookup.CityName = third.Address.CityName;
				}
			}
			return thirdLookup;
		}

		protected override IEnumerable<ThirdLookup> LoadEntities()
		{
			List<ThirdLookup> lookups = new List<ThirdLookup>();
			// Without a source key no provider is queried and an empty list is returned.
			if (base.Params.UpdatingEntity.Key.HasValue)
			{
				if (base.Params.UpdatingEntity.Key.Value.IsRepositorySource)
				{
					RepositoryThirdParams repositoryParams = new RepositoryThirdParams
					{
						RepositoryId = base.Params.UpdatingEntity.Key.Value.RepositoryId
					};
					BusinessResult repositoryResult;
					// repositoryResult is not inspected; only a null sequence is handled, and it
					// is treated as empty by the loop below.
					IEnumerable<RepositoryThird> repositoryThirds = this.InstanceFor<RepositoryThirdDataProvider>(RepositoryThirdDataProvider.Description).GetEntities(repositoryParams, out repositoryResult);
					if (repositoryThirds != null)
					{
						// Type null or None accepts any type. The postal code must start with the
						// filter, e.g. "75" keeps "75012" and drops "92750". The city must contain
						// the filter as a substring. Functions pass if the record has at least one
						// requested function. Utilization All keeps everything, Used keeps records
						// with a farm match, New keeps the rest. Records without an address are
						// dropped once a postal or city filter is set. The query is lazy and calls
						// IsUsed per record, each call reloading the farm's thirds.
						repositoryThirds = from item in repositoryThirds
						where (base.Params.UpdatingEntity.ThirdType == null || base.Params.UpdatingEntity.ThirdType == ThirdType.None || item.ThirdType == base.Params.UpdatingEntity.ThirdType.GetValueOrDefault()) && (string.IsNullOrEmpty(base.Params.UpdatingEntity.PostalCode) || (item.Address != null && POStringHelper.StartWith(item.Address.PostalCode, base.Params.UpdatingEntity.PostalCode))) && (string.IsNullOrEmpty(base.Params.UpdatingEntity.CityName) || (item.Address != null && POStringHelper.Contains(item.Address.CityName, base.Params.UpdatingEntity.CityName))) && (base.Params.UpdatingEntity.ThirdFunctions == null || item.ThirdFunctions.Exists((ThirdFunction function) => base.Params.UpdatingEntity.ThirdFunctions.Contains(function))) && (base.Params.UpdatingEntity.Utilization == ThirdUtilization.All || (base.Params.UpdatingEntity.Utilization == ThirdUtilization.Used && this.IsUsed(item)) || (base.Params.UpdatingEntity.Utilization == ThirdUtilization.New && !this.IsUsed(item)))
						select item;
					}
					foreach (RepositoryThird repositoryThird in repositoryThirds ?? Enumerable.Empty<RepositoryThird>())
					{
						ThirdLookup repositoryLookup = new ThirdLookup
						{
							Key = new ThirdLookupKey
							{
								RepositoryConceptKey = repositoryThird.Key,
								IsRepositorySource = true
							},
							ThirdType = repositoryThird.ThirdType,
							Name = repositoryThird.Name,
							FirstName = repositoryThird.FirstName,
							ThirdFunctions = repositoryThird.ThirdFunctions
						};
						if (repositoryThird.Address != null)
						{
							repositoryLookup.PostalCode = repositoryThird.Address.PostalCode;
							repositoryLookup.CityName = repositoryThird.Address.CityName;
						}
						lookups.Add(repositoryLookup);
					}
				}
				else
				{
					// For farm thirds, type and functions go into the query params instead of
					// being filtered here; a type of null or None adds no type restriction.
					ThirdParam thirdParams = new ThirdParam
					{
						FarmId = base.Params.UpdatingEntity.Key.Value.FarmId
					};
					if (base.Params.UpdatingEntity.ThirdType != null && base.Params.UpdatingEntity.ThirdType != ThirdType.None)
					{
						thirdParams.ThirdTypes.Add(base.Params.UpdatingEntity.ThirdType.Value);
					}
					thirdParams.ThirdFunctions = base.Params.UpdatingEntity.ThirdFunctions;
					BusinessResult thirdResult;
					IEnumerable<Third> thirds = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(thirdParams, out thirdResult);
					if (thirds != null)
					{
						// The remaining filters run in memory, but city here must equal the filter
						// exactly with ==, unlike the substring match used for repository records.
						thirds = from third in thirds
						where (string.IsNullOrEmpty(base.Params.UpdatingEntity.PostalCode) || (third.Address != null && POStringHelper.StartWith(third.Address.PostalCode, base.Params.UpdatingEntity.PostalCode))) && (string.IsNullOrEmpty(base.Params.UpdatingEntity.CityName) || (third.Address != null && third.Address.CityName == base.Params.UpdatingEntity.CityName)) && (base.Params.UpdatingEntity.Utilization == ThirdUtilization.All || (base.Params.UpdatingEntity.Utilization == ThirdUtilization.Used && this.IsUsed(third)) || (base.Params.UpdatingEntity.Utilization == ThirdUtilization.New && !this.IsUsed(third)))
						select third;
					}
					foreach (Third farmThird in thirds ?? Enumerable.Empty<Third>())
					{
						ThirdLookup farmLookup = new ThirdLookup
						{
							Key = new ThirdLookupKey
							{
								ThirdId = farmThird.Id,
								IsRepositorySource = false
							},
							ThirdType = farmThird.ThirdType,
							Name = farmThird.Name,
							FirstName = farmThird.FirstName,
							ThirdFunctions = farmThird.ThirdFunctions
						};
						if (farmThird.Address != null)
						{
							farmLookup.PostalCode = farmThird.Address.PostalCode;
							farmLookup.CityName = farmThird.Address.CityName;
						}
						lookups.Add(farmLookup);
					}
				}
			}
			return lookups;
		}

		/// <summary>
		/// A third counts as used when some third of the current farm has an equal name and either
		/// both first names are empty or the first names are equal, or when the third's company
		/// number is non-empty and equals that farm third's. E.g. "Martin" with no first name
		/// matches a farm "Martin" with none, but not one with first name "Paul" unless company
		/// numbers agree.
		/// </summary>
		private bool IsUsed(Third third)
		{
			BusinessResult businessResult;
			ThirdParam target = new ThirdParam
			{
				FarmId = this.CurrentNavigationContext.FarmId.Value
			};
			IEnumerable<Third> entities = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(target, out businessResult);
			// IsSuccess is tested first, so on a failed load the entities are never enumerated and
			// the third counts as not used.
			return businessResult.IsSuccess && entities.Any((Third item) => POStringHelper.AreEqual(item.Name, third.Name) && ((string.IsNullOrEmpty(third.FirstName) && string.IsNullOrEmpty(item.FirstName)) || (!string.IsNullOrEmpty(item.FirstName) && POStringHelper.AreEqual(item.FirstName, third.FirstName))) || (!string.IsNullOrEmpty(third.CompanyNumber) && item.CompanyNumber == third.CompanyNumber));
		}

		/// <summary>
		/// Same matching rule as the Third overload, applied to a repository record against the
		/// farm's thirds.
		/// </summary>
		private bool IsUsed(RepositoryThird repositoryThird)
		{
			BusinessResult businessResult;
			ThirdParam target = new ThirdParam
			{
				FarmId = this.CurrentNavigationContext.FarmId.Value
			};
			IEnumerable<Third> entities = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(target, out businessResult);
			return businessResult.IsSuccess && entities.Any((Third third) => POStringHelper.AreEqual(third.Name, repositoryThird.Name) && ((string.IsNullOrEmpty(repositoryThird.FirstName) && string.IsNullOrEmpty(third.FirstName)) || (!string.IsNullOrEmpty(third.FirstName) && POStringHelper.AreEqual(third.FirstName, repositoryThird.FirstName))) || (!string.IsNullOrEmpty(repositoryThird.CompanyNumber) && third.CompanyNumber == repositoryThird.CompanyNumber));
		}

		protected override string ViewToText(EntityViewBase<ThirdLookup> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
			return view.Entity.Name;
		}

		protected override void OnInitialize(InitializeTrigger trigger, ref object param)
		{
			// The cast throws InvalidCastException if param is not a ThirdLookupParams.
			ThirdLookupParams thirdLookupParams = (ThirdLookupParams)param;
			BusinessResult<List<ThirdSource>> businessResult = this.InstanceFor<ThirdSourceDataProvider>(ThirdSourceDataProvider.Description).LoadThirdSources(this.CurrentNavigationContext.POContext);
			// With zero sources, several sources or a failed load, Key is left as it was.
			if (businessResult.IsSuccess && businessResult.Value.Count == 1)
			{
				thirdLookupParams.Key = new ThirdSourceKey?(businessResult.Value[0].Key);
			}
			// Set unconditionally, so the first list shows only records with no match among the
			// farm's thirds.
			thirdLookupParams.Utilization = ThirdUtilization.New;
		}
	}
}
