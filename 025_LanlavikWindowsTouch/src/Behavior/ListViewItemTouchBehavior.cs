/*
 * Makes a ListViewItem select on release instead of on press. For lists with no gesture
 * configured, it also replays the left-button-down action on mouse up. OnAttach only hooks an
 * ExtendedListViewItem. PreviewMouseUp selects the item in its ListView, and MouseDownCanExecute
 * is marked handled when the enclosing ExtendedListView has TypeGesture.None. MouseUp then calls
 * RaiseMouseLeftDownEvent in that same case. The gesture setting is looked up on every event
 * through GetTypeGestureFromItem, so a change to it applies from the next press.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Touch.Behavior
{
    public class ListViewItemTouchBehavior : TouchBehavior
    {
        #region Properties

        #region DataGridRowTouchBehavior

        /// <summary>
        /// Only a change to true asks TouchBehaviorFactory to attach; false leaves an attached
        /// behavior in place.
        /// </summary>
        public static readonly DependencyProperty RegisterBehaviorProperty =
            DependencyProperty.RegisterAttached("RegisterBehavior", typeof (bool), typeof (ListViewItemTouchBehavior),
                                                new UIPropertyMetadata(false,
                                                                       OnRegisterBehaviorChanged));

        public static bool GetRegisterBehavior(DependencyObject obj)
        {
            return (bool) obj.GetValue(RegisterBehaviorProperty);
        }

        public static void SetRegisterBehavior(DependencyObject obj, bool value)
        {
            obj.SetValue(RegisterBehaviorProperty, value);
        }

        private static void OnRegisterBehaviorChanged(DependencyObject depObj,
                                                      DependencyPropertyChangedEventArgs e)
        {
            var element = depObj as ListViewItem;
            if ((bool) e.NewValue)
            {
                TouchBehaviorFactory.AttachBehavior(element);
            }
        }

        #endregion DataGridRowTouchBehavior

        private void lvi_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        #endregion Properties

        /// <summary>
        /// The target type is ListViewItem, but OnAttach and OnDetach act only on
        /// ExtendedListViewItem; other items are left unchanged.
        /// </summary>
        protected override Type InternalGetType()
        {
            return typeof (ListViewItem);
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            var etbx = frameworkElement as ExtendedListViewItem;
            if (etbx != null)
            {
                etbx.PreviewMouseUp += lvi_PreviewMouseUp;
                etbx.MouseDownCanExecute += lvi_MouseDownCanExecute;
                etbx.MouseUp += lvi_MouseUp;
            }
        }

        void lvi_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ExtendedListViewItem;
            // With no gesture, the press was held back in lvi_MouseDownCanExecute, so the release
            // raises it instead.
            if (GetTypeGestureFromItem(item) == TypeGesture.None)
                item.RaiseMouseLeftDownEvent(e);
        }

        private TypeGesture GetTypeGestureFromItem(ExtendedListViewItem item)
        {
            TypeGesture tg = TypeGesture.None;
            if (item != null)
            {
                // Takes the gesture from the nearest ExtendedListView ancestor; a null item or no
                // such ancestor gives None.
                var ext = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedListView), item) as ExtendedListView;

                if (ext != null) tg = SimpleGestureManager.GetTypeGesture(ext);
            }
            return tg;
        }

        void lvi_MouseDownCanExecute(object sender, RoutedEventArgs e)
        {
            var item = sender as ExtendedListViewItem;
            // Marking the event handled here is what defers the press until lvi_MouseUp, and it
            // happens only for lists with no gesture.
            if (GetTypeGestureFromItem(item) == TypeGesture.None)
                e.Handled = true;
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            var etbx = frameworkElement as ExtendedListViewItem;
            if (etbx != null)
            {
                etbx.PreviewMouseUp -= lvi_PreviewMouseUp;
                etbx.MouseDownCanExecute -= lvi_MouseDownCanExecute;
                etbx.MouseUp -= lvi_MouseUp;
            }
        }

        #region ListViewItemsEventHandler

        // ReSharper disable InconsistentNaming
        private void lvi_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Set Selected status
            var lvi = sender as ListViewItem;
            // An item whose container does not belong to a ListView is ignored.
            var lv = ItemsControl.ItemsControlFromItemContainer(lvi) as ListView;
            if (lv != null && lv.ItemContainerGenerator != null)
            {
                // if it's a multi-selection, use ctrl or shift keys
                var item = lv.ItemContainerGenerator.ItemFromContainer(lvi);
                // In Single mode the item becomes SelectedItem only if it differs from the current
                // one; any other mode throws on every release over an item.
                if (lv.SelectionMode == SelectionMode.Single)
                {
                    if (lv.SelectedItem != item)
                    {
                        lv.SelectedItem = item;
                    }
                }
                else
                {
                    throw new Exception("Pas de multi sélection en mode Touch");
                }
            }
        }
    }
    // ReSharper restore InconsistentNaming
#endregion ListViewItemsEventHandler
}
