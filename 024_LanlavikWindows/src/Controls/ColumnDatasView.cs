/*
 * Wraps a ColumnDatas entry as a bindable view for the column settings form. Each public property
 * reads and writes its value through one of the static property descriptors declared here, using
 * GetValue and SetValue from EntityViewBase. SubColumns exposes a group's members as a list of
 * nested views. The static constructor hooks that list so its members are sorted by VisualOrder
 * and only the displayable ones with rights are shown.
 */
using Lanlavik.Windows.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Controls
{
        public class ColumnDatasView : EntityViewBase<ColumnDatas>
        {
                public static readonly EntityInstanceProperty<ColumnDatasView> ColumnDatasViewInstance = new EntityInstanceProperty<ColumnDatasView>();

                /// <summary>
                /// Each descriptor is static, shared by all views and created once with its
                /// property's name. LongHeader and Header are typed object rather than string.
                /// </summary>
                public static readonly EntityValueProperty<ColumnDatasView, string> NameProperty = new EntityValueProperty<ColumnDatasView, string>("Name");
                public static readonly EntityValueProperty<ColumnDatasView, bool> CanDisplayProperty = new EntityValueProperty<ColumnDatasView, bool>("CanDisplay");
                public static readonly EntityValueProperty<ColumnDatasView, bool> CanUserGroupProperty = new EntityValueProperty<ColumnDatasView, bool>("CanUserGroup");
                public static readonly EntityValueProperty<ColumnDatasView, bool> CanUserReorderProperty = new EntityValueProperty<ColumnDatasView, bool>("CanUserReorder");
                public static readonly EntityValueProperty<ColumnDatasView, bool> IsRequiredProperty = new EntityValueProperty<ColumnDatasView, bool>("IsRequired");
                public static readonly EntityValueProperty<ColumnDatasView, object> LongHeaderProperty = new EntityValueProperty<ColumnDatasView, object>("LongHeader");
                public static readonly EntityValueProperty<ColumnDatasView, object> HeaderProperty = new EntityValueProperty<ColumnDatasView, object>("Header");
                public static readonly EntityValueProperty<ColumnDatasView, bool> IsVisibleProperty = new EntityValueProperty<ColumnDatasView, bool>("IsVisible");
                /// <summary>
                /// Its type arguments pair the view type with the ColumnDatas items and the
                /// ColumnDatasView views that wrap them.
                /// </summary>
                public static readonly EntityListProperty<ColumnDatasView, ColumnDatas, ColumnDatasView> SubColumnsProperty = new EntityListProperty<ColumnDatasView, ColumnDatas, ColumnDatasView>("SubColumns");
                public static readonly EntityValueProperty<ColumnDatasView, int> VisualOrderProperty = new EntityValueProperty<ColumnDatasView, int>("VisualOrder");
                public static readonly EntityValueProperty<ColumnDatasView, int> OrderProperty = new EntityValueProperty<ColumnDatasView, int>("Order");
                public static readonly EntityValueProperty<ColumnDatasView, bool> IsRightTypeNoneProperty = new EntityValueProperty<ColumnDatasView, bool>("IsRightTypeNone");

                /// <summary>
                /// Runs once before the type is first used, so every SubColumns list created
                /// afterward gets the sort and the filter.
                /// </summary>
                static ColumnDatasView()
                {
                        SubColumnsProperty.Created += SubColumnsProperty_Created;
                        SubColumnsProperty.PreviewFilter += SubColumnsProperty_PreviewFilter;
                }

                /// <summary>
                /// Accepts a sub-column view only when its entry may be displayed and its right
                /// type is not None. ColumnDatasHelper sets IsRightTypeNone from the column's most
                /// restrictive visual right, so columns whose right is None stay hidden.
                /// </summary>
                private static void SubColumnsProperty_PreviewFilter(object sender, Data.PropertyDescription.PreviewFilterEventArgs<ColumnDatasView> e)
                {
                        e.Accept = e.EntityView.Entity.CanDisplay && !e.EntityView.Entity.IsRightTypeNone;
                }

                static void SubColumnsProperty_Created(object sender, Data.PropertyDescription.ListPropertyEventArgs<ColumnDatasView> e)
                {
                        // Sorts ascending on VisualOrder, taking the key from the descriptor's
                        // Name. The factory sets a sub-column's VisualOrder to its index within
                        // the group, so sub-columns appear in the order they were met.
                        e.ListView.SortDescriptions.Add(new SortDescription(VisualOrderProperty.Name, ListSortDirection.Ascending));
                }

                public string Name
                {
                        get { return GetValue(NameProperty); }
                        set { SetValue(NameProperty, value); }
                }
                public bool CanDisplay
                {
                        get { return GetValue(CanDisplayProperty); }
                        set { SetValue(CanDisplayProperty, value); }
                }

                public bool CanUserGroup
                {
                        get { return GetValue(CanUserGroupProperty); }
                        set { SetValue(CanUserGroupProperty, value); }
                }
                public bool CanUserReorder
                {
                        get { return GetValue(CanUserReorderProperty); }
                        set { SetValue(CanUserReorderProperty, value); }
                }
                public bool IsRequired
                {
                        get { return GetValue(IsRequiredProperty); }
                        set { SetValue(IsRequiredProperty, value); }
                }
                public object LongHeader
                {
                        get { return GetValue(LongHeaderProperty); }
                        set { SetValue(LongHeaderProperty, value); }
                }
                public object Header
                {
                        get { return GetValue(HeaderProperty); }
                        set { SetValue(HeaderProperty, value); }
                }
                public bool IsVisible
                {
                        get { return GetValue(IsVisibleProperty); }
                        set { SetValue(IsVisibleProperty, value); }
                }

                /// <summary>
                /// The code analysis rule against settable collection properties is suppressed so
                /// SubColumns keeps its setter.
                /// </summary>
                [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
                public ListView<ColumnDatasView> SubColumns
                {
                        get { return GetValue(SubColumnsProperty); }
                        set { SetValue(SubColumnsProperty, value); }
                }
                public int VisualOrder
                {
                        get { return GetValue(VisualOrderProperty); }
                        set { SetValue(VisualOrderProperty, value); }
                }
                public int Order
                {
                        get { return GetValue(OrderProperty); }
                        set { SetValue(OrderProperty, value); }
                }
                public bool IsRightTypeNone
                {
                        get { return GetValue(IsRightTypeNoneProperty); }
                        set { SetValue(IsRightTypeNoneProperty, value); }
                }
        }
}
