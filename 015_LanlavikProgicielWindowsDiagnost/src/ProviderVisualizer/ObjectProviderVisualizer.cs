/*
 * Builds a navigable model of every registered object context and the distinct object descriptions
 * found in their contents, for display in WPF trees and a property view. Refresh rebuilds the flat
 * Items list (all context items first, then one item per distinct description) and then fills the
 * two presentation collections according to ContextMode and DescriptionMode. Selecting a
 * CurrentItem records it in History, feeds its inner object to CurrentPropertiesItem and looks up
 * the matching description item. The _changeFromHistory flag tells that change handler whether a
 * change came from Next/Previous/Refresh, in which case History must not be reordered. The expand
 * flags coerce the panel sizes back to Auto while collapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using System.Collections.ObjectModel;
using Lanlavik.ComponentModel.Internal;
using System.ComponentModel;
using System.Windows.Data;
using System.Diagnostics.CodeAnalysis;


namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer {
	public class ObjectProviderVisualizer : DependencyObject {
		/// <summary>
		/// True only while Next, Previous or Refresh runs; each resets it in a finally block so an
		/// exception cannot leave history recording disabled.
		/// </summary>
		private bool _changeFromHistory;

		#region Visualisation Commands
		private RelayCommand _nextCommand;
		public RelayCommand NextCommand {
			get {
				if (_nextCommand == null) {
					// Created lazily on first access so the same command instance is returned each
					// time and RaiseCanExecuteChanged reaches the one the UI holds.
					_nextCommand = new RelayCommand(false, new Func<object, bool>(this.CanNext), new Action<object>(this.Next));
				}

				return _nextCommand;
			}
		}

		/// <summary>
		/// Steps one entry forward. Raising the flag makes CurrentItemPropertyChanged only move the
		/// History view's current position instead of moving the item to the end of History.
		/// </summary>
		private void Next(object parameter) {
			this._changeFromHistory = true;
			try {
				this.CurrentItem = this.History[this.History.IndexOf(this.CurrentItem) + 1];
			}
			finally {
				this._changeFromHistory = false;
			}
		}

		private bool CanNext(object parameter) {
			// IndexOf returns -1 when CurrentItem is not in History (e.g. after Refresh cleared
			// it), and -1 < Count - 1 holds for any non-empty list, so Next then jumps to entry 0.
			return this.History.Count > 0 && this.History.IndexOf(this.CurrentItem) < this.History.Count - 1;
		}

		private RelayCommand _previousCommand;
		public RelayCommand PreviousCommand {
			get {
				if (_previousCommand == null) {
					_previousCommand = new RelayCommand(false, new Func<object, bool>(this.CanPrevious), new Action<object>(this.Previous));
				}

				return _previousCommand;
			}
		}

		private void Previous(object parameter) {
			this._changeFromHistory = true;
			try {
				// CanPrevious guarantees IndexOf is at least 1 here, so the index stays in range.
				this.CurrentItem = this.History[this.History.IndexOf(this.CurrentItem) - 1];
			}
			finally {
				this._changeFromHistory = false;
			}
		}

		private bool CanPrevious(object parameter) {
			return this.History.Count > 0 && this.History.IndexOf(this.CurrentItem) >= 1;
		}

		private RelayCommand _refreshCommand;
		public RelayCommand RefreshCommand {
			get {
				if (_refreshCommand == null) {
					_refreshCommand = new RelayCommand(false, new Func<object, bool>(this.CanRefresh), new Action<object>(this.Refresh));
				}

				return _refreshCommand;
			}
		}

		/// <summary>
		/// Rebuilds everything from ObjectContextHelper.AllContexts. History and Items are cleared
		/// first so stale items cannot be reached through navigation.
		/// </summary>
		private void Refresh(object parameter) {
			this._changeFromHistory = true;
			try {
				this._history.Clear();
				this._items.Clear();

				// A HashSet collapses the same description reported by several objects or contexts
				// into one entry.
				HashSet<IObjectDescription> descriptions = new HashSet<IObjectDescription>();

				foreach (IObjectProviderOwner context in ObjectContextHelper.AllContexts) {
					this._items.Add(new ItemObjectContext(this, context));

					IDiagnosticableObjectContext dcontext = context as IDiagnosticableObjectContext;
					if (dcontext != null) {
						foreach (Object o in dcontext.Contents) {
							IDescriptableObject dobj = o as IDescriptableObject;
							if (dobj != null)
								descriptions.Add(dobj.AssociatedDescription);
						}
					}
				}

				// Description items are appended only after every context, so Items always holds
				// contexts first, then descriptions.
				foreach (IObjectDescription o in descriptions) {
					this._items.Add(new ItemObjectDescription(this, o));
				}

				// Both presentation collections are rebuilt from the new Items, so they must run
				// after Items is fully populated.
				RefreshDescriptionPresentation();
				RefreshContextsPresentation();

				if (Refreshed != null)
					Refreshed(this, EventArgs.Empty);
			}
			finally {
				this._changeFromHistory = false;
			}
		}

		public event EventHandler Refreshed;

		private bool CanRefresh(object parameter) {
			return true;
		}

		public bool RefreshIsAuto {
			get { return (bool)GetValue(RefreshIsAutoProperty); }
			set { SetValue(RefreshIsAutoProperty, value); }
		}

		public static readonly DependencyProperty RefreshIsAutoProperty = DependencyProperty.Register("RefreshIsAuto", typeof(bool), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(false));

		#endregion

		public ItemBase CurrentItem {
			get { return (ItemBase)GetValue(CurrentItemProperty); }
			set { SetValue(CurrentItemProperty, value); }
		}

		public static readonly DependencyProperty CurrentItemProperty =
			DependencyProperty.Register("CurrentItem", typeof(ItemBase), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(null, (sender, e) => ((ObjectProviderVisualizer)sender).CurrentItemPropertyChanged(e)));

		public ItemObjectDescription CurrentDescription {
			get { return (ItemObjectDescription)GetValue(CurrentDescriptionProperty); }
			set { SetValue(CurrentDescriptionProperty, value); }
		}

		public static readonly DependencyProperty CurrentDescriptionProperty =
			DependencyProperty.Register("CurrentDescription", typeof(ItemObjectDescription), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(null, (sender, e) => ((ObjectProviderVisualizer)sender).CurrentObjectDescriptionPropertyChanged(e)));

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e")]
		private void CurrentObjectDescriptionPropertyChanged(DependencyPropertyChangedEventArgs e) {
			if (this.ContextIsFilterByDescription) {
				RefreshContextsPresentation();
			}
		}

		public bool ContextIsFilterByDescription {
			get { return (bool)GetValue(ContextIsFilterByDescriptionProperty); }
			set { SetValue(ContextIsFilterByDescriptionProperty, value); }
		}

		public static readonly DependencyProperty ContextIsFilterByDescriptionProperty =
			DependencyProperty.Register("ContextIsFilterByDescription", typeof(bool), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(false, (sender, e) => ((ObjectProviderVisualizer)sender).ContextIsFilterByDescriptionPropertyChanged(e)));

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e")]
		private void ContextIsFilterByDescriptionPropertyChanged(DependencyPropertyChangedEventArgs e) {
			RefreshContextsPresentation();
		}

		/// <summary>
		/// When the change came from user selection, the new item is moved to the end of History:
		/// with [A, B, C], selecting B gives [A, C, B]. A fresh selection is therefore always last,
		/// which disables Next until Previous is used.
		/// </summary>
		private void CurrentItemPropertyChanged(DependencyPropertyChangedEventArgs e) {
			if (!this._changeFromHistory) {
				// manage History
				int index = this._history.IndexOf((ItemBase)e.NewValue);
				if (index != -1)
					this._history.RemoveAt(index);

				this._history.Add((ItemBase)e.NewValue);
			}
			else {
				CollectionViewSource.GetDefaultView(this.History).MoveCurrentTo(this.CurrentItem);
			}
			// Next/Previous availability depends on CurrentItem's position in History, so both are
			// re-queried after every change.
			this.NextCommand.RaiseCanExecuteChanged();
			this.PreviousCommand.RaiseCanExecuteChanged();

			// CurrentPropertiesItem is only touched for object items; any other item leaves the
			// previous properties target in place.
			ItemObjectBase currentObjectBase = this.CurrentItem as ItemObjectBase;
			if (currentObjectBase != null) {
				if (currentObjectBase.InnerObject == null) {
					this.CurrentPropertiesItem = null;
				}
				else {
					this.CurrentPropertiesItem = currentObjectBase.InnerObject;
				}
			}

			if (currentObjectBase != null) {
				IDescriptableObject dobj = null;
				// For a context the description is taken from its owner; for any other object,
				// from the object itself.
				ObjectContext context = currentObjectBase.InnerObject as ObjectContext;
				if (context != null) {
					dobj = context.Owner as IDescriptableObject;
				}
				else {
					dobj = currentObjectBase.InnerObject as IDescriptableObject;
				}

				if (dobj != null) {
					ItemObjectDescription d = Items.FirstOrDefault(
						delegate(ItemBase item) {
							ItemObjectDescription descriptionItem = item as ItemObjectDescription;
							// IObjectDescription is an interface, so == compares references: only
							// the identical description instance matches.
							if (descriptionItem != null && descriptionItem.Description == dobj.AssociatedDescription)
								return true;

							return false;
						}) as ItemObjectDescription;

					// When no description item matches, the previous CurrentItemObjectDescription
					// stays selected.
					if (d != null)
						this.CurrentItemObjectDescription = d;
				}
			}
		}

		public ItemObjectDescription CurrentItemObjectDescription {
			get { return (ItemObjectDescription)GetValue(CurrentItemObjectDescriptionProperty); }
			set { SetValue(CurrentItemObjectDescriptionProperty, value); }
		}

		public static readonly DependencyProperty CurrentItemObjectDescriptionProperty =
			DependencyProperty.Register("CurrentItemObjectDescription", typeof(ItemObjectDescription), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(null, (sender, e) => ((ObjectProviderVisualizer)sender).OnCurrentItemObjectDescriptionChanged(e)));

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e")]
		private void OnCurrentItemObjectDescriptionChanged(DependencyPropertyChangedEventArgs e) {
			if (CurrentItemObjectDescriptionChanged != null) {
				CurrentItemObjectDescriptionChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler CurrentItemObjectDescriptionChanged;

		public event EventHandler CurrentPropertiesItemChanged;

		public object CurrentPropertiesItem {
			get { return GetValue(CurrentPropertiesItemProperty); }
			set { SetValue(CurrentPropertiesItemProperty, value); }
		}

		public static readonly DependencyProperty CurrentPropertiesItemProperty =
			DependencyProperty.Register("CurrentPropertiesItem", typeof(Object), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(null, (sender, e) => { if (((ObjectProviderVisualizer)sender).CurrentPropertiesItemChanged != null) ((ObjectProviderVisualizer)sender).CurrentPropertiesItemChanged(sender, EventArgs.Empty); }));

		#region History

		/// <summary>
		/// Ordered by last selection for user picks; Next/Previous walk it by index without
		/// reordering.
		/// </summary>
		private ObservableCollection<ItemBase> _history = new ObservableCollection<ItemBase>();
		public ObservableCollection<ItemBase> History {
			get { return this._history; }
		}

		#endregion

		#region Items

		private ObservableCollection<ItemBase> _items = new ObservableCollection<ItemBase>();
		public ObservableCollection<ItemBase> Items {
			get { return this._items; }
		}

		#endregion

		#region DescriptionsForPresentation

		private ObservableCollection<ItemBase> _descriptionsForPresentation = new ObservableCollection<ItemBase>();
		public ObservableCollection<ItemBase> DescriptionsForPresentation {
			get { return this._descriptionsForPresentation; }
		}

		#endregion

		#region ContextsForPresentation

		private ObservableCollection<ItemBase> _contextsForPresentation = new ObservableCollection<ItemBase>();
		public ObservableCollection<ItemBase> ContextsForPresentation {
			get { return this._contextsForPresentation; }
		}

		public ObjectProviderVisualizerContextMode ContextMode {
			get { return (ObjectProviderVisualizerContextMode)GetValue(ContextModeProperty); }
			set { SetValue(ContextModeProperty, value); }
		}

		public static readonly DependencyProperty ContextModeProperty =
			DependencyProperty.Register("ContextMode", typeof(ObjectProviderVisualizerContextMode), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(ObjectProviderVisualizerContextMode.Context, (sender, e) => ((ObjectProviderVisualizer)sender).RefreshContextsPresentation()));

		public ObjectProviderVisualizerDescriptionMode DescriptionMode {
			get { return (ObjectProviderVisualizerDescriptionMode)GetValue(DescriptionModeProperty); }
			set { SetValue(DescriptionModeProperty, value); }
		}

		public static readonly DependencyProperty DescriptionModeProperty =
			DependencyProperty.Register("DescriptionMode", typeof(ObjectProviderVisualizerDescriptionMode), typeof(ObjectProviderVisualizer), new UIPropertyMetadata(ObjectProviderVisualizerDescriptionMode.DescriptedNamespaces, (sender, e) => ((ObjectProviderVisualizer)sender).RefreshDescriptionPresentation()));

		/// <summary>
		/// Clears both the items and the sort descriptions of the default view first, so a sort
		/// from OwnerType mode does not linger after switching back to Context mode.
		/// </summary>
		private void RefreshContextsPresentation() {
			ContextsForPresentation.Clear();
			ICollectionView contextModeCollection = CollectionViewSource.GetDefaultView(ContextsForPresentation);
			contextModeCollection.SortDescriptions.Clear();

			switch (this.ContextMode) {
				case ObjectProviderVisualizerContextMode.Context:
					// Context mode shows a single root item constructed from this visualizer.
					ItemObjectContextRoot root = new ItemObjectContextRoot(this);
					ContextsForPresentation.Add(root);
					break;
				case ObjectProviderVisualizerContextMode.OwnerType:
					foreach (ItemBase item in Items) {
						ItemObjectContext ic = item as ItemObjectContext;
						if (ic != null)
							ContextsForPresentation.Add(ic);
					}

					// OwnerType mode lists every context item flat, sorted in the view by Label
					// without reordering the underlying collection.
					contextModeCollection.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));
					break;
			}

			// Raised after every rebuild, including refreshes and filter changes, not only when
			// ContextMode itself changes.
			if (ContextModeChanged != null)
				ContextModeChanged(this, EventArgs.Empty);
		}

		public event EventHandler DescriptionModeChanged;
		public event EventHandler ContextModeChanged;

		/// <summary>
		/// Same clear-then-fill pattern as RefreshContextsPresentation. The two namespace modes add
		/// one tree root; both type modes list every description item flat, sorted by Label.
		/// </summary>
		private void RefreshDescriptionPresentation() {
			this.DescriptionsForPresentation.Clear();
			ICollectionView descriptModeCollection = CollectionViewSource.GetDefaultView(this.DescriptionsForPresentation);
			descriptModeCollection.SortDescriptions.Clear();
			switch (DescriptionMode) {
				case ObjectProviderVisualizerDescriptionMode.OwnerNamespaces:
					this.DescriptionsForPresentation.Add(new ItemObjectDescriptionNameSpacesByOwnerType(this));
					break;
				case ObjectProviderVisualizerDescriptionMode.DescriptedNamespaces:
					this.DescriptionsForPresentation.Add(new ItemObjectDescriptionNameSpacesByDescryptedType(this));
					break;
				case ObjectProviderVisualizerDescriptionMode.OwnerType:
				// OwnerType and DescriptedType share one branch and produce the same flat list
				// here.
				case ObjectProviderVisualizerDescriptionMode.DescriptedType:
					foreach (ItemBase item in Items) {
						ItemObjectDescription description = item as ItemObjectDescription;
						if (description != null)
							this.DescriptionsForPresentation.Add(description);
					}
					descriptModeCollection.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));
					break;
			}

			if (DescriptionModeChanged != null)
				DescriptionModeChanged(this, EventArgs.Empty);
		}

		#endregion

		public bool BottomIsExpanded {
			get { return (bool)GetValue(BottomIsExpandedProperty); }
			set { SetValue(BottomIsExpandedProperty, value); }
		}

		/// <summary>
		/// Toggling the flag re-runs BottomHeight's coercion so the effective height follows the
		/// new state immediately.
		/// </summary>
		public static readonly DependencyProperty BottomIsExpandedProperty =
			DependencyProperty.Register("BottomIsExpanded", typeof(bool), typeof(ObjectProviderVisualizer),
				new UIPropertyMetadata(false, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e) { sender.CoerceValue(ObjectProviderVisualizer.BottomHeightProperty); }));

		public GridLength BottomHeight {
			get { return (GridLength)GetValue(BottomHeightProperty); }
			set { SetValue(BottomHeightProperty, value); }
		}

		public static readonly DependencyProperty BottomHeightProperty =
			DependencyProperty.Register("BottomHeight", typeof(GridLength), typeof(ObjectProviderVisualizer),
				new UIPropertyMetadata(GridLength.Auto, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e){},
					delegate(DependencyObject sender, Object value) { return (bool)sender.GetValue(ObjectProviderVisualizer.BottomIsExpandedProperty) == false ? GridLength.Auto : value; }));

		public bool RightIsExpanded {
			get { return (bool)GetValue(RightIsExpandedProperty); }
			set { SetValue(RightIsExpandedProperty, value); }
		}

		/// <summary>
		/// Same pattern as BottomIsExpanded, applied to RightWidth.
		/// </summary>
		public static readonly DependencyProperty RightIsExpandedProperty =
			DependencyProperty.Register("RightIsExpanded", typeof(bool), typeof(ObjectProviderVisualizer),
				new UIPropertyMetadata(false, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e) { sender.CoerceValue(ObjectProviderVisualizer.RightWidthProperty); }));

		public GridLength RightWidth {
			get { return (GridLength)GetValue(RightWidthProperty); }
			set { SetValue(RightWidthProperty, value); }
		}

		public static readonly DependencyProperty RightWidthProperty =
			DependencyProperty.Register("RightWidth", typeof(GridLength), typeof(ObjectProviderVisualizer),
				new UIPropertyMetadata(GridLength.Auto, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e){},
					delegate(DependencyObject sender, Object value) { return (bool)sender.GetValue(ObjectProviderVisualizer.RightIsExpandedProperty) == false ? GridLength.Auto : value; }));

		/// <summary>
		/// CurrentItem is reset after the collections, and CurrentPropertiesItem is set explicitly
		/// because a null CurrentItem is not an object item and the change handler leaves the
		/// properties target untouched.
		/// </summary>
		internal void Clear() {
			this.DescriptionsForPresentation.Clear();
			this.ContextsForPresentation.Clear();
			this.Items.Clear();
			this.History.Clear();
			this.CurrentItem = null;
			this.CurrentPropertiesItem = null;
		}
	}
}
