/*
 * Links an ExtendedTreeView to its bindings by pushing selection changes to the bound source and
 * letting the base behavior approve expansion changes. OnAttach subscribes two handlers and
 * OnDetach removes the same pair. A selection change queues a deferred source update on the
 * application dispatcher. An expansion change on a two-way bound item is cancelled when the edit
 * on its binding is refused. Escape presses skip the base key handling.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Windows;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
    internal class ExtendedTreeViewBindingBehavior : ControlBindingBehavior
    {
        protected override System.Type InternalGetType()
        {
            return typeof(ExtendedTreeView);
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            base.OnAttach(frameworkElement);
            ExtendedTreeView treeView = (ExtendedTreeView)frameworkElement;
            treeView.IsExpandedChanging += new EventHandler<PropertyChangingEventArgs>(treeView_IsExpandedChanging);
            treeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(TreeView_SelectedItemChanged);
        }

        protected override DependencyProperty[] MainBindingProperties
        {
            get
            {
                return new DependencyProperty[] { ExtendedTreeView.SelectedItemProperty };
            }
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ExtendedTreeView treeView = sender as ExtendedTreeView;
            BindingExpression be = BindingOperations.GetBindingExpression(treeView, ExtendedTreeView.SelectedItemProperty);
            if (be != null)
            {
                // The update is queued rather than run inline, so it happens after the current
                // selection-change notification finishes.
                Application.Current.Dispatcher.BeginInvoke( new Action(() =>
                {
                    // The queued action runs later and holds the captured expression, which may
                    // have been detached or never attached by then; updating only when it is still
                    // attached avoids writing through a dead binding.
                    if (be.Status != BindingStatus.Detached && be.Status != BindingStatus.Unattached)
                    {
                        be.UpdateSource(); 
                    }
                }), DispatcherPriority.Normal);
            }
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            base.OnDetach(frameworkElement);
            ExtendedTreeView treeView = (ExtendedTreeView)frameworkElement;
            treeView.IsExpandedChanging -= new EventHandler<PropertyChangingEventArgs>(treeView_IsExpandedChanging);
            treeView.SelectedItemChanged -= new RoutedPropertyChangedEventHandler<object>(TreeView_SelectedItemChanged);
        }

        private void treeView_IsExpandedChanging(object sender, PropertyChangingEventArgs e)
        {
            ExtendedTreeViewItem item = e.Source as ExtendedTreeViewItem;
            if (item != null)
            {
                BindingExpression be = BindingOperations.GetBindingExpression(item, TreeViewItem.IsExpandedProperty);
                Binding b = BindingOperations.GetBinding(item, TreeViewItem.IsExpandedProperty);
                // Expansion is gated only for two-way bindings that have a data item; any other
                // item expands or collapses without a check.
                if (be != null && b != null && be.DataItem != null && b.Mode == BindingMode.TwoWay)
                {
                    // A false result from the edit check sets Cancel to true, so the item keeps
                    // its current expanded state.
                    e.Cancel = !EditOnBindingExpression(new BindingExpression[] { be }, item);
                }
            }
        }

        internal protected override void KeyDown(object sender, KeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            // Escape returns without reaching the base handler; every other key is forwarded.
            if (e.Key != Key.Escape)
            {
                base.KeyDown(sender, e);
                return;
            }
        }




    }
}
