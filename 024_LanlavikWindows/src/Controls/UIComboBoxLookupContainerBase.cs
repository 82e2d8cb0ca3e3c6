/*
 * Shared base for combo-style lookup popups: it builds a DisplayDataItemsControl from the
 * descriptor's columns, hosts it in a UIComboBoxLookupControl, and handles sizing, keyboard
 * navigation and commit. The grid starts at height zero and gets its styles and a row-based
 * maximum height once loaded. A deferred callback then scrolls to the selected key or closes an
 * empty list. Width is recalculated on load, on each loading row and on new items, and the last
 * visible column is stretched to fill the grid. The _isChangingSelectionByVisual flag is set
 * during keyboard or click selection and stops SetDataGridCurrentItem from resyncing the grid to
 * the manager's uncommitted keys.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Windows.Controls;
using static Lanlavik.Windows.Controls.Lookup;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Themes;
using ScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility;

#endregion

namespace Lanlavik.Windows.Controls
{
	public abstract class UIComboBoxLookupContainerBase : UILookupContainer
	{
		#region Fields

		/// <summary>
		/// Pending deferred width pass. A new pass is scheduled only when none exists or the
		/// previous one has completed, so bursts of calls collapse into one.
		/// </summary>
		private DispatcherOperation _calculateLastColumnWidth;
		private LookupKindBase _kind;
		private UIFormatStateManager _formatStateManager;
		/// <summary>
		/// Index of the column being stretched; set to -1 when a star-sized column exists.
		/// </summary>
		private int _lastVisibleIndex;
		/// <summary>
		/// True while this control itself moves the selection, from keys or a row click, so
		/// SetDataGridCurrentItem leaves the selection alone.
		/// </summary>
		private bool _isChangingSelectionByVisual;

		/// <summary>
		/// Width the stretched column had before its first stretch; it is restored at the start of
		/// each width pass.
		/// </summary>
		private Nullable<DataGridLength> _oldMinWidth;

		/// <summary>
		/// Rows shown before scrolling, and also the step for PageUp and PageDown; zero or less
		/// leaves MaxHeight unset.
		/// </summary>
		private int _nbMaxElements = 10;
		#endregion

		#region Properties

		protected LookupKindBase Kind
		{
			get { return _kind; }
			set { _kind = value; }
		}

		public UIFormatStateManager FormatStateManager
		{
			get
			{
				if (_formatStateManager == null)
				{
					// Created on first access and reused afterwards.
					_formatStateManager = new UIFormatStateManager(this);
				}
				return _formatStateManager;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// CreateDisplayDataItemsControl is virtual and is called here, so an override runs before
		/// any derived constructor body.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		internal UIComboBoxLookupContainerBase(ControlDescriptor descriptor, LookupKindBase kind)
		{
			_kind = kind;
			_descriptor = descriptor;
			DataItemsControl = CreateDisplayDataItemsControl(descriptor, kind);
			DataItemsControl.AllowUpdateSourceFromFocusedElement = false;
			DataItemsControl.EnableRowVirtualization = IsVirtualizing;
			IExtendedDataGridColumn extendedColumn = null;
			// Unnamed columns get positional names; for example, a third unnamed column becomes
			// col2.
			for (int i = 0; i < DataItemsControl.Columns.Count; i++)
			{
				extendedColumn = DataItemsControl.Columns[i] as IExtendedDataGridColumn;
				if (string.IsNullOrEmpty(extendedColumn.Name))
				{
					extendedColumn.Name = string.Format(CultureInfo.InvariantCulture, "col{0}", i);
				}
			}
			if (string.IsNullOrEmpty(DataItemsControl.Name))
			{
				DataItemsControl.Name = "PART_Lookup_DisplayDataItemsControl";
			}
			var comboBoxDescriptor = descriptor as ComboBoxDescriptor;
			// Format state mode and id are copied to both the container and its grid, and only for
			// combo descriptors.
			if (comboBoxDescriptor != null)
			{
				if (string.IsNullOrEmpty(Name))
				{
					Name = "LookupCombo";
				}
				UIFormatStateManager.SetFormatStateMode(this, comboBoxDescriptor.FormatStateMode);
				UIFormatStateManager.SetFormatStateMode(DataItemsControl, comboBoxDescriptor.FormatStateMode);
				UIFormatStateManager.SetId(this, comboBoxDescriptor.FormatStateId);
				UIFormatStateManager.SetId(DataItemsControl, comboBoxDescriptor.FormatStateId);
			}
			DataItemsControl.ColumnsSettingsVisibility = Visibility.Collapsed;

			DataContextChanged += OnDataContextChanged;

			DataItemsControl.Loaded += OnDataItemsControlLoaded;
			DataItemsControl.Unloaded += OnDataItemsControlUnloaded;

		    DataItemsControl.SelectionMode = DataGridSelectionMode.Single;
            DataItemsControl.CurrentRowInSelection = true;

		    DataItemsControl.HeadersVisibility = DataGridHeadersVisibility.None;

			// The key handler is attached to the container rather than the grid, so keys pressed
			// anywhere inside it reach the navigation code.
			PreviewKeyDown += OnDataItemsControlPreviewKeyDown;
			DataItemsControl.PreviewMouseWheel += OnDataItemsControlPreviewMouseWheel;
			DataItemsControl.LoadingRow += DataItemsControl_LoadingRow;

			var control = new UIComboBoxLookupControl();
			Content = control;
			control.Content = DataItemsControl;
			// Zero height until loaded; OnDataItemsControlLoaded switches to automatic height with
			// a row-based MaxHeight.
			DataItemsControl.Height = 0;
		}

		#endregion
		#region Methods

		private void DataItemsControl_LoadingRow(object sender, DataGridRowEventArgs e)
		{
			// Each realized row asks for a width pass; the guard in CalculateLastColumnWidth
			// collapses these into one pending pass.
			CalculateLastColumnWidth();
		}

		protected virtual DisplayDataItemsControl CreateDisplayDataItemsControl(ControlDescriptor descriptor, LookupKindBase kind)
		{
			return UIDescriptableControlHelper.CreateDisplayDataItemsControl(descriptor.Columns, kind, false);
		}

		internal void SetItemsSource(IEnumerable source)
		{
			if (DataItemsControl != null)
			{
				DataItemsControl.ItemsSource = source;

				// Width is recalculated only when the new source is not null.
				if (source != null)
				{
					CalculateLastColumnWidth();
				}
			}
		}

		protected virtual void OnDataItemsControlLoaded(object sender, RoutedEventArgs e)
		{
			DataItemsControl.BorderThickness = new Thickness(0);

			DataItemsControl.GridLinesVisibility = System.Windows.Controls.DataGridGridLinesVisibility.Vertical;

			DataItemsControl.CellStyle = Application.Current.FindResource("LookupDataGridCellStyle") as Style;
			DataItemsControl.RowStyle = Application.Current.FindResource("LookupDataGridRowStyle") as Style;
			DataItemsControl.CanUserAddRows = false;

			if (NbMaxElements > 0)
			{
				// Each row takes DefaultGridHeightLine plus 4, with 5 added once; with 10 elements
				// the maximum is 10*(DefaultGridHeightLine+4)+5.
				DataItemsControl.MaxHeight = NbMaxElements * (ExtendedConst.DefaultGridHeightLine + 4) + 5;
			}
			// NaN means automatic height, so the grid grows with its rows up to MaxHeight.
			DataItemsControl.Height = double.NaN;
			DataItemsControl.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
			CalculateLastColumnWidth();

			// Deferred to Loaded priority so that rows exist before the scroll and emptiness
			// checks run.
			Dispatcher.BeginInvoke(new Action(() =>
			{
				var module = DataContext as IUILookupModule;
				// Only in single selection: items are compared to the first selected key through
				// ItemToKey and Equals, and the first match is scrolled into view.
				if (module != null && module.SelectedKeys != null && module.SelectedKeys.Count > 0 && module.IsMultiSelection == false)
				{
					foreach (var item in DataItemsControl.Items)
					{
						object key = module.ItemToKey(item);
						if (key != null && key.Equals(module.SelectedKeys[0]))
						{
							DataItemsControl.ScrollIntoView(item);
							break;
						}
					}
				}

				var uiKind = Kind as UILookupKind;

				// Si la lookup n'a pas de résultats et pas de footer, on referme la thebox liste
				var descriptor = uiKind != null ? uiKind.ControlDescriptor as ComboBoxDescriptor : null;
				// An empty list closes and commits at once unless the descriptor defines a footer
				// template.
				if (DataItemsControl.Items.Count == 0 && (descriptor == null || descriptor.FooterPart == null))
				{
					CloseAndCommitLookup();
				}

			}), DispatcherPriority.Loaded);

		}

		protected virtual void OnDataItemsControlUnloaded(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// Restores the stretched column's saved width and sets the container width to automatic.
		/// Then, at Loaded priority, it sizes the container to the grid's actual width plus the
		/// theme border's left and right thickness. If no column is star-sized, the last visible
		/// column gets the rest: the grid width, minus the vertical scrollbar width when that
		/// scrollbar shows, minus every visible earlier column. For example, a 300 grid with a 20
		/// scrollbar and earlier columns of 100 and 80 gives 300-20-100-80 = 100.
		/// </summary>
		private void CalculateLastColumnWidth()
		{
			if (_calculateLastColumnWidth == null || _calculateLastColumnWidth.Status == DispatcherOperationStatus.Completed)
			{
				if (_oldMinWidth.HasValue)
				{
					DataItemsControl.Columns[_lastVisibleIndex].Width = _oldMinWidth.Value;
				}
				Width = double.NaN;
				_calculateLastColumnWidth = Dispatcher.BeginInvoke(new Action(() =>
				{
					var borderThickness = (Thickness)ThemeHelper.FindResource("InternalComboBoxLookupControlBorderThickness");
					Width = DataItemsControl.ActualWidth + (borderThickness.Left + borderThickness.Right);
					bool starFound = false;
					foreach (var column in DataItemsControl.Columns)
					{
						if (column.Width.IsStar)
						{
							starFound = true;
							break;
						}
					}
					if (!starFound)
					{
						_lastVisibleIndex = DataItemsControl.Columns.Count - 1;
						// Steps back over hidden columns, but stops at index 0 even if that column
						// is hidden.
						while (_lastVisibleIndex > 0 && DataItemsControl.Columns[_lastVisibleIndex].Visibility != Visibility.Visible)
						{
							_lastVisibleIndex--;
						}
						// Only the first recorded width is kept, so later passes restore the
						// original width rather than a stretched one.
						if (!_oldMinWidth.HasValue)
						{
							_oldMinWidth = DataItemsControl.Columns[_lastVisibleIndex].Width;
						}

						double computedMinWidth = DataItemsControl.ActualWidth;
						if (DataItemsControl.InternalScrollViewer != null && DataItemsControl.InternalScrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
						{
							computedMinWidth -= ExtendedConst.ScrollBarVerticalWidth;
						}
						for (int i = 0; i < _lastVisibleIndex; i++)
						{
							if (DataItemsControl.Columns[i].Visibility == Visibility.Visible)
							{
								computedMinWidth -= DataItemsControl.Columns[i].ActualWidth;
							}
						}
						DataItemsControl.Columns[_lastVisibleIndex].Width = computedMinWidth;
					}
					else
					{
						// A star column already fills the spare space, so nothing is stretched or
						// restored later.
						_oldMinWidth = null;
						_lastVisibleIndex = -1;
					}
				}), DispatcherPriority.Loaded);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{

		}

		protected virtual void OnDataItemsControlPreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// A positive Delta (wheel up) lowers the target index by one. Only a move past the
			// last item is swallowed; every other wheel move reaches the grid unhandled.
			int newSelectedIndex = DataItemsControl.SelectedIndex - Math.Sign(e.Delta);
			if (newSelectedIndex >= DataItemsControl.Items.Count)
			{
				e.Handled = true;
				return;
			}
		}

		protected virtual void OnDataItemsControlPreviewKeyDown(object sender, KeyEventArgs e)
		{
			var dataGrid = DataItemsControl;
			if (dataGrid != null)
			{
				try
				{
					// The flag is cleared in finally, so it resets even if a SelectedIndex setter
					// throws.
					_isChangingSelectionByVisual = true;
					switch (e.Key)
					{
						case Key.Down:
							if (dataGrid.SelectedIndex < dataGrid.Items.Count - 1)
							{
								dataGrid.SelectedIndex += 1;
							}
							e.Handled = true;
							break;
						case Key.Up:
							if (dataGrid.SelectedIndex > 0)
							{
								dataGrid.SelectedIndex -= 1;
							}
							e.Handled = true;
							break;
						case Key.PageDown:
							// PageDown moves NbMaxElements rows or stops at the last row. With 25
							// items and a step of 10, index 12 becomes 22 because 12 < 15, while
							// index 18 becomes 24.
							if (dataGrid.SelectedIndex < dataGrid.Items.Count - NbMaxElements)
							{
								dataGrid.SelectedIndex = dataGrid.SelectedIndex + NbMaxElements;
							}
							else
							{
								dataGrid.SelectedIndex = dataGrid.Items.Count - 1;
							}
							e.Handled = true;
							break;
						case Key.PageUp:
							// The test is strictly greater, so with a step of 10, index 15 becomes
							// 5 but index 10 goes to 0.
							if (dataGrid.SelectedIndex > NbMaxElements)
							{
								dataGrid.SelectedIndex = dataGrid.SelectedIndex - NbMaxElements;
							}
							else
							{
								dataGrid.SelectedIndex = 0;
							}
							e.Handled = true;
							break;
					}
				}
				finally
				{
					_isChangingSelectionByVisual = false;
				}

			}
		}

		/// <summary>
		/// Focus arriving inside a grid row commits that row; only focus elsewhere gets the normal
		/// base handling.
		/// </summary>
		protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			TraceLookup.OnPreviewGotKeyboardFocus_Begin(this);
			try
			{
				if (!CommitNewSelectedRow(e))
				{
					base.OnPreviewGotKeyboardFocus(e);
				}
			}
			finally
			{
				TraceLookup.OnPreviewGotKeyboardFocus_End(this);
			}
		}

		/// <summary>
		/// Walks up from the event source to its DataGridRow. If one is found, the row is selected
		/// and focused, the lookup's LastKey is reset, the selection is committed without closing
		/// and the event is marked handled. Returns false when the source is not inside a row.
		/// </summary>
		private bool CommitNewSelectedRow(InputEventArgs e)
		{
			TraceLookup.CommitNewSelectedRow_Begin(this);
			try
			{
				_isChangingSelectionByVisual = true;

				var row = FindRow(e.OriginalSource);
				if (row != null)
				{
					row.IsSelected = true;
					row.Focus();
					// On initialise la dernière touche sélectionnée pour simuler un comportement sur fermeture des combo sur la TheBox List
					if ((this.Lookup != null))
					{
						this.Lookup.LastKey = Key.None;
					};
					CloseAndCommitLookup(false);
					e.Handled = true;
					return true;
				}
				return false;
			}
			finally
			{
				_isChangingSelectionByVisual = false;
				TraceLookup.CommitNewSelectedRow_End(this);
			}
		}

		/// <summary>
		/// Starts at the source's parent, so a source that is itself a DataGridRow is not matched;
		/// returns null for a non-DependencyObject source or when there is no row ancestor.
		/// </summary>
		private DataGridRow FindRow(object source)
		{
			DependencyObject dep = source as DependencyObject;

			DataGridRow row = null;
			while (dep != null && row == null)
			{
				dep = VisualTreeHelper.GetParent(dep);
				row = dep as DataGridRow;
			}
			return row;
		}

		/// <summary>
		/// Moves the grid's current item to the item for the first uncommitted key when that item
		/// is in the list; otherwise clears the selection. Nothing happens while this control is
		/// changing the selection itself.
		/// </summary>
		protected override void SetDataGridCurrentItem()
		{
			if (!_isChangingSelectionByVisual)
			{
				var dataGrid = DataItemsControl;
				if (this.Lookup != null && this.Lookup.Manager.UncommitedSelectedKeys != null && this.Lookup.Manager.UncommitedSelectedKeys.Count > 0)
				{
					object item = this.Lookup.Manager.KeyToItem(this.Lookup.Manager.UncommitedSelectedKeys[0]);
					if (item != null && dataGrid.Items.Contains(item))
					{
						dataGrid.Items.MoveCurrentTo(item);
						return;
					}
				}
				dataGrid.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Appelée normalement par l'évènement scrollViewer.MouseLeave, utilisée dans les autres cas pour fermer le popup lors du validate ou du click en dehors de la boîte.
		/// </summary>
		internal protected override bool CloseAndCommitLookup(bool canClose = true)
		{
			TraceLookup.CloseAndCommitLookup_Begin(this);
			try
			{
				// The whole commit, including whether closing is allowed, is handed to
				// SendSelectionToLookup; the trace calls only wrap it.
				return this.SendSelectionToLookup(canClose);
			}
			finally
			{
				TraceLookup.CloseAndCommitLookup_End(this);
			}
		}

		#endregion
		#region Properties (2)

		protected int NbMaxElements
		{
			get { return _nbMaxElements; }
			set { _nbMaxElements = value; }
		}

		protected internal override LookupUIMode Mode
		{
			get { return LookupUIMode.ComboBox; }
		}

		#endregion
	}

	static class UIDescriptableControlHelper
	{

		/// <summary>
		/// Clones each descriptor column into a new grid. Before cloning, a column gets an empty
		/// header if it has none and no header binding, takes the kind's resource context and has
		/// its localized strings refreshed. In modal mode, star widths are set to Auto and restored
		/// at Loaded priority; a single column is treated as 1* and horizontal scrolling is
		/// disabled.
		/// </summary>
		internal static DisplayDataItemsControl CreateDisplayDataItemsControl(IEnumerable<DataGridColumn> columns, LookupKindBase kind, bool isModal)
		{
			DisplayDataItemsControl dataItemsControl = new DisplayDataItemsControl();
			var starColumns = new System.Collections.Generic.List<DataGridColumn>();
			var widths = new System.Collections.Generic.List<DataGridLength>();
			bool isOnlyOneColumn = columns.Count() == 1;
			foreach (var controlColumn in columns)
			{
				if (controlColumn.Header == null && !BindingOperations.IsDataBound(controlColumn, DataGridColumn.HeaderProperty))
				{
					controlColumn.Header = string.Empty;
				}
				controlColumn.SetValue(LocalizedResourceManager.ResourceContextProperty, kind.GetValue(LocalizedResourceManager.ResourceContextProperty));
				LocalizedResourceManager.RefreshResourceStringFrom(controlColumn);
				// The grid receives clones, not the descriptor's own column objects.
				var displayColumn = Data.Internal.UIElementUtils.CreateClone(controlColumn);
				if (isModal)
				{
					if (isOnlyOneColumn)
					{
						starColumns.Add(displayColumn);
						widths.Add(new DataGridLength(1, DataGridLengthUnitType.Star));
						displayColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
						dataItemsControl.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
					}
					else
					{
						var width = displayColumn.Width; // hack pour la nouvelle version, sinon le IsStar sera vrai après cette ligne...
						if (displayColumn.Width.IsStar)
						{
							starColumns.Add(displayColumn);
							widths.Add(displayColumn.Width);
							displayColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
						}
					}
				}
				var extendedColumn = displayColumn as IDisplayDataColumn;
				if (extendedColumn != null)
				{
					// The name comes from the UILookupKind.ColumnNameProperty value set on the
					// source column.
					extendedColumn.Name = (string)controlColumn.GetValue(UILookupKind.ColumnNameProperty);
				}
				dataItemsControl.Columns.Add(displayColumn);
			}

			// Restores the star widths after the first layout with Auto widths; it walks from the
			// end so that RemoveAt keeps lower indices valid.
			Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
			{
				if (isModal)
				{
					for (int i = starColumns.Count - 1; i >= 0 ; i--)
					{
						starColumns[i].Width = widths[i];
						starColumns.RemoveAt(i);
						widths.RemoveAt(i);
					}
				}
			}), DispatcherPriority.Loaded);

			// The grid is given the consultation right type regardless of the caller.
			dataItemsControl.SetValue(Rights.FunctionManager.OverrideRightTypeProperty, Lanlavik.Rights.RightType.Consultation);

			// La GridColumnCollection est automatiquement mis à jour si l'ItemsSource est un DataTable (et donc AutoGenerateColumns à true)
			// mais ce n'est pas le cas si on utilise un IList<T>. Dans ce cas nous mettons AutoGenerateColumns à true pour provoquer la mise
			// à jour nécessaire
			if (dataItemsControl.Columns.Count == 0)
			{
				dataItemsControl.AutoGenerateColumns = true;
			}

			return dataItemsControl;
		}
	}
}
