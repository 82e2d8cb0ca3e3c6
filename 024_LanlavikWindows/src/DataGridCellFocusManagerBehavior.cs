using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Microsoft.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows
{
	/// <summary>
	/// FocusManager behavior to restore focus on <see cref="Microsoft.Windows.Controls.DataGridCell">DataGridCell</see>
	/// </summary>
	public class DataGridCellFocusManagerBehavior : FrameworkElementFocusManagerBehavior
	{
		/// <summary>
		/// Gets the type handled by this behavior.
		/// </summary>
		/// <returns>The Type</returns>
		protected override Type InternalGetType()
		{
			return typeof(DataGridCell);
		}

		/// <summary>
		/// Sets the focus on the specified cell.
		/// </summary>
		/// <param name="cell">The cell.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">cell</exception>
		internal static bool SetFocus(DataGridCell cell)
		{
			if (cell == null)
				throw new ArgumentNullException("cell");

			// The behavior registered for DataGridCell is used rather than this instance, so a
			// replacement registered in the factory takes effect.
			FocusManagerBehavior behavior = FocusManagerBehaviorFactory.GetBehavior(typeof(DataGridCell));
			FocusManagerContext ctx = behavior.GetContext(cell);
			return behavior.RestoreContext(ctx, out cell);
		}

		/// <summary>
		/// Restores the context by moving the focus on the specified element.
		/// </summary>
		/// <typeparam name="TUIElement">The type of element.</typeparam>
		/// <param name="context">The context.</param>
		/// <param name="nextVisualElement">The next visual element.</param>
		/// <returns><c>true</c> if focus has been restored on the specified element; <c>false</c> otherwise.</returns>
		/// <exception cref="System.ArgumentNullException">context</exception>
		public override bool RestoreContext<TUIElement>(FocusManagerContext context, out TUIElement nextVisualElement)
		{
			if (context == null)
				throw new ArgumentNullException("context");
		
			DataGridCell cell = context.Element as DataGridCell;
			nextVisualElement = default(TUIElement);

			if (cell == null)
				return false;

			// When focus is already inside the cell, it is only scrolled into view.
			if(!cell.IsKeyboardFocusWithin)	
			{
				DataGridCell cellToFocus = cell;

				// A cell with no DataGridOwner is detached, for example after row virtualization.
				// The live container is found again from its row item and column.
				if(cell.DataGridOwner == null)
				{
					DataGrid dataGrid = cell.Column.DataGridOwner;
					if(dataGrid != null)
					{
						cellToFocus = dataGrid.TryFindCell(cell.RowDataItem, cell.Column);

						if(cellToFocus == null)
						{
							// The row is not realized yet. It is scrolled into view first, and
							// after Render the lookup is retried through the behavior for that
							// element's type.
							dataGrid.Dispatcher.BeginInvoke(new Action(() => {
								dataGrid.ScrollIntoView(cell.RowDataItem, cell.Column);
								UIElement ui = dataGrid.TryFindCell(cell.RowDataItem, cell.Column);
								if (ui != null)
								{
									FocusManagerBehavior behavior = FocusManagerBehaviorFactory.GetBehavior(ui.GetType());
									FocusManagerContext ctx = behavior.GetContext(ui);
									behavior.RestoreContext(ctx, out ui);
								}
							}), System.Windows.Threading.DispatcherPriority.Render);
						}
					}
				}

				if(cellToFocus != null)
				{
					// Selecting the row item before focusing keeps the selection in step with the
					// focused cell.
					if (cellToFocus.Column.DataGridOwner != null)
					{
						((System.Windows.Controls.Primitives.Selector)cellToFocus.Column.DataGridOwner).SelectedItem = cellToFocus.RowDataItem;
					}

					// An editable cell that is not yet editing is made current, focused and put
					// into edit mode. Focus then moves into its editing content.
					if (!cellToFocus.IsEditing && !cellToFocus.GetIsCellReadOnly())
					{
						ExtendedDataGrid dg = cellToFocus.Column.DataGridOwner as ExtendedDataGrid;
						if(dg != null)
						{
							dg.CurrentCell = new DataGridCellInfo(cellToFocus);
							DataGridCell ctn = dg.CurrentCellContainerFromBase;
							if (ctn != null)
							{
								ctn.Focus();
							}

							dg.BeginEdit(new RoutedEventArgs());

							if (ctn != null)
							{
								UIElement content = ctn.Content as UIElement;
								if (content != null && !content.IsKeyboardFocusWithin)
								{
									content.Focus();
								}
							}
						}
					}
					else
					{
						if(cellToFocus.EditingElement != null)
						{
							// ExtendedDatePicker is let through even when it is not focusable,
							// because its behavior focuses an inner text box.
							if (cellToFocus.EditingElement.Focusable || cellToFocus.EditingElement is ExtendedDatePicker)
							{
								var dc = cellToFocus.EditingElement as DynamicControl;
								if (dc != null)
								{
									var fe = dc.GetContentControl();

									if (fe != null && fe.Focusable)
									{
										fe.Focus();
									}
									else
									{
										dc.Focus();
									}
								}
								else
								{
									cellToFocus.EditingElement.Focus();	
								}
								
							}
							else
							{
								cellToFocus.Focus();
							}
							
						}
						else
						{
							cellToFocus.Focus();
						}
					}
				}
			}
			else
			{
				cell.BringIntoView();
			}

			// This also returns true when no cell could be focused, or when focus is deferred to
			// the dispatcher.
			return true;
		}

		/// <summary>
		/// Moves the focus.
		/// </summary>
		/// <param name="visualElement">The visual element.</param>
		/// <returns><c>true</c> if focus has been moved; otherwise <c>false</c></returns>
		/// <exception cref="System.ArgumentNullException">visualElement</exception>
		public override bool Focus(DependencyObject visualElement)
		{
			UIFocusManager.SetFocusOnCellInternal(visualElement as DataGridCell);

			return true;
		}
	}
}
