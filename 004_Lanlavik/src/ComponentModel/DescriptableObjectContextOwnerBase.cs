/*
 * Describable object that owns its own ObjectContext and acts as an object provider by forwarding
 * instance requests, translations and translation checks to that context. The context is created
 * with this object as its owner and is exposed only through the IObjectProviderOwner interface.
 */
namespace Lanlavik.ComponentModel
{
    public abstract class DescriptableObjectContextOwnerBase : DescriptableObjectBase, IObjectProviderOwner, IObjectProvider, INotifyInitialized
    {
        #region Fields
        private ObjectContext _context;
        #endregion

        #region Constructors
        public DescriptableObjectContextOwnerBase()
            : base()
        {
            // The context receives this before any derived constructor body has run, so it must
            // not rely on derived state at this point.
            _context = new ObjectContext(this);
        }
        #endregion

        #region IObjectProvider Members

        public TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description)
            where TDescriptableObject : class
        {
            return _context.InstanceFor(description);
        }

        public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
        {
            _context.TranslateFor(refDescription, bindedDescription);
        }

        #endregion

        internal bool IsTranslationAvailable(IObjectDescription refDescription)
        {
            return _context.IsTranslationAvailable(refDescription);
        }

        #region IObjectProviderOwner Members

        Lanlavik.ComponentModel.ObjectContext IObjectProviderOwner.Context
        {
            get { return _context; }
        }

        #endregion

        #region INotifyInitialized Members

        /// <summary>
        /// Does nothing by default; derived classes override it to react to initialization.
        /// </summary>
        public virtual void OnInitialized()
        {
        }

        #endregion
    }
}
