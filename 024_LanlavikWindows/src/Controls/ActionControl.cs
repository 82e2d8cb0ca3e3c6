/*
 * An ItemsControl that hosts MenuActionBase items and shows them in a Mode that defaults to Menu,
 * with an optional search box whose text changes are re-raised as the SearchTextChanged event.
 * Items arriving through ItemsSource or the Items collection get this control as their
 * ParentControl, and lose it when they leave. UpdateIsSelected and UnSelect copy the actions'
 * selection state onto the TaskBarItem ContentIsSelected attached property. One static two-second
 * DispatcherTimer, shared by all instances, expands the TreeViewItem held in its Tag and then
 * stops.
 */
#define CODE_ANALYSIS
#region

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Clipboard = System.Windows.Clipboard;

#endregion

namespace Lanlavik.Windows.Controls
{
	public class ActionControl: ItemsControl
	{
		#region DeclarationAndProperties

		public static DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof (ActionControlMode), typeof (ActionControl), new UIPropertyMetadata(ActionControlMode.Menu));

		public ActionControlMode Mode { get { return (ActionControlMode)GetValue(ModeProperty); } set { SetValue(ModeProperty, value); } }

		public static readonly DependencyProperty IsSearchVisibleProperty =
			DependencyProperty.Register("IsSearchVisible", typeof(bool), typeof(ActionControl),
			new UIPropertyMetadata(false));

		public bool IsSearchVisible
		{
			get { return (bool)GetValue(IsSearchVisibleProperty); }
			set { SetValue(IsSearchVisibleProperty, value); }
		}

		public static readonly DependencyProperty SearchTextProperty =
			DependencyProperty.Register("SearchText", typeof(String), typeof(ActionControl),
			new UIPropertyMetadata("", SearchTextPropertyChanged));

		public string SearchText
		{
			get { return (string)GetValue(SearchTextProperty); }
			set { SetValue(SearchTextProperty, value); }
		}

		/// <summary>
		/// Passes the control as sender and the original change arguments, so subscribers see both
		/// the old and the new text.
		/// </summary>
		private static void SearchTextPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			ActionControl ctrl = o as ActionControl;
			if (ctrl != null && ctrl.SearchTextChanged != null)
			{
				ctrl.SearchTextChanged(ctrl, e);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
		public event DependencyPropertyChangedEventHandler SearchTextChanged;
		/// <summary>
		/// Runs once for the type: it points the default style key at ActionControl so its theme
		/// style applies, and sets the shared timer's interval and tick handler.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ActionControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof (ActionControl), new FrameworkPropertyMetadata(typeof (ActionControl)));
			_timer.Interval = new TimeSpan(0, 0, 2);
			_timer.Tick += _timer_Tick;
		}

		/// <summary>
		/// Because the field is static, only one pending expansion exists at a time across every
		/// ActionControl.
		/// </summary>
		internal static DispatcherTimer _timer = new DispatcherTimer();


		/// <summary>
		/// The timer stops even when Tag is not a TreeViewItem, so each Start leads to at most one
		/// tick.
		/// </summary>
		static void _timer_Tick(object sender, EventArgs e)
		{
			var treeViewItem = _timer.Tag as TreeViewItem;
			if (treeViewItem != null)
				treeViewItem.IsExpanded = true;
			_timer.Stop();
		}

		#endregion

		#region Constructeurs

		public ActionControl()
		{
			Mode = ActionControlMode.Menu;
		}


		/// <summary>
		/// Focus() only succeeds while Focusable is true, so focusability is switched on just long
		/// enough to take focus and then restored.
		/// </summary>
		public override void OnApplyTemplate()
		{
			var oldValue = Focusable;
			try
			{
				Focusable = true;
				Focus();
			}
			finally
			{
				Focusable = oldValue;
			}
			base.OnApplyTemplate();
		}

		#endregion

		#region Methodes

		/// <summary>
		/// The bindings read Command, CommandTarget and CommandParameter from the action itself.
		/// They are applied only when the container is a MenuItem; any other container is left
		/// unbound.
		/// </summary>
		internal static void SetCommandBindingsOnContainer(Lanlavik.Windows.Input.Action item, HeaderedItemsControl container)
		{
			var commandBinding = new Binding("Command") { Source = item };
			var commandTargetBinding = new Binding("CommandTarget") { Source = item };
			var commandParameterBinding = new Binding("CommandParameter") { Source = item };
			var menuItem = container as MenuItem;
			if (menuItem != null)
			{
				menuItem.SetBinding(MenuItem.CommandProperty, commandBinding);
				menuItem.SetBinding(MenuItem.CommandTargetProperty, commandTargetBinding);
				menuItem.SetBinding(MenuItem.CommandParameterProperty, commandParameterBinding);
			}
		}

		#region fonction permettant d'identifier un onglet selectionné
		/// <summary>
		/// The control counts as selected if the given action is selected or, failing that, if any
		/// top-level item reports a selected descendant. The attached property is written only when
		/// its value changes. Each item is cast to MenuActionBase, so any other item type throws.
		/// </summary>
		internal void UpdateIsSelected(MenuActionBase action)
		{
			bool bSelect = false;

			if (action.IsSelected)
				bSelect = true;
			else
			{
				foreach (var item in Items)
				{
					MenuActionBase actionItem = (MenuActionBase)item;

					bool atLeastOneDescendantItemSelected = actionItem.GetAtLeastOneChildIsSelected();

					if (atLeastOneDescendantItemSelected)
						bSelect = true;
				}

			}

			if (bSelect != TaskBarItem.GetContentIsSelected(this))
				TaskBarItem.SetContentIsSelected(this, bSelect);
		}

		/// <summary>
		/// ContentIsSelected is set to false even if it already was, after every item has been
		/// unselected.
		/// </summary>
		internal void UnSelect()
		{
			foreach (var item in Items)
			{
				MenuActionBase actionItem = (MenuActionBase)item;
				actionItem.UnSelect();
			}
			TaskBarItem.SetContentIsSelected(this, false);
		}

		#endregion



		#endregion

		#region Evenements

		/// <summary>
		/// Null entries are skipped. Any other non-MenuActionBase entry makes the foreach cast
		/// throw.
		/// </summary>
		protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
		{
			base.OnItemsSourceChanged(oldValue, newValue);
			if (oldValue != null)
			{
				foreach (MenuActionBase action in oldValue)
				{
					if (action != null)
						action.ParentControl = null;
				}
			}
			if (newValue != null)
			{
				foreach (MenuActionBase action in newValue)
				{
					if (action != null)
						action.ParentControl = this;
				}
			}
		}

		/// <summary>
		/// Only Add and Remove change ParentControl; Replace, Move and Reset are left to the base
		/// class.
		/// </summary>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);

			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (MenuActionBase action in e.NewItems)
					{
						action.ParentControl = this;
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (MenuActionBase action in e.OldItems)
					{
						action.ParentControl = null;
					}
					break;
			}
		}


		#endregion
	}
}
