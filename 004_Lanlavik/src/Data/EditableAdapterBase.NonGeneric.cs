using Lanlavik.Data.Backup;
using Lanlavik.Data.MetaData;

namespace Lanlavik.Data
{
    /// <summary>
    /// Editable adapter of an entity, whatever its type: the entity's changes are saved through it.
    /// </summary>
    public abstract class EditableAdapterBase : UpdatableObjectBase, IUpdatableObjectInternal, IBusinessResultEntitySource
    {
        private EditableAdapterMetaData _metaData;

        /// <summary>
        /// How what a cancelled edit puts back is kept (null: the adapter's own way).
        /// </summary>
        internal BackupType? BackupTypeInternal { get; set; }

        private ProgressiveMemento _backup;

        /// <summary>
        /// Keeps the present state of the adapter (chained to those its children keep), put back if the edit is
        /// cancelled.
        /// </summary>
        internal void CreateBackup()
        {
            _backup = CreateProgressiveMementoInternal(null);
        }

        /// <summary>
        /// Forgets the state kept by <see cref="CreateBackup"/>, after putting it back if <paramref name="restore"/>.
        /// </summary>
        internal void ReleaseBackup(bool restore)
        {
            ProgressiveMemento backup = _backup;
            _backup = null;
            if (restore && backup != null)
                backup.Restore();
        }

        /// <summary>
        /// The adapted entity.
        /// </summary>
        public abstract object GetEntity();

        /// <summary>
        /// The adapted entity.
        /// </summary>
        public object Entity
        {
            get { return GetEntity(); }
        }

        /// <summary>
        /// The entity as changed by the edit under way.
        /// </summary>
        public abstract object UpdatedEntity { get; }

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
        /// True if no other object holds this one.
        /// </summary>
        public bool IsRootNode
        {
            get { return Owner == null; }
        }

        /// <summary>
        /// The metadata of the adapter: the one given to it, else its own if it carries some, else that of its type.
        /// </summary>
        internal EditableAdapterMetaData MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;
                ITypeMetaDataProvider provider = this as ITypeMetaDataProvider;
                EditableAdapterMetaData metaData = provider != null ? provider.MetaData : null;
                return metaData ?? EditableAdapterMetaDataRepository.GetFor(GetType());
            }
            set { _metaData = value; }
        }

        /// <summary>
        /// The view holding this one (through the list holding it, if any), or null.
        /// </summary>
        public object ParentView
        {
            get
            {
                OwnedEditableObjectBase owner = Owner;
                if (owner is System.Collections.IList)
                    owner = owner.Owner;
                return owner;
            }
        }

        /// <summary>
        /// Makes <paramref name="newCurrent"/> the adapted entity.
        /// </summary>
        internal virtual void SetCurrent(object newCurrent)
        {
            BeforeSetCurrent(newCurrent);
            ((IEditableAdapterBase)this).InitializeEntity(newCurrent);
            AfterSetCurrent();
        }

        /// <summary>
        /// Called before <paramref name="entity"/> becomes the adapted entity.
        /// </summary>
        protected virtual void BeforeSetCurrent(object entity)
        {
        }

        /// <summary>
        /// Called once the adapted entity was replaced.
        /// </summary>
        internal virtual void AfterSetCurrent()
        {
        }

        /// <summary>
        /// Called once the adapter has the factory making the adapters of the entities it holds.
        /// </summary>
        internal virtual void AfterInitializeAdapterFactory()
        {
        }

        /// <summary>
        /// The message asking to confirm the deletion of the entity (null: the default message).
        /// </summary>
        public virtual string DeleteRequestMessage
        {
            get { return null; }
        }

        /// <summary>
        /// The message asking to confirm the cancel of the edit (null: the default message).
        /// </summary>
        public virtual string CancelRequestMessage
        {
            get { return null; }
        }

        /// <summary>
        /// The state of the adapter to keep at this point of the edit, chained to <paramref name="childMemento"/> (the
        /// state of what it holds): an adapter with no state of its own passes the chained one on.
        /// </summary>
        internal virtual ProgressiveMemento CreateProgressiveMementoInternal(ProgressiveMemento childMemento)
        {
            return childMemento;
        }

        /// <summary>
        /// Puts the values of <paramref name="entities"/> into the adapted entity (copies of them if
        /// <paramref name="isDeepCopy"/>), then raises the change of every property.
        /// </summary>
        internal virtual void SetValuesInternal(object entities, bool isDeepCopy)
        {
            object entity = GetEntity();
            if (entity == null || entities == null)
                return;
            object source = isDeepCopy ? CloneableManager.DeepCopy(entities) : entities;
            for (System.Type type = entity.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                if (!type.IsInstanceOfType(source))
                    continue;
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (!field.IsInitOnly)
                        field.SetValue(entity, field.GetValue(source));
                }
            }
            Refresh();
        }
    }
}
