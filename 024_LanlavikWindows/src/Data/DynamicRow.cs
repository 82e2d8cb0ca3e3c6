using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using System.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Class used to manage a DynamicRow
    /// </summary>
    [TypeDescriptionProvider(typeof(DynamicRowDescriptionProvider))]
    public class DynamicRow : BindableObjectBase, Lanlavik.Data.IEditableObject, System.ComponentModel.IEditableObject, IBeginEditController, IPreviewEditForAddingObject, ISelectableObject, IDataErrorInfo
    {
        #region Membres privés

        private bool _isReadOnly;
        private DynamicHeader _header = new DynamicHeader();

        private List<IDynamicCellBase> _cells = new List<IDynamicCellBase>();

        private int _acceptRoutedEventPreviewEdit;
        private int _acceptBeginEdit;

        private bool _isSelected;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayLabel">Text to display on DynamicRow</param>
        public DynamicRow(string displayLabel)
        {
			_header.DisplayLabel = displayLabel;
        }
        
        #endregion

        #region Gestion des cells

        /// <summary>
        /// Adds a cell to the row
        /// </summary>
        /// <param name="cell">A type of cel</param>
        public void AddCell(IDynamicCellBase cell)
        {
            // The row subscribes to the cell's change events and never unsubscribes, so the cell
            // keeps the row alive while the cell lives.
            _cells.Add(cell);
            INotifyPropertyChanged notifyProperty = cell as INotifyPropertyChanged;
            if (notifyProperty != null)
            {
                notifyProperty.PropertyChanged += Cell_PropertyChanged;
            }
        }

        private void Cell_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of a cell's Value is re-raised under the cell's property name, so bindings
            // on the row's dynamic properties refresh.
            if (e.PropertyName.Equals("Value"))
            {
                IDynamicCellBase dynamicCell = sender as IDynamicCellBase;
                if (dynamicCell != null)
                {
                    RaisePropertyChanged(dynamicCell.Property.Name);
                }
            }
			else if(e.PropertyName.Equals("DynamicCellOverrideRightType"))
			{	
                IDynamicCellBase dynamicCell = sender as IDynamicCellBase;
                if (dynamicCell != null)
                {
                    // A change of the cell's override rights is re-raised under the name of the
                    // cell's override-rights property.
                    RaisePropertyChanged(dynamicCell.CellOverrideRightTypeProperty.Name);
                }
			}
        }

		internal IDynamicCellBase GetCell(string propertyName)
		{
			foreach (var cell in _cells)
			{
				// This is an ordinal, case-sensitive match on the binding name. When names repeat,
				// the first cell added wins. An unknown name gives null.
				if (String.Equals(propertyName, cell.BindingPropertyName))
				{
					return cell;
				}
			}
			return null;
		}

        #endregion

		#region Méthodes

		/// <summary>
		/// Returns the value to display on header
		/// </summary>
		/// <returns>Header label</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public string GetDisplayLabel()
		{
			return Header.DisplayLabel;
		}

		#endregion

		#region Propriétés

		internal DynamicHeader Header
		{
			get { return _header; }
		}

		/// <summary>
		/// Gets values for each cell
		/// </summary>
		public IList<IDynamicCellBase> Cells
		{
			get { return _cells; }
		}

		/// <summary>
		/// Gets EditState for this DynamicRow
		/// </summary>
		public EditState EditState
		{
			get
			{
			    EditState editState = EditState.Unchanged;
			    foreach (IDynamicCellBase cell in _cells)
				{
					// The row reports the highest edit state of its cells, based on the order of
					// the EditState values. A row with no cells is Unchanged.
					if (cell.EditState > editState)
					{
						editState = cell.EditState;
					}
				}
				return editState;
			}
		}

		/// <summary>
		/// Indicates whether the row is in edition state
		/// </summary>
		public bool IsEditing
		{
			get
			{
				foreach (IDynamicCellBase cell in _cells)
				{
					if (cell.IsEditing)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Indicates whether one of the cell has changed
		/// </summary>
		public bool IsRecordable
		{
			get
			{
				foreach (IDynamicCellBase cell in _cells)
				{
					if (cell.IsRecordable)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Indicates whether one of the cell has changed
		/// </summary>
		public bool IsModifying
		{
			get
			{
				foreach (IDynamicCellBase cell in _cells)
				{
					if (cell.IsModifying)
					{
						return true;
					}
				}
				return false;
			}
		}

        /// <summary>
        /// Is validated when all of its fields are validated
        /// </summary>
        public bool IsValidated
        {
            get
            {
                foreach (IDynamicCellBase dynamicCell in _cells)
                {
                    // A row with no cells counts as validated.
                    if (!dynamicCell.IsValidated)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

		/// <summary>
		/// Indicates whether the row is read only
		/// </summary>
		public bool IsReadOnly
		{
			get { return _isReadOnly; }
			set
			{
				// Only a change is pushed to the cells. Cells added later keep their own read-only
				// setting.
				if (_isReadOnly != value)
				{
					_isReadOnly = value;

					foreach (IDynamicCellBase cell in _cells)
					{
						cell.IsReadOnly = _isReadOnly;
					}
				}
			}
		}
		#endregion

		#region Interface IEditable

		/// <summary>
		/// Validate datas
		/// </summary>
		/// <param name="cultureInfo">CultureInfo culture info</param>
		/// <returns>true if data are valid false when not</returns>
		public bool Validate(CultureInfo cultureInfo)
		{
			foreach (IDynamicCellBase cell in this.Cells)
			{
				// Validation stops at the first invalid cell, so later cells are not validated.
				if (!cell.Validate(cultureInfo))
				{
					return false;
				}
			}
			return true;
		}
	    #endregion

		#region Interface IPreviewEditForAddingObject

		/// <summary>
		/// Forces the end of edition when adding
		/// </summary>
		public void ForceEndEditOnAdding()
		{
			EndEdit();
		}

		void IPreviewEditForAddingObject.DisableRoutedEventPreviewEdit()
		{
			DisableRoutedEventPreviewEdit();
		}

		/// <summary>
		/// Deny the RoutedEvent PreviewEdit
		/// </summary>
		protected void DisableRoutedEventPreviewEdit()
		{
			// Disable and Enable nest as a counter, and each Enable must match an earlier Disable.
			// BeginEdit has the same rule.
			_acceptRoutedEventPreviewEdit++;
		}

		void IPreviewEditForAddingObject.EnableRoutedEventPreviewEdit()
		{
			EnableRoutedEventPreviewEdit();
		}

		/// <summary>
		/// Authorize the RoutedEvent PreviewEdit
		/// </summary>
		protected void EnableRoutedEventPreviewEdit()
		{
			if (_acceptRoutedEventPreviewEdit == 0)
			{
				throw new InvalidOperationException("Each call of EnableRoutedEventPreviewEdit() must be preceed by DisableRoutedEventPreviewEdit()");
			}
			--_acceptRoutedEventPreviewEdit;
		}
		#endregion

		#region Interface IBeginEditController

		void IBeginEditController.DisableBeginEdit()
		{
			DisableBeginEdit();
		}

		/// <summary>
		/// Disable Cell Begin Edit
		/// </summary>
		protected void DisableBeginEdit()
		{
			_acceptBeginEdit++;
		}

		void IBeginEditController.EnableBeginEdit()
		{
			EnableBeginEdit();
		}

		/// <summary>
		/// Enable Cell Begin Edit
		/// </summary>
		protected void EnableBeginEdit()
		{
			if(_acceptBeginEdit == 0)
			{
				throw new InvalidOperationException("Each call of EnableBeginEdit() must be preceed by DisableBeginEdit()");
			}
			--_acceptBeginEdit;
		}

		/// <summary>
		/// Begins the edition of every cell
		/// </summary>
		public void BeginEdit()
		{

			// Edit starts on all cells only when no cell is already editing and begin-edit is not
			// disabled. Otherwise the call does nothing.
			if (!IsEditing && _acceptBeginEdit == 0)
			{
				foreach (IDynamicCellBase cell in _cells)
				{
				    ((System.ComponentModel.IEditableObject)cell).BeginEdit();
				}
			}
		}

		/// <summary>
		/// Cancels the edition of every cell
		/// </summary>
		public void CancelEdit()
		{
			foreach (IDynamicCellBase cell in _cells)
			{
			    ((System.ComponentModel.IEditableObject)cell).CancelEdit();
			}
		}

		/// <summary>
		/// Ends the edition of every cell
		/// </summary>
		public void EndEdit()
		{
			foreach (IDynamicCellBase cell in _cells)
			{
				((System.ComponentModel.IEditableObject)cell).EndEdit();
			}
		}
		#endregion

        #region ISelectableObject

        /// <summary>
        /// Indique si un Row est sélectionné ou pas
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    ((ISelectableObject)this).IsSelectedChange();
                }
            }
        }
        #endregion

        void ISelectableObject.IsSelectedChange()
        {
            IsSelectedChange();
        }

        /// <summary>
        /// Appelée lors du changement de valeur de la propriété IsSelected
        /// </summary>
        protected void IsSelectedChange()
        {
            RaisePropertyChanged("IsSelected");
        }

        #region IDataErrorInfo Members

        string IDataErrorInfo.Error
        {
            get { return Error; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [Browsable(false)]
        public string Error
        {
            // The row never reports a row-level error. Errors come only per column.
            get { return null; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return this[columnName]; }
        }

        [Browsable(false)]
        public string this[string columnName]
        {
            get
            {
                // A column error is the error that the cell's reference object reports for the
                // cell's value property. It is null when the column has no cell or the object
                // offers no error info.
                IDynamicCellBase cell = GetCell(columnName);
                if (cell != null)
                {
                    System.ComponentModel.IDataErrorInfo member = cell.ReferenceObject as System.ComponentModel.IDataErrorInfo;
                    if (member != null)
                    {
                        return member[cell.GetValuePropertyName()];
                    }
                }
                return null;
            }
        }
        #endregion
    }
}
