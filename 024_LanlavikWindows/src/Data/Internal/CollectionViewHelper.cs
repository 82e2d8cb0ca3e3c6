/*
 * Reaches non-public WPF collection view members through fast accessors, built once in the static
 * constructor. Callers can unwrap an ItemCollection to the view it wraps, ask whether that view
 * allows changing the current item, and read whether its refresh is deferred.
 */
using System.Windows.Data;
using System.Reflection;
using Lanlavik.Reflection;
using System.Windows.Controls;
using System.ComponentModel;

namespace Lanlavik.Windows.Data.Internal 
{
    internal static class CollectionViewHelper
    {
        static IFastMethodAccessor _miOKToChangeCurrent = null;
        static IFastPropertyAccessor _piCollectionViewOnItemsCollection;
        static IFastPropertyAccessor _piIsRefreshDeferred;
        static CollectionViewHelper()
        {
            // ItemCollection's hidden CollectionView property holds the inner view that an
            // ItemsControl's Items collection delegates to.
            _piCollectionViewOnItemsCollection = PropertyAccessorHelper.GetFastAccessor(typeof(ItemCollection), "CollectionView", BindingFlags.NonPublic | BindingFlags.Instance);
            var typeCollectionView = typeof(CollectionView);
            var miOKToChangeCurrent = typeCollectionView.GetMethod("OKToChangeCurrent", BindingFlags.NonPublic | BindingFlags.Instance);
            _miOKToChangeCurrent = MethodAccessorHelper.GetFastAccessor(miOKToChangeCurrent);

            _piIsRefreshDeferred = PropertyAccessorHelper.GetFastAccessor(typeCollectionView, "IsRefreshDeferred", BindingFlags.Instance | BindingFlags.NonPublic);
        }
        public static CollectionView GetOriginalCollectionView(CollectionView cv)
        {
            // An ItemCollection is unwrapped to its inner view, which may be null; any other view
            // is returned as it is.
            if (cv is ItemCollection)
                return _piCollectionViewOnItemsCollection.GetValue(cv) as CollectionView;
            return cv;
        }
        public static bool OKToChangeCurrent(CollectionView cv)
        {
            cv = GetOriginalCollectionView(cv);
            // When no view is found, changing the current item is allowed.
            if (cv != null)
            {
                bool res = false;
                var ecv = cv as ExtendedListCollectionView;
                // ExtendedListCollectionView answers through its own method instead of the
                // reflected one.
                if (ecv != null)
                    return ecv.OKToChangeCurrentInternal();
                try
                {
                    res = (bool)_miOKToChangeCurrent.Execute(cv, null);
                }
                finally
                {
                    if (ecv != null)
                        ecv.InOKToChangeCurrent = false;
                }
                return res;
            }
            return true;
        }
        public static bool GetIsRefreshDeferred(ICollectionView collectionView)
        {
            // Reads the non-public IsRefreshDeferred property through an accessor built on
            // CollectionView, and unboxes the result to bool.
            return (bool)_piIsRefreshDeferred.GetValue(collectionView);
        }


    }
}
