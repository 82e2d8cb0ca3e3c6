using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// The common base for events on an entity-instance property, carrying that property together
    /// with the view the event concerns.
    /// </summary>
    public class EntityInstancePropertyBaseEventArgs<TEntity, TEntityView> : InputPropertyDescriptorEventArgs<TEntity, TEntityView>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        private readonly EntityInstanceProperty<TEntity, TEntityView> _instanceProperty;

        public EntityInstancePropertyBaseEventArgs(EntityInstanceProperty<TEntity, TEntityView> instanceProperty, TEntityView entityView)
            : base(entityView)
        {
            this._instanceProperty = instanceProperty;
        }

        public EntityInstanceProperty<TEntity, TEntityView> InstanceProperty
        {
            get { return _instanceProperty; }
        }
    }

    /// <summary>
    /// Argument de l'événement d'initialisation de la propriété déclenché pour initialiser la propriété aux valeurs
    /// par défaut dans le cas d'un AddNewItem
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TEntityView"></typeparam>
    public class EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TEntityView> : EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        private readonly TEntity _newEntity;

        public EntityInstancePropertySetDefaultValuesEventArgs(EntityInstanceProperty<TEntity, TEntityView> instanceProperty, TEntityView entityView, TEntity newEntity)
            : base(instanceProperty, entityView)
        {
            this._newEntity = newEntity;
        }

        public TEntity NewEntity
        {
            get { return _newEntity; }
        }

        /// <summary>
        /// A plain flag that handlers set to report whether the default-valued new entity can be
        /// recorded.
        /// </summary>
        public Boolean IsRecordable { get; set; }
    }

    /// <summary>
    /// Argument de l'événement déclenché lors de la validation d'une propriété
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TEntityView"></typeparam>
    public class EntityInstancePropertyValidatingEventArgs<TEntity, TEntityView> : EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        private readonly Boolean _isChildInError;
        private readonly CultureInfo _cultureInfo;
        /// <summary>
        /// Created once per event and never replaced, so the results of all handlers build up in
        /// one object.
        /// </summary>
        private readonly BusinessResult _businessResult = new BusinessResult();

        public EntityInstancePropertyValidatingEventArgs(EntityInstanceProperty<TEntity, TEntityView> instanceProperty, TEntityView entityView,
            Boolean isChildInError, CultureInfo cultureInfo)
            : base(instanceProperty, entityView)
        {
            this._isChildInError = isChildInError;
            this._cultureInfo = cultureInfo;
        }

        /// <summary>
        /// Per-property form, raised to <see cref="EntityViewBase{TEntity}"/>'s OnEntityInstancePropertyValidating once
        /// the value of <paramref name="propertyDescription"/> is changed in the view (no instance property).
        /// </summary>
        public EntityInstancePropertyValidatingEventArgs(IUpdatablePropertyDescriptor propertyDescription, TEntityView entityView, CultureInfo cultureInfo)
            : this(null, entityView, false, cultureInfo)
        {
            this.PropertyDescription = propertyDescription;
        }

        /// <summary>
        /// The property whose change is validated (per-property form), or null for the validation of the instance.
        /// </summary>
        public IUpdatablePropertyDescriptor PropertyDescription { get; }

        public bool IsChildInError
        {
            get { return _isChildInError; }
        }

        public CultureInfo CultureInfo
        {
            get { return _cultureInfo; }
        }

        public BusinessResult BusinessResult
        {
            get { return _businessResult; }
        }

        /// <summary>
        /// The entity as it stands before the edit being validated (that of the view).
        /// </summary>
        public TEntity Entity
        {
            get { return EntityView.Entity; }
        }

        protected sealed override Boolean CheckBusinessResultsPending(BusinessResult businessResult)
        {
            // Every pending result is merged into the event's result, but only this one's success
            // is returned to the caller.
            this.BusinessResult.Merge(businessResult);
            return businessResult.IsSuccess;
        }
    }

    /// <summary>
    /// Carries no data beyond the property and the view; it is raised once validation is over.
    /// </summary>
    public class EntityInstancePropertyValidatedEventArgs<TEntity, TEntityView> : EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        public EntityInstancePropertyValidatedEventArgs(EntityInstanceProperty<TEntity, TEntityView> instanceProperty, TEntityView entityView)
            : base(instanceProperty, entityView)
        {
        }
    }

    /// <summary>
    /// Argument de l'événement déclenché pour initialiser une vue
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TEntityView"></typeparam>
    public class EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView> : EntityInstancePropertyBaseEventArgs<TEntity, TEntityView>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        public EntityInstancePropertyInitializedEventArgs(EntityInstanceProperty<TEntity, TEntityView> instanceProperty, TEntityView entityView)
            : base(instanceProperty, entityView)
        {
        }

        public EntityInstancePropertyInitializedTrigger Trigger
        {
            // Read from the view each time, so it reflects the trigger set on the view when this
            // property is read.
            get { return EntityView.TriggerForInitializedEvent; }
        }
    }
}
