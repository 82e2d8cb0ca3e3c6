/*
 * Base for typed object descriptions. Each one fixes a scope and an optional owner type, registers
 * itself with ObjectDescriptionHelper when built, and may point at a description it translates to.
 * Creation flows from IObjectFactory.CreateInstance(provider) to the virtual provider overload,
 * which by default calls the abstract CreateInstance a subclass supplies.
 */
using System;
using System.Globalization;

using Lanlavik.ComponentModel;

namespace Lanlavik.ComponentModel.Internal
{
    public abstract class ObjectDescriptionBase<TDescriptableObject> : IObjectDescription<TDescriptableObject>, IObjectDescription, IObjectFactory where TDescriptableObject : class
    {
        // Méthodes
        protected abstract TDescriptableObject CreateInstance();
        protected ObjectDescriptionBase(ObjectScope scope) : this(scope, null)
        {
        }

        protected ObjectDescriptionBase(ObjectScope scope, Type ownerType)
        {
            // Scope and owner type are stored before registration, so the registry sees them.
            // Derived constructor bodies have not run yet, so derived fields are still unset at
            // that moment.
            _scope = scope;
            _ownerType = ownerType;

            // Enregistrement de la description connue auprès du registre des descriptions
            ObjectDescriptionHelper.RegisterDescription(this);
        }

        // Propriétés
        Type IObjectDescription.DescriptedType
        {
            get { return typeof(TDescriptableObject); }
        }

        public ObjectScope Scope
        {
            get { return _scope; }
        }

        // Propriétés
        IObjectDescription IObjectDescription.TranlateDescription
        {
            get { return _translateDescription; }
            set { _translateDescription = value; }
        }



        public Type DescriptedType
        {
            get { return typeof(TDescriptableObject); }
        }

        public virtual string Name
        {
            get
            {
                // Joins TypeHelper's simple type name and the text of Scope with an underscore.
                // Because ObjectScope gives one value several names, the scope text is whichever
                // name the runtime picks.
                return String.Format(CultureInfo.InvariantCulture,
                    "{0}_{1}", TypeHelper.GetSimpleName(DescriptedType), Scope);
            }
        }

        public Type OwnerType
        {
            get { return _ownerType; }
        }

        // Méthode internes
        object IObjectFactory.CreateInstance(IObjectProvider objectProvider)
        {
            return CreateInstance(objectProvider);
        }

        /// <summary>
        /// Subclasses override this when creation needs the provider; the default ignores it.
        /// </summary>
        protected virtual TDescriptableObject CreateInstance(IObjectProvider objectProvider)
        {
            return CreateInstance();
        }

        public void TranslateFor(IObjectDescription bindedDescription)
        {
            // The bound type must equal, derive from or implement TDescriptableObject: a
            // description of IFoo may translate to one of Foo : IFoo, not the reverse. The
            // explicit TranlateDescription setter assigns without this check.
            if (!typeof(TDescriptableObject).IsAssignableFrom(bindedDescription.DescriptedType))
            {
                throw new ArgumentException("Translation impossible entre ces deux descriptions d'objet!");
            }

            _translateDescription = bindedDescription;
        }

        private IObjectDescription _translateDescription;
        private readonly ObjectScope _scope;
        private readonly Type _ownerType;
    }
}
