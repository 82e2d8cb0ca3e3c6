using System;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Internal;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Description d'un context.
    /// </summary>
    /// <typeparam name="TContext">Description d'un context.</typeparam>
    public class UIContextDescription<TContext> : IObjectDescription<UIContextPresenter<TContext>>, IObjectDescription, IObjectFactory
        where TContext : UIContextBase<TContext>, new()
    {
        /// <summary>
        /// UIContextDescription
        /// </summary>
        public UIContextDescription()
            : this(ObjectScope.Current)
        {
        }

        /// <summary>
        /// Scope.
        /// </summary>
        private readonly ObjectScope _scope = ObjectScope.Current;

        /// <summary>
        /// Context Description.
        /// </summary>
        /// <param name="scope">Scope.</param>
        public UIContextDescription(ObjectScope scope)
        {
            // This scope decides in CreateInstance whether each presenter gets a fresh context or
            // a copy of the shared default.
            _scope = scope;
        }

        #region Implementation of IObjectDescription

        /// <summary>
        /// DescriptedType.
        /// </summary>
        public Type DescriptedType
        {
            get { return typeof(UIContextPresenter<TContext>); }
        }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name
        {
            // The name is a fixed constant, so every instance of this description, for any
            // TContext, reports the same name.
            get { return "ContextDescription"; }
        }

        /// <summary>
        /// OwnerType.
        /// </summary>
        public Type OwnerType
        {
            get { return typeof(UIContextPresenter<TContext>); }
        }

        /// <summary>
        /// Scope.
        /// </summary>
        public ObjectScope Scope
        {
            get { return _scope; }
        }

        /// <summary>
        /// TranlateDescription.
        /// </summary>
        public IObjectDescription TranlateDescription
        {
            get
            {
                // This description never translates to another one; reads always give null and
                // assignment throws.
                return null;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>Crée une instance du type correspondant à
        ///       la description.</summary>
        /// <returns>Nouvelle instance.</returns>
        /// <param name="objectProvider">ObjectProvider.</param>
        public object CreateInstance(IObjectProvider objectProvider)
        {
            // With the Current scope the presenter is returned without assigning a context, so it
            // keeps whatever its own constructor set.
            if (this.Scope == ObjectScope.Current)
            {
                return new UIContextPresenter<TContext>();
            }

            var result = new UIContextPresenter<TContext>();
            // Any other scope gets a clone of the shared default context, so a change made through
            // one presenter does not reach the default or the other presenters.
            result.Context = UIContextBase<TContext>.DefaultContext.Clone();

            return result;
        }
        #endregion
    }
}
