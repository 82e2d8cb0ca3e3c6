using System;
using System.Globalization;
using System.Reflection;

namespace Lanlavik.Data
{
    /// <summary>
    /// Editable adapter of an entity: between <see cref="BeginEdit"/> and <see cref="OwnedEditableObjectBase.EndEdit"/>
    /// the changes go to <see cref="UpdatingEntity"/>, a copy of <see cref="Entity"/>; ending the edit writes the copy's
    /// values into the entity, canceling it drops the copy.
    /// </summary>
    public abstract class EditableAdapterBase<TEntity> : EditableAdapterBase, IEditableAdapter<TEntity>
        where TEntity : class
    {
        private TEntity _entity;
        private TEntity _updatingEntity;
        private EditableAdapterFactory _adapterFactory;

        /// <summary>
        /// The adapted entity.
        /// </summary>
        public new TEntity Entity
        {
            get { return _entity; }
        }

        /// <summary>
        /// The entity as changed by the edit under way (the entity itself when no edit runs).
        /// </summary>
        public new TEntity UpdatingEntity
        {
            get { return _updatingEntity ?? _entity; }
        }

        /// <summary>
        /// The type of the adapted entity.
        /// </summary>
        public Type EntityType
        {
            get { return _entity == null ? typeof(TEntity) : _entity.GetType(); }
        }

        /// <summary>
        /// The factory making the adapters of the entities this one holds.
        /// </summary>
        public EditableAdapterFactory AdapterFactory
        {
            get { return _adapterFactory; }
        }

        object IEditableAdapterBase.Entity
        {
            get { return Entity; }
        }

        /// <summary>
        /// True if an edit changes a copy of the entity, written back when it ends (false: the entity itself).
        /// </summary>
        protected virtual bool EditsOnCopy
        {
            get { return BackupTypeInternal != BackupType.ProgressiveMemento; }
        }

        /// <summary>
        /// Gives the adapter its entity.
        /// </summary>
        public void InitializeEntity(object entity)
        {
            if (entity != null && !(entity is TEntity))
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The entity must be a {0}.", typeof(TEntity).FullName), "entity");
            _entity = (TEntity)entity;
            _updatingEntity = null;
            AfterEntityTypeInitialized();
        }

        /// <summary>
        /// Gives the adapter the factory that makes the adapters of the entities it holds.
        /// </summary>
        public void InitializeAdapterFactory(EditableAdapterFactory factory)
        {
            _adapterFactory = factory;
            AfterInitializeAdapterFactory();
        }

        /// <summary>
        /// Called once the entity (and so its type) is known.
        /// </summary>
        protected virtual void AfterEntityTypeInitialized()
        {
        }

        /// <summary>
        /// Starts an edit on a copy of the entity (nothing if one is running).
        /// </summary>
        public override void BeginEdit()
        {
            if (IsEditing)
                return;
            _updatingEntity = EditsOnCopy ? CloneableManager.DeepCopy(_entity) : null;
            base.BeginEdit();
        }

        /// <summary>
        /// Writes the edited copy's values into the entity, then ends the edit.
        /// </summary>
        protected override void EndEditInternal()
        {
            TEntity updating = _updatingEntity;
            if (updating != null && _entity != null)
                CopyFields(updating, _entity);
            _updatingEntity = null;
            base.EndEditInternal();
            ReleaseBackup(false);
            ClearAfterEndEdit();
        }

        /// <summary>
        /// Drops the edited copy, then cancels the edit.
        /// </summary>
        protected override void CancelEditInternal()
        {
            _updatingEntity = null;
            base.CancelEditInternal();
            ReleaseBackup(true);
            ClearCancelEditInternal();
        }

        /// <summary>
        /// The adapted entity.
        /// </summary>
        public override object GetEntity()
        {
            return Entity;
        }

        /// <summary>
        /// The entity as changed by the edit under way.
        /// </summary>
        public override object UpdatedEntity
        {
            get { return UpdatingEntity; }
        }

        /// <summary>
        /// The value of the property <paramref name="propertyName"/> of the entity edited (the copy while an edit runs).
        /// </summary>
        protected object ReadUncommitted(string propertyName)
        {
            TEntity entity = UpdatingEntity;
            return entity == null ? null : GetEntityValue(entity, GetEntityPropertyInfo(propertyName));
        }

        /// <summary>
        /// Writes <paramref name="value"/> into the property <paramref name="propertyName"/> of the entity edited (the copy
        /// while an edit runs): the value is kept only if the edit ends.
        /// </summary>
        protected void WriteUncommitted(string propertyName, object value)
        {
            TEntity entity = UpdatingEntity;
            if (entity == null)
                return;
            SetEntityValue(entity, GetEntityPropertyInfo(propertyName), value);
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Writes <paramref name="value"/> into the property <paramref name="propertyName"/> of the entity and of the copy
        /// under edit, if any: the value is kept whatever becomes of the edit.
        /// </summary>
        protected void WritePropertyEntity(string propertyName, object value)
        {
            System.Reflection.PropertyInfo propertyInfo = GetEntityPropertyInfo(propertyName);
            if (_entity != null)
                SetEntityValue(_entity, propertyInfo, value);
            if (_updatingEntity != null)
                SetEntityValue(_updatingEntity, propertyInfo, value);
            RaisePropertyChanged(propertyName);
        }

        private PropertyInfo GetEntityPropertyInfo(string propertyName)
        {
            PropertyInfo propertyInfo = GetMetaDataComplementary().GetPropertyInfo(EntityType, propertyName);
            if (propertyInfo == null)
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} has no property {1}.", EntityType.FullName, propertyName), "propertyName");
            return propertyInfo;
        }

        /// <summary>
        /// Raises the change of the property <paramref name="propertyInfo"/>.
        /// </summary>
        protected virtual void RefreshProperty(PropertyInfo propertyInfo)
        {
            RaisePropertyChanged(propertyInfo.Name);
        }

        /// <summary>
        /// Reads the property <paramref name="propertyInfo"/> of <paramref name="entity"/>.
        /// </summary>
        internal virtual object GetEntityValue(object entity, PropertyInfo propertyInfo)
        {
            return propertyInfo.GetValue(entity, null);
        }

        /// <summary>
        /// Writes the property <paramref name="propertyInfo"/> of <paramref name="entity"/>.
        /// </summary>
        internal virtual void SetEntityValue(object entity, PropertyInfo propertyInfo, object value)
        {
            propertyInfo.SetValue(entity, value, null);
        }

        /// <summary>
        /// Copies the instance fields of <paramref name="source"/> into <paramref name="target"/>, so the entity keeps
        /// its identity for those holding it.
        /// </summary>
        private static void CopyFields(TEntity source, TEntity target)
        {
            for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsInitOnly)
                        field.SetValue(target, field.GetValue(source));
                }
            }
        }
    }
}
