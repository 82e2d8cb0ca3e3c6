namespace Lanlavik.Windows.Controls.AdvancedFilter
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.Data.AdvancedFilter;

	/// <summary>
	/// Provider pour les champs de filtre
	/// </summary>
	public class FilterFieldBusinessDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// Description par dfaut de l'objet Metier.
		/// Note dans les mthode appelle <see cref="InstanceFor{T}(ComponentModel.IObjectDescription{T})"/> pour obtenir cet instance
		/// </summary>
        public static readonly BusinessDataProviderDescription<FilterFieldBusinessDataProvider> DefaultDescription = new BusinessDataProviderDescription<FilterFieldBusinessDataProvider>(ComponentModel.ObjectScope.Thread);
		
		/// <summary>
		/// The cache is scoped per thread, so fields added on one thread are not seen by lookups on
		/// another.
		/// </summary>
		private static readonly CacheDescription<string, FilterField> _allowedFieldsCacheDescription = new CacheDescription<string, FilterField>(ComponentModel.ObjectScope.Thread);
		private Cache<string, FilterField> _allowedFieldsCache
		{
			get
			{
				return InstanceFor(_allowedFieldsCacheDescription);
			}
		}

		/// <summary>
		/// get a field from its technical name
		/// </summary>
		/// <param name="id">identifier</param>
		/// <returns>the field, or null if not found</returns>
		public FilterField GetFilterFieldFromId(string id)
		{
			FilterField filterField;

			// A null or empty id returns null without touching the cache.
			if (!(string.IsNullOrEmpty(id)) && _allowedFieldsCache.TryGetByTechnicalKey(id, out filterField))
			{
				return filterField;
			}

			return null;
		}

		/// <summary>
		/// Obtient les champs autoriser pour les critres de filtrage
		/// </summary>
		public IEnumerable<FilterField> GetAllowedFields
		{
			get
            {
                return _allowedFieldsCache.Values;
            }
		}

		/// <summary>
		/// Ajoute les champs autoriser pour les critres de filtrage
		/// </summary>
		/// <param name="allowedFields">Les champs autoriser</param>
		public void AddRange(IEnumerable<FilterField> allowedFields)
		{
			if (allowedFields == null)
			{
				throw new ArgumentNullException("allowedFields");
			}
			foreach (FilterField filterField in allowedFields)
			{
				// Each field is stored as a deep copy keyed by Id, so later changes to the
				// caller's objects do not reach the cache. A null element fails here, because Id
				// is read before the copy is made.
				_allowedFieldsCache.Add(filterField.Id, Lanlavik.Data.CloneableManager.DeepCopy(filterField));
			}
		}

		/// <summary>
		/// Vide le cache des champs filtres et le dfini comme chargeant
		/// </summary>
		public void CacheEmpty()
		{
			_allowedFieldsCache.Clear();
			// After clearing, the state is set to Loading rather than left as it was, which marks
			// the cache as being refilled.
			_allowedFieldsCache.State = CacheState.Loading;
		}
	}
}
