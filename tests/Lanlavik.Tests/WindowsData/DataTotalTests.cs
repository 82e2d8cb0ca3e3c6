/*
 * DataTotal keeps sums over a list of items, split into groups by a tree of criteria, and follows
 * the list through IDataTotal's add, remove and modify notices. Totals count only between
 * InitTotals and ClearBeforeRemove. A listener hears each total that changes, and a selection
 * wrapper recounts when its selection reports a reset.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Lanlavik.Data.Totalization;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class DataTotalTests
    {
        public enum Nature { Negative, Positive }

        public class Scan
        {
            public Nature? Result { get; set; }
            public int? Total { get; set; }
        }

        /// <summary>
        /// Records every change, so the test can count which totals moved after one modification.
        /// </summary>
        private class Listener : IDataTotalNotificationsListener
        {
            public readonly List<TotalChangedEventArgs> Changes = new List<TotalChangedEventArgs>();

            public void NotifyTotalChanged(DataTotalBase sender, TotalChangedEventArgs args)
            {
                Changes.Add(args);
            }
        }

        [Fact]
        public void TotalsFollowTheItemsAndTheirGroups()
        {
            // As the ultrasonography input does: grouped by result, "Result" sums the scans.
            var listener = new Listener();
            var total = new DataTotal(listener);
            // Grouping by the Result property puts each Nature value, and null, in its own group
            // under the "Result" sum.
            total.InitTree(new[] { "Result" });
            total.AddSum("Result", "Total");
            var a = new Scan { Result = Nature.Negative, Total = 1 };
            var b = new Scan { Result = Nature.Positive, Total = 1 };
            var c = new Scan { Result = Nature.Positive, Total = null };
            total.InitTotals(new[] { a, b, c });
            // Worked sum: a and b add 1 + 1, while c's null Total adds nothing. The grand total is
            // therefore 2, and the Positive group holds only b's 1.
            Assert.Equal(2m, total.GetTotal("Result"));
            Assert.Equal(1m, total.GetTotal("Result", Nature.Positive));

            IDataTotal notified = total;
            // The item is changed first. The notice then names the property with its old and new
            // values, and the total moves b from the Positive group to the Negative one.
            b.Result = Nature.Negative;
            listener.Changes.Clear();
            notified.NotifyDataModified(b, "Result", Nature.Positive, Nature.Negative);
            Assert.Equal(2m, total.GetTotal("Result", Nature.Negative));
            // Once b has moved, the Positive group is empty and gives null, not 0. The two-value
            // criteria path also gives null.
            Assert.Null(total.GetTotal("Result", Nature.Positive));
            Assert.Null(total.GetTotal("Result", Nature.Positive, Nature.Negative));
            // Only the two groups changed, not the grand total.
            Assert.Equal(2, listener.Changes.Count);
            Assert.All(listener.Changes, change => Assert.NotNull(change.Criterias));

            notified.NotifyDataRemoved(a);
            var d = new Scan { Result = null, Total = 5 };
            notified.NotifyDataAdded(d);
            // After a (1) is removed and d (5) is added, the sum is b's 1 plus d's 5, which is 6.
            // Because d's Result is null, d is filed under a null group.
            Assert.Equal(6m, total.GetTotal("Result"));
            Assert.Equal(5m, total.GetTotal("Result", new object[] { null }));
        }

        // A list's selection that is replaced at once (select all) and tells it by a reset.
        private class Selection : ObservableCollection<Scan>
        {
            public void SelectAll(params Scan[] scans)
            {
                foreach (Scan scan in scans)
                    Items.Add(scan);
                // Items.Add raises no per-item events, so the only notice is the Reset. The
                // wrapper must recount from the whole selection to reach 5.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        [Fact]
        public void SelectionTotalsAreRecountedOnReset()
        {
            var total = new DataTotal(null);
            total.AddSum("Sum", "Total");
            var selection = new Selection();
            var selected = new ListViewSelectedItemsDataTotal(total, selection);
            selection.SelectAll(new Scan { Total = 2 }, new Scan { Total = 3 });
            Assert.Equal(5m, selected.GetTotal("Sum"));
        }

        [Fact]
        public void NothingIsCountedBeforeInitOrAfterRemoval()
        {
            var total = new DataTotal(null);
            total.AddSum("Sum", "Total");
            IDataTotal notified = total;
            // Before InitTotals the notice is ignored, and the total stays null.
            notified.NotifyDataAdded(new Scan { Total = 3 });
            Assert.Null(total.GetTotal("Sum"));

            total.InitTotals(new[] { new Scan { Total = 4 } });
            Assert.Equal(4m, total.GetTotal("Sum"));
            total.ClearBeforeRemove();
            notified.NotifyDataAdded(new Scan { Total = 3 });
            Assert.False(total.IsInitialized);
            Assert.Null(total.GetTotal("Sum"));
        }
    }
}
