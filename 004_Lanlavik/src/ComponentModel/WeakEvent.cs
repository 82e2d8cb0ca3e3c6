namespace Lanlavik.ComponentModel
{
    using System;
    using System.Globalization;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    #region WeakEvent

    /// <summary>
    /// Représente l'évènement faible.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2219:DoNotHideBaseClassMethods", MessageId = "Lanlavik.ComponentModel.WeakEvent.Equals(System.Object)")]
    [SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals", MessageId = "Lanlavik.ComponentModel.WeakEvent.Equals(System.Object)")]
    [SuppressMessage("Microsoft.Usage", "CA2222:DoNotDecreaseInheritedMemberVisibility", MessageId = "Lanlavik.ComponentModel.WeakEvent.Equals(System.Object)")]
    public class WeakEvent
    {
        /// <summary>
        /// L'index global des WeakEvent.
        /// </summary>
        private static int _globalIndex;

        /// <summary>
        /// Index de l'évènement.
        /// </summary>
        private readonly int _index;
        
        /// <summary>
        /// Nom de l'évènement.
        /// </summary>
        private readonly String _name;

        /// <summary>
        /// Définit le type qui possède l'évènemetn.
        /// </summary>
        private readonly Type _ownerType;

        /// <summary>
        /// Objet listant les évènements
        /// </summary>
        private readonly Object _owner;

        /// <summary>
        /// Obtient le nom de l'évènement.
        /// </summary>
        public String Name
        {
            get 
            { 
                return _name; 
            }
        }

        /// <summary>
        /// Obtient le type de l'objet qui possède l'évènement.
        /// </summary>
        public Type OwnerType 
        { 
            get 
            { 
                return _ownerType; 
            } 
        }

        /// <summary>
        /// Obtient le propriétaire de l'évènement.
        /// </summary>
        public Object Owner
        {
            get 
            { 
                return _owner; 
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="WeakEvent"/>.
        /// </summary>
        public WeakEvent()
        {
            // Each instance takes the next value of a static counter, which gives a creation-order
            // index. The increment is not atomic, so concurrent construction can produce duplicate
            // indexes. Past int.MaxValue the counter wraps to negative values.
            this._index = _globalIndex;
            _globalIndex++;
        }
 
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="WeakEvent"/>.
        /// </summary>
        /// <param name="ownerType">Le type qui possède l'évènement.</param>
        /// <param name="name">Le nom ne l'évènement.</param>
        public WeakEvent(Type ownerType, String name) : this()
        {
            this._ownerType = ownerType;
            this._name = name;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="WeakEvent"/>.
        /// </summary>
        /// <param name="owner">Le propriétaire.</param>
        /// <param name="name">Le nom.</param>
        public WeakEvent(Object owner, String name) : this(owner.GetType(), name)
        {
            // The owner must not be null; owner.GetType() in the chained constructor throws before
            // this line. The owner is held strongly.
            this._owner = owner;
        }

        /// <summary>
        /// Obtient l'index.
        /// </summary>
        public int Index
        {
            get
            {
                return this._index;
            }
        }
    }

    #endregion
    
    #region WeakEvent<TWeakEventArgs>

    /// <summary>
    /// Représente l'évènement faible.
    /// </summary>
    /// <typeparam name="TWeakEventArgs">Le type du paramètre de l'évènement faible.</typeparam>
    public class WeakEvent<TWeakEventArgs>
        : WeakEvent where TWeakEventArgs : WeakEventArgs
    {
        /// <summary>
        /// L'instance référencée.
        /// </summary>
        private List<WeakReference> _instanceReferences;

        /// <summary>
        /// Evènement statique du gestionnaire.
        /// </summary>
        private EventHandler<TWeakEventArgs> _staticEventHandler;

        /// <summary>
        /// Indique si l'évènement est utilisé.
        /// </summary>
        private bool _isUsed;

        /// <summary>
        /// Le nombre de gestionnaire.
        /// </summary>
        private int _handlersCount;

        /// <summary>
        /// La stratégie de routage.
        /// </summary>
        private readonly RoutingStrategy _routingStrategy;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="WeakEvent&lt;TWeakEventArgs&gt;"/>.
        /// <remarks>Ce constructeur est utilisé si on utilise l'évènement dans la classe où on le défini.</remarks>
        /// </summary>
        /// <param name="routingStrategy">La stratégie de routage de l'évènement.</param>
        public WeakEvent(RoutingStrategy routingStrategy)
        {
            this._routingStrategy = routingStrategy;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="WeakEvent&lt;TWeakEventArgs&gt;"/>.
        /// </summary>
        /// <param name="routingStrategy">La stratégie de routage de l'évènement.</param>
        /// <param name="ownerType">Le type.</param>
        /// <param name="name">Le nom de l'évènement.</param>
        internal WeakEvent(RoutingStrategy routingStrategy, Type ownerType, String name) : base(ownerType, name)
        {
            this._routingStrategy = routingStrategy;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="WeakEvent&lt;TWeakEventArgs&gt;"/>.
        /// </summary>
        /// <param name="routingStrategy">La stratégie de routage de l'évènement.</param>
        /// <param name="owner">Le propriétaire.</param>
        /// <param name="name">Le nom.</param>
        internal WeakEvent(RoutingStrategy routingStrategy, Object owner, String name) : base(owner, name)
        {
            this._routingStrategy = routingStrategy;
        }

        /// <summary>
        /// Obtient une valeur indiquant si les gestionnaires de l'évènemnt sont nulle.
        /// </summary>
        public Boolean IsHandlersEmpty
        {
            get
            {
                // The count goes up on each Add and down on each Remove. Removing a handler that
                // was never added still decrements it, so the count can become inaccurate or
                // negative.
                return this._handlersCount == 0;
            }
        }

        #region Methods

        /// <summary>
        /// Vérifie la cible.
        /// </summary>
        /// <param name="handler">Le gestionnaire à vérifier.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected virtual void CheckTarget(EventHandler<TWeakEventArgs> handler)
        {
            // Handlers whose target type or static method is compiler-generated are rejected.
            // These are lambdas and anonymous methods, whose closures are not meant to be held
            // through a handler repository.
            if (
                    (handler.Target != null && handler.Target.GetType().GetCustomAttributes(typeof(CompilerGeneratedAttribute), false).Length != 0)
                    ||
                    (handler.Target == null && handler.Method.GetCustomAttributes(typeof(CompilerGeneratedAttribute), false).Length != 0)
                )
            {
                throw new NotSupportedException(GetMessageForExceptionOfUsingLambdaExpression(handler));
            }
        }

        /// <summary>
        /// Obtient le message de l'expression lambda .
        /// </summary>
        /// <param name="handler">Le gestionnaire de l'évènemnt.</param>
        /// <returns>Le message.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected virtual string GetMessageForExceptionOfUsingLambdaExpression(EventHandler<TWeakEventArgs> handler)
        {
            Type declaringType = handler.Method.DeclaringType;

            // For a nested type such as a closure class, the message names the enclosing type so
            // the user can find the code.
            declaringType = declaringType.DeclaringType == null ?
                            declaringType :
                            declaringType.DeclaringType;

            return String.Format(
                        CultureInfo.CurrentCulture,
                        "The event '{0}.{1}' wired to type '{2}' manipulates a lambda expression. Please implement a standard method for the event handler.",
                        OwnerType.ToString(),
                        Name,
                        declaringType.FullName
                    );
        }

        /// <summary>
        /// Fourni le dépot de gestionnaire.
        /// </summary>
        /// <param name="handler">Le gestionnaire</param>
        /// <returns>un dépot de gestionnaire.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        protected virtual IHandlersRepository ProvideHandlersRepository(EventHandler<TWeakEventArgs> handler)
        {
            // The base class accepts only targets that implement IHandlersRepository, or static
            // handlers. Derived classes override this to supply a repository for other targets.
            throw new NotSupportedException("this WeakEvent does not supports instance target :" + handler.Target.GetType().ToString());
        }

        /// <summary>
        /// Ajoute un gestionnaire.
        /// </summary>
        /// <param name="handler">Le gestionnaire à ajouter.</param>
        public void Add(EventHandler<TWeakEventArgs> handler)
        {
            this.CheckTarget(handler);
            // After the first Add the event stays "used" even when every handler has been removed.
            // Before that, Invoke returns immediately.
            this._isUsed = true;
            if (handler.Target == null)
            {
                // Static handlers are kept in a strong multicast delegate. Only instance handlers
                // go through repositories.
                this._staticEventHandler += handler;
                this._handlersCount++;
            }
            else
            {
                IHandlersRepository repository = handler.Target as IHandlersRepository;
                if (repository == null)
                {
                    repository = this.ProvideHandlersRepository(handler);
                    
                    if (this._instanceReferences == null)
                    {
                        this._instanceReferences = new List<WeakReference>();
                    }

                    // A provided repository is held weakly, so once it is collected its handlers
                    // stop firing.
                    this._instanceReferences.Add(new WeakReference(repository));
                }

                repository.AddHandler(this, handler);
                this._handlersCount++;
            }
        }

        /// <summary>
        /// Supprime un gestionnaire.
        /// </summary>
        /// <param name="handler">Le gestionnaire à supprimer.</param>
        public void Remove(EventHandler<TWeakEventArgs> handler)
        {
            if (handler.Target == null)
            {
                // Removing a static handler that was never added still lowers the count.
                this._staticEventHandler -= handler;
                this._handlersCount--;
            }
            else
            {
                IHandlersRepository repository = handler.Target as IHandlersRepository;
                if (repository != null)
                {
                    repository.RemoveHandler(this, handler);
                    this._handlersCount--;
                }
                else if (this._instanceReferences != null)
                {
                    // The list is walked backwards so that RemoveAt does not skip entries. The
                    // handler is removed from every live provided repository, and the count drops
                    // once for the handler, as Add raised it once.
                    for (int refIndex = _instanceReferences.Count - 1; refIndex >= 0; refIndex--)
                    {
                        repository = _instanceReferences[refIndex].Target as IHandlersRepository;
                        if (repository == null)
                        {
                            this._instanceReferences.RemoveAt(refIndex);
                        }
                        else
                        {
                            repository.RemoveHandler(this, handler);
                        }
                    }

                    this._handlersCount--;
                }
            }
        }

        /// <summary>
        /// Invoque L'évènement faible depuis un objet spécifié.
        /// </summary>
        /// <param name="sender">L'objet chargé d'invoquer l'évènement.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        public void Invoke(Object sender, TWeakEventArgs e)
        {
            if (!this._isUsed)
            {
                return;
            }
            
            // Handlers are taken as a snapshot before any call, so handlers added or removed
            // during the invocation do not affect this round.
            List<Delegate> list = this.GetHandlers(sender);

            this.Invoke_CallsBegin(sender, e, list);
            
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    EventHandler<TWeakEventArgs> handler = list[i] as EventHandler<TWeakEventArgs>;

                    this.Invoke_CallBegin(sender, e, handler);
                    // A handler's exception ends the loop, but Invoke_CallsEnd still runs through
                    // the finally block.
                    handler.Invoke(sender, e);
                    this.Invoke_CallEnd(sender, e, handler);

                    // Handled is checked after each handler. Once a handler sets it, the remaining
                    // handlers are skipped. This is how routing stops.
                    if (e.Handled)
                    {
                        break;
                    }
                }
            }
            finally
            {
                this.Invoke_CallsEnd(sender, e, list);
            }
        }

        /// <summary>
        /// Obtient les gestionnaires faibles.
        /// </summary>
        /// <param name="sender">L'objet cible des gestionnaires.</param>
        /// <returns>Une liste de gestionnaire faible.</returns>
        internal List<Delegate> GetHandlers(object sender)
        {
            List<Delegate> handlersList = new List<Delegate>();

            if (this._staticEventHandler != null)
            {
                // All static handlers go in as a single multicast delegate, so Handled cannot stop
                // the loop between two of them.
                handlersList.Add(this._staticEventHandler);
            }

            IHandlersRepository repository = sender as IHandlersRepository;
            if (repository != null)
            {
                // The sender's own repository comes first, then the provided repositories in
                // reverse order of registration.
                repository.GetHandlers(this, sender, ref handlersList);
            }

            if (this._instanceReferences != null)
            {
                // On boucle à l'envers.
                for (int i = this._instanceReferences.Count - 1; i >= 0; i--)
                {
                    WeakReference refIns = this._instanceReferences[i];

                    if (refIns.Target == null)
                    {
                        // Suppression de la référence qui n'a plus de cible.
                        this._instanceReferences.RemoveAt(i);
                        continue;
                    }

                    repository = refIns.Target as IHandlersRepository;
                    repository.GetHandlers(this, sender, ref handlersList);
                }
            }

            if (this._routingStrategy == RoutingStrategy.Tunnel)
            {
                if (handlersList.Count > 1)
                {
                    // Tunnel reverses the whole order, so the last handlers gathered run first.
                    handlersList.Reverse();
                }
            }

            return handlersList;
        }

        /// <summary>
        /// Appelée lorsque l'invocation du gestionnaire a pris fin.
        /// </summary>
        /// <param name="sender">L'objet.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        /// <param name="handlers">La liste des gestionnaires faibles.</param>
        protected internal virtual void Invoke_CallsEnd(object sender, WeakEventArgs e, List<Delegate> handlers)
        {
        }

        /// <summary>
        /// Appelée lorsqu'un gestionnaire a fini de s'executer.
        /// </summary>
        /// <param name="sender">L'objet.</param>
        /// <param name="e">Les arguments de l'évènements.</param>
        /// <param name="handler">Le gestionnaire.</param>
        protected internal virtual void Invoke_CallEnd(object sender, WeakEventArgs e, Delegate handler)
        {
        }

        /// <summary>
        /// Appelée avant l'exécution d'un gestionnaire.
        /// </summary>
        /// <param name="sender">L'objet.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        /// <param name="handler">Le gestionnaire à exécuter.</param>
        protected internal virtual void Invoke_CallBegin(object sender, WeakEventArgs e, Delegate handler)
        {
        }

        /// <summary>
        /// Appelé avant l'exécution des gestionnaires.
        /// </summary>
        /// <param name="sender">L'objet.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        /// <param name="handlers">La liste des gestionnaires faibles.</param>
        protected internal virtual void Invoke_CallsBegin(object sender, WeakEventArgs e, List<Delegate> handlers)
        {
        }

        #endregion
    }

    #endregion

    #region WeakEventArgs

    #region class WeakEventArgs

    /// <summary>
    /// Représente les arguments pour l'évènement faible.
    /// </summary>
    public class WeakEventArgs : EventArgs
    {
        /// <summary>
        /// Si il est traité.
        /// </summary>
        private bool _handled;

        /// <summary>
        /// Obtient ou définit une valeur indiquant si l'évènemet a été traité.
        /// </summary>
        public bool Handled
        {
            get
            {
                return this._handled;
            }

            set
            {
                this._handled = value;
            }
        }
    }

    #endregion

    #region class CancelWeakEventArgs

    /// <summary>
    /// Définit un argument d'évènement spécifique permettant l'annulation des spécifités de l'évènement faible.
    /// </summary>
    public class CancelWeakEventArgs : WeakEventArgs
    {
        /// <summary>
        /// Si on annule l'evènement.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Obtient ou définit une valeur indiquant si un évènemàt peut être annulé.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this._cancel;
            }
            set
            {
                this._cancel = value;
            }
        }
    }

    #endregion

    #endregion
    
    #region WeakEventHelper

    #region static class WeakEventHelper

    /// <summary>
    /// Permettant de simplifier l'éxécution et les gestionnaires de l'évènement faible.
    /// </summary>
    public static class WeakEventHelper
    {
        /// <summary>
        /// Invoque un évènement.
        /// </summary>
        /// <typeparam name="TWeakEvent">Le type de l'évènement faible.</typeparam>
        /// <typeparam name="TWeakEventArgs">Le type des arguments de l'évènement faible.</typeparam>
        /// <param name="weakEvent">L'évènement faible.</param>
        /// <param name="sender">L'objet.</param>
        /// <param name="e">Les paramètres de l'évènement.</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        public static void Invoke<TWeakEvent, TWeakEventArgs>(ref TWeakEvent weakEvent, object sender, TWeakEventArgs e)
            where TWeakEvent : WeakEvent<TWeakEventArgs>
            where TWeakEventArgs : WeakEventArgs
        {
            if (weakEvent != null)
            {
                // A null event means there are no handlers, so nothing is called.
                weakEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Ajoute un gestionnaire à l'évènement.
        /// </summary>
        /// <typeparam name="TWeakEvent">Le type de l'évènement faible.</typeparam>
        /// <typeparam name="TWeakEventArgs">Le type des arguments de l'évènement faible.</typeparam>
        /// <param name="weakEvent">L'évènement faible.</param>
        /// <param name="handler">Le gestionnaire à ajouter.</param>
        [SuppressMessage("Microsoft.Design","CA1045:DoNotPassTypesByReference", MessageId="0#")]
        public static void Add<TWeakEvent, TWeakEventArgs>(ref TWeakEvent weakEvent, EventHandler<TWeakEventArgs> handler)
            where TWeakEvent : WeakEvent<TWeakEventArgs>
            where TWeakEventArgs : WeakEventArgs
        {
            if (weakEvent != null)
            {
                weakEvent.Add(handler);
            }
        }

        /// <summary>
        /// Retire un gestionnaire depuis une cible spécifique.
        /// </summary>
        /// <typeparam name="TWeakEvent">Le type de l'évènement faible.</typeparam>
        /// <typeparam name="TWeakEventArgs">Le type des arguments de l'évènement faible.</typeparam>
        /// <param name="weakEvent">L'évènement faible.</param>
        /// <param name="handler">Le gestionnaire à retirer.</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        public static void Remove<TWeakEvent, TWeakEventArgs>(ref TWeakEvent weakEvent, EventHandler<TWeakEventArgs> handler)
            where TWeakEvent : WeakEvent<TWeakEventArgs>
            where TWeakEventArgs : WeakEventArgs
        {
            if (weakEvent != null)
            {
                weakEvent.Remove(handler);

                if (weakEvent.IsHandlersEmpty)
                {
                    // The caller's field is cleared once no handlers remain, which lets the event
                    // instance be collected. Invoke and Add on a null event are then no-ops, so a
                    // later Add through this helper is silently dropped.
                    weakEvent = null;
                }
            }
        }
    }

    #endregion

    #endregion
}
