using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Data
{
    /// <summary>
    /// An owned bindable object edited in a transaction: <see cref="BeginEdit"/> keeps the values of its
    /// properties, <see cref="CancelEdit"/> puts them back, <see cref="EndEdit"/> keeps the new ones; the owned
    /// children are edited, canceled and committed with it.
    /// </summary>
    public abstract class OwnedEditableObjectBase : OwnedBindableObjectBase, IEditableObject, System.ComponentModel.IEditableObject, IValidatableObject
    {
        private Dictionary<PropertyDescriptor, object> _valuesAtBeginEdit;
        private readonly HashSet<string> _writtenProperties = new HashSet<string>();
        private bool _isReadOnly;
        private bool _inBeginEdit;
        private bool _isCancelingEdit;
        private bool _isCancelingFromEndEdit;
        private bool _initialisationLaunched;
        private int _disableCanInvokeEvents;
        private OwnedEditableObjectBase _beginEditTrigger;

        /// <summary>
        /// The owner, or null.
        /// </summary>
        public new OwnedEditableObjectBase Owner
        {
            get { return base.Owner as OwnedEditableObjectBase; }
        }

        /// <summary>
        /// True if the object is shown read-only.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    RaisePropertyChanged("IsReadOnly");
                }
            }
        }

        /// <summary>
        /// True once the last validation accepted the object (false again when an edit starts).
        /// </summary>
        public bool IsValidated { get; private set; }

        /// <summary>
        /// True between <see cref="BeginEdit"/> and <see cref="EndEdit"/> or <see cref="CancelEdit"/>.
        /// </summary>
        public bool IsEditing
        {
            get { return _valuesAtBeginEdit != null; }
        }

        /// <summary>
        /// True while the edit has changed a value of this object or of an owned child.
        /// </summary>
        public bool IsModifying
        {
            get
            {
                return IsEditing && (_writtenProperties.Count > 0
                    || _valuesAtBeginEdit.Any(value => !Equals(value.Key.GetValue(this), value.Value))
                    || EditableChildren.Any(child => child.IsModifying));
            }
        }

        /// <summary>
        /// False for an object that never has anything to save (a row standing for an entity not saved yet).
        /// </summary>
        public bool CanViewIsRecordable { get; set; } = true;

        /// <summary>
        /// True if the object has something to save (by default: the edit changed a value).
        /// </summary>
        public virtual bool IsRecordable
        {
            get { return CanViewIsRecordable && IsModifying; }
        }

        /// <summary>
        /// True if the edit can be committed.
        /// </summary>
        internal virtual bool CanEndEdit
        {
            get { return IsEditing; }
        }

        /// <summary>
        /// The owned child number <paramref name="index"/> if it is editable, else null.
        /// </summary>
        public new OwnedEditableObjectBase GetChildren(int index)
        {
            return base.GetChildren(index) as OwnedEditableObjectBase;
        }

        /// <summary>
        /// The owned child held by the property <paramref name="propertyName"/>, or null.
        /// </summary>
        public OwnedEditableObjectBase GetChildren(string propertyName)
        {
            return GetOwnedEditableObjectBaseInternal(propertyName) as OwnedEditableObjectBase;
        }

        /// <summary>
        /// The owned child held by the property <paramref name="propertyName"/>, or null.
        /// </summary>
        protected virtual object GetOwnedEditableObjectBaseInternal(string propertyName)
        {
            return FindChild(propertyName);
        }

        /// <summary>
        /// Raised when the object whose state is saved for an editable object is asked: a handler may put another
        /// one in its place.
        /// </summary>
        public static event EventHandler<ObjectToSaveEventArgs> RequestObjectToSave;

        /// <summary>
        /// The object whose state is saved for this one: the adapted entity of an adapter (else null), unless a
        /// handler of <see cref="RequestObjectToSave"/> gives another.
        /// </summary>
        internal object GetObjectToSave()
        {
            EditableAdapterBase adapter = this as EditableAdapterBase;
            var e = new ObjectToSaveEventArgs(adapter != null ? adapter.Entity : null);
            if (RequestObjectToSave != null)
                RequestObjectToSave(this, e);
            return e.ObjectToSave;
        }

        /// <summary>
        /// Where the edit stands: modified, editing or none.
        /// </summary>
        public virtual EditState EditState
        {
            get
            {
                if (!IsEditing)
                    return EditState.None;
                return IsModifying ? EditState.Modified : EditState.Edition;
            }
        }

        /// <summary>
        /// Brings the edit to <paramref name="state"/>: <see cref="Data.EditState.Modified"/> starts the edit if needed and
        /// marks the object changed whatever its values, <see cref="Data.EditState.Edition"/> starts the edit,
        /// <see cref="Data.EditState.None"/> ends it.
        /// </summary>
        public virtual void SetEditState(EditState state)
        {
            switch (state)
            {
                case EditState.None:
                    EndEdit();
                    break;
                case EditState.Edition:
                    BeginEdit();
                    break;
                case EditState.Modified:
                    BeginEdit();
                    if (IsEditing && _writtenProperties.Add(string.Empty))
                        RaiseEditStateChanged();
                    break;
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "The edit state {0} cannot be set on a {1}.", state, GetType().Name));
            }
        }

        /// <summary>
        /// The view already made for the property <paramref name="propertyName"/> (an owned child), or null.
        /// </summary>
        protected OwnedEditableObjectBase TryGetView(string propertyName)
        {
            return FindChild(propertyName) as OwnedEditableObjectBase;
        }

        /// <summary>
        /// True while the refreshes of the object are deferred (none by default).
        /// </summary>
        public virtual bool IsDeferredRefresh
        {
            get { return false; }
        }

        /// <summary>
        /// A warning the validation left, shown once the edit ended (cleared when an edit starts).
        /// </summary>
        public string EndEditWarningMessage { get; protected set; }

        /// <summary>
        /// True while <see cref="BeginEdit"/> runs.
        /// </summary>
        public bool InBeginEdit
        {
            get { return _inBeginEdit; }
        }

        /// <summary>
        /// True while <see cref="CancelEdit"/> runs.
        /// </summary>
        public bool IsCancelingEdit
        {
            get { return _isCancelingEdit; }
        }

        /// <summary>
        /// True while the end of an edit forgets what the edit kept (the values stay: nothing is canceled).
        /// </summary>
        public bool IsCancelingFromEndEdit
        {
            get { return _isCancelingFromEndEdit; }
        }

        /// <summary>
        /// True unless the events of the object's properties are held back (<see cref="DisableCanInvokeEvents"/>).
        /// </summary>
        internal bool CanInvokeEvents
        {
            get { return _disableCanInvokeEvents == 0; }
        }

        /// <summary>
        /// Holds back the events of the object's properties until as many <see cref="EnableCanInvokeEvents"/> calls.
        /// </summary>
        internal void DisableCanInvokeEvents()
        {
            _disableCanInvokeEvents++;
        }

        /// <summary>
        /// Undoes one <see cref="DisableCanInvokeEvents"/>.
        /// </summary>
        internal void EnableCanInvokeEvents()
        {
            if (_disableCanInvokeEvents > 0)
                _disableCanInvokeEvents--;
        }

        /// <summary>
        /// True if the edit under way changed the property <paramref name="propertyName"/> (written, or its value differs
        /// from that of the start of the edit).
        /// </summary>
        protected bool IsPropertyChanged(string propertyName)
        {
            if (!IsEditing)
                return false;
            if (_writtenProperties.Contains(propertyName))
                return true;
            foreach (KeyValuePair<PropertyDescriptor, object> value in _valuesAtBeginEdit)
            {
                if (value.Key.Name == propertyName)
                    return !Equals(value.Key.GetValue(this), value.Value);
            }
            return false;
        }

        /// <summary>
        /// Marks the property <paramref name="propertyName"/> as changed by the edit under way, whatever its value (nothing
        /// out of an edit).
        /// </summary>
        protected virtual void WriteProperty(string propertyName)
        {
            if (IsEditing && _writtenProperties.Add(propertyName))
                RaiseEditStateChanged();
        }

        /// <summary>
        /// Gives the default values of a new object: true in <paramref name="viewIsRecordable"/> if the object has something to
        /// save as it is (by default: an owned child that has).
        /// </summary>
        internal virtual void SetDefaultValues(object entity, out bool viewIsRecordable)
        {
            viewIsRecordable = EditableChildren.Any(child => child.IsRecordable);
        }

        /// <summary>
        /// Called once the object has an owner, to initialize what depends on it (once until an edit is canceled).
        /// </summary>
        protected virtual void LaunchInitialisation()
        {
        }

        internal override void AfterSetOwner()
        {
            base.AfterSetOwner();
            if (Owner != null && !_initialisationLaunched)
            {
                _initialisationLaunched = true;
                LaunchInitialisation();
            }
        }

        /// <summary>
        /// True if the object shows the entity of key <paramref name="entityKey"/>.
        /// </summary>
        protected virtual bool IsMatchedView(EntityKey entityKey)
        {
            return false;
        }

        /// <summary>
        /// The object or owned child (searched depth first) showing the entity of key <paramref name="entityKey"/>, or null.
        /// </summary>
        public OwnedEditableObjectBase FindView(EntityKey entityKey)
        {
            if (entityKey == null)
                return null;
            if (IsMatchedView(entityKey))
                return this;
            foreach (OwnedBindableObjectBase child in Children)
            {
                OwnedEditableObjectBase editable = child as OwnedEditableObjectBase;
                OwnedEditableObjectBase found = editable != null ? editable.FindView(entityKey) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Validates the object and its owned children: false if a rule refuses it.
        /// </summary>
        public bool Validate(CultureInfo cultureInfo)
        {
            bool isValidated = true;
            if (!EnableValidation(ref isValidated))
                return IsValidated = isValidated;
            BeforeValidate();
            try
            {
                return IsValidated = ValidateInternal(cultureInfo);
            }
            finally
            {
                AfterValidate();
            }
        }

        /// <summary>
        /// True if the validation can run; when false, <paramref name="isValidated"/> is the answer of the validation.
        /// </summary>
        protected virtual bool EnableValidation(ref bool isValidated)
        {
            return true;
        }

        /// <summary>
        /// Called before the validation runs.
        /// </summary>
        protected virtual void BeforeValidate()
        {
        }

        /// <summary>
        /// Called once the validation ran (even if it failed).
        /// </summary>
        protected virtual void AfterValidate()
        {
        }

        /// <summary>
        /// Validates the owned children (all of them, so each shows its faults): false if one is refused.
        /// </summary>
        protected virtual bool ValidateInternal(CultureInfo cultureInfo)
        {
            bool isValidated = true;
            foreach (OwnedEditableObjectBase child in EditableChildren)
                isValidated = child.Validate(cultureInfo) && isValidated;
            return isValidated;
        }

        /// <summary>
        /// Starts an edit (nothing if one is running): keeps the values of the writable properties and starts the
        /// edit of the owned children.
        /// </summary>
        public virtual void BeginEdit()
        {
            if (IsEditing)
                return;
            _inBeginEdit = true;
            EndEditWarningMessage = null;
            try
            {
                BeginEditInternal(EditState.Edition);
            }
            finally
            {
                _inBeginEdit = false;
            }
            OwnedEditableObjectBase owner = Owner;
            if (owner != null && IsEditing)
                owner.BeginEdit(this);
        }

        /// <summary>
        /// Starts the edit of this object because its owned child <paramref name="triggerObject"/> started one (the other
        /// children are left out of it).
        /// </summary>
        protected virtual void BeginEdit(OwnedEditableObjectBase triggerObject)
        {
            _beginEditTrigger = triggerObject;
            try
            {
                BeginEdit();
            }
            finally
            {
                _beginEditTrigger = null;
            }
        }

        /// <summary>
        /// Starts the edit in <paramref name="state"/>: keeps the values of the writable properties and starts the edit
        /// of the owned children.
        /// </summary>
        protected virtual void BeginEditInternal(EditState state)
        {
            Dictionary<PropertyDescriptor, object> values = new Dictionary<PropertyDescriptor, object>();
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                // The framework's own state (read-only, edit state...) is not part of the edit.
                if (property.IsReadOnly || property.ComponentType.IsAssignableFrom(typeof(OwnedEditableObjectBase)))
                    continue;
                values[property] = property.GetValue(this);
            }
            _valuesAtBeginEdit = values;
            IsValidated = false;
            if (_beginEditTrigger == null)
            {
                foreach (OwnedEditableObjectBase child in EditableChildren)
                    child.BeginEdit();
            }
            RaiseEditStateChanged();
        }

        /// <summary>
        /// Commits the edit, if one is running.
        /// </summary>
        public void EndEdit()
        {
            if (!CanEndEdit)
                return;
            EndEditInternal();
            OwnedEditableObjectBase owner = Owner;
            if (owner != null)
                owner.EndEditIsExecutedOn(this);
        }

        /// <summary>
        /// Called once the owned child <paramref name="children"/> ended its edit.
        /// </summary>
        protected virtual void EndEditIsExecutedOn(OwnedEditableObjectBase children)
        {
        }

        /// <summary>
        /// Called before the owned child <paramref name="children"/> cancels its edit.
        /// </summary>
        protected virtual void CancelEditIsExecutingOn(OwnedEditableObjectBase children)
        {
        }

        /// <summary>
        /// Called once the owned child <paramref name="children"/> canceled its edit.
        /// </summary>
        protected virtual void CancelEditIsExecutedOn(OwnedEditableObjectBase children)
        {
        }

        /// <summary>
        /// Commits the owned children's edits, then forgets the kept values.
        /// </summary>
        protected virtual void EndEditInternal()
        {
            foreach (OwnedEditableObjectBase child in EditableChildren)
                child.EndEdit();
            _valuesAtBeginEdit = null;
            _writtenProperties.Clear();
            RaiseEditStateChanged();
        }

        /// <summary>
        /// Cancels the edit, if one is running.
        /// </summary>
        public void CancelEdit()
        {
            if (!IsEditing)
                return;
            OwnedEditableObjectBase owner = Owner;
            if (owner != null)
                owner.CancelEditIsExecutingOn(this);
            _isCancelingEdit = true;
            try
            {
                CancelEditInternal();
            }
            finally
            {
                _isCancelingEdit = false;
            }
            if (owner != null)
                owner.CancelEditIsExecutedOn(this);
        }

        /// <summary>
        /// Forgets what the ended or canceled edit kept; <see cref="IsCancelingFromEndEdit"/> tells which.
        /// </summary>
        protected virtual void ClearCancelEditInternal()
        {
            if (!_isCancelingFromEndEdit)
                _initialisationLaunched = false;
        }

        /// <summary>
        /// Runs <see cref="ClearCancelEditInternal"/> for an ended edit.
        /// </summary>
        internal void ClearAfterEndEdit()
        {
            _isCancelingFromEndEdit = true;
            try
            {
                ClearCancelEditInternal();
            }
            finally
            {
                _isCancelingFromEndEdit = false;
            }
        }

        /// <summary>
        /// Cancels the owned children's edits, then puts back the values kept by <see cref="BeginEdit"/>.
        /// </summary>
        protected virtual void CancelEditInternal()
        {
            foreach (OwnedEditableObjectBase child in EditableChildren)
                child.CancelEdit();
            Dictionary<PropertyDescriptor, object> values = _valuesAtBeginEdit;
            _valuesAtBeginEdit = null;
            _writtenProperties.Clear();
            foreach (KeyValuePair<PropertyDescriptor, object> value in values)
            {
                if (!Equals(value.Key.GetValue(this), value.Value))
                    value.Key.SetValue(this, value.Value);
            }
            RaiseEditStateChanged();
        }

        private IEnumerable<OwnedEditableObjectBase> EditableChildren
        {
            get { return Children.OfType<OwnedEditableObjectBase>(); }
        }

        internal void RaiseEditStateChanged()
        {
            RaisePropertyChanged("IsEditing");
            RaisePropertyChanged("IsModifying");
            RaisePropertyChanged("IsRecordable");
            RaisePropertyChanged("EditState");
        }
    }
}
