/*
 * Wraps a FilterGroup entity as a view with its Id and a list of FilterElementView children. The
 * static constructor hooks the list's add and delete events so that child elements re-raise change
 * notifications for bindings that depend on their position in the list. Deleting the group is only
 * allowed while it holds at least two elements.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using System;
    using System.Windows;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary> 
    /// Describes a view for the <see cref="FilterGroup"/> business class.
    /// </summary>
    public class FilterGroupView : EntityViewBase<FilterGroup>
    {
        /// <summary>
        /// FilterGroupViewInstanceProperty
        /// </summary>
        public static readonly EntityInstanceProperty<FilterGroup, FilterGroupView> FilterGroupViewInstanceProperty = new EntityInstanceProperty<FilterGroup, FilterGroupView>();

        /// <summary>
        /// Id
        /// </summary>
        public static readonly EntityValueProperty<FilterGroup, FilterGroupView, Guid> IdProperty = new EntityValueProperty<FilterGroup, FilterGroupView, Guid>("Id");
        /// <summary>
        /// Filters
        /// </summary>
        public static readonly EntityListProperty<FilterGroup, FilterGroupView, FilterElement, FilterElementView> FiltersProperty = new EntityListProperty<FilterGroup, FilterGroupView, FilterElement, FilterElementView>("Filters");

        /// <summary>
        /// Gets or sets the Id property value.
        /// </summary>
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Gets the Filters view collection.
        /// </summary>
        public ListView<FilterElementView> Filters
        {
            get { return GetValue(FiltersProperty); }
        }

        static FilterGroupView()
        {
            // Registered once per type on the shared property descriptor, so these handlers run
            // for the Filters list of every group instance.
            FiltersProperty.AddItem += new EventHandler<AddItemEventArgs<FilterElementView>>(FiltersProperty_AddItem);
            FiltersProperty.DeleteItems += new EventHandler<DeleteItemsEventArgs<FilterElementView>>(FiltersProperty_DeleteItems);
        }

        private static void FiltersProperty_DeleteItems(object sender, DeleteItemsEventArgs<FilterElementView> e)
        {
            // The handlers rely on the sender being the affected list view; a different sender
            // type would make the cast throw.
            ListView<FilterElementView> view = (ListView<FilterElementView>)sender;

            // Every element is notified because only the last one shows the add button, and a
            // deletion can change which element is last.
            for (int i = 0; i < view.Count; i++)
            {
                view[i].RaiseAddNewFilterElementVisibility();
            }
        }

        private static void FiltersProperty_AddItem(object sender, AddItemEventArgs<FilterElementView> e)
        {
            ListView<FilterElementView> view = (ListView<FilterElementView>)sender;

            for (int i = 0; i < view.Count; i++)
            {
                view[i].RaiseAddNewFilterElementVisibility();
            }

            // The element now second to last was the last one before the add, so its
            // OperatorRightType changes from NoAccess to FullControl; with three elements, index 1
            // is refreshed.
            if (view.Count >= 2)
            {
                view[view.Count - 2].RefreshOperatorRightType();
            }
        }

        /// <summary>
        /// The group deletion right type.
        /// </summary>
        [DependOn("Filters.Count")]
        public RightType GroupDeletionRightType
        {
            get
            {
                // Counts of 0 or 1 give NoAccess and a count of 2 gives FullControl; the DependOn
                // attribute ties this value to Filters.Count.
                if (Filters.Count <= 1)
                {
                    return RightType.NoAccess;
                }

                return RightType.FullControl;
            }
        }
    }
}
