namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Les paramtres
    /// </summary>
    internal class FilterFieldsLookupParamsView : EntityViewBase<FilterFieldsLookupParams>
    {
        /// <summary>
        /// Description de la proprit <see cref="AllowedFields"/>
        /// </summary>
        public static readonly EntityListProperty<FilterFieldsLookupParams, FilterFieldsLookupParamsView, FilterField, FilterFieldView> AllowedFieldsProperty = new EntityListProperty<FilterFieldsLookupParams, FilterFieldsLookupParamsView, FilterField, FilterFieldView>("AllowedFields");
        /// <summary>
        /// Description de la proprit <see cref="IsOtherFieldsVisible"/>
        /// </summary>
        public static readonly EntityValueProperty<FilterFieldsLookupParams, FilterFieldsLookupParamsView, bool?> IsOtherFieldsVisibleProperty = new EntityValueProperty<FilterFieldsLookupParams, FilterFieldsLookupParamsView, bool?>("IsOtherFieldsVisible");
		/// <summary>
		/// Description de la proprit <see cref="UseDefaultSortingOnFilterFields"/>
		/// </summary>
		public static readonly EntityValueProperty<FilterFieldsLookupParams, FilterFieldsLookupParamsView, bool> UseDefaultSortingOnFilterFieldsProperty = new EntityValueProperty<FilterFieldsLookupParams, FilterFieldsLookupParamsView, bool>("UseDefaultSortingOnFilterFields");
		
        /// <summary>
        /// Obtient les champs autoriss  la slection
        /// </summary>
        public ListView<FilterFieldView> AllowedFields
        {
            // The list view wraps each FilterField in a FilterFieldView. The lookup reads Entity
            // back from each view and sorts on the views' Chapter and Label.
            get { return GetValue(AllowedFieldsProperty); }
        }

        /// <summary>
        /// Obtient ou dfini si la visibilit de la section Autres dans les filtres 
        /// </summary>
        public bool? IsOtherFieldsVisible
        {
            // A null value means not set, and the footer only collapses when this is explicitly
            // false.
            get { return GetValue(IsOtherFieldsVisibleProperty); }
            set { SetValue(IsOtherFieldsVisibleProperty, value); }
        }
		
		/// <summary>
        /// Obtient ou dfini si l'ordre par dfaut est appliqu pour trier les champs de filtre 
		/// </summary>
        public bool UseDefaultSortingOnFilterFields 
		{
            // This mirrors the params property, so its default of true is what the lookup sees
            // unless a caller changes it.
            get { return GetValue(UseDefaultSortingOnFilterFieldsProperty); }
            set { SetValue(UseDefaultSortingOnFilterFieldsProperty, value); }
        }
    }
}
