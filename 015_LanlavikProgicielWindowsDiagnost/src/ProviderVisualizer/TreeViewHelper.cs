using System;
using System.Collections;
using System.Windows.Controls;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer {
	/// <summary>
	/// Expands and selects the items of the visualizer's tree views.
	/// </summary>
	internal static class TreeViewHelper {
		/// <summary>
		/// Expands every item of the tree, level by level.
		/// </summary>
		public static void ExpandAll(ItemsControl parent) {
			foreach (object child in parent.Items) {
				TreeViewItem container = parent.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;
				if (container != null) {
					container.IsExpanded = true;
					container.UpdateLayout();
					ExpandAll(container);
				}
			}
		}

		/// <summary>
		/// Selects <paramref name="item"/> in the tree, expanding the items on its path when <paramref name="expand"/>
		/// is true; <paramref name="getChildren"/> gives the children of an item. False when the item is not found.
		/// </summary>
		public static bool SetSelectedItem(ItemsControl parent, object item, bool expand, Func<object, IEnumerable> getChildren) {
			foreach (object child in parent.Items) {
				TreeViewItem container = parent.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;
				if (container == null) {
					continue;
				}
				if (Equals(child, item)) {
					container.IsSelected = true;
					container.BringIntoView();
					return true;
				}
				if (Contains(getChildren(child), item, getChildren)) {
					if (!expand && !container.IsExpanded) {
						return false;
					}
					container.IsExpanded = true;
					container.UpdateLayout();
					return SetSelectedItem(container, item, expand, getChildren);
				}
			}
			return false;
		}

		private static bool Contains(IEnumerable children, object item, Func<object, IEnumerable> getChildren) {
			if (children == null) {
				return false;
			}
			foreach (object child in children) {
				if (Equals(child, item) || Contains(getChildren(child), item, getChildren)) {
					return true;
				}
			}
			return false;
		}
	}
}
