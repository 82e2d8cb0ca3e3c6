/*
 * Tests SortFieldComparer, which orders two items by the sort descriptions of an ICollectionView,
 * comparing each described property in turn and in that description's direction. The tests also
 * show that the comparer keeps an item's values until Invalidate is called for that item. It reads
 * the view's sort descriptions again on every call, so a change to them takes effect at once. A
 * BeforeCompare handler that sets a result decides the order before any field is compared.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using Lanlavik.Windows.Data.Internal;
using Xunit;

namespace Lanlavik.Tests.WindowsUI
{
    public class SortFieldComparerTests
    {
        /// <summary>
        /// The property names Name and Age match the sort descriptions below, which refer to them
        /// by string.
        /// </summary>
        private class Row
        {
            public string Name { get; set; }
            public int Age { get; set; }
        }

        // Only SortDescriptions is read by the comparer.
        private class View : ICollectionView
        {
            /// <summary>
            /// This is the only member of View with real state; the others return fixed values so
            /// that the interface is satisfied.
            /// </summary>
            public SortDescriptionCollection SortDescriptions { get; } = new SortDescriptionCollection();
            public bool CanFilter => false;
            public bool CanGroup => false;
            public bool CanSort => true;
            public CultureInfo Culture { get; set; }
            public object CurrentItem => null;
            public int CurrentPosition => -1;
            public Predicate<object> Filter { get; set; }
            public System.Collections.ObjectModel.ObservableCollection<GroupDescription> GroupDescriptions => null;
            public System.Collections.ObjectModel.ReadOnlyObservableCollection<object> Groups => null;
            public bool IsCurrentAfterLast => false;
            public bool IsCurrentBeforeFirst => true;
            public bool IsEmpty => true;
            public IEnumerable SourceCollection => new object[0];
            public event EventHandler CurrentChanged { add { } remove { } }
            public event CurrentChangingEventHandler CurrentChanging { add { } remove { } }
            public event NotifyCollectionChangedEventHandler CollectionChanged { add { } remove { } }
            public bool Contains(object item) => false;
            public IDisposable DeferRefresh() => null;
            public bool MoveCurrentTo(object item) => false;
            public bool MoveCurrentToFirst() => false;
            public bool MoveCurrentToLast() => false;
            public bool MoveCurrentToNext() => false;
            public bool MoveCurrentToPosition(int position) => false;
            public bool MoveCurrentToPrevious() => false;
            public void Refresh() { }
            public IEnumerator GetEnumerator() => SourceCollection.GetEnumerator();
        }

        // Fields are compared in order, each in its direction; a null value sorts first.
        [Theory]
        [InlineData("b", 1, "a", 9, ListSortDirection.Ascending, 1)]
        [InlineData("a", 1, "a", 9, ListSortDirection.Ascending, -1)]
        [InlineData("a", 1, "a", 9, ListSortDirection.Descending, 1)]
        [InlineData(null, 1, "a", 1, ListSortDirection.Ascending, -1)]
        [InlineData("a", 3, "a", 3, ListSortDirection.Ascending, 0)]
        public void Items_are_ordered_by_the_sort_descriptions_of_the_view(string nameA, int ageA, string nameB, int ageB, ListSortDirection ageDirection, int expected)
        {
            // Example rows: ("b",1) against ("a",9) gives positive because Name decides first,
            // even though age 1 is less than 9. ("a",1) against ("a",9) with Age descending gives
            // positive, because once the names tie the larger age comes first.
            var view = new View();
            view.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            view.SortDescriptions.Add(new SortDescription("Age", ageDirection));
            var comparer = new SortFieldComparer(view, CultureInfo.InvariantCulture);

            int result = comparer.Compare(new Row { Name = nameA, Age = ageA }, new Row { Name = nameB, Age = ageB });

            // Only the sign of the result is checked, because the comparer may return any
            // magnitude.
            Assert.Equal(expected, Math.Sign(result));
        }

        [Fact]
        public void A_changed_item_keeps_its_old_place_until_invalidated_and_a_new_sort_is_read_at_once()
        {
            var view = new View();
            view.SortDescriptions.Add(new SortDescription("Age", ListSortDirection.Ascending));
            var comparer = new SortFieldComparer(view, CultureInfo.InvariantCulture);
            var young = new Row { Name = "z", Age = 1 };
            var old = new Row { Name = "a", Age = 5 };
            // Ages 1 and 5 put young first.
            Assert.True(comparer.Compare(young, old) < 0);

            young.Age = 9;
            // Young still sorts first although its age is now 9, because the comparer still uses
            // the age it read before.
            Assert.True(comparer.Compare(young, old) < 0);
            // Invalidate drops what the comparer holds for young, so the next compare uses the new
            // age: 9 against 5 gives a positive result.
            comparer.Invalidate(young);
            Assert.True(comparer.Compare(young, old) > 0);

            // Replacing the description needs no Invalidate; Name "z" against "a" puts young last.
            view.SortDescriptions[0] = new SortDescription("Name", ListSortDirection.Ascending);
            Assert.True(comparer.Compare(young, old) > 0);
            // Flipping the direction to Descending reverses the result for the same two names.
            view.SortDescriptions[0] = new SortDescription("Name", ListSortDirection.Descending);
            Assert.True(comparer.Compare(young, old) < 0);
        }

        [Fact]
        public void A_handler_of_BeforeCompare_decides_before_the_fields()
        {
            var view = new View();
            view.SortDescriptions.Add(new SortDescription("Age", ListSortDirection.Ascending));
            var comparer = new SortFieldComparer(view, CultureInfo.InvariantCulture);
            var a = new Row { Age = 1 };
            var b = new Row { Age = 2 };
            // The handler sets a result only when a is passed as the first item.
            comparer.BeforeCompare += (s, e) => { if (e.ItemA == a) e.Result = 1; };

            // The result is 1 even though a's age of 1 is smaller, so the handler's result is
            // returned instead of comparing fields.
            Assert.Equal(1, comparer.Compare(a, b));
            // With b first the handler sets nothing, so Age decides: 2 against 1 also gives 1.
            Assert.Equal(1, comparer.Compare(b, a));
        }
    }
}
