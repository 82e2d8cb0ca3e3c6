/*
 * Presents one value of an editable reference object as a bindable cell. Subclasses supply how
 * that value is read, written and named. Editing and validation calls are passed to the reference
 * object. A PropertyChanged from that object on the wrapped property is turned into this cell's
 * own change notifications. Formatting settings track whether they were ever set, and lookup
 * events are delegated to a private LookupEventsProvider.
 */
using System;
using Lanlavik.Data;
using System.Globalization;
using Lanlavik.Rights;
using System.ComponentModel;
using System.Windows;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    public abstract class DynamicCellBase<TReferenceObject> : BindableObjectBase, IDynamicCellBaseInternal, IDynamicCellBase, Lanlavik.Data.IEditableObject, System.ComponentModel.IEditableObject, ILookupEventsProvider
        where TReferenceObject : Lanlavik.Data.IEditableObject
    {                
        /// <summary>
        /// Created lazily on first read of Property, then reused.
        /// </summary>
        private DynamicCellPropertyDescriptor _property;
        private DynamicDataType _cellType;
        private string _title;
        private DynamicCellOverrideRightTypePropertyDescriptor _cellOverrideRightTypeProperty;
        /// <summary>
        /// Cells start read-only until this is changed.
        /// </summary>
        private RightType _dynamicCellOverrideRightType = RightType.ReadOnly;
        private TReferenceObject _referenceObject;
        private Lanlavik.Windows.Lookups.Internal.LookupKindBase _lookupKind;
        /// <summary>
        /// Null means "not set": IsNullable then falls back on GetDefaultIsNullable.
        /// </summary>
        private bool? _isNullable = null;
        private LookupEventsProvider _internalProvider;

        #region Cosntructor

        /// <summary>
        /// Rejects a null reference object with NotSupportedException. When the object implements
        /// INotifyPropertyChanged, the cell subscribes before anything else, so the cell is
        /// notified for as long as that object lives.
        /// </summary>
        public DynamicCellBase( TReferenceObject referenceObject, DynamicDataType cellType ) 
        {
            if (referenceObject == null)
                throw new NotSupportedException("referenceObject can not be Null");
            _referenceObject = referenceObject;
            _cellType = cellType;
            INotifyPropertyChanged notifyPropertyChanged = _referenceObject as INotifyPropertyChanged;
            if (notifyPropertyChanged != null)
            {
                notifyPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(ReferenceObject_PropertyChanged);
            }
            // The provider is told its owner so that events it manages can refer back to this
            // cell.
            _internalProvider = new LookupEventsProvider();
            _internalProvider.Owner = this;
        }

        /// <summary>
        /// Redirige l'évenement PropertyChanged de l'objet en cours d'édition afin de déclencher le changement de valeur pour l'IEditableObject courant du DynamicCellBase.
        /// </summary>
        /// <param name="sender">L'objet notifiant</param>
        /// <param name="e">Les arguments de l'évenement</param>
        private void ReferenceObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the wrapped property counts. It raises LookupKind, CellType and
            // Value so that bindings to any of them read again.
            if (string.Equals(e.PropertyName, this.GetValuePropertyName()))
            {
                base.RaisePropertyChanged("LookupKind");
                base.RaisePropertyChanged("CellType");
                base.RaisePropertyChanged("Value");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Lazy and cached: every read after the first returns the same descriptor.
        /// </summary>
        public DynamicCellPropertyDescriptor Property
        {
            get
            {
                if (_property == null)
                {
                    _property = new DynamicCellPropertyDescriptor(this);
                }
                return _property;
            }
        }

        public DynamicCellOverrideRightTypePropertyDescriptor CellOverrideRightTypeProperty
        {
            get
            {
                if (_cellOverrideRightTypeProperty == null)
                {
                    _cellOverrideRightTypeProperty = new DynamicCellOverrideRightTypePropertyDescriptor(this);
                }
                return _cellOverrideRightTypeProperty;
            }
        }

        public TReferenceObject ReferenceObject
        {
            get
            {
                return _referenceObject;
            }
            // The internal setter lets a derived cell point at another owner object after
            // construction, as DynamicCell does. It does not move the PropertyChanged
            // subscription.
            internal set
            {
                _referenceObject = value;
            }
        }


        /// <summary>
        /// The setter writes only when the new value differs from the current one. It calls
        /// BeginEdit on the reference object first, so the write happens inside an edit, and then
        /// raises Value.
        /// </summary>
        public object Value
        {
            get
            {
                return this.GetValue();
            }
            set
            {
                object localValue;
                object otherValue;


                // For Date cells only the date part is compared. For example, 10:30 and 14:00 on
                // the same day count as equal, so nothing is written and the stored time is kept.
                // A non-DateTime value here throws InvalidCastException.
                if (this.CellType == DynamicDataType.Date && Value != null)
                {
                    var localDateTime = (DateTime)Value;

                    localValue = localDateTime.Date;
                }
                else
                {
                    localValue = Value;
                }

                if (this.CellType == DynamicDataType.Date && value != null)
                {
                    otherValue = ((DateTime)value).Date;
                }
                else
                {
                    otherValue = value;
                }

                // Two nulls are equal. A null current value and a non-null new value differ.
                // Otherwise the current value's Equals decides.
                if (!(localValue != null ? localValue.Equals(otherValue) : localValue == otherValue))
                {
                    _referenceObject.BeginEdit();
                    this.SetValue(value);
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        /// <summary>
        /// The getter throws NotSupportedException while Title is null or empty.
        /// BindingPropertyName reads it only when PropertyName is empty.
        /// </summary>
        public string Title
        {
            get
            {
                if (String.IsNullOrEmpty(_title))
                {
                    throw new NotSupportedException("Title property can not be null");
                }
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        public DynamicDataType CellType
        {
            get
            {
                return _cellType;
            }
            // Always raises CellType, even when the value is unchanged.
            set
            {
                _cellType = value;
                RaisePropertyChanged("CellType");
            }
        }

        public RightType DynamicCellOverrideRightType
        {
            get
            {
                return _dynamicCellOverrideRightType;
            }
            set
            {
                // Raises only on an actual change.
                if (value != _dynamicCellOverrideRightType)
                {
                    _dynamicCellOverrideRightType = value;
                    RaisePropertyChanged("DynamicCellOverrideRightType");
                }
            }
        }

        #endregion
        

        #region EditableObject

        /// <summary>
        /// Each of these members forwards directly to the reference object. The cell keeps no edit
        /// state of its own.
        /// </summary>
        public void CancelEdit()
        {
            _referenceObject.CancelEdit();
        }

        public void BeginEdit()
        {
            _referenceObject.BeginEdit();
        }

        public void EndEdit()
        {
            _referenceObject.EndEdit();
        }

        public EditState EditState
        {
            get
            {
                return _referenceObject.EditState;
            }
        }

        public bool IsEditing
        {
            get
            {
                return _referenceObject.IsEditing;
            }
        }

        public bool IsRecordable
        {
            get
            {
                return _referenceObject.IsRecordable;
            }
        }

        public bool IsModifying
        {
            get
            {
                return _referenceObject.IsModifying;
            }
        }

        public bool IsValidated
        {
            get
            {
                return _referenceObject.IsValidated;
            }
        }

        /// <summary>
        /// True si l'instance est considéré en lecture seule, sinon false.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _referenceObject.IsReadOnly;
            }
            set
            {
                _referenceObject.IsReadOnly = value;

            }
        }

        public bool Validate(CultureInfo cultureInfo)
        {
            return _referenceObject.Validate(cultureInfo);
        }

        #endregion

        #region IEditableObject Membres

        /// <summary>
        /// Adding-time end of edit is the same as EndEdit here.
        /// </summary>
        public void ForceEndEditOnAdding()
        {
            this.EndEdit();
        }

        #endregion

        protected abstract string GetValuePropertyName();

        #region IDynamicCellBaseInternal Membres

        object IDynamicCellBaseInternal.GetValue()
        {
            return this.GetValue();
        }

        object IDynamicCellBase.ReferenceObject
        {
            get
            {
                return this.ReferenceObject;
            }
        }

        string IDynamicCellBase.GetValuePropertyName()
        {
            return this.GetValuePropertyName();
        }

        /// <summary>
        /// object.Equals also handles a null kind, so setting null twice raises once.
        /// </summary>
        public LookupKindBase LookupKind
        {
            get
            {
                return _lookupKind;
            }
            set
            {
                if (!object.Equals(_lookupKind, value))
                {
                    _lookupKind = value;
                    RaisePropertyChanged("LookupKind");
                }
            }
        }

        /// <summary>
        /// An explicit value wins. Otherwise the default is recomputed on each read, and a null
        /// default reads as false. Setting null restores the default.
        /// </summary>
        public bool IsNullable
        {
            get
            {
                if (_isNullable == null)
                {
                    bool? result = GetDefaultIsNullable();
                    return result != null && result.Value;
                }
                return _isNullable.Value;
            }
            set
            {
                _isNullable = value;
            }
        }

        protected virtual bool? GetDefaultIsNullable()
        {
            return null;
        }

        /// <summary>
        /// Event managers are kept per lookup module type inside the provider.
        /// </summary>
        private void RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
        {
            _internalProvider.RegisterEvents(lookupModuleType, events);
        }

        private void UnregisterEvents(Type lookupModuleType)
        {
            _internalProvider.UnregisterEvents(lookupModuleType);
        }

        private ILookupEventsManager GetEvents(Type lookupModuleType)
        {
            return _internalProvider.GetEvents(lookupModuleType);
        }

        #endregion

        #region IDynamicCellBaseInternal Membres
        /// <summary>
        /// Explicit interface members route to the private methods, so these operations are
        /// reachable only through ILookupEventsProvider.
        /// </summary>
        void ILookupEventsProvider.RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
        {
            this.RegisterEvents(lookupModuleType, events);
        }

        void ILookupEventsProvider.UnregisterEvents(Type lookupModuleType)
        {
            this.UnregisterEvents(lookupModuleType);
        }

        ILookupEventsManager ILookupEventsProvider.GetEvents(Type lookupModuleType)
        {
            return this.GetEvents(lookupModuleType);
        }

        public string PropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// Falls back to Title when PropertyName is empty, and Title throws if it is also empty.
        /// </summary>
        public string BindingPropertyName
        {
            get
            {
                return String.IsNullOrEmpty(PropertyName) ? this.Title : this.PropertyName;
            }
        }

        private string _formatText;
        private bool _fixedDecimal;
        private bool _fixedInteger;
        private int _maxLength;
        private TextAlignment _textAlignment;
        private bool _pasteOnlyNumericCharacters;
        /// <summary>
        /// Each flag starts true and becomes false on the first setter call that changes its value.
        /// It never returns to true, even if the original value is set back. TextAlignment has no
        /// such flag.
        /// </summary>
        private bool _isFormatTextDefault = true;
        private bool _isFixedIntegerDefault = true;
        private bool _isFixedDecimalDefault = true;
        private bool _isMaxLengthDefault = true;
        private bool _isPasteOnlyNumericCharactersDefault = true;

        /// <summary>
        /// Setting the value it already holds changes nothing and leaves the default flag true.
        /// </summary>
        public string FormatText
        {
            get { return _formatText; }
            set
            {
                if (!object.Equals(_formatText, value))
                {
                    _formatText = value;
                    _isFormatTextDefault = false;
                    RaisePropertyChanged("FormatText");
                }
            }
        }

        public bool FixedDecimal
        {
            get { return _fixedDecimal; }
            set
            {
                if (!object.Equals(_fixedDecimal, value))
                {
                    _fixedDecimal = value;
                    _isFixedDecimalDefault = false;
                    RaisePropertyChanged("FixedDecimal");
                }
            }
        }

        public bool FixedInteger
        {
            get { return _fixedInteger; }
            set
            {
                if (!object.Equals(_fixedInteger, value))
                {
                    _fixedInteger = value;
                    _isFixedIntegerDefault = false;
                    RaisePropertyChanged("FixedInteger");
                }
            }
        }

        public int MaxLength
        {
            get { return _maxLength; }
            set
            {
                if (!object.Equals(_maxLength, value))
                {
                    _maxLength = value;
                    _isMaxLengthDefault = false;
                    RaisePropertyChanged("MaxLength");
                }
            }
        }

        public TextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                if (!object.Equals(_textAlignment, value))
                {
                    _textAlignment = value;
                    RaisePropertyChanged("TextAlignment");
                }
            }
        }

        public bool PasteOnlyNumericCharacters
        {
            get { return _pasteOnlyNumericCharacters; }
            set
            {
                if (!object.Equals(_pasteOnlyNumericCharacters, value))
                {
                    _pasteOnlyNumericCharacters = value;
                    _isPasteOnlyNumericCharactersDefault = false;
                    RaisePropertyChanged("PasteOnlyNumericCharacters");
                }
            }
        }

        /// <summary>
        /// Lets internal consumers tell a setting that was chosen from one still at its default,
        /// including a chosen value equal to the default.
        /// </summary>
        bool IDynamicCellBaseInternal.IsFormatTextDefault
        {
            get { return _isFormatTextDefault; }
        }

        bool IDynamicCellBaseInternal.IsFixedIntegerDefault
        {
            get { return _isFixedIntegerDefault; }
        }

        bool IDynamicCellBaseInternal.IsFixedDecimalDefault
        {
            get { return _isFixedDecimalDefault; }
        }

        bool IDynamicCellBaseInternal.IsMaxLengthDefault
        {
            get { return _isMaxLengthDefault; }
        }

        bool IDynamicCellBaseInternal.IsPasteOnlyNumericCharactersDefault
        {
            get { return _isPasteOnlyNumericCharactersDefault; }
        }

        /// <summary>
        /// Implemented by subclasses. Value, ReferenceObject_PropertyChanged and the internal
        /// interface all go through these hooks.
        /// </summary>
        protected abstract object GetValue();
        protected abstract void SetValue(object value);

        #endregion
    }
}
