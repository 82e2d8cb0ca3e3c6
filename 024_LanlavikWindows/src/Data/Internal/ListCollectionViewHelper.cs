/*
 * Reaches into non-public members of WPF's CollectionView and ListCollectionView by reflection. It
 * reads or writes the view's pending new item, new-item index and edit item, and invokes its
 * adjusted-index change processing. Each member lookup happens on first use and is cached in a
 * static field, so later calls only pay for GetValue, SetValue or Invoke.
 */
namespace Lanlavik.Windows.Data.Internal
{
    using System.Collections.Specialized;
    using System.Reflection;
    using System.Windows.Data;

    internal static class ListCollectionViewHelper
    {
        internal static object NoNewItem
        {
            get
            {
                if (ListCollectionViewHelper._fiNoNewItem == null)
                {
                    ListCollectionViewHelper._fiNoNewItem = typeof(CollectionView).GetField("NoNewItem", BindingFlags.NonPublic | BindingFlags.Static);
                }

                // The field is static, so null is passed as the target instance.
                return ListCollectionViewHelper._fiNoNewItem.GetValue(null);
            }
        }

        internal static void SetNewItem(ListCollectionView list, object value)
        {
            if (ListCollectionViewHelper._fiNewItem == null)
            {
                ListCollectionViewHelper._fiNewItem = typeof(ListCollectionView).GetField("_newItem", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            ListCollectionViewHelper._fiNewItem.SetValue(list, value);
        }

        internal static int GetNewItemIndex(ListCollectionView list)
        {
            if (ListCollectionViewHelper._fiNewItemIndex == null)
            {
                ListCollectionViewHelper._fiNewItemIndex = typeof(ListCollectionView).GetField("_newItemIndex", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            // GetValue returns the int boxed, so the cast unboxes it; if GetField found nothing,
            // the cached FieldInfo is null and this line throws NullReferenceException.
            return (int)ListCollectionViewHelper._fiNewItemIndex.GetValue(list);
        }

        internal static void SetNewItemIndex(ListCollectionView list, int index)
        {
            // Shares the cached _fiNewItemIndex with GetNewItemIndex, so whichever runs first
            // resolves it for both.
            if (ListCollectionViewHelper._fiNewItemIndex == null)
            {
                ListCollectionViewHelper._fiNewItemIndex = typeof(ListCollectionView).GetField("_newItemIndex", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            ListCollectionViewHelper._fiNewItemIndex.SetValue(list, index);
        }

        internal static void SetEditItem(ListCollectionView list, object value)
        {
            if (ListCollectionViewHelper._fiEditItem == null)
            {
                ListCollectionViewHelper._fiEditItem = typeof(ListCollectionView).GetField("_editItem", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            ListCollectionViewHelper._fiEditItem.SetValue(list, value);
        }

        internal static void ProcessCollectionChangedWithAdjustedIndex(ListCollectionView listCollectionView, NotifyCollectionChangedEventArgs args, int adjustedOldIndex, int adjustedNewIndex)
        {
            if (ListCollectionViewHelper._miProcessCollectionChangedWithAdjustedIndex == null)
            {
                ListCollectionViewHelper._miProcessCollectionChangedWithAdjustedIndex = typeof(ListCollectionView).GetMethod("ProcessCollectionChangedWithAdjustedIndex", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            // Arguments are boxed in the order the private method takes them: event args, old
            // index, new index; exceptions raised inside arrive wrapped in
            // TargetInvocationException.
            ListCollectionViewHelper._miProcessCollectionChangedWithAdjustedIndex.Invoke(listCollectionView, new object[] { args, adjustedOldIndex, adjustedNewIndex });
        }

        // Fields
        private static FieldInfo _fiNoNewItem;
        private static FieldInfo _fiNewItem;
        /// <summary>
        /// Null until GetNewItemIndex or SetNewItemIndex first runs, then reused by both.
        /// </summary>
        private static FieldInfo _fiNewItemIndex;
        private static FieldInfo _fiEditItem;
        /// <summary>
        /// Resolved once by ProcessCollectionChangedWithAdjustedIndex and reused for every later
        /// invocation.
        /// </summary>
        private static MethodInfo _miProcessCollectionChangedWithAdjustedIndex;
    }
}
