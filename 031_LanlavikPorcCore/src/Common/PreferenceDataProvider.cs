/*
 * Serves preference data from three kinds of store: an application-scoped async cache of
 * preference definitions filled through a load callback, single-entry in-memory copies of the
 * current farm and farm-group user preferences, and one preloaded preference specification. Every
 * remote read or write goes through ServiceProviderHelper<IPreferenceService>.Instance. Each
 * outcome is reported as a BusinessResult that is merged into the caller's result. The definition
 * cache gets its specification id through PreLoadPreferenceDefinitionAsync.
 * LoadPreferenceSpecification only returns a value after PreloadPreferenceSpecification has
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common
{
  public class PreferenceDataProvider : BusinessDataProviderBase
  {
    #region Description

    public static readonly BusinessDataProviderDescription<PreferenceDataProvider> Description = new BusinessDataProviderDescription<PreferenceDataProvider>(ObjectScope.Application);

    #region PreferenceDefinition

    private static AsyncFullCacheDescription<Preference, PreferenceDefinition> _preferenceDefinitionCacheDescription
      = new AsyncFullCacheDescription<Preference, PreferenceDefinition>(ObjectScope.Application, LoadPreferenceDefinitions);

    private AsyncFullCache<Preference, PreferenceDefinition> PreferenceDefinitionCache
    {
      get { return InstanceFor(_preferenceDefinitionCacheDescription); }
    }

    /// <summary>
    /// Load callback for the definition cache: it reads the specification id back from the event
    /// arguments, and the only int this provider hands to that cache is the one passed to
    /// PreloadAsync.
    /// </summary>
    private static BusinessResult<List<PreferenceDefinition>> LoadPreferenceDefinitions(AsyncFullCacheCallBackEventArgs e)
    {
      int specificationId;
      e.GetParameter(out specificationId);
      return ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceDefinitions(specificationId);
    }

    public void PreLoadPreferenceDefinitionAsync(int specificationId)
    {
      PreferenceDefinitionCache.PreloadAsync(specificationId);
    }

    /// <summary>
    /// Copies the cache's values into a new list only when the merged result succeeded; on failure
    /// the errors are returned and Value is left unset.
    /// </summary>
    public BusinessResult<List<PreferenceDefinition>> LoadPreferenceDefinitions()
    {
      BusinessResult<List<PreferenceDefinition>> result = new BusinessResult<List<PreferenceDefinition>>();
      BusinessResult<IEnumerable<PreferenceDefinition>> loadValuesResult = PreferenceDefinitionCache.Values;
      result.Merge(loadValuesResult);
      if (result.IsSuccess)
      {
        result.Value = loadValuesResult.Value.ToList();
      }
      return result;
    }

    public BusinessResult<PreferenceDefinition> LoadPreferenceDefinition(Preference preference)
    {
      // Looks up one definition by its Preference key in the cache, with no direct service call
      // here.
      return PreferenceDefinitionCache.TryGetByTechnicalKey(preference);
    }

    #endregion

    #region UserPreference

    /// <summary>
    /// Holds one farm preference at a time together with the farm id it was loaded or saved for;
    /// the farm-group pair below works the same way.
    /// </summary>
    private UserPreferenceFarm _userPreferenceFarm;
    private Guid? _userPreferenceFarmId;

    private UserPreferenceFarmGroup _userPreferenceFarmGroup;
    private Guid? _userPreferenceFarmGroupId;

    public BusinessResult<UserPreferenceFarm> LoadUserPreferenceFarm(int specificationId, Guid userId, Guid farmId)
    {
      BusinessResult<UserPreferenceFarm> result = new BusinessResult<UserPreferenceFarm>();

      // The cached entry is keyed by farmId alone, so a second call for the same farm with another
      // userId or specificationId returns the entry from the first call; a null cached value also
      // forces a reload.
      if (_userPreferenceFarm == null || !farmId.IsEqual(_userPreferenceFarmId))
      {
        BusinessResult<UserPreferenceFarm> loadUserPreferenceFarmResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadUserPreferenceFarm(specificationId, userId, farmId);
        result.Merge(loadUserPreferenceFarmResult);

        _userPreferenceFarm = loadUserPreferenceFarmResult.Value;
        _userPreferenceFarmId = farmId;
      }
      // The fresh result can only be unsuccessful when the service was called and failed; both
      // fields are then cleared so the next call retries instead of reusing a failed load.
      if (!result.IsSuccess)
      {
        _userPreferenceFarm = null;
        _userPreferenceFarmId = null;
      }
      result.Value = _userPreferenceFarm;
      return result;
    }

    public BusinessResult<UserPreferenceFarmGroup> LoadUserPreferenceFarmGroup(int specificationId, Guid userId, Guid farmGroupId)
    {
      BusinessResult<UserPreferenceFarmGroup> result = new BusinessResult<UserPreferenceFarmGroup>();

      // Same single-entry rule as the farm version: only farmGroupId decides whether the service
      // is called again.
      if (_userPreferenceFarmGroup == null || !farmGroupId.IsEqual(_userPreferenceFarmGroupId))
      {
        BusinessResult<UserPreferenceFarmGroup> loadUserPreferenceFarmGroupResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadUserPreferenceFarmGroup(specificationId, userId, farmGroupId);
        result.Merge(loadUserPreferenceFarmGroupResult);

        _userPreferenceFarmGroup = loadUserPreferenceFarmGroupResult.Value;
        _userPreferenceFarmGroupId = farmGroupId;
      }
      if (!result.IsSuccess)
      {
        _userPreferenceFarmGroup = null;
        _userPreferenceFarmGroupId = null;
      }
      result.Value = _userPreferenceFarmGroup;
      return result;
    }

    /// <summary>
    /// The cache is updated only after the service reports success, and it then holds the same
    /// preference object the caller passed in.
    /// </summary>
    public BusinessResult SaveUserPreferenceFarm(Guid userId, Guid farmId, UserPreferenceFarm preference)
    {
      BusinessResult result = ServiceProviderHelper<IPreferenceService>.Instance.SaveUserPreferenceFarm(userId, farmId, preference);
      if (result.IsSuccess)
      {
        _userPreferenceFarm = preference;
        _userPreferenceFarmId = farmId;
      }
      return result;
    }

    public BusinessResult SaveUserPreferenceFarmGroup(Guid userId, Guid farmGroupId, UserPreferenceFarmGroup preference)
    {
      BusinessResult result = ServiceProviderHelper<IPreferenceService>.Instance.SaveUserPreferenceFarmGroup(userId, farmGroupId, preference);
      if (result.IsSuccess)
      {
        _userPreferenceFarmGroup = preference;
        _userPreferenceFarmGroupId = farmGroupId;
      }
      return result;
    }

    /// <summary>
    /// Drops both cached user preferences so the next load for any farm or farm group goes to the
    /// service.
    /// </summary>
    public void ClearUserPreference()
    {
      _userPreferenceFarm = null;
      _userPreferenceFarmId = null;
      _userPreferenceFarmGroup = null;
      _userPreferenceFarmGroupId = null;
    }

    #endregion

    #region PreferenceSpecification

    private PreferenceSpecification _preferenceSpecification;

    /// <summary>
    /// Replaces the stored specification on success and sets it to null on failure, so a failed
    /// preload never leaves an older specification behind.
    /// </summary>
    public BusinessResult PreloadPreferenceSpecification(int specificationId)
    {
      BusinessResult result = new BusinessResult();
      BusinessResult<PreferenceSpecification> loadPreferenceSpecificationResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceSpecification(specificationId);
      result.Merge(loadPreferenceSpecificationResult);
      if (result.IsSuccess)
      {
        _preferenceSpecification = loadPreferenceSpecificationResult.Value;
      }
      else
      {
        _preferenceSpecification = null;
      }
      return result;
    }

    /// <summary>
    /// Makes no service call: Value is null until PreloadPreferenceSpecification has succeeded, and
    /// this new result never carries the preload's errors.
    /// </summary>
    public BusinessResult<PreferenceSpecification> LoadPreferenceSpecification()
    {
      return new BusinessResult<PreferenceSpecification>
      {
        Value = _preferenceSpecification
      };
    }

    #endregion

    #endregion
  }
}
