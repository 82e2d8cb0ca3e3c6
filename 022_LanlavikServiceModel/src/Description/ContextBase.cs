/*
 * Keeps a string-keyed bag of context values and controls which thread may touch it. When a
 * ServiceProvider is attached, direct SetValue, GetValue and Clear calls are only allowed on the
 * thread the provider reports as owner; without one they run unchecked. Other threads use Read,
 * which runs a delegate under a read lock, or Write, which clones the context, lets a delegate
 * edit the copy and then copies it back under the write lock. Dispose releases the lock.
 */
namespace Lanlavik.ServiceModel.Description
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using Lanlavik.ServiceModel.Runtime;

    public abstract class ContextBase : IDisposable
    {
        internal static string ContextHeaderNamespace = "http://schemas.Lanlavik.example/IW.ServiceModel/Dispatcher/ContextHeaderNames/2009/03";

        /// <summary>
        /// Taken by Read, Clone, CopyFrom, Clear and owner-thread SetValue; GetValue reads without
        /// it.
        /// </summary>
        private ReaderWriterLockSlim _itemsLock = new ReaderWriterLockSlim();

        private Dictionary<string, Object> _properties = new Dictionary<string, Object>();

        /// <summary>
        /// When null, the thread-ownership checks in this class are skipped.
        /// </summary>
        internal ServiceProvider _serviceProvider;

        /// <value>The properties.</value>
        internal Dictionary<string, Object> Properties
        {
            get { return this._properties; }
            set { this._properties = value; }
        }

        /// <summary>
        /// Internals the set value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        private void InternalSetValue(string key, object value)
        {
            // Removing before adding means a null value deletes the key, and a new value replaces
            // the old one without a duplicate-key error.
            this._properties.Remove(key);
            if (value != null)
            {
                this._properties.Add(key, value);
            }
        }

        protected void SetValue(string key, Object value)
        {
            // Without a provider the write happens with no lock and no thread check.
            if (_serviceProvider == null)
            {
                InternalSetValue(key, value);
            }
            else
            {
                // Non-owner threads cannot set values directly; they can only change values
                // through Write, and only where CopyFrom's parameter allows it.
                if (!_serviceProvider.IsCurrentThreadOwner)
                {
                    throw new NotSupportedException("Change of context information in a secondary thread is not allowed.");
                }
                _itemsLock.EnterWriteLock();
                try
                {
                    InternalSetValue(key, value);
                }
                finally
                {
                    _itemsLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Gets the value properties.
        /// </summary>
        /// <param name="key">The key.</param>
        internal string GetValueProperties(string key)
        {
            return this.GetValue(key);
        }

        protected string GetValue(string key)
        {
            return GetValue(key, (string)null);
        }

        protected string GetValue(string key, string defaultValue)
        {
            // No lock is taken here; non-owner threads are turned away and pointed to Read
            // instead.
            if (_serviceProvider != null && !_serviceProvider.IsCurrentThreadOwner)
            {
                throw new NotSupportedException("Reading of information in context directly in a secondary thread is not allowed. To do this, use the method ClientContext.Read");
            }
            object value;
            if (_properties.TryGetValue(key, out value))
            {
                if (value == null)
                {
                    return null;
                }
                else
                {
                    // Values come back as their ToString text, e.g. a stored boxed 5 is returned
                    // as "5".
                    return value.ToString();
                }
            }
            else
            {
                return defaultValue;
            }
        }
        
        protected int GetValue(string key, int defaultValue)
        {
            if (_serviceProvider != null && !_serviceProvider.IsCurrentThreadOwner)
            {
                throw new NotSupportedException("Reading of information in context directly in a secondary thread is not allowed. To do this, use the method ClientContext.Read");
            }
            object value;
            if (_properties.TryGetValue(key, out value))
            {
                // The stored value must be a boxed int; any other type makes the cast throw.
                return (int)value;
              
            }
            else
            {
                return defaultValue;
            }
        }

        private void CopyContext(ContextBase source, ContextBase destination)
        {
            foreach (string property in source._properties.Keys)
            {
                // InternalSetValue overwrites existing destination keys; no lock or thread check
                // is applied here, so callers take any lock they need.
                destination.InternalSetValue(property, source._properties[property]);
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <typeparam name="TClientContext">The type of the client context.</typeparam>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public TClientContext Clone<TClientContext>() where TClientContext : ContextBase, new()
        {
            TClientContext clonedContext = new TClientContext();
            // The copy runs inside Read, so it happens under this context's read lock.
            this.Read<TClientContext>(delegate(TClientContext currentContext) { this.CopyContext(currentContext, clonedContext); });
            return clonedContext;
        }
        
        /// <summary>
        /// Reads the specified read context delegate.
        /// </summary>
        /// <typeparam name="TClientContext">The type of the client context.</typeparam>
        /// <param name="readContextDelegate">The read context delegate.</param>
        public void Read<TClientContext>(DelegateReadContext<TClientContext> readContextDelegate) where TClientContext : ContextBase
        {
            this._itemsLock.EnterReadLock();
            try
            {
                // Calling CopyFrom or Clear on this instance inside the delegate would need the
                // write lock while the read lock is held, which the lock's default no-recursion
                // policy rejects with an exception.
                readContextDelegate(this as TClientContext);
            }
            finally
            {
                this._itemsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Copies from.
        /// </summary>
        /// <typeparam name="TClientContext">The type of the client context.</typeparam>
        /// <param name="clientContext">The client context.</param>
        public void CopyFrom<TClientContext>(TClientContext clientContext) where TClientContext : ContextBase
        {
            // Unlike SetValue, a non-owner thread may go on here when the global
            // ChangeContextInSecondaryThreadAllowed parameter is set.
            if (this._serviceProvider != null && !this._serviceProvider.IsCurrentThreadOwner && !ServiceParametersBase.Parameters.ChangeContextInSecondaryThreadAllowed)
            {
                throw new NotSupportedException("Change of context information in a secondary thread is not allowed.");
            }

            this._itemsLock.EnterWriteLock();
            try
            {
                // Old values are cleared first, so afterwards this context holds exactly the
                // source's keys.
                this._properties.Clear();
                this.CopyContext(clientContext, this);
            }
            finally
            {
                this._itemsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Writes the specified write context delegate.
        /// </summary>
        /// <typeparam name="TClientContext">The type of the client context.</typeparam>
        /// <param name="writeContextDelegate">The write context delegate.</param>
        public void Write<TClientContext>(DelegateWriteContext<TClientContext> writeContextDelegate) where TClientContext : ContextBase, new()
        {
            // The delegate edits a clone and runs with no lock held; only the copy-back takes the
            // write lock.
            TClientContext clientContext = this.Clone<TClientContext>();

            writeContextDelegate(clientContext);
            this.CopyFrom<TClientContext>(clientContext);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Clear()
        {
            // Same owner-thread rule as SetValue, with no parameter override.
            if (this._serviceProvider != null && !this._serviceProvider.IsCurrentThreadOwner)
            {
                throw new NotSupportedException("Change of context information in a secondary thread is not allowed.");
            }

            this._itemsLock.EnterWriteLock();
            try
            {
                this._properties.Clear();
            }
            finally
            {
                this._itemsLock.ExitWriteLock();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the lock is released; afterwards Read, Clone, CopyFrom, Clear and locked
                // SetValue calls throw ObjectDisposedException.
                _itemsLock.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void CopyToExternalContext(Lanlavik.ServiceModel.ExternalContextBase destContext)
        {
            // The destination is emptied first and each value is stored as its ToString text, e.g.
            // a boxed true becomes "True".
            destContext.Properties.Clear();
            foreach (string key in this.Properties.Keys)
            {
                destContext.Properties.Add(key, (string)this.Properties[key].ToString());
            }
        }

        internal static Boolean AreEquals(ContextBase ctxtThis, Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ContextBase itemRef = obj as ContextBase;
            if (itemRef == null)
            {
                return false;
            }

            // Properties can be replaced through its setter, so either dictionary may be null; two
            // nulls count as equal.
            if ((itemRef.Properties == null) && (ctxtThis.Properties == null))
            {
                return true;
            }
            if ((itemRef.Properties == null) || (ctxtThis.Properties == null))
            {
                return false;
            }
            // With equal counts, finding each key of obj in ctxtThis proves the key sets match;
            // e.g. {A:1} against {B:1} fails the lookup below.
            if (itemRef.Properties.Count != ctxtThis.Properties.Count)
            {
                return false;
            }

            foreach (KeyValuePair<string, object> pair in itemRef.Properties)
            {
                object objValToCompare;
                if (!ctxtThis.Properties.TryGetValue(pair.Key, out objValToCompare))
                {
                    return false;
                }

                // Two null values count as equal; otherwise Equals decides, so a boxed 1 and a
                // boxed 1L differ.
                if ((pair.Value != null) || (objValToCompare != null))
                {
                    if (!pair.Value.Equals(objValToCompare))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
