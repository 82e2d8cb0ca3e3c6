namespace Lanlavik.Windows.Controls.AdvancedFilter
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using Lanlavik.Data;
	using Lanlavik.Data.AdvancedFilter;
	using Lanlavik.Windows.Lookups;

	/// <summary>
	/// Lookup qui retourne les champs utiliser pour le filtres
	/// </summary>
	internal class FilterFieldsLookupModule : UICustomLookupModule<
		FilterFieldsLookupModule,
		FilterField,
		FilterFieldView,
		string,
		FilterFieldsLookupParams,
		FilterFieldsLookupParamsView>
	{
		/// <summary>
		/// charge les entits
		/// </summary>
		/// <returns>les entits</returns>
		protected override IEnumerable<FilterField> LoadEntities()
		{
			IEnumerable<FilterField> allowedFields;

			// Params is dereferenced without a null check, so this module requires params to be
			// set.
			if (Params.AllowedFields != null && Params.AllowedFields.Count > 0)
			{
				allowedFields = LoadAllowedFieldsFromParams();
			}
			else
			{
				allowedFields = LoadAllowedFieldsFromDataProvider();
			}

			return allowedFields;
		}

		/// <summary>
		/// Slectionne les champs de critres provenant des paramtres et en fait des copies pour le filtre
		/// </summary>
		/// <returns>Copie des colonnes qui sont filtrables</returns>
		private IEnumerable<FilterField> LoadAllowedFieldsFromParams()
		{
			IEnumerable<FilterField> filterFields;
			IEnumerable<FilterFieldView> fields = Params.AllowedFields;

			// Sorting happens on the views before their entities are taken, so the cloned list
			// keeps that order.
			if (Params.UseDefaultSortingOnFilterFields)
			{
				fields = from item in fields
						 orderby item.Chapter, item.Label
						 select item;
			}
			filterFields = from fieldView in fields
						   select fieldView.Entity;

			// The copy goes into a List right away, so each load gives new objects that do not
			// alias the caller's params.
			filterFields = CloneAllowedFields(filterFields);

			return filterFields;
		}

		/// <summary>
		/// Clone les paramtres dans la liste des choix du filtre
		/// </summary>
		/// <param name="allowedFields">Liste des champs autoriss</param>
		/// <returns>Liste clone des champs autoriss</returns>
		private static List<FilterField> CloneAllowedFields(IEnumerable<FilterField> allowedFields)
		{
			List<FilterField> clones = new List<FilterField>();
			foreach (FilterField field in allowedFields)
			{
				clones.Add(Lanlavik.Data.CloneableManager.DeepCopy(field));
			}
			return clones;
		}

		/// <summary>
		/// Slectionne les champs de critres provenant du DataProvider
		/// </summary>
		/// <returns>Liste des champs filtrables</returns>
		private IEnumerable<FilterField> LoadAllowedFieldsFromDataProvider()
		{

			IEnumerable<FilterField> allowedFields;
			// The provider's cache values are returned as they are, not cloned, and the ordered
			// query is evaluated lazily against that cache.
			allowedFields = InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetAllowedFields;

			if (Params.UseDefaultSortingOnFilterFields)
			{
				allowedFields = from item in allowedFields
								orderby item.Chapter, item.Label
								select item;
			}

			return allowedFields;
		}

		/// <summary>
		/// Convertit la vue en texte
		/// </summary>
		/// <param name="view">La vue  convertir</param>
		/// <returns>Le texte correspondant  la vue</returns>
		protected override string ViewToText(FilterFieldView view)
		{
			if (view == null)
			{
				// Unlike the enum lookup, a null view throws here instead of giving empty text.
				throw new ArgumentNullException("view");
			}
			return view.Label;
		}

		/// <summary>
		/// Convertit l'entit en cl
		/// </summary>
		/// <param name="key">La cl convertir</param>
		/// <returns>Le filtre correspondant  la cl</returns>
		protected override FilterField KeyToEntity(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				return null;
			}

			FilterField filterField = InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(key);

			// Si on n'a rien, on retourne un champ avec l'identifiant
			if (filterField != null)
			{
				return filterField;
			}
			else
			{
				// An id missing from the provider still yields a field carrying only that Id, so a
				// saved key can be shown and kept.
				return new FilterField
				{
					Id = key
				};
			}
		}

		/// <summary>
		/// Dtermine la visibilit du footer
		/// </summary>
		public Visibility FooterVisibility
		{
			get
			{
				// The footer is hidden only on an explicit false, so both null and true keep it
				// visible.
				if (Params != null && Params.IsOtherFieldsVisible != null && Params.IsOtherFieldsVisible == false)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}
	}
}
