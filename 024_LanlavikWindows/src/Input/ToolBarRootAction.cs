/*
 * Builds a ribbon from a tree of toolbar actions and keeps the two in step.
 * InitializeToolBarAction creates the ExtendedRibbon, its hidden application menu, the contextual
 * quick-access toolbar and a minimized toolbar, then binds ribbon properties to this action. The
 * Tabs and ContextAction collections are observed: added actions get this root as Parent and
 * produce ribbon elements, and removed ones have their visuals taken out and are finalized.
 * Replacing ContextualTabGroupAction swaps the ribbon's contextual group and restores the
 * previously selected ordinary tab. Mode changes, resource-context changes and finalization are
 * passed down to tabs and contextual actions.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Lanlavik.Windows.Input
{
	/// <summary>
	/// Classe décrivant la racine d'une barre d'outils.
	/// </summary>
	[DefaultProperty(nameof(Tabs))]
	[ContentProperty(nameof(Tabs))]
	public partial class ToolBarRootAction : ToolBarActionBase
	{
		/// <summary>
		/// These three internal properties start null and are filled by InitializeToolBarAction;
		/// most other members dereference Ribbon or ContextualAccessToolBar, so that call must come
		/// before tabs or contextual actions are added.
		/// </summary>
		internal static readonly DependencyProperty RibbonProperty = DependencyProperty.Register(nameof(Ribbon), typeof(ExtendedRibbon), typeof(ToolBarRootAction), new UIPropertyMetadata(null));
		internal static readonly DependencyProperty MinimizedRibbonProperty = DependencyProperty.Register(nameof(MinimizedRibbon), typeof(RibbonQuickAccessToolBar), typeof(ToolBarRootAction), new UIPropertyMetadata(null));
		internal static readonly DependencyProperty ContextualAccessToolBarProperty = DependencyProperty.Register(nameof(ContextualAccessToolBar), typeof(RibbonQuickAccessToolBar), typeof(ToolBarRootAction), new UIPropertyMetadata(null));
		/// <summary>
		/// Read-only key: only this class can set HasTabs, which happens in OnTabCollectionChanged
		/// after every change to the tab collection.
		/// </summary>
		private static readonly DependencyPropertyKey HasTabsPropertyKey = DependencyProperty.RegisterReadOnly(nameof(HasTabs), typeof(bool), typeof(ToolBarRootAction), new PropertyMetadata(false));
		/// <summary>Propriété indiquant si la barre d'outils contient des onglets.</summary>
		public static readonly DependencyProperty HasTabsProperty = HasTabsPropertyKey.DependencyProperty;
		/// <summary>Propriété du titre.</summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(ToolBarRootAction), new UIPropertyMetadata(string.Empty));
		/// <summary>Propriété indiquant si la barre d'accès rapide est affichée en haut.</summary>
		public static readonly DependencyProperty ShowQuickAccessToolbarOnTopProperty = DependencyProperty.Register(nameof(ShowQuickAccessToolbarOnTop), typeof(bool), typeof(ToolBarRootAction), new UIPropertyMetadata(false));
		/// <summary>Propriété des actions contextuelles.</summary>
		public static readonly DependencyProperty ContextActionProperty = DependencyProperty.Register(nameof(ContextAction), typeof(ObservableCollection<ToolBarControlActionBase>), typeof(ToolBarRootAction), new UIPropertyMetadata(null, new PropertyChangedCallback(ContextActionPropertyChanged)));
		/// <summary>Propriété du groupe d'onglets contextuels.</summary>
		public static readonly DependencyProperty ContextualTabGroupActionProperty = DependencyProperty.Register(nameof(ContextualTabGroupAction), typeof(ToolBarContextualTabGroupAction), typeof(ToolBarRootAction), new UIPropertyMetadata(null, new PropertyChangedCallback(ContextualTabGroupActionPropertyChanged)));
		/// <summary>Propriété attachée indiquant la visibilité en mode réduit.</summary>
		public static readonly DependencyProperty IsVisibleInMinimizedModeProperty = DependencyProperty.RegisterAttached("IsVisibleInMinimizedMode", typeof(bool), typeof(ToolBarRootAction), new UIPropertyMetadata(false, new PropertyChangedCallback(IsVisibleInMinimizedModePropertyChanged)));

		/// <summary>
		/// Remembers the ordinary tab that was selected before a contextual group took over, so it
		/// can be selected again when the group is removed.
		/// </summary>
		private RibbonTab _lastActiveNonContextualTab = null;
		/// <summary>
		/// Created once in the constructor; Tabs has no setter, so the collection instance and its
		/// handler stay the same for the object's lifetime.
		/// </summary>
		private ObservableCollection<ToolBarTabAction> _tabs;
		/// <summary>
		/// Cached once so the same delegate instance subscribed to the new ContextAction collection
		/// can later be unsubscribed from it when it becomes the old one.
		/// </summary>
		private NotifyCollectionChangedEventHandler _contextActionCollectionChanged;

		/// <summary>Constructeur.</summary>
		public ToolBarRootAction()
		{
			_tabs = new ObservableCollection<ToolBarTabAction>();
			// Subscribed before any tab can be added, so every added tab gets its Parent set and
			// HasTabs recomputed.
			_tabs.CollectionChanged += new NotifyCollectionChangedEventHandler(OnTabCollectionChanged);
			// Assigning through the dependency property runs ContextActionPropertyChanged, which
			// attaches the collection handler to the new collection.
			if (ContextAction == null)
				ContextAction = new ObservableCollection<ToolBarControlActionBase>();
		}

		/// <summary>Permet d'initialiser l'action.</summary>
		protected override void InitializeToolBarAction()
		{
			// The base initialization runs first; everything below builds on a new ribbon each
			// time this is called.
			base.InitializeToolBarAction();

			Ribbon = new ExtendedRibbon();
			// The ribbon always gets an application menu, but it is kept hidden.
			if (Ribbon.ApplicationMenu == null)
				Ribbon.ApplicationMenu = new RibbonApplicationMenu();
			Ribbon.ApplicationMenu.Visibility = Visibility.Hidden;

			// An existing contextual toolbar is reused; only a missing one is created.
			if (ContextualAccessToolBar == null)
				ContextualAccessToolBar = new RibbonQuickAccessToolBar();

			// The contextual toolbar serves as the ribbon's quick-access toolbar; PartialSetMode
			// detaches it in any mode other than Normal and puts it back in Normal.
			Ribbon.QuickAccessToolBar = ContextualAccessToolBar;

			((INotifyCollectionChanged)ContextualAccessToolBar.Items).CollectionChanged += new NotifyCollectionChangedEventHandler(ToolBarRootAction_CollectionChanged);

			// The Unloaded handler removes both this subscription and the items subscription
			// above, so item changes stop refreshing toolbar visibility after unload.
			ContextualAccessToolBar.Unloaded += new RoutedEventHandler(ContextualAccessToolBar_Unloaded);

			// The minimized toolbar is created with user customization turned off.
			MinimizedRibbon = new RibbonQuickAccessToolBar();
			MinimizedRibbon.CanUserCustomize = false;

			// The ribbon tooltip is bound two-way to HelpHeader.
			Binding binding = new Binding(nameof(HelpHeader)) { Source = this, Mode = BindingMode.TwoWay };
			Ribbon.SetBinding(FrameworkElement.ToolTipProperty, binding);

			// Tooltip visibility follows HelpHeader through the converter, but only when the
			// ribbon's tooltip is a RibbonToolTip.
			binding = new Binding(nameof(HelpHeader)) { Source = this, Converter = new RibbonToolTipTitleToVisibilityConverter() };
			if (Ribbon.ToolTip is RibbonToolTip rtt)
				rtt.SetBinding(FrameworkElement.VisibilityProperty, binding);

			// Enabled state, visibility, quick-access position and Name are bound two-way; Title
			// below is bound one-way from this action.
			binding = new Binding(nameof(IsEnabled)) { Source = this, Mode = BindingMode.TwoWay };
			Ribbon.SetBinding(UIElement.IsEnabledProperty, binding);

			binding = new Binding(nameof(Visibility)) { Source = this, Mode = BindingMode.TwoWay };
			Ribbon.SetBinding(UIElement.VisibilityProperty, binding);

			binding = new Binding(nameof(ShowQuickAccessToolbarOnTop)) { Source = this, Mode = BindingMode.TwoWay };
			Ribbon.SetBinding(Microsoft.Windows.Controls.Ribbon.Ribbon.ShowQuickAccessToolbarOnTopProperty, binding);

			binding = new Binding(nameof(Title)) { Source = this };
			Ribbon.SetBinding(Microsoft.Windows.Controls.Ribbon.Ribbon.TitleProperty, binding);

			binding = new Binding(nameof(Name)) { Source = this, Mode = BindingMode.TwoWay };
			Ribbon.SetBinding(FrameworkElement.NameProperty, binding);

			// The path comes from nameof, so it is the bare property name IsQATEnabled resolved
			// against UIManager.Instance as source.
			binding = new Binding(nameof(UIManager.Instance.IsQATEnabled)) { Source = UIManager.Instance };
			Ribbon.SetBinding(ExtendedRibbon.IsQATVisibleProperty, binding);
		}

		/// <summary>Notifie lors du changement du DataContext.</summary>
		protected override void OnNewDataContext(object datacontext)
		{
			// The new data context is pushed to each tab action, not to the ribbon itself.
			foreach (ToolBarTabAction tbta in Tabs)
				tbta.SetValue(FrameworkElement.DataContextProperty, datacontext);
		}

		/// <summary>
		/// Detaching with new delegate instances works because delegates compare equal when their
		/// target and method match.
		/// </summary>
		private void ContextualAccessToolBar_Unloaded(object sender, RoutedEventArgs e)
		{
			((INotifyCollectionChanged)ContextualAccessToolBar.Items).CollectionChanged -= new NotifyCollectionChangedEventHandler(ToolBarRootAction_CollectionChanged);
			ContextualAccessToolBar.Unloaded -= new RoutedEventHandler(ContextualAccessToolBar_Unloaded);
		}

		/// <summary>
		/// Only invalidates the ribbon's rendering; RefreshToolBar refreshes the tabs separately.
		/// </summary>
		private void PartialRefreshToolBar()
		{
			Ribbon.InvalidateVisual();
		}

		#region Propriétés

		internal ExtendedRibbon Ribbon
		{
			get => (ExtendedRibbon)GetValue(RibbonProperty);
			set => SetValue(RibbonProperty, value);
		}

		internal RibbonQuickAccessToolBar MinimizedRibbon
		{
			get => (RibbonQuickAccessToolBar)GetValue(MinimizedRibbonProperty);
			set => SetValue(MinimizedRibbonProperty, value);
		}

		internal RibbonQuickAccessToolBar ContextualAccessToolBar
		{
			get => (RibbonQuickAccessToolBar)GetValue(ContextualAccessToolBarProperty);
			set => SetValue(ContextualAccessToolBarProperty, value);
		}

		/// <summary>Onglets de la barre d'outils.</summary>
		public ObservableCollection<ToolBarTabAction> Tabs
		{
			get => _tabs;
		}

		/// <summary>Indique si la barre d'outils contient des onglets.</summary>
		public bool HasTabs
		{
			get => (bool)GetValue(HasTabsProperty);
		}

		/// <summary>Titre de la barre d'outils.</summary>
		public string Title
		{
			get => (string)GetValue(TitleProperty);
			set => SetValue(TitleProperty, value);
		}

		/// <summary>Indique si la barre d'accès rapide est affichée en haut.</summary>
		public bool ShowQuickAccessToolbarOnTop
		{
			get => (bool)GetValue(ShowQuickAccessToolbarOnTopProperty);
			set => SetValue(ShowQuickAccessToolbarOnTopProperty, value);
		}

		/// <summary>Actions contextuelles de la barre d'accès rapide.</summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public ObservableCollection<ToolBarControlActionBase> ContextAction
		{
			get => (ObservableCollection<ToolBarControlActionBase>)GetValue(ContextActionProperty);
			set => SetValue(ContextActionProperty, value);
		}

		/// <summary>Groupe d'onglets contextuels.</summary>
		public ToolBarContextualTabGroupAction ContextualTabGroupAction
		{
			get => (ToolBarContextualTabGroupAction)GetValue(ContextualTabGroupActionProperty);
			set => SetValue(ContextualTabGroupActionProperty, value);
		}

		/// <summary>Retourne la visibilité en mode réduit.</summary>
		public static bool GetIsVisibleInMinimizedMode(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsVisibleInMinimizedModeProperty);
		}

		/// <summary>Définit la visibilité en mode réduit.</summary>
		public static void SetIsVisibleInMinimizedMode(DependencyObject obj, bool value)
		{
			obj.SetValue(IsVisibleInMinimizedModeProperty, value);
		}

		private static void IsVisibleInMinimizedModePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// Order matters: unhook the old collection, create the cached handler if needed, hook the
		/// new collection, then, if the instance changed, finalize each old action and rebuild the
		/// toolbar items from the new collection. Example: replacing collection A with B
		/// unsubscribes A, subscribes B, calls DoFinalize on each action in A, then fills the
		/// toolbar from B.
		/// </summary>
		private static void ContextActionPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			ObservableCollection<ToolBarControlActionBase> newActions = e.NewValue as ObservableCollection<ToolBarControlActionBase>;
			ObservableCollection<ToolBarControlActionBase> oldActions = e.OldValue as ObservableCollection<ToolBarControlActionBase>;
			if (o is ToolBarRootAction root)
			{
				if (oldActions != null && root._contextActionCollectionChanged != null)
					oldActions.CollectionChanged -= root._contextActionCollectionChanged;
				if (root._contextActionCollectionChanged == null)
					root._contextActionCollectionChanged = new NotifyCollectionChangedEventHandler(root.ContextAction_CollectionChanged);
				if (newActions != null)
					newActions.CollectionChanged += root._contextActionCollectionChanged;
				if (newActions != oldActions)
				{
					if (oldActions != null)
						foreach (ToolBarActionBase action in oldActions)
							action.DoFinalize();
					root.PartialContextActionChanged();
				}
			}
		}

		/// <summary>
		/// Reacts only when the group reference changes and tells the worker whether a group is now
		/// present.
		/// </summary>
		private static void ContextualTabGroupActionPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			ToolBarContextualTabGroupAction newGroup = e.NewValue as ToolBarContextualTabGroupAction;
			ToolBarContextualTabGroupAction oldGroup = e.OldValue as ToolBarContextualTabGroupAction;
			if (o is ToolBarRootAction root && newGroup != oldGroup)
				root.PartialContextualTabGroupsActionChanged(newGroup != null);
		}

		/// <summary>
		/// Add sets each new tab's Parent to this root and Remove clears it; other actions leave
		/// Parent untouched. HasTabs is recomputed after every change before the ribbon is updated.
		/// </summary>
		private void OnTabCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (ToolBarTabAction tbta in e.NewItems)
						tbta.Parent = this;
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (ToolBarTabAction tbta in e.OldItems)
						tbta.Parent = null;
					break;
			}
			SetValue(HasTabsPropertyKey, _tabs != null && _tabs.Count > 0);
			PartialTabCollectionChanged(sender, e);
		}

		private void ContextAction_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			PartialContextActionCollectionChanged(sender, e);
		}

		/// <summary>
		/// Add appends each generated RibbonTab to the end of Ribbon.Tabs, without using the
		/// starting index; Remove takes out every visual the tab generated and then finalizes the
		/// tab; Reset clears all ribbon tabs. Replace and Move make no ribbon change here.
		/// </summary>
		private void PartialTabCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					if (e.NewItems != null)
						foreach (ToolBarTabAction tbta in e.NewItems)
							if (tbta != null)
								Ribbon.Tabs.Add(tbta.GenerateRibbonElement() as RibbonTab);
					break;
				case NotifyCollectionChangedAction.Remove:
					if (e.OldItems != null)
						foreach (ToolBarTabAction tbta in e.OldItems)
							if (tbta != null)
							{
								for (int i = tbta.VisualList.Count - 1; i >= 0; i--)
									Ribbon.Tabs.Remove(tbta.VisualList[i] as RibbonTab);
								tbta.DoFinalize();
							}
					break;
				case NotifyCollectionChangedAction.Reset:
					Ribbon.Tabs.Clear();
					break;
			}
		}

		/// <summary>
		/// Add sets Parent, listens to the action's visibility and inserts its generated element at
		/// NewStartingIndex, so toolbar positions follow collection positions. Remove stops
		/// listening, removes each generated visual and finalizes the action even when the toolbar
		/// is missing. Reset empties the toolbar. Toolbar visibility is recomputed afterwards in
		/// every case.
		/// </summary>
		private void PartialContextActionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					if (e.NewItems != null)
						foreach (ToolBarControlActionBase tbcab in e.NewItems)
						{
							tbcab.Parent = this;
							if (ContextualAccessToolBar != null && ContextualAccessToolBar.Items != null)
							{
								tbcab.VisibilityChanged += new EventHandler(control_VisibilityChanged);
								ContextualAccessToolBar.Items.Insert(e.NewStartingIndex, tbcab.GenerateRibbonElement());
							}
						}
					break;
				case NotifyCollectionChangedAction.Remove:
					if (e.OldItems != null)
						foreach (ToolBarControlActionBase tbcab in e.OldItems)
						{
							if (tbcab != null && ContextualAccessToolBar != null && ContextualAccessToolBar.Items != null)
							{
								tbcab.VisibilityChanged -= new EventHandler(control_VisibilityChanged);
								for (int i = tbcab.VisualList.Count - 1; i >= 0; i--)
									ContextualAccessToolBar.Items.Remove(tbcab.VisualList[i]);
							}
							tbcab.DoFinalize();
						}
					break;
				case NotifyCollectionChangedAction.Reset:
					if (ContextualAccessToolBar != null && ContextualAccessToolBar.Items != null)
						ContextualAccessToolBar.Items.Clear();
					break;
			}
			RefreshContextualAccessToolBarButtonsVisibility();
		}

		/// <summary>
		/// Rebuilds the toolbar from scratch: empties it from the end, then adds each action's
		/// first visual, so every action must already have generated at least one visual or First
		/// throws.
		/// </summary>
		private void PartialContextActionChanged()
		{
			if (ContextualAccessToolBar != null && ContextualAccessToolBar.Items != null)
			{
				while (ContextualAccessToolBar.Items.Count != 0)
					ContextualAccessToolBar.Items.RemoveAt(ContextualAccessToolBar.Items.Count - 1);
				if (ContextAction != null)
					foreach (ToolBarControlActionBase tbcab in ContextAction)
					{
						// A WPF element can have only one logical parent, so the visual is removed
						// from any other quick-access toolbar before it is added here.
						if (tbcab.VisualList.First().Parent is RibbonQuickAccessToolBar rqatb)
							rqatb.Items.Remove(tbcab.VisualList.First());
						tbcab.Parent = this;
						ContextualAccessToolBar.Items.Add(tbcab.VisualList.First());
					}
			}
			RefreshContextualAccessToolBarButtonsVisibility();
		}

		/// <summary>
		/// Any change to the toolbar's items, whatever its source, re-evaluates whether the toolbar
		/// should show.
		/// </summary>
		private void ToolBarRootAction_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RefreshContextualAccessToolBarButtonsVisibility();
		}

		/// <summary>
		/// Raised by a contextual action whose visibility changed; subscribed in
		/// PartialContextActionCollectionChanged.
		/// </summary>
		private void control_VisibilityChanged(object sender, EventArgs e)
		{
			RefreshContextualAccessToolBarButtonsVisibility();
		}

		/// <summary>
		/// The toolbar is Visible as soon as one item is Visible and Hidden otherwise, including
		/// when it has no items. Example: items Collapsed and Visible give Visible; items Collapsed
		/// and Hidden give Hidden. Every item must be a FrameworkElement, since the loop casts each
		/// one.
		/// </summary>
		internal void RefreshContextualAccessToolBarButtonsVisibility()
		{
			if (ContextualAccessToolBar.Items != null)
				if (ContextualAccessToolBar.Items.Count != 0)
				{
					foreach (FrameworkElement fe in ContextualAccessToolBar.Items)
						if (fe.Visibility == Visibility.Visible)
						{
							ContextualAccessToolBar.Visibility = Visibility.Visible;
							return;
						}
					ContextualAccessToolBar.Visibility = Visibility.Hidden;
				}
				else
					ContextualAccessToolBar.Visibility = Visibility.Hidden;
			else
				ContextualAccessToolBar.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Runs only when the ribbon is valid. The current tab is saved if it is not contextual,
		/// the selection is cleared and all groups deactivated; with no new group, the saved tab,
		/// or the first visible tab if none was saved, is selected. Existing groups are then
		/// cleared and the new group, if any, is added and activated.
		/// </summary>
		private void PartialContextualTabGroupsActionChanged(bool isNewActionContextual)
		{
			if (IsRibbonValid())
			{
				if (!IsSelectedTabContextual())
					_lastActiveNonContextualTab = Ribbon.SelectedTab;

				Ribbon.SelectedTab = null;
				DeActivateAllContextualTabGroups();
				if (!isNewActionContextual)
				{
					if (_lastActiveNonContextualTab != null)
						Ribbon.SelectedTab = _lastActiveNonContextualTab;
					else
						Ribbon.SelectedTab = Ribbon.GetFirstVisibleTab();
				}

				// Cleared even when the new group is null, so removing the group leaves the ribbon
				// with no contextual groups.
				Ribbon.ContextualTabGroups.Clear();
				if (ContextualTabGroupAction != null && ContextualTabGroupAction.RibbonContextualTabGroup != null)
				{
					// The group may still belong to another ribbon, which must be an
					// ExtendedRibbon for the cast, so it is detached there before being added
					// here.
					ClearParentOfContextualTabGroupAction();
					if (!Ribbon.ContextualTabGroups.Contains(ContextualTabGroupAction.RibbonContextualTabGroup))
						Ribbon.ContextualTabGroups.Add(ContextualTabGroupAction.RibbonContextualTabGroup);
					ContextualTabGroupAction.RibbonContextualTabGroup.IsActive = true;
				}
			}
		}

		/// <summary>
		/// Besides null checks, the ribbon counts as valid only when its HasWindow returns true.
		/// </summary>
		private bool IsRibbonValid()
		{
			return Ribbon != null && Ribbon.ContextualTabGroups != null && Ribbon.HasWindow();
		}

		/// <summary>
		/// Scans every tab of every contextual group and reports whether any of them is the
		/// selected tab.
		/// </summary>
		private bool IsSelectedTabContextual()
		{
			bool wasSelectedTabContextual = false;

			for (int i = 0; i < Ribbon.ContextualTabGroups.Count; i++)
			{
				RibbonContextualTabGroup rctg = Ribbon.ContextualTabGroups[i];

				for (int j = 0; j < rctg.Tabs.Count; j++)
					if (rctg.Tabs[j] == Ribbon.SelectedTab)
						wasSelectedTabContextual = true;
			}

			return wasSelectedTabContextual;
		}

		/// <summary>
		/// Null entries in the group collection are skipped.
		/// </summary>
		private void DeActivateAllContextualTabGroups()
		{
			for (int i = 0; i < Ribbon.ContextualTabGroups.Count; i++)
			{
				RibbonContextualTabGroup rctg = Ribbon.ContextualTabGroups[i];
				if (rctg != null)
					rctg.IsActive = false;
			}
		}

		private void ClearParentOfContextualTabGroupAction()
		{
			if (ContextualTabGroupAction.RibbonContextualTabGroup.Parent != null)
			{
				ExtendedRibbon parent = (ExtendedRibbon)ContextualTabGroupAction.RibbonContextualTabGroup.Parent;
				parent.RemoveTab(ContextualTabGroupAction.RibbonContextualTabGroup);
			}
		}

		/// <summary>
		/// Normal mode reinstalls the contextual toolbar as the quick-access toolbar if it is not
		/// already; every other mode removes it. The current resource context is then reapplied
		/// with old and new values equal, so tabs and the contextual group with an empty context
		/// receive it.
		/// </summary>
		private void PartialSetMode(ToolBarMode mode)
		{
			if (Ribbon != null)
			{
				if (mode == ToolBarMode.Normal)
				{
					if (Ribbon.QuickAccessToolBar != ContextualAccessToolBar)
						Ribbon.QuickAccessToolBar = ContextualAccessToolBar;
				}
				else
					Ribbon.QuickAccessToolBar = null;
			}

			string resourseContext = LocalizedResourceManager.GetResourceContext(this);
			OnResourceContextChanged(resourseContext, resourseContext);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Base state is set first, then this root's ribbon, then each tab in order.
		/// </summary>
		internal override void SetMode(ToolBarMode mode)
		{
			base.SetMode(mode);
			PartialSetMode(mode);
			foreach (ToolBarTabAction tbta in Tabs)
				tbta.SetMode(mode);
		}

		/// <summary>
		/// Starts at the action's parent, not the action itself, and returns the nearest
		/// ToolBarRootAction up the Parent chain, or null if there is none.
		/// </summary>
		internal static ToolBarRootAction GetRootOfToolBarActionBase(ToolBarActionBase action)
		{
			ToolBarRootAction root = null;
			for (ToolBarActionBase parent = action.Parent; parent != null && root == null; parent = parent.Parent)
				root = parent as ToolBarRootAction;
			return root;
		}

		/// <summary>Rafraîchit la barre d'outils.</summary>
		public void RefreshToolBar()
		{
			PartialRefreshToolBar();
			foreach (ToolBarTabAction tbta in Tabs)
				tbta.Refresh();
		}

		/// <summary>Detecte lorsque le context de resource est changé</summary>
		/// <param name="oldValue"> ancien context de ressource </param>
		/// <param name="newValue"> nouveau context de ressource </param>
		protected internal override void OnResourceContextChanged(string oldValue, string newValue)
		{
			base.OnResourceContextChanged(oldValue, newValue);

			string tabResource;
			foreach (ToolBarTabAction tbta in Tabs)
			{
				tabResource = LocalizedResourceManager.GetResourceContext(tbta);
				if (string.IsNullOrEmpty(tabResource) || string.Equals(tabResource, oldValue, StringComparison.Ordinal))
					LocalizedResourceManager.SetResourceContext(tbta, newValue);
			}

			string contextResource;
			if (ContextualTabGroupAction != null)
			{
				contextResource = LocalizedResourceManager.GetResourceContext(ContextualTabGroupAction);
				if (string.IsNullOrEmpty(contextResource) || string.Equals(contextResource, oldValue, StringComparison.Ordinal))
					LocalizedResourceManager.SetResourceContext(ContextualTabGroupAction, newValue);
			}
		}

		/// <summary>Finalise l'action et ses actions enfants.</summary>
		protected internal override void DoFinalize()
		{
			foreach (ToolBarTabAction onglet in Tabs)
				onglet.DoFinalize();
			foreach (ToolBarControlActionBase actionControle in ContextAction)
				actionControle.DoFinalize();

			if (ContextualTabGroupAction != null)
				ContextualTabGroupAction.DoFinalize();
			base.DoFinalize();
		}
		#endregion
	}
}
