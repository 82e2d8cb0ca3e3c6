namespace Lanlavik.Data
{
    /// <summary>
    /// Editable object whose changes are to be saved: besides the edit, it knows whether it is being added
    /// (<see cref="BeginEditNew"/>), was added, was modified by an ended edit, or is deleted.
    /// </summary>
    public abstract class UpdatableObjectBase : OwnedEditableObjectBase, IEditableObjectInternal
    {
        private UpdatesPendingState _updatesPendingState;
        private bool _isDeleted;
        private bool _isModified;

        /// <summary>
        /// Whether the object is being added or was added.
        /// </summary>
        public UpdatesPendingState UpdatesPendingState
        {
            get { return _updatesPendingState; }
        }

        /// <summary>
        /// True while the object is being added (not saved yet).
        /// </summary>
        public bool IsAdding
        {
            get { return _updatesPendingState == UpdatesPendingState.Adding; }
        }

        /// <summary>
        /// True once the added object's edit ended.
        /// </summary>
        public bool IsAdded
        {
            get { return _updatesPendingState == UpdatesPendingState.Added; }
        }

        /// <summary>
        /// True while the object is being added or once it was added (not saved yet).
        /// </summary>
        public bool IsAddingOrAdded()
        {
            return IsAdding || IsAdded;
        }

        /// <summary>
        /// True once the object is deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// <see cref="IsDeleted"/>, for the framework.
        /// </summary>
        internal bool IsDeletedInternal
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        /// <summary>
        /// True once an ended edit changed the object.
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
        }

        /// <summary>
        /// Where the edit stands: adding, modified, editing or none.
        /// </summary>
        public override EditState EditState
        {
            get { return IsAdding ? EditState.Adding : base.EditState; }
        }

        /// <summary>
        /// <see cref="Data.EditState.Adding"/> marks the object as being added and starts its edit; the other states as
        /// for any editable object.
        /// </summary>
        public override void SetEditState(EditState state)
        {
            if (state == EditState.Adding)
                BeginEditNew();
            else
                base.SetEditState(state);
        }

        /// <summary>
        /// Starts the edit of an object being added.
        /// </summary>
        public void BeginEditNew()
        {
            TransformToAddingObject();
            BeginEdit();
        }

        /// <summary>
        /// Ends the edit of an object being added, which is then added.
        /// </summary>
        public void ForceEndEditOnAdding()
        {
            if (!IsAdding)
                return;
            EndEdit();
            if (!IsEditing)
                SetUpdatesPendingState(UpdatesPendingState.Added);
        }

        /// <summary>
        /// Marks the object as being added.
        /// </summary>
        public void TransformToAddingObject()
        {
            SetUpdatesPendingState(UpdatesPendingState.Adding);
        }

        /// <summary>
        /// Marks the object as deleted.
        /// </summary>
        public void TransformToDeletedObject()
        {
            if (_isDeleted)
                return;
            _isDeleted = true;
            RaisePropertyChanged("IsDeleted");
        }

        /// <summary>
        /// An edit that changed the object marks it modified; an added object whose edit ends is added.
        /// </summary>
        protected override void EndEditInternal()
        {
            if (IsModifying)
                _isModified = true;
            base.EndEditInternal();
            if (IsAdding)
                SetUpdatesPendingState(UpdatesPendingState.Added);
        }

        /// <summary>
        /// Cancels the edit; an object being added is no more.
        /// </summary>
        protected override void CancelEditInternal()
        {
            base.CancelEditInternal();
            if (IsAdding)
                SetUpdatesPendingState(UpdatesPendingState.None);
        }

        /// <summary>
        /// Forgets the pending changes: the object is no more being added, added, modified or deleted.
        /// </summary>
        protected void ClearUpdatesPending()
        {
            _isModified = false;
            if (_isDeleted)
            {
                _isDeleted = false;
                RaisePropertyChanged("IsDeleted");
            }
            SetUpdatesPendingState(UpdatesPendingState.None);
        }

        private void SetUpdatesPendingState(UpdatesPendingState state)
        {
            if (_updatesPendingState == state)
                return;
            _updatesPendingState = state;
            RaisePropertyChanged("UpdatesPendingState");
            RaisePropertyChanged("IsAdding");
            RaisePropertyChanged("IsAdded");
            RaisePropertyChanged("EditState");
        }
    }
}
