namespace Lanlavik.Data
{
    /// <summary>
    /// Editable adapter of an entity, whatever its type: besides the edit, it knows whether its entity is being added
    /// (<see cref="BeginEditNew"/>), was added, or is deleted.
    /// </summary>
    public abstract class EditableAdapterBase : OwnedEditableObjectBase, IUpdatableObjectInternal, IEditableObjectInternal, IBusinessResultEntitySource
    {
        private UpdatesPendingState _updatesPendingState;
        private bool _isDeleted;
        private bool _isModified;

        /// <summary>
        /// The adapted entity.
        /// </summary>
        public abstract object GetEntity();

        /// <summary>
        /// The entity as changed by the edit under way.
        /// </summary>
        public abstract object UpdatedEntity { get; }

        /// <summary>
        /// Whether the entity is being added or was added.
        /// </summary>
        public UpdatesPendingState UpdatesPendingState
        {
            get { return _updatesPendingState; }
        }

        /// <summary>
        /// True while the entity is being added (not saved yet).
        /// </summary>
        public bool IsAdding
        {
            get { return _updatesPendingState == UpdatesPendingState.Adding; }
        }

        /// <summary>
        /// True once the added entity's edit ended.
        /// </summary>
        public bool IsAdded
        {
            get { return _updatesPendingState == UpdatesPendingState.Added; }
        }

        /// <summary>
        /// True once the entity is deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// True if no other object holds this one.
        /// </summary>
        public bool IsRootNode
        {
            get { return Owner == null; }
        }

        /// <summary>
        /// Where the edit stands: adding, modified, editing or none.
        /// </summary>
        public override EditState EditState
        {
            get { return IsAdding ? EditState.Adding : base.EditState; }
        }

        /// <summary>
        /// <see cref="Data.EditState.Adding"/> marks the entity as being added and starts its edit; the other states as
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
        /// The entity as changed by the edit under way.
        /// </summary>
        public object UpdatingEntity
        {
            get { return UpdatedEntity; }
        }

        /// <summary>
        /// The entity as it was before the changes.
        /// </summary>
        public object KeyOfEntity
        {
            get { return GetEntity(); }
        }

        /// <summary>
        /// True once an ended edit changed the entity.
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
        }

        /// <summary>
        /// The message asking to confirm the deletion of the entity (null: the default message).
        /// </summary>
        public virtual string DeleteRequestMessage
        {
            get { return null; }
        }

        /// <summary>
        /// Starts the edit of an entity being added.
        /// </summary>
        public void BeginEditNew()
        {
            TransformToAddingObject();
            BeginEdit();
        }

        /// <summary>
        /// Ends the edit of an entity being added, which is then added.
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
        /// Marks the entity as being added.
        /// </summary>
        public void TransformToAddingObject()
        {
            SetUpdatesPendingState(UpdatesPendingState.Adding);
        }

        /// <summary>
        /// Marks the entity as deleted.
        /// </summary>
        public void TransformToDeletedObject()
        {
            if (_isDeleted)
                return;
            _isDeleted = true;
            RaisePropertyChanged("IsDeleted");
        }

        /// <summary>
        /// An added entity whose edit ends is added; one whose edit is canceled is no more being added.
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
        /// Cancels the edit; an entity being added is no more.
        /// </summary>
        protected override void CancelEditInternal()
        {
            base.CancelEditInternal();
            if (IsAdding)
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
