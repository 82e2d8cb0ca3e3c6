/*
 * Maps keys to values that are held only through WeakReference, so the values can be garbage
 * collected while their keys remain. Each Add schedules a cleanup on the current thread's
 * Dispatcher at ApplicationIdle priority. The cleanup removes the entries whose targets have been
 * collected, and the _canClean flag allows only one queued cleanup at a time.
 */
using System.Collections.Generic;
using System.Windows.Threading;

namespace Lanlavik.Windows.Data.Internal
{


    internal class WeakDictionary<TKey, TValue>
        where TKey : class
        where TValue : class
    {
        /// <summary>
        /// Keys are held strongly; only the values are weak.
        /// </summary>
        private Dictionary<TKey, System.WeakReference> _weakDictionary = new Dictionary<TKey, global::System.WeakReference>();
        /// <summary>
        /// This flag is false from the moment a cleanup is queued until it has run.
        /// </summary>
        bool _canClean = true;

        public void Add(TKey key, TValue value)
        {
            this[key] = value;
            if (_canClean)
            {
                AsyncCleanWeakDictionary();
            }
        }

        public void Remove(TKey key)
        {
            _weakDictionary.Remove(key);
        }

        public TValue this[TKey key]
        {
            get
            {
                // A key that is present but whose value has been collected returns null, the same
                // as a missing key, because WeakReference.Target is null after collection.
                if (ContainsKey(key))
                {
                    return (TValue)_weakDictionary[key].Target;
                }
                else
                {
                    return default(TValue);
                }
            }

            // Replacing a value stores a new WeakReference instead of retargeting the old one.
            set
            {
                if (ContainsKey(key))
                {
                    _weakDictionary[key] = new System.WeakReference(value);
                }
                else
                {
                    _weakDictionary.Add(key, new System.WeakReference(value));
                }
            }

        }

        public bool ContainsKey(TKey key)
        {
            return _weakDictionary.ContainsKey(key);
        }

        void AsyncCleanWeakDictionary()
        {
            _canClean = false;

            // Dispatcher.CurrentDispatcher belongs to the calling thread, so the cleanup only runs
            // once that thread's dispatcher reaches idle.
            Dispatcher.CurrentDispatcher.BeginInvoke((System.Action)(() =>
                {
                    try
                    {
                        CleanWeakDictionary();
                    }
                    finally
                    {
                        // The finally block reopens scheduling even if the cleanup throws.
                        _canClean = true;
                    }
                }), DispatcherPriority.ApplicationIdle);
        }

        public void CleanWeakDictionary()
        {
            // Dead keys are gathered first, because removing entries from a Dictionary while
            // enumerating it throws.
            List<TKey> keysToRemove = new List<TKey>();
            foreach (var item in _weakDictionary)
            {
                if (!item.Value.IsAlive)
                {
                    keysToRemove.Add(item.Key);
                }
            }

            for (int i = 0; i < keysToRemove.Count; i++)
            {
                _weakDictionary.Remove(keysToRemove[i]);
            }

        }
    }
}
