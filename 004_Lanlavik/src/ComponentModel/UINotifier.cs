/*
 * Event source that holds its subscribers only weakly, so subscribing to Notified does not keep a
 * subscriber's target alive. Each handler is stored as a WeakReference to its target plus its
 * method and delegate type, and a delegate is rebuilt on every access. Notify walks the
 * subscribers from last to first and drops any whose target has been collected or reports through
 * IIsAliveProvider that it is no longer alive. It calls the rest with the target as sender.
 */
namespace Lanlavik.ComponentModel
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public class UINotifier<TEventArgs> : DescriptableObjectBase where TEventArgs : EventArgs
    {
        #region DelegateReference

        private class DelegateReference
        {
            #region Champs

            private WeakReference _targetReference;
            private MethodInfo _method;
            private readonly Type _delegateType;

            #endregion

            #region Constructeurs

            public DelegateReference(Delegate @delegate)
            {
                _targetReference = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            } 

            #endregion

            #region Methods

            private Delegate TryGetDelegate()
            {
                if (_method.IsStatic)
                {
                    // Static handlers have no target, so they are rebuilt with null and never
                    // expire.
                    return Delegate.CreateDelegate(_delegateType, null, _method);
                }

                if (Target != null)
                {
                    return Delegate.CreateDelegate(_delegateType, Target, _method);
                }

                // Null here means the target was collected, which Notify treats as a dead
                // subscriber.
                return null;
            }

            #endregion

            #region Propriétés

            public Delegate Action
            {
                get
                {
                    return TryGetDelegate();
                }
            }

            public Object Target
            {
                get
                {
                    if (_targetReference != null)
                    {
                        return _targetReference.Target;
                    }
                    return null;
                }
            } 

            #endregion
        }

        #endregion

        private List<DelegateReference> _notifiedDelegates = new List<DelegateReference>();

        /// <summary>
        /// Notification event, used to retrieve a cyclque indirection
        /// </summary>
        public event EventHandler<TEventArgs> Notified
        {
            add
            {
                DelegateReference delReference = new DelegateReference(value);
                _notifiedDelegates.Add(delReference);
            }
            remove
            {
                for (Int32 i = _notifiedDelegates.Count - 1 ; i >= 0; i--)
                {
                    // The rebuilt delegate equals value when target, method and delegate type
                    // match. Only the most recently added match is removed, so a handler added
                    // twice needs two removals.
                    if (_notifiedDelegates[i].Action == value)
                    {
                        _notifiedDelegates.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Get notify event notify action
        /// </summary>
        /// <param name="args">Event arguments</param>
        public void Notify(TEventArgs args)
        {
            EventHandler<TEventArgs> del = null;
            IIsAliveProvider isAliveProvider = null;
            // Walking backwards keeps indexes valid across RemoveAt and means the latest
            // subscriber is called first.
            for (int i = _notifiedDelegates.Count - 1; i >= 0; i--)
            {
                del = _notifiedDelegates[i].Action as EventHandler<TEventArgs>;
                isAliveProvider = _notifiedDelegates[i].Target as IIsAliveProvider;
                if ((isAliveProvider != null && !isAliveProvider.IsAlive) || del == null)
                {
                    _notifiedDelegates.RemoveAt(i);
                }
                else
                {
                    // The sender passed is the subscriber's own target, not this notifier, and it
                    // is null for static handlers.
                    del(_notifiedDelegates[i].Target, args);
                }
            }
        }

    }
}
