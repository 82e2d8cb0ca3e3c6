namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;

    /// <summary>
    /// Les paramtres pour la lookup des champs filtrables
    /// </summary>
    public class FilterFieldsLookupParams
    {
        /// <summary>
        /// Les champs autoriss  la slection
        /// </summary>
        private List<FilterField> _allowedFields;

        /// <summary>
        /// Obtient ou dfini la liste des champs autoriss  la slection
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "La liste doit conserver son Set")]
        public List<FilterField> AllowedFields
        {
            get { return _allowedFields; }
            // The list is kept settable on purpose, so a caller may replace it outright. Null or
            // empty makes the lookup fall back to the data provider.
            set { _allowedFields = value; }
        }

        /// <summary>
        /// Obtient ou dfini si la visibilit de la section Autres dans les filtres 
        /// </summary>
        public bool? IsOtherFieldsVisible { get; set; }  

		/// <summary>
		/// Obtient ou dfini si l'ordre par dfaut est appliqu pour trier les champs de filtre
		/// </summary>
		public bool UseDefaultSortingOnFilterFields
		{
			get { return _useDefaultSortingOnFilterFields; }
			set { _useDefaultSortingOnFilterFields = value; }
		}
		/// <summary>
		/// Sorting by chapter then label is on unless a caller turns it off.
		/// </summary>
		private bool _useDefaultSortingOnFilterFields = true;
    }
}
