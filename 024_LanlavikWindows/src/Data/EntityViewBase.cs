using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// View of an entity shown in a module: it can be selected in the list that holds it.
    /// </summary>
    public class EntityViewBase<TEntity> : ViewBase<TEntity>, IEntityViewBaseInternal
        where TEntity : class
    {
        /// <summary>
        /// The selection of the view (held by its list when it has one).
        /// </summary>
        public static readonly ViewValueProperty<EntityViewBase<TEntity>, bool> IsSelectedProperty = new ViewValueProperty<EntityViewBase<TEntity>, bool>("IsSelected");

        /// <summary>
        /// Names of the entity's properties, as the views declare their properties by them.
        /// </summary>
        protected static class NameOfProperty
        {
            /// <summary>
            /// The name of the entity's property that <paramref name="property"/> reads.
            /// </summary>
            public static string Of<TValue>(System.Linq.Expressions.Expression<System.Func<TEntity, TValue>> property)
            {
                return ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name;
            }
        }

        /// <summary>
        /// The module holding this view.
        /// </summary>
        public IUIModule Module
        {
            get { return ParentHighest as IUIModule; }
        }

        /// <summary>
        /// Puts the values of <paramref name="entity"/> into the view's entity (a copy of them if
        /// <paramref name="isDeepCopy"/>), as a list view's <c>SetValues</c> does for each of its rows.
        /// </summary>
        public void SetValues(TEntity entity, bool isDeepCopy)
        {
            SetValuesInternal(entity, isDeepCopy);
        }

        /// <summary>
        /// The list view holding this view, or null.
        /// </summary>
        internal IListViewInternal OwnerListView
        {
            get { return Owner as IListViewInternal; }
        }

        /// <summary>
        /// True if the view is selected: the list holding the view keeps its selection; a view out of a list keeps
        /// its own.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                IListViewInternal list = Owner as IListViewInternal;
                return list != null ? list.GetItemIsSelected(this) : GetValue(IsSelectedProperty);
            }

            set
            {
                IListViewInternal list = Owner as IListViewInternal;
                if (list != null)
                    list.SetItemIsSelected(this, value);
                else
                    SetValue(IsSelectedProperty, value);
            }
        }

        /// <summary>
        /// Runs, once the view is initialized, after the change of a property's value is accepted and written (its
        /// Changed handlers have run): the view's per-property hook, before the change is raised to the bindings.
        /// </summary>
        protected override bool BeforeRaisePropertyChanged(string propertyName)
        {
            PropertyChangeInfo propertyInfo = IsInitialized ? PropertyChangeManager.GetPropertyChangeInfo(this, propertyName) : null;
            bool canRaise = base.BeforeRaisePropertyChanged(propertyName);
            if (propertyInfo != null && propertyInfo.PropertyDescriptor != null)
            {
                OnEntityInstancePropertyValidating(new EntityInstancePropertyValidatingEventArgs<TEntity, EntityViewBase<TEntity>>(propertyInfo.PropertyDescriptor, this, System.Globalization.CultureInfo.CurrentCulture));
            }

            return canRaise;
        }

        /// <summary>
        /// Per-property hook: called after a property of this view instance is changed (<c>e.PropertyDescription</c>),
        /// for the view to keep what depends on it in step. Does nothing here.
        /// </summary>
        protected virtual void OnEntityInstancePropertyValidating(EntityInstancePropertyValidatingEventArgs<TEntity, EntityViewBase<TEntity>> e)
        {
        }

        /// <summary>
        /// Raises the change of <see cref="IsSelected"/>.
        /// </summary>
        protected void IsSelectedChange()
        {
            ((IInputPropertyDescriptor<bool>)IsSelectedProperty).RaiseProperty(this);
        }

        void ISelectableObject.IsSelectedChange()
        {
            IsSelectedChange();
        }

        IUpdatablePropertyDescriptorInternal<bool> IEntityViewBaseInternal.IsSelectedProperty
        {
            get { return IsSelectedProperty; }
        }
    }
}
