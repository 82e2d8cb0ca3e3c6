/*
 * Keeps one current context per context type and tells registered objects when that context
 * changes. Objects subscribe with Register, keyed by the runtime type of the context passed in,
 * and are held only through weak references. TryChange first runs CanChange, where any subscriber
 * can veto through OnChanging, and then Change, which stores a frozen clone in the presenter kept
 * by the shared ObjectContext and calls OnChanged on each subscriber. Every pass over a subscriber
 * list also drops entries whose target was collected or reports it is no longer alive, and a type
 * whose list becomes empty is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Classe de gestion des contextes
    /// </summary>
    class UIContextManager
    {
        #region Contexte

        private static UIContextManager _instance = null;

        /// <summary>
        /// Created on first access and then reused.
        /// </summary>
        internal static UIContextManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UIContextManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Est associé à un context (il s'agit d'une singleton par contextes)
        /// Cet objet est responsable de maintenir à jour le contexte 'par défaut'
        /// </summary>
        private static ObjectContext _context = new ObjectContext(null);

        /// <summary>
        /// Retourne l'instance du contexte défini par défaut
        /// </summary>
        internal TContextType GetDefaultContext<TContextType>() where TContextType : UIContextBase<TContextType>, new()
        {
            // With no presenter description in the Context scope there is no default context, so
            // null is returned instead of reaching the object context.
            var description = ObjectDescriptionHelper.GetDescription<UIContextPresenter<TContextType>>(ObjectScope.Context);
            if (description == null)
            {
                return null;
            }
            // Both this method and Change ask the shared static _context for the presenter, so
            // Change stores the clone where this method reads it.
            var presenter = _context.InstanceFor<UIContextPresenter<TContextType>>(description);
            return presenter.Context;
        }

        /// <summary>
        /// Maps the runtime type of a context to the objects registered for it; GetRelations looks
        /// lists up by the new context's runtime type, so registration and change must use the same
        /// concrete type.
        /// </summary>
        private Dictionary<Type, List<ViewAndPropertyDescriptor>> _uiContextRelations = new Dictionary<Type, List<ViewAndPropertyDescriptor>>();

        #endregion

        #region Register

        /// <summary>
        /// Enregistre une vue (ou n'importe quel type) qui a besoin des notifications de changement de contexte
        /// </summary>
        /// <param name="descriptor">Information sur l'objet abonné</param>
        internal void Register(IUIContext uiContext, object associatedObject, IUIContextValuePropertyDescriptor descriptor)
        {
            List<ViewAndPropertyDescriptor> weakRelations;
            if (!_uiContextRelations.TryGetValue(uiContext.GetType(), out weakRelations))
            {
                weakRelations = new List<ViewAndPropertyDescriptor>();
                _uiContextRelations.Add(uiContext.GetType(), weakRelations);
            }

            var newWeakRelation = new ViewAndPropertyDescriptor(associatedObject, descriptor);
            // Equals compares the descriptor reference and the live target, so registering the
            // same object and descriptor twice keeps a single entry.
            if (!weakRelations.Contains(newWeakRelation))
            {
                weakRelations.Add(newWeakRelation);
            }

            // The no-op action only runs the purge of dead entries for this type.
            CheckRelationsAndDoAction(weakRelations, (i,target) => { });
        }

        internal void Unregister(object associatedObject)
        {
            List<ViewAndPropertyDescriptor> weakRelations = null;
            // Keys are copied so that entries can be removed from the dictionary inside the loop.
            foreach (var type in _uiContextRelations.Keys.ToList())
            {
                weakRelations = _uiContextRelations[type];

                bool objectRemoved = false;
                // The flag limits removal to one entry per context type: the highest-indexed
                // match, since the walk goes backwards.
                CheckRelationsAndDoAction(weakRelations, (i, target) =>
                {
                    if (!objectRemoved && target == associatedObject)
                    {
                        weakRelations.RemoveAt(i);
                        objectRemoved = true;
                    }
                });
                // Empty lists are dropped so that GetRelations returns null for this type.
                if ( weakRelations.Count == 0 )
                {
                    _uiContextRelations.Remove(type);
                }
            }
        }

        internal class ViewAndPropertyDescriptor
        {
            internal ViewAndPropertyDescriptor(object view, IUIContextValuePropertyDescriptor descriptor)
            {
                ViewRef = new WeakReference(view);
                PropertyDescriptor = descriptor;
            }

            internal WeakReference ViewRef { get; set; }
            internal IUIContextValuePropertyDescriptor PropertyDescriptor { get; set; }

            /// <summary>
            /// Equal only when both hold the same descriptor reference and their weak targets are
            /// the same object; two entries whose targets are both collected, with the same
            /// descriptor, also compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                var asViewAndPropertyDescriptor = obj as ViewAndPropertyDescriptor;
                if (asViewAndPropertyDescriptor == null)
                {
                    return false;
                }

                bool samePorpertyDescriptor = this.PropertyDescriptor == asViewAndPropertyDescriptor.PropertyDescriptor;
                bool sameViewRef = (this.ViewRef != null) && (asViewAndPropertyDescriptor.ViewRef != null) && (this.ViewRef.Target == asViewAndPropertyDescriptor.ViewRef.Target);

                if (samePorpertyDescriptor)
                {
                    return sameViewRef;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// List.Contains in Register relies on Equals only, not on this hash.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        #endregion

        #region GetRelations

        /// <summary>
        /// Returns the live entries for the context's type in their list order, or null when the
        /// type has no list.
        /// </summary>
        private object[] GetRelations(IUIContext newContext)
        {
            List<ViewAndPropertyDescriptor> weakRelations;
            if (!_uiContextRelations.TryGetValue(newContext.GetType(), out weakRelations))
            {
                return null;
            }
            var relations = new object[weakRelations.Count];
            int iRelationCount = 0;

            CheckRelationsAndDoAction(weakRelations,
                (i, target) =>
                    {
                        // Slots are filled from the end using the current Count, which shrinks as
                        // dead entries are removed; with [A, B, C] and C dead, B goes to slot 1, A
                        // to slot 0 and slot 2 stays null.
                        relations[weakRelations.Count - 1 - iRelationCount] = weakRelations[i];
                        iRelationCount++;
                    });

            if ( weakRelations.Count == 0 )
            {
                _uiContextRelations.Remove(newContext.GetType());
            }

            // Drops the unfilled slots left by entries that were removed during the walk.
            object[] array = relations.Where(item => item != null).ToArray();
            return array;
        }

        /// <summary>
        /// Walks the list backwards so that RemoveAt, here or inside the action, never shifts an
        /// entry that has not been visited yet.
        /// </summary>
        private void CheckRelationsAndDoAction(List<ViewAndPropertyDescriptor> weakRelations, Action<int, object> action)
        {
            for (int i = weakRelations.Count - 1; i >= 0; i--)
            {
                object target = weakRelations[i].ViewRef.Target;
                var aliveProvider = target as IIsAliveProvider;
                // An entry is dead when its weak target was collected or when the target
                // implements IIsAliveProvider and reports IsAlive false.
                if (target == null || (aliveProvider != null && !aliveProvider.IsAlive))
                {
                    weakRelations.RemoveAt(i);
                    continue;
                }
                action(i, target);
            }
        }
        #endregion

        #region TryChange

        internal bool TryChange<TContextType>(TContextType newContext) where TContextType : UIContextBase<TContextType>, new()
        {
            bool bResult = false;
            // The assignment keeps CanChange's answer as the return value, and Change runs only
            // when it is true.
            if (bResult = CanChange<TContextType>(newContext))
            {
                Change<TContextType>(newContext);
            }
            return bResult;
        }

        internal bool CanChange<TContextType>(TContextType newContext) where TContextType : UIContextBase<TContextType>, new()
        {
            bool bResult = true;
            var relations = GetRelations(newContext);
            if (relations != null)
            {
                //on interroge les abonnés pour savoir s'il est d'accord avec le changement de contexte
                foreach (ViewAndPropertyDescriptor viewAndPropDesc in relations)
                {
                    var view = viewAndPropDesc.ViewRef.Target;
                    if (viewAndPropDesc.PropertyDescriptor != null && view != null)
                    {
                        // Each subscriber receives the current default context and the proposed
                        // one; the first result with Cancel set stops the loop and refuses the
                        // change.
                        PropertyChangingResult result = viewAndPropDesc.PropertyDescriptor.OnChanging(view, GetDefaultContext<TContextType>(), newContext);
                        if (result != null && result.Cancel)
                        {
                            bResult = false;
                            break;
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Permet de changer de contexte
        /// </summary>
        /// <param name="newContext"></param>
        internal void Change<TContextType>(TContextType newContext) where TContextType : UIContextBase<TContextType>, new()
        {
            //le nouveau contexte
            var clonedContext = newContext.Clone();
            // Subscribers and the presenter get a frozen copy, so later edits to the caller's
            // object do not reach the stored context.
            clonedContext.Freeze();
            var description = ObjectDescriptionHelper.GetDescription<UIContextPresenter<TContextType>>(ObjectScope.Context);
            var singleton = _context.InstanceFor<UIContextPresenter<TContextType>>(description);
            singleton.Context = clonedContext;

            // Marks the default context of this type as set once a change has gone through.
            UIContextBase<TContextType>.DefaultContextInitialized = true;

            var relations = GetRelations(newContext);
            if (relations != null)
            {
                //on notifie les objets abonnés du changement de contexte
                foreach (ViewAndPropertyDescriptor viewAndPropDesc in relations)
                {
                    var view = viewAndPropDesc.ViewRef.Target;
                    if (viewAndPropDesc.PropertyDescriptor != null && view != null)
                    {
                        var descriptor = viewAndPropDesc.PropertyDescriptor;
                        // The change info carries null as the old value and the frozen clone as
                        // the new one.
                        descriptor.OnChanged(view, new PropertyChangeInfo(descriptor, null, clonedContext));
                    }
                }
            }
        }

        #endregion
    }
}
