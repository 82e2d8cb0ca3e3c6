/*
 * Carries one dynamic cell, its column, the row's data item and whether the cell is editing to an
 * event handler. These four values are fixed at construction and read-only afterward, while the
 * handler may assign a custom element.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Controls
{
	public class DynamicColumnCustomElementEventArgs : EventArgs
	{
		private readonly IDynamicCellBase _dynamicCell;
		private readonly bool _isEditing;
		private readonly ExtendedDataGridDynamicColumn _column;
		private readonly object _dataItem;
		private FrameworkElement _customElement;

		#region Constructors

		/// <summary>
		/// Internal, so only code in this assembly can raise the event.
		/// </summary>
		internal DynamicColumnCustomElementEventArgs(IDynamicCellBase dynamicCell,
		                                             ExtendedDataGridDynamicColumn column, object dataItem,
		                                             bool isEditing)
		{
			_dynamicCell = dynamicCell;
			_column = column;
			_dataItem = dataItem;
			_isEditing = isEditing;
		}

		#endregion

		public IDynamicCellBase DynamicCell
		{
			get { return _dynamicCell; }
		}

		public bool IsEditing
		{
			get { return _isEditing; }
		}

		public ExtendedDataGridDynamicColumn Column
		{
			get { return _column; }
		}

		public object DataItem
		{
			get { return _dataItem; }
		}

		/// <summary>
		/// Null until a handler sets it, and the only writable member.
		/// </summary>
		public FrameworkElement CustomElement
		{
			get { return _customElement; }
			set { _customElement = value; }
		}
	}
}
