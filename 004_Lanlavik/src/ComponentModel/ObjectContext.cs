// =========================================================================
//
//              Description des stratégies de recherches d'instances             
// -------------------------------------------------------------------------
//                  
//  Une instance est cherchée de la manière suivante dans un context :
//      => Une translation est cherchée
//      => L'objet est cherché
//      => L'objet est créé
//
// -------------------------------------------------------------------------
//
//  1 - Etape de "Translation"
//     Properties :
//      => _context   [null][ObjectContext]
//      => _translations [null][Dictionary]
//  a) Recherche d'une translation dans _translations (Local)
//  b) Recherche d'une translation dans _context (si _context != null)
//  c) Aucune translation trouvée, la dessription est utilisée telle quelle
//
// -------------------------------------------------------------------------
// 
// 2 - Etape de "Recherche d'instance"
//      => Application.GetInstance
//      => Context.GetInstance
//      => Private.GetInstance
// 
// -------------------------------------------------------------------------
// 
// 3- Etape de "Création d'un instance"
//      => GetParentObjectContext : Retourne le context où sera stocké l'instance
//          => Application => ApplicationContext
//          => Context     => ApplicationContext
//          => Private     => [This]
// 
// => Quand l'instance a été crée par le context VALIDé on appelle la méthode 
// SetParentContext(ObjectContext parent) de l'instance, afin que celle-ci ai connaissance de son context.


namespace Lanlavik.ComponentModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Globalization;
    using System.Reflection;
    using Lanlavik.Reflection;
    using Lanlavik.ComponentModel.Internal;
    using System.Runtime.Remoting;

    /// <summary>
    /// Définit un object context.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public class ObjectContext : IObjectProviderOwner, IObjectProvider, IDiagnosticableObjectContext
    {
        #region Private Fields

        /// <summary>
        /// Le dictionnaire des translations de type.
        /// </summary>
        private Dictionary<IObjectDescription, IObjectDescription> _translations;

        /// <summary>
        /// L'ensemble des portées pour les objets que supporte le context.
        /// </summary>
        private readonly ObjectScope[] _allowedScopes;

        /// <summary>
        /// Indique si le context a des contextes enfants.
        /// </summary>
        private bool _hasChildrenContext;

        /// <summary>
        /// Le propriétaire du <see cref="ObjectContext"/>.
        /// </summary>
        private WeakReference _ownerRef;

        /// <summary>
        /// Le context de l'application.
        /// </summary>
        [ThreadStatic]
        private static ObjectContext _applicationContext;

        /// <summary>
        /// Le dépot de context.
        /// </summary>
        private ObjectRepository _privateRepository;

        /// <summary>
        /// Le context parent.
        /// </summary>
        private ObjectContext _context;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ObjectContext"/> sans propriétaire.
        /// </summary>
        public ObjectContext()
            : this(null, null)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ObjectContext"/>.
        /// </summary>
        /// <param name="owner">Le propriétaire du context.</param>
        public ObjectContext(object owner)
            : this(owner, null)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ObjectContext"/>.
        /// </summary>
        /// <param name="owner">Le propriétaire du context.</param>
        /// <param name="allowedScopes">Les scopes d'objets autorisées.</param>
        public ObjectContext(object owner, ObjectScope[] allowedScopes)
        {
            // A null array means every scope is allowed. A non-null array, even an empty one,
            // restricts InstanceFor to the scopes it lists.
            _allowedScopes = allowedScopes;
            // The owner is held weakly, so this context does not keep its owner alive. Owner
            // becomes null once the owner is collected.
            _ownerRef = new WeakReference(owner);
            ObjectContextHelper.Register(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Obtient le propriétaire du <see cref="ObjectContext"/>.
        /// </summary>
        public object Owner
        {
            get
            {
                if (_ownerRef == null)
                {
                    return null;
                }
                else
                {
                    return _ownerRef.Target;
                }
            }
        }

        /// <summary>
        /// Obtient le context de l'application.
        /// </summary>
        /// <value>Un context d'application.</value>
        internal static ObjectContext ApplicationContext
        {
            get
            {
                    if (_applicationContext == null)
                    {

                        // The application context has no owner and no parent, so translations and
                        // Context-scope lookups stop at this context.
                        _applicationContext = new ObjectContext(null);
                    }

                return _applicationContext;
            }
        }

        /// <summary>
        /// Obtient le dépot des context.
        /// </summary>
        internal static ObjectRepository ApplicationRepository
        {
            get { return ApplicationContext.PrivateRepository; }
        }

        /// <summary>
        /// Obtient le dépot privé d'instance.
        /// </summary>
        private ObjectRepository PrivateRepository
        {
            get
            {
                if (_privateRepository == null)
                {
                    _privateRepository = new ObjectRepository();
                }

                return _privateRepository;
            }
        }

        #endregion

        #region IObjectProviderOwner Membres

        /// <summary>
        /// Obtient le context associé.
        /// <remarks>Méthode interne, car seul la classe et d'autres assemblies dé spécialisation ont besoin d'y accéder.</remarks>
        /// </summary>
        ObjectContext IObjectProviderOwner.Context
        {
            get { return _context; }
        }

        /// <summary>
        /// Définit le context parent.
        /// </summary>
        /// <param name="context">Le context parent.</param>
        public void SetParentContext(ObjectContext context)
        {
            this._context = context;
            // Setting the parent is the point at which an owner implementing INotifyInitialized
            // gets OnInitialized. This happens on every call, not only the first.
            this.OnParentContextChanged();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Appelée lorsqu'un parent est associé à l'instance.
        /// </summary>
        private void OnParentContextChanged()
        {
            INotifyInitialized notifyInit = Owner as INotifyInitialized;

            if (notifyInit != null)
            {
                notifyInit.OnInitialized();
            }
        }

        /// <summary>
        /// Obtient l'éditeur d'objet.
        /// </summary>
        /// <param name="description">La description de l'objet.</param>
        /// <returns>Un dépot d'objet.</returns>
        private IObjectRepository GetObjectSource(IObjectDescription description)
        {
            // Si l'objet est local alors il n'y a pas de source
            if (description.Scope == ObjectScope.Local)
            {
                return null;
            }

            // Application scope reads the repository of the application context. Context scope
            // reads the parent's repository, or this context's own when there is no parent.
            // Private scope reads this context's repository.
            return this.GetObjectContext(description).PrivateRepository;
        }

        /// <summary>
        /// Obtient le context de l'objet.
        /// </summary>
        /// <param name="description">La description de l'objet.</param>
        /// <returns>Un context.</returns>
        private ObjectContext GetObjectContext(IObjectDescription description)
        {
            switch (description.Scope)
            {
                case ObjectScope.Application:
                    // Application-scoped objects always live in the application context of the
                    // current thread.
                    return ApplicationContext;

                case ObjectScope.Context:
                    // Context-scoped objects are shared by the siblings of a parent. Without a
                    // parent, this context stores them itself.
                    return _context != null ? _context : this;
                
                case ObjectScope.Private:
                case ObjectScope.Local:
                    return this;
            }

            // A scope value not listed above throws.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Obtient le context parent de l'objet en fonction de sa portée.
        /// </summary>
        /// <param name="description">La description de l'objet.</param>
        /// <returns>Un context.</returns>
        private ObjectContext GetParentObjectContext(IObjectDescription description)
        {
            switch (description.Scope)
            {
                case ObjectScope.Application:
                    return ApplicationContext;

                case ObjectScope.Context:
                case ObjectScope.Local:
                case ObjectScope.Private:
                    // Objects that are not Application-scoped get this context's parent as their
                    // parent context, or this context when it has no parent. The Private and Local
                    // cases differ from GetObjectContext, which stores them here.
                    return _context != null ? _context : this;
            }

            throw new System.NotImplementedException();
        }

        #endregion

        #region IObjectProvider Membres

        /// <summary>
        /// Obtient une instance spécifique d'un type d'objet.
        /// </summary>
        /// <typeparam name="T">Type de l'objet demandé.</typeparam>
        /// <param name="description">Description du type d'objet.</param>
        /// <returns>Une instance.</returns>
        T IObjectProvider.InstanceFor<T>(IObjectDescription<T> description)
        {
            return this.InstanceFor<T>(description);
        }

        #endregion

        #region AddinManager

        /// <summary>
        /// Obtient une instance spécifique d'un type d'objet.
        /// </summary>
        /// <typeparam name="T">Type de l'objet demandé.</typeparam>
        /// <param name="description">Description du type d'objet.</param>
        /// <returns>Une instance.</returns>
        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            // Translation is applied first, so the scope check and the lookup both use the
            // substituted description, not the one requested.
            IObjectDescription realDescription = this.Translate(description);

            if (_allowedScopes != null)
            {
                bool isFound = false;

                foreach (ObjectScope scopeAllowed in _allowedScopes)
                {
                    if (scopeAllowed == realDescription.Scope)
                    {
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Le scope utilisé n'est pas autorisé, Scope = {0}", realDescription.Scope.ToString()));
                }
            }

            T iObj = default(T);

            // The root description resolves to the owner of the parent context, or to this
            // context's owner when there is no parent. It is never created or stored. The result
            // is null if the owner was collected or is not a T.
            if (realDescription == ObjectDescriptionHelper.RootDescription)
            {
                if (_context != null)
                {
                    iObj = _context.Owner as T;
                }
                else
                {
                    iObj = this.Owner as T;
                }
            }
            else
            {
                IObjectRepository iSource = this.GetObjectSource(realDescription);
                
                if (iSource != null)
                {
                    // If the stored instance is not a T, this cast throws. A null result falls
                    // through to creating a new instance.
                    iObj = (T)iSource.GetInstance(realDescription);
                }

                if (iObj == null)
                {
                    // Si aucune source n'a pu être trouvée alors on en créé une nouvelle.
                    iObj = (T)ObjectFactory.InstanceFor(realDescription, this);

                    // Si l'instance implémente une interface de propagation du context.
                    IObjectProviderOwner objProviderOwner = iObj as IObjectProviderOwner;
                    
                    // A transparent proxy is skipped because its Context cannot be read locally.
                    if (objProviderOwner != null && !RemotingServices.IsTransparentProxy(objProviderOwner))
                    {
                        // On propage le context.
                        ObjectContext context = GetParentObjectContext(realDescription);
                        ((IObjectProviderOwner)objProviderOwner).Context.SetParentContext(context);

                        if (context == this)
                        {
                            // This records that some created object uses this context as its
                            // parent.
                            _hasChildrenContext = true;
                        }
                    }

                    if (iSource != null)
                    {
                        // The instance is stored only after its context is set, so later lookups
                        // get an object that has already been initialized.
                        iSource.AddInstance(realDescription, iObj);
                    }
                }
            }

            return iObj;
        }

        /// <summary>
        /// Ajoute un translateur de description.
        /// </summary>
        /// <param name="refDescription">La description de référence.</param>
        /// <param name="bindedDescription">La description à lier à la description de référence.</param>
        public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
        {
            // The substitute's type must be assignable to the reference type. Otherwise callers of
            // InstanceFor<T> would fail the cast to T.
            if (!refDescription.DescriptedType.IsAssignableFrom(bindedDescription.DescriptedType))
            {
                throw new ArgumentException("Translation impossible entre ces deux descriptions d'objet!");
            }

            if (_translations == null)
            {
                _translations = new Dictionary<IObjectDescription, IObjectDescription>();
            }

            // Registering the same reference description again replaces the earlier substitute.
            this._translations[refDescription] = bindedDescription;
        }

        /// <summary>
        /// Translate la description spécifiée (Remplace si c'est nécessaire une description par une autre plus appropriée ).
        /// </summary>
        /// <param name="description">La description à traduire.</param>
        /// <returns>La description traduite.</returns>
        private IObjectDescription Translate(IObjectDescription description)
        {
            if (description == null)
            {
                return null;
            }

            // A translation carried by the description itself wins over the dictionaries of this
            // context and of its parents, and it is followed recursively. A cycle of translations
            // recurses without end.
            if (description.TranlateDescription != null)
            {
                // The result is translated again, so chains such as A to B and B to C resolve to
                // C.
                return this.Translate(description.TranlateDescription);
            }

            // Si il n'y a pas de translation
            if ((_translations == null) || !_translations.ContainsKey(description))
            {
                // Si un context est associé.
                if (_context != null)
                {
                    // on recherche les translations dans le context.
                    return _context.Translate(description);
                }
                else
                {
                    // Sinon c'est la descriptionà utiliser.
                    return description;
                }
            }
            else
            {
                // Sinon on relance la translatation, car il se peut que celle-ci soit encore translatée.
                return this.Translate(_translations[description]);
            }
        }

        #endregion

        /// <summary>
        /// Indique si l'objet a été tanslaté.
        /// </summary>
        /// <param name="refDescription">La description de l'objet.</param>
        /// <returns>true si l'objet a été translaté.</returns>
        internal bool IsTranslationAvailable(IObjectDescription refDescription)
        {
            // This compares references, so a translation that ends on the same instance counts as
            // unavailable.
            return this.Translate(refDescription) != refDescription;
        }

        /// <summary>
        /// Réinitialise l'ObjectContext.
        /// </summary>
        internal static void Reset()
        {
            // The getter creates the application context if it is missing, so this check always
            // passes. Reset clears the repository of the current thread's context and drops it,
            // and the next access builds a new one.
            if (ApplicationRepository != null)
            {
                ApplicationRepository.Reset();
                _applicationContext = null;
            }
        }

        #region IDiagnosticableObjectContext Membres

        IEnumerable IDiagnosticableObjectContext.Contents
        {
            get { return this.PrivateRepository; }
        }

        #endregion
    }
}
