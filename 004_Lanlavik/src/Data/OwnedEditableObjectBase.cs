using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Lanlavik.Data
{
    /// <summary>
    /// An owned bindable object edited in a transaction: <see cref="BeginEdit"/> keeps the values of its
    /// properties, <see cref="CancelEdit"/> puts them back, <see cref="EndEdit"/> keeps the new ones; the owned
    /// children are edited, canceled and committed with it.
    /// </summary>
    public abstract class OwnedEditableObjectBase : OwnedBindableObjectBase, IEditableObject, System.ComponentModel.IEditableObject
    {
        private Dictionary<PropertyDescriptor, object> _valuesAtBeginEdit;
        private bool _isReadOnly;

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
        public bool IsReadOnly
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
                return IsEditing && (_valuesAtBeginEdit.Any(value => !Equals(value.Key.GetValue(this), value.Value))
                    || EditableChildren.Any(child => child.IsModifying));
            }
        }

        /// <summary>
        /// True if the object has something to save (by default: the edit changed a value).
        /// </summary>
        public virtual bool IsRecordable
        {
            get { return IsModifying; }
        }

        /// <summary>
        /// True if the edit can be committed.
        /// </summary>
        internal virtual bool CanEndEdit
        {
            get { return IsEditing; }
        }

        /// <summary>
        /// The owned child held by the property <paramref name="propertyName"/>, or null.
        /// </summary>
        public OwnedEditableObjectBase GetChildren(string propertyName)
        {
            return FindChild(propertyName) as OwnedEditableObjectBase;
        }

        /// <summary>
        /// Starts an edit (nothing if one is running): keeps the values of the writable properties and starts the
        /// edit of the owned children.
        /// </summary>
        public virtual void BeginEdit()
        {
            if (IsEditing)
                return;
            Dictionary<PropertyDescriptor, object> values = new Dictionary<PropertyDescriptor, object>();
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                // The framework's own state (read-only, edit state...) is not part of the edit.
                if (property.IsReadOnly || property.ComponentType.IsAssignableFrom(typeof(OwnedEditableObjectBase)))
                    continue;
                values[property] = property.GetValue(this);
            }
            _valuesAtBeginEdit = values;
            foreach (OwnedEditableObjectBase child in EditableChildren)
                child.BeginEdit();
            RaiseEditStateChanged();
        }

        /// <summary>
        /// Commits the edit, if one is running.
        /// </summary>
        public void EndEdit()
        {
            if (CanEndEdit)
                EndEditInternal();
        }

        /// <summary>
        /// Commits the owned children's edits, then forgets the kept values.
        /// </summary>
        protected virtual void EndEditInternal()
        {
            foreach (OwnedEditableObjectBase child in EditableChildren)
                child.EndEdit();
            _valuesAtBeginEdit = null;
            RaiseEditStateChanged();
        }

        /// <summary>
        /// Cancels the edit, if one is running.
        /// </summary>
        public void CancelEdit()
        {
            if (IsEditing)
                CancelEditInternal();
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

        private void RaiseEditStateChanged()
        {
            RaisePropertyChanged("IsEditing");
            RaisePropertyChanged("IsModifying");
            RaisePropertyChanged("IsRecordable");
        }
    }
}
