/*
 * Checks that a helper wrapping an observable collection passes a replace on at once, as one event
 * that carries the old item, the new item and the index.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Lanlavik.Windows.Data;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class CollectionChangedHelperTests
    {
        [Fact]
        public void AReplacedItemIsPassedOnAtOnce()
        {
            var selection = new ObservableCollection<string> { "S1", "S2" };
            var helper = new CollectionChangedHelper(new object(), selection);
            var raised = new List<NotifyCollectionChangedEventArgs>();
            helper.CollectionChanged += (sender, e) => raised.Add(e);

            // Replacing index 1 swaps "S2" for "S3". The assertions expect exactly one event, so
            // the helper must not raise a remove and an add pair.
            selection[1] = "S3";

            NotifyCollectionChangedEventArgs replace = Assert.Single(raised);
            Assert.Equal(NotifyCollectionChangedAction.Replace, replace.Action);
            Assert.Equal(new object[] { "S2", "S3", 1 }, new[] { replace.OldItems[0], replace.NewItems[0], replace.NewStartingIndex });
        }
    }
}
