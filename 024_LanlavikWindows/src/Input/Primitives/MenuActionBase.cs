/*
 * Defines the abstract tree node behind menu and toolbar actions. Each node owns an observable
 * child collection and keeps each child's Parent, Level, IsSelectable and HasItems in step as
 * items are added or removed, and it finalizes children that leave. A static DataContext callback
 * is registered on this type and, outside design mode, on ContextMenu, ActionControl and
 * ExtendedTreeView. It copies a new DataContext down to the child actions, and each child that
 * changes repeats the copy for its own items. Presenter and ParentControl resolve upward through
 * the Parent chain, and the Container, usually a MenuItem, decides whether CanExecute propagates.
 * Selection is reported to the owning ActionControl when IsSelected turns true, when the parent or
 * parent control changes, and after an execution that switches the presenter's current form.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows.Input.Primitives
{
	/// <summary>
	/// Classe de base des actions de type arbre. Implémentée par <see cref="MenuAction"/> et <see cref="ToolBarAction"/>.
	/// </summary>
	[System.ComponentModel.DefaultProperty("Items")]
	[System.Windows.Markup.ContentProperty("Items")]
	public abstract class MenuActionBase : ActionBase, IBindingOnUIModuleProvider, IInputElement
	{
		#region Propriétés de dépendances

		/// <summary>
		/// Identifie la propriété de dépendance Level.
		/// </summary>
		public static readonly DependencyProperty LevelProperty = DependencyProperty.Register("Level", typeof(int), typeof(MenuActionBase), new PropertyMetadata(0));
		/// <summary>
		/// Indique si l'action est cochée (option de menu par exemple).
		/// </summary>
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(MenuActionBase), new UIPropertyMetadata(false));
		/// <summary>
		/// Indique si l'acion est un séparateur (sous menus par exemple).
		/// </summary>
		public static readonly DependencyProperty IsSeparatorProperty = DependencyProperty.Register("IsSeparator", typeof(bool), typeof(MenuActionBase), new UIPropertyMetadata(false));
		/// <summary>
		/// Indique si l'action est est étendu (utilisé par les arbres).
		/// </summary>
		public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(MenuActionBase), new UIPropertyMetadata(false, IsExpandedPropertyChanged));
		/// <summary>
		/// Indique si l'action est séléctionné (affecte styles avec par exemple l'arbre de navigation).
		/// </summary>
		public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(MenuActionBase), new UIPropertyMetadata(false, IsSelectedPropertyChanged));

		/// <summary>
		/// Backing field for Items. It stays null until Items is first read, which creates a
		/// MenuActionCollection and subscribes OnItemCollectionChanged exactly once for the life of
		/// the action.
		/// </summary>
		private ObservableCollection<MenuActionBase> _items;

		/// <summary>
		/// Clear removes the items one by one, so each removed child is reported with its old items.
		/// </summary>
		private sealed class MenuActionCollection : ObservableCollection<MenuActionBase>
		{
			/// <summary>
			/// Removing from the end means no remaining element shifts index between removals.
			/// Example: with three children, RemoveAt runs on index 2, then 1, then 0, giving three
			/// separate Remove notifications, and HasItems turns false only after the last one.
			/// </summary>
			protected override void ClearItems()
			{
				while (Count > 0)
				{
					RemoveAt(Count - 1);
				}
			}
		}

		/// <summary>
		/// The key is private, so only this class can write HasItems. OnItemCollectionChanged sets
		/// it after every collection change, and outside code sees a read-only property through
		/// HasItemsProperty.
		/// </summary>
		private static readonly DependencyPropertyKey HasItemsPropertyKey = DependencyProperty.RegisterReadOnly("HasItems", typeof(bool), typeof(MenuActionBase), new PropertyMetadata(false));
		/// <summary>
		/// Identifie la propriété de dépendance HasItems.
		/// </summary>
		public static readonly DependencyProperty HasItemsProperty = HasItemsPropertyKey.DependencyProperty;

		/// <summary>
		/// Parent action. The parent's OnItemCollectionChanged sets it on Add and clears it on
		/// Remove. Presenter and ParentControl climb through it when this action has no value of
		/// its own.
		/// </summary>
		private MenuActionBase _parent;
		/// <summary>
		/// Control assigned explicitly through ParentControl. When it is null, the getter falls
		/// back to the parent chain and then to the Container.
		/// </summary>
		private Control _parentControl;
		/// <summary>
		/// Follows the parent's value: it is copied to each added child and pushed down the subtree
		/// whenever it changes.
		/// </summary>
		private bool _isSelectable;
		/// <summary>
		/// Snapshot of Presenter.CurrentForm taken in OnBeforeExecute and compared in
		/// OnAfterExecute. It keeps the last snapshot between executions.
		/// </summary>
		private UIFormBase _previousFormInPresenter;
		/// <summary>
		/// Element that displays this action, typically a MenuItem. It gates CanExecute propagation
		/// in AllowCanExecutePropagation and is the last fallback when resolving ParentControl.
		/// </summary>
		private DependencyObject _container;

		/// <summary>
		/// Constructeur statique.
		/// </summary>
		static MenuActionBase()
		{
			// AddOwner makes the framework DataContext property usable on this type. The override
			// then marks it as inheriting and sends every change on a MenuActionBase to
			// OnDataContextChanged, which copies the value to the actions in Items.
			DataContextProperty.AddOwner(typeof(MenuActionBase));
			DataContextProperty.OverrideMetadata(typeof(MenuActionBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnDataContextChanged));
			//Dans le designer on a pas de DataContext pour les objets autre que les UIElement
			//Cela peut donc provoquer des problèmes sur certains controls autre que MenuActionBase on va donc djoindre la DataContext sur les controls qui manipulent les MenuActionBase
			if (!DesignModeHelper.IsInDesignMode)
			{
				// Each override attaches the same callback to a control type that hosts actions,
				// so a DataContext change on a ContextMenu, ActionControl or ExtendedTreeView is
				// pushed to the actions it holds. WPF accepts one metadata override per type, and
				// the static constructor runs once.
				DataContextProperty.OverrideMetadata(typeof(System.Windows.Controls.ContextMenu), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnDataContextChanged));
				DataContextProperty.OverrideMetadata(typeof(ActionControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnDataContextChanged));
				DataContextProperty.OverrideMetadata(typeof(ExtendedTreeView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnDataContextChanged));
			}
		}

		/// <summary>
		/// Permet de surcharger le comportement de propagation de la DataContext de la classe de base FrameworkElement afin de propager aux sous composants.
		/// </summary>
		/// <param name="dependencyObject">Objet de la dépendance de propriété.</param>
		/// <param name="e">Arguments évenements de changement de valeur de la propriété.</param>
		public static void OnDataContextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			// Chooses the source object and its child collection by type, testing ActionControl
			// first, then MenuActionBase, then ContextMenu. Any other object leaves childrens null
			// and goes to the ExtendedTreeView branch below.
			object source = null;
			IEnumerable childrens = null;
			ActionControl actionControl = dependencyObject as ActionControl;
			if (actionControl != null)
			{
				source = actionControl;
				childrens = actionControl.Items;
			}
			else
			{
				MenuActionBase menuActionBase = dependencyObject as MenuActionBase;
				if (menuActionBase != null)
				{
					source = menuActionBase;
					childrens = menuActionBase.Items;
				}
				else
				{
					ContextMenu contextMenu = dependencyObject as ContextMenu;
					if (contextMenu != null)
					{
						source = contextMenu;
						childrens = contextMenu.Items;
					}
				}
			}

			if (childrens != null)
			{
				// Only direct children are set here. Setting a child's DataContext raises this
				// same callback on the child, which then sets its own Items, so the value spreads
				// down the whole action tree one level per call.
				foreach (var children in childrens)
				{
					// Entries that are not MenuActionBase, such as plain controls placed in a
					// ContextMenu, are skipped.
					MenuActionBase menuActionChildren = children as MenuActionBase;
					if (menuActionChildren != null)
					{
						var currentValue = menuActionChildren.GetValue(FrameworkElement.DataContextProperty);
						// This is a reference comparison. A child that already holds the very same
						// object is skipped, so an unchanged value does not trigger another pass
						// down its subtree. An equal but distinct instance is still copied.
						if (currentValue != e.NewValue)
						{
							// A child is updated only when it has no resolvable ParentControl or
							// when that control is the source itself. A child whose ParentControl
							// resolves to some other control keeps its current DataContext.
							if (menuActionChildren.ParentControl == null || menuActionChildren.ParentControl == source)
							{
								menuActionChildren.SetValue(DataContextProperty, e.NewValue);
							}
						}
					}
				}
			}
			else
			{
				//Cas pour les ExtentedTreeView qui affiche des MenuActionBase
				ExtendedTreeView extendedTreeView = dependencyObject as ExtendedTreeView;
				// Reached when the object is none of the three types above. Every MenuActionBase
				// item receives the new value unconditionally, without the ParentControl check
				// used for the other hosts.
				if (extendedTreeView != null)
				{
					for (int cpt = 0; cpt < extendedTreeView.Items.Count; cpt++)
					{
						MenuActionBase menuActionBase = extendedTreeView.Items[cpt] as MenuActionBase;
						if (menuActionBase != null)
						{
							menuActionBase.SetValue(DataContextProperty, e.NewValue);
							// The Contains check adds the item style only once per tree view,
							// because ResourceDictionary.Add throws ArgumentException on an
							// existing key. The style is added only when at least one item is a
							// MenuActionBase, and FindResource throws if the application has no
							// resource with that key.
							if (!extendedTreeView.Resources.Contains(typeof(ExtendedTreeViewItem)))
							{
								extendedTreeView.Resources.Add(typeof(ExtendedTreeViewItem), Application.Current.FindResource("MenuActionBaseExtendedTreeViewItemStyle"));
							}
						}
					}
				}
			}
		}
		#endregion

		#region IBindingMappingProvider Membre

		/// <summary>
		/// Explicit interface entry point. It forwards to the static internal version, which other
		/// code in the assembly can call without an instance.
		/// </summary>
		BindingOnUIModule IBindingOnUIModuleProvider.GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
		{
			return GetBindingOnUIModule(dataLink, parameters);
		}

		internal static BindingOnUIModule GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
		{
			BindingOnUIModule result;
			// For a dependency property target, the path is prefixed with DataContext and resolved
			// against the action itself. Example: a link path of Customer.Name gives
			// DataContext.Customer.Name with a Self relative source. A null or empty link path
			// gives just DataContext, which binds to the whole DataContext object.
			if (parameters.TargetProperty is DependencyProperty)
			{
				//Pour les valeurs de type DependencyProperty, il faut ajouter le path "DataContext" pour se binder sur le DataContext du MenuActionBase
				string pathText = "DataContext";
				if (dataLink.Path != null && !String.IsNullOrEmpty(dataLink.Path.Path))
				{
					pathText += '.' + dataLink.Path.Path;
				}
				result = new BindingOnUIModule(pathText) { RelativeSource = System.Windows.Data.RelativeSource.Self };
			}
			else
			{
				//Pour les autres valeurs, il faut utiliser le path donné tel quel
				result = new BindingOnUIModule() { Path = dataLink.Path };
			}
			return result;
		}
		#endregion

		#region Propriétés publics

		/// <summary>
		/// Accès à la propriété de dépendance Level
		/// </summary>
		public int Level
		{
			// Depth written by the parent's OnItemCollectionChanged and UpdateLevel. It stays at
			// the default 0 for an action that was never added to a parent.
			get { return (int)GetValue(LevelProperty); }
			set { SetValue(LevelProperty, value); }
		}

		/// <summary>
		/// Accès à la propriété de dépendance IsChecked
		/// </summary>
		public bool IsChecked
		{
			get { return (bool)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}

		/// <summary>
		/// Accès à la propriété de dépendance IsSeparator
		/// </summary>
		public bool IsSeparator
		{
			// OnVisibilityChanged skips separator adjustment for actions that are themselves
			// separators.
			get { return (bool)GetValue(IsSeparatorProperty); }
			set { SetValue(IsSeparatorProperty, value); }
		}

		/// <summary>
		/// The right type forced on the action (FunctionManager's OverrideRightType).
		/// </summary>
		internal Lanlavik.Rights.RightType GetOverrideRightType()
		{
			// Delegates entirely to FunctionManager, passing this action as the target.
			return Lanlavik.Windows.Rights.FunctionManager.GetOverrideRightType(this);
		}

		/// <summary>
		/// Forces the right type of the action (FunctionManager's OverrideRightType).
		/// </summary>
		internal void SetOverrideRightType(Lanlavik.Rights.RightType rightType)
		{
			// Delegates entirely to FunctionManager, passing this action and the given right type.
			Lanlavik.Windows.Rights.FunctionManager.SetOverrideRightType(this, rightType);
		}

		/// <summary>
		/// Accès à la propriété de dépendance IsExpanded
		/// </summary>
		public bool IsExpanded
		{
			get { return (bool)GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}

		private static void IsExpandedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// Accès à la propriété de dépendance IsSelected
		/// </summary>
		public bool IsSelected
		{
			// Setting true also notifies the owning ActionControl through
			// IsSelectedPropertyChanged; setting false does not.
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}

		private static void IsSelectedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only a change to true is forwarded, telling the owning ActionControl which action
			// became selected. Clearing IsSelected notifies nobody.
			MenuActionBase menuActionBase = sender as MenuActionBase;
			if (menuActionBase != null && (bool)e.NewValue)
			{
				menuActionBase.SetActionControlIsSelected();
			}
		}

		private void SetActionControlIsSelected()
		{
			// Resolving ParentControl may climb the Parent chain or inspect the Container. Nothing
			// happens unless the result is an ActionControl, for example while the action is still
			// unattached or when it sits in a ContextMenu.
			ActionControl actionControl = ParentControl as ActionControl;
			if (actionControl != null)
			{
				actionControl.UpdateIsSelected(this);
			}
		}

		internal bool GetAtLeastOneChildIsSelected()
		{
			// Depth-first search that includes this action and stops at the first hit. Example: an
			// unselected root whose first child is unselected but has a selected grandchild
			// returns true without visiting the second child. Reading Items on each leaf creates
			// its empty collection.
			if (this.IsSelected)
			{
				return true;
			}
			foreach (MenuActionBase menuActionBase in Items)
			{
				if (menuActionBase.GetAtLeastOneChildIsSelected())
				{
					return true;
				}
			}
			return false;
		}

		internal void UnSelect()
		{
			// Clears the first selected action found on each branch and does not descend below it,
			// while sibling branches are still searched. A selected descendant of a selected
			// action therefore stays selected. Because of the early return, this action's children
			// are left untouched when this action was the selected one.
			if (this.IsSelected)
			{
				this.IsSelected = false;
				return;
			}
			foreach (MenuActionBase menuActionBase in this.Items)
			{
				menuActionBase.UnSelect();
			}
		}
		/// <summary>
		/// Accès à la collection de sous actions groupées par l'action courante.
		/// </summary>
		public ObservableCollection<MenuActionBase> Items
		{
			get
			{
				// Lazy creation: the first read allocates the collection and attaches the change
				// handler, including reads made by traversal methods on leaf actions. Later reads
				// return the same instance, so the getter never returns null.
				if (_items == null)
				{
					_items = new MenuActionCollection();
					_items.CollectionChanged += OnItemCollectionChanged;
				}
				return _items;
			}
		}
		#endregion

		private void OnItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Brings each affected child into step with this action, then recomputes HasItems
			// whatever the notification was. Notifications other than Add, Remove and Reset only
			// refresh HasItems.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (MenuActionBase child in e.NewItems)
					{
						// The added child always gets Level 1, whatever this action's own Level
						// is. UpdateLevel then adds one to every descendant's current Level.
						// Example: adding B, whose child C has Level 1 and grandchild D has Level
						// 2, gives B=1, C=2 and D=3.
						child.Level = 1;
						UpdateLevel(child.Items);
						// Setting Parent runs OnParentChanged. The owning ActionControl can now be
						// resolved through this action and refresh its selection. IsSelectable is
						// then copied, so the new subtree matches this action.
						child.Parent = this;
						child.IsSelectable = IsSelectable;
					}
					break;

				case NotifyCollectionChangedAction.Remove:
					foreach (MenuActionBase executable in e.OldItems)
					{
						// Detaching first cuts the link that Presenter and ParentControl climb.
						// DoFinalize then finalizes the removed child's whole subtree, children
						// before the child itself.
						executable.Parent = null;
						executable.DoFinalize();
					}
					break;

				case NotifyCollectionChangedAction.Reset:
					// Walks the items still in the collection when the notification arrives. Clear
					// on MenuActionCollection raises one Remove per item instead, so cleared
					// children are handled by the Remove branch.
					foreach (MenuActionBase executable in Items)
					{
						executable.Parent = null;
						executable.DoFinalize();
					}
					break;
			}

			// Written through the private key. It is true when the collection exists and holds at
			// least one item. Example: removing the last of two children sets it to false.
			SetValue(HasItemsPropertyKey, (_items != null && _items.Count > 0));
		}

		internal protected override void DoFinalize()
		{
			// Finalizes the subtree bottom-up before the base class finalizes this action. On a
			// leaf, the loop creates and walks an empty Items collection.
			foreach (MenuActionBase item in Items)
			{
				item.DoFinalize();
			}
			base.DoFinalize();
		}


		/// <summary>
		/// Evenement traité pour permettre à la propagation de se faire jusqu'à l'item visuel (MenuItem par exemple) pour réagir
		/// </summary>
		/// <param name="parameter">Paramètre de la commande</param>
		/// <param name="responseIfNotAllow">Réponse dans le cas la commande n'est pas autorisé</param>
		/// <returns>true : la propagation de la commande doit-être autorisée sinon false.</returns>
		protected override bool AllowCanExecutePropagation(object parameter, ref bool responseIfNotAllow)
		{
			// A refusal from the base class is returned unchanged. The container checks below can
			// only turn an allowed propagation into a refusal.
			bool responseTmp = base.AllowCanExecutePropagation(parameter, ref responseIfNotAllow);
			if (responseTmp)
			{
				//Permet d'avoir le contenu du menu enabled si l'action du menu n'est pas enabled
				//par contre si utilisation du shortcut pour lancer la commande, cela n'a pas d'impcat (comme pour le contenu qui est disabled pour les controls)
				if (Container == null)
				{
					//Ne traite pas les MenuActionBase DependencyObject qui ne sont pas inséré dans une autre composant
					responseTmp = false;
					// Both the propagation result and the fallback response become false for an
					// action that has no container.
					responseIfNotAllow = false;
				}
				else
				{
					// Only a FrameworkElement container is checked for visibility. A container of
					// any other DependencyObject type keeps propagation allowed.
					FrameworkElement uiElement = Container as FrameworkElement;
					if (uiElement != null && !uiElement.IsVisible)
					{
						// A hidden container blocks propagation unless it is a MenuItem whose
						// command CommandSourceHelper reports as static. The cast requires
						// MenuItem.Command to be an ActionBase: another command type throws
						// InvalidCastException, and a null command throws NullReferenceException.
						bool isStatic = false;
						MenuItem menuItem = Container as MenuItem;
						if (menuItem != null)
						{
							//Dans le cas présent on ne traite que des commandes de type ExtendedCommmand.
							isStatic = CommandSourceHelper.IsStatic(((ActionBase)menuItem.Command).Command);
						}
						if (!isStatic)
						{
							responseTmp = false;
							responseIfNotAllow = false;
						}
					}
				}
			}
			return responseTmp;
		}

		/// <summary>
		/// Adds one to each descendant's existing Level instead of recomputing it from the new
		/// parent, and recurses through every level. A null collection is ignored, although Items
		/// never returns one.
		/// </summary>
		private void UpdateLevel(ObservableCollection<MenuActionBase> items)
		{
			if (items != null)
			{
				foreach (MenuActionBase child in items)
				{
					child.Level = child.Level + 1;
					UpdateLevel(child.Items);
				}
			}
		}

		/// <summary>
		/// Accès à la propriété de dépendance HasItems
		/// </summary>
		public bool HasItems
		{
			// Reflects the value OnItemCollectionChanged last wrote. It stays false until the
			// first collection change.
			get { return (bool)GetValue(HasItemsProperty); }
		}

		/// <summary>
		/// Mode delegate authorisé pour l'action des noeuds. Voir implémentation de <see cref="ToolBarAction"/> pour un exemple.
		/// </summary>
		/// <typeparam name="TKey">Param type délégate</typeparam>
		/// <param name="key">Param</param>
		/// <param name="predicate">délégate</param>
		/// <returns>Action correspondant au travail du délégué.</returns>
		public MenuActionBase Find<TKey>(TKey key, Func<TKey, MenuActionBase, bool> predicate)
		{
			// Pre-order depth-first search: the predicate sees this action first, then each child
			// subtree in collection order, and the first match wins. Example: with the predicate
			// (key, a) => Equals(a.Header, key) and the key "Save", the first action whose Header
			// equals "Save" is returned, or null when nothing in the subtree matches.
			if (predicate(key, this))
			{
				return this;
			}
			MenuActionBase executable = null;
			foreach (MenuActionBase item in Items)
			{
				executable = item.Find<TKey>(key, predicate);
				if (executable != null)
				{
					break;
				}
			}
			return executable;
		}

		private string ToStringHelper(object obj)
		{
			// Formats null as "(null)", so ToString never fails on an unset part.
			return obj != null ? obj.ToString() : "(null)";
		}

		/// <summary>
		/// Surcharge de la méthode ToString
		/// </summary>
		/// <returns>texte à afficher pour cet objet</returns>
		public override string ToString()
		{
			// Example: an action with Header "Open" and no Icon gives "Open : (null)".
			return ToStringHelper(this.Header) + " : " + ToStringHelper(this.Icon);
		}

		/// <summary>
		/// Accès à la propriété parent
		/// </summary>
		public MenuActionBase Parent
		{
			get { return _parent; }
			set
			{
				// The equality guard makes OnParentChanged run only on a real change. Assigning
				// the same parent twice does nothing.
				if (_parent != value)
				{
					_parent = value;
					OnParentChanged();
				}
			}
		}

		/// <summary>
		/// Surchageable dans les classes enfants. En standard on selectionne l'action.
		/// </summary>
		protected virtual void OnParentChanged()
		{
			// Default reaction to a parent change: the resolved ActionControl, if any, refreshes
			// its selection state. An override that skips the base call loses that refresh.
			SetActionControlIsSelected();
		}

		/// <summary>
		/// Accès à la propriété Presenter
		/// </summary>
		public override UIPresenterBase Presenter
		{
			get
			{
				// Uses this action's own presenter first, then the nearest ancestor's, found by
				// recursing up the Parent chain. A root without its own presenter returns null.
				if (_presenter != null)
				{
					return _presenter;
				}
				if (Parent != null && Parent.Presenter != null)
				{
					return Parent.Presenter;
				}
				return null;
			}
		}

		/// <summary>
		/// Accès à la propriété ParentControl
		/// </summary>
		internal Control ParentControl
		{
			get
			{
				// Resolution order: the explicit control, then the control resolved through the
				// parent chain, then one derived from a MenuItem container. If that MenuItem has a
				// logical Parent, it is returned only when it is a Control, and null otherwise,
				// with no further fallback. Without a logical parent, the ItemsControl that
				// generated the container is looked up.
				if (_parentControl != null)
				{
					return _parentControl;
				}
				if (Parent != null && Parent.ParentControl != null)
				{
					return Parent.ParentControl;
				}
				if (Container != null)
				{
					MenuItem menuItem = Container as MenuItem;
					if (menuItem != null)
					{
						if (menuItem.Parent != null)
						{
							return menuItem.Parent as Control;
						}
						else
						{
							return ItemsControl.ItemsControlFromItemContainer(menuItem);
						}
					}
				}
				return null;
			}
			set
			{
				// On a real change, the owning ActionControl refreshes its selection and then
				// SetCommandTarget is called with the new value in place.
				if (_parentControl != value)
				{
					_parentControl = value;
					SetActionControlIsSelected();
					SetCommandTarget();
				}
			}
		}

		/// <summary>
		/// Accès à la propriété IsSelectable
		/// </summary>
		public bool IsSelectable
		{
			get { return _isSelectable; }
			set
			{
				// Propagation runs only on a real change, so assigning the current value does not
				// walk the subtree.
				if (_isSelectable != value)
				{
					_isSelectable = value;
					OnIsSelectableChanged();
				}
			}
		}

		/// <summary>
		/// Permet de propager l'état sélectionnable à toutes les sous actions.
		/// </summary>
		protected virtual void OnIsSelectableChanged()
		{
			// Pushes the value to each child, and each child's setter repeats this for its own
			// children. A child that already had the value stops the walk, and its descendants are
			// left as they are.
			foreach (MenuActionBase menuActionBase in Items)
			{
				menuActionBase.IsSelectable = _isSelectable;
			}
		}

		/// <summary>
		/// On sélectionne notre action, si action sélectionnable et que le changement de vue est effectif.
		/// </summary>
		protected override void OnAfterExecute()
		{
			// With a presenter and a snapshot, the action is selected only if the current form
			// changed. Example: CurrentForm A before and B after selects it, while A before and A
			// after does not. Without a presenter or a snapshot, it is selected after every
			// execution. Non-selectable actions are never selected here, and the base hook runs
			// after selection.
			if (IsSelectable)
			{
				if ((Presenter != null) && (_previousFormInPresenter != null))
				{
					//On sélectionne que si changement de vue 
					if (Presenter.CurrentForm != _previousFormInPresenter)
					{
						IsSelected = true;
					}
				}
				else
				{
					IsSelected = true;
				}
			}
			base.OnAfterExecute();
		}

		/// <summary>
		/// Récuperation de la vue courante.
		/// </summary>
		protected override void OnBeforeExecute()
		{
			// The base hook runs first, then the snapshot is taken. Without a presenter, the
			// earlier snapshot stays in place.
			base.OnBeforeExecute();
			if (Presenter != null)
			{
				_previousFormInPresenter = Presenter.CurrentForm;
			}
		}

		internal DependencyObject Container
		{
			get { return _container; }
			set
			{
				// A new container can change the control ParentControl resolves to, so
				// SetCommandTarget is called on each real change, as the ParentControl setter
				// does.
				if (_container != value)
				{
					_container = value;
					SetCommandTarget();
				}
			}
		}

		/// <summary>
		/// Ajuste la visibilité des séparateurs lorsque la visibilité de l'action change.
		/// </summary>
		protected override void OnVisibilityChanged()
		{
			// Base handling runs first. Then, for non-separator actions attached to a control,
			// MenuHelper re-evaluates separator visibility around this action, passing false.
			base.OnVisibilityChanged();
			if (!IsSeparator && ParentControl != null)
			{
				MenuHelper.AdjustSeparatorVisibility(this, false);
			}
		}

		#region IInputElement Membre

		/// <summary>
		/// Every IInputElement member in this region throws NotImplementedException. The action can
		/// be passed wherever an IInputElement is expected, but no property, method or event
		/// accessor of that interface may be invoked on it.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsMouseOver
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Mouse state is not tracked. Reading this property throws instead of returning false.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsMouseDirectlyOver
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Mouse capture state is not tracked either, and the getter throws.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsMouseCaptured
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// The stylus state getters, through IsStylusCaptured, follow the same rule and throw on
		/// read.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsStylusOver
		{
			get { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsStylusDirectlyOver
		{
			get { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsStylusCaptured
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Keyboard focus state is not kept. Both focus getters throw, so the action cannot be
		/// queried as a focus target.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsKeyboardFocusWithin
		{
			get { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.IsKeyboardFocused
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Both accessors throw, so even assigning Focusable through the interface fails.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.Focusable
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Raising a routed event through this object throws, so it cannot act as the source of a
		/// routed event.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		void IInputElement.RaiseEvent(RoutedEventArgs e)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Handler registration throws, so no routed event can be subscribed on the action through
		/// IInputElement.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		void IInputElement.AddHandler(RoutedEvent routedEvent, Delegate handler)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Removal throws as well, matching AddHandler.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		void IInputElement.RemoveHandler(RoutedEvent routedEvent, Delegate handler)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Capture requests throw instead of returning false, so a caller cannot use the return
		/// value to detect a refusal.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.CaptureMouse()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Throws, like the capture call it pairs with.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		void IInputElement.ReleaseMouseCapture()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Stylus capture behaves like mouse capture and throws.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.CaptureStylus()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Releasing stylus capture throws as well.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		void IInputElement.ReleaseStylusCapture()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Throws rather than returning false when focus cannot move to the action.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		bool IInputElement.Focus()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// For this event and every one after it in the region, both add and remove throw, so
		/// subscribing with += or unsubscribing with -= fails at once.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.PreviewMouseLeftButtonDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.MouseLeftButtonDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.PreviewMouseLeftButtonUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.MouseLeftButtonUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Right-button events behave like the left-button ones above.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.PreviewMouseRightButtonDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.MouseRightButtonDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.PreviewMouseRightButtonUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseButtonEventHandler IInputElement.MouseRightButtonUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Mouse move notifications throw on subscription as well.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseEventHandler IInputElement.PreviewMouseMove
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseEventHandler IInputElement.MouseMove
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Wheel events keep the same throwing accessors.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseWheelEventHandler IInputElement.PreviewMouseWheel
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseWheelEventHandler IInputElement.MouseWheel
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Mouse enter and leave cannot be observed on the action.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseEventHandler IInputElement.MouseEnter
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseEventHandler IInputElement.MouseLeave
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Mouse capture change events throw like the capture methods.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseEventHandler IInputElement.GotMouseCapture
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.MouseEventHandler IInputElement.LostMouseCapture
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Stylus events, through LostStylusCapture, keep the same throwing accessors.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusDownEventHandler IInputElement.PreviewStylusDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusDownEventHandler IInputElement.StylusDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.PreviewStylusUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.StylusUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.PreviewStylusMove
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.StylusMove
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.PreviewStylusInAirMove
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.StylusInAirMove
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.StylusEnter
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.StylusLeave
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.PreviewStylusInRange
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.StylusInRange
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.PreviewStylusOutOfRange
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.StylusOutOfRange
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusSystemGestureEventHandler IInputElement.PreviewStylusSystemGesture
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusSystemGestureEventHandler IInputElement.StylusSystemGesture
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusButtonEventHandler IInputElement.StylusButtonDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusButtonEventHandler IInputElement.PreviewStylusButtonDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusButtonEventHandler IInputElement.PreviewStylusButtonUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusButtonEventHandler IInputElement.StylusButtonUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.GotStylusCapture
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.StylusEventHandler IInputElement.LostStylusCapture
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Key events throw on subscription, like every other event here.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyEventHandler IInputElement.PreviewKeyDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyEventHandler IInputElement.KeyDown
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyEventHandler IInputElement.PreviewKeyUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyEventHandler IInputElement.KeyUp
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Keyboard focus change events cannot be subscribed, matching the focus getters above.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyboardFocusChangedEventHandler IInputElement.PreviewGotKeyboardFocus
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyboardFocusChangedEventHandler IInputElement.GotKeyboardFocus
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyboardFocusChangedEventHandler IInputElement.PreviewLostKeyboardFocus
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.KeyboardFocusChangedEventHandler IInputElement.LostKeyboardFocus
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Text input events close the region and throw like the rest, so no input event of this
		/// interface can be observed on the action.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.TextCompositionEventHandler IInputElement.PreviewTextInput
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification = "Interface nécessaire pour la bonne gestion des raccourcies dans ExtendedCommand. Mais pas d’intérêt au delà.")]
		event System.Windows.Input.TextCompositionEventHandler IInputElement.TextInput
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		#endregion
	}
}
