namespace Lanlavik.Windows.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Windows.Threading;

    /// <summary>
    /// This class makes it possible to associate several events of addition / deletion in an unique event
    /// when these events are generated within the same synchronous call.
    /// To do it, this class use a Dispatcher operation launched asynchronously with the Send priority.
    /// If the firing of events is caused by a modification of parameters controlling the contents of the source collection, this one will be postponed.
    /// Thus, the treatment which causes the modification, will not be disturbed by the firing of events.
    /// To apply the modification on the source collection, a long synchronous operation will be necessary.
    /// An optional treatment of veto is supported by the BeforeCollectionChanged event.
    /// It could return false to block the firing of CollectionChanged event.
    /// </summary>
    public class CollectionChangedHelper
    {
        /// <summary>
        /// Owner and source are held weakly so this helper does not keep them alive; both getters
        /// return null once the object has been collected.
        /// </summary>
        private WeakReference _collectionSourceOwner;
        private WeakReference _collectionSource;

        private Func<NotifyCollectionChangedEventArgs, bool> _beforeCollectionChanged;
        private Action<NotifyCollectionChangedEventArgs> _afterCollectionChanged;

        private NotifyCollectionChangedEventHandler _collectionChanged;
        private DispatcherOperation _notifyCollectionChangedDispatcherOperation;
        private NotifyCollectionChangedAction? _notifyCollectionChangedAction = null;
        private IList _notifyCollectionChangedItemList;
        private int _notifyCollectionChangedStartingIndex = -1;

        /// <summary>
        /// This constructor makes it possible to initialize a CollectionChangedHelper with the source collection.
        /// </summary>
        /// <param name="owner">The object that exposes CollectionChanged event.</param>
        /// <param name="collectionSource">Collection source.</param>
        public CollectionChangedHelper(object owner, INotifyCollectionChanged collectionSource)
        {
            if (collectionSource == null)
            {
                throw new ArgumentNullException("collectionSource");
            }

            CollectionSourceOwner = owner;
            // When the owner is the collection itself no subscription is made, so events reach the
            // helper only if the owner calls OnCollectionChanged itself.
            if (owner != collectionSource)
            {
                CollectionSource = collectionSource;
            }
        }

        /// <summary>
        /// Handles CollectionSourceOwner stored by weak reference.
        /// </summary>
        /// <value>An instance of the object that exposes CollectionChanged event.</value>
        public object CollectionSourceOwner
        {
            get
            {
                return _collectionSourceOwner != null ? _collectionSourceOwner.Target : null;
            }

            private set
            {
                if (value == null)
                {
                    _collectionSourceOwner = null;
                }
                else
                {
                    _collectionSourceOwner = new WeakReference(value);
                }
            }
        }

        /// <summary>
        /// Handles collection source stored by weak reference.
        /// </summary>
        /// <value>An instance of source collection.</value>
        public INotifyCollectionChanged CollectionSource
        {
            get
            {
                return _collectionSource != null ? _collectionSource.Target as INotifyCollectionChanged : null;
            }

            private set
            {
                INotifyCollectionChanged oldCollection = _collectionSource != null ? _collectionSource.Target as INotifyCollectionChanged : null;
                INotifyCollectionChanged newCollection = value;
                // The existing WeakReference is retargeted rather than replaced.
                if (_collectionSource != null)
                {
                    if (oldCollection != newCollection)
                    {
                        _collectionSource.Target = newCollection;
                    }
                }
                else
                {
                    _collectionSource = new WeakReference(value);
                }

                // The subscription moves only on an actual change, so setting the same collection
                // twice never subscribes twice.
                if (oldCollection != newCollection)
                {
                    CollectionSourceChanged(oldCollection, newCollection);
                }
            }
        }

        /// <summary>
        /// Detach from the old collection before attaching to the new one so that only one source
        /// feeds OnCollectionChanged. While subscribed, the source's event holds a strong reference
        /// to this helper.
        /// </summary>
        private void CollectionSourceChanged(INotifyCollectionChanged oldCollection, INotifyCollectionChanged newCollection)
        {
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= OnCollectionChanged;
            }

            if (newCollection != null)
            {
                newCollection.CollectionChanged += OnCollectionChanged;
            }
        }

        /// <summary>
        /// This method is behind the CollectionChanged event of sourceCollection.
        /// </summary>
        /// <param name="sender">The source collection.</param>
        /// <param name="e">Event arguments of CollectionChanged event.</param>
        public void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // With no subscriber nothing is buffered and the change is dropped.
            if (_collectionChanged != null)
            {
                // A pending batch of a different action is raised first, so subscribers see
                // changes in the order they happened.
                CheckCollectionChanged(e.Action);

                Action notifyCollectionChanged = () =>
                {
                    // Cleared before launching so that the cleanup inside
                    // LaunchCollectionChangedEvent does not abort the operation that is currently
                    // running.
                    _notifyCollectionChangedDispatcherOperation = null;

                    LaunchCollectionChangedEvent();
                };

                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                    case NotifyCollectionChangedAction.Remove:
                        // A pending batch that the new event does not continue is raised first.
                        if (_notifyCollectionChangedAction.HasValue)
                        {
                            int expectedIndex = e.Action == NotifyCollectionChangedAction.Add
                                ? _notifyCollectionChangedStartingIndex + _notifyCollectionChangedItemList.Count
                                : _notifyCollectionChangedStartingIndex;
                            int index = e.Action == NotifyCollectionChangedAction.Add ? e.NewStartingIndex : e.OldStartingIndex;
                            if (index != expectedIndex)
                            {
                                LaunchCollectionChangedEvent();
                            }
                        }

                        // The first Add or Remove opens a batch that keeps its action, its
                        // starting index and all of its items.
                        if (_notifyCollectionChangedAction.HasValue == false)
                        {
                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                _notifyCollectionChangedAction = e.Action;
                                _notifyCollectionChangedStartingIndex = e.NewStartingIndex;
                                _notifyCollectionChangedItemList = new List<object>();
                                foreach (object item in e.NewItems)
                                {
                                    _notifyCollectionChangedItemList.Add(item);
                                }
                            }
                            else if (e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                _notifyCollectionChangedAction = e.Action;
                                _notifyCollectionChangedStartingIndex = e.OldStartingIndex;
                                _notifyCollectionChangedItemList = new List<object>();
                                foreach (object item in e.OldItems)
                                {
                                    _notifyCollectionChangedItemList.Add(item);
                                }
                            }
                            else
                            {
                                throw new NotSupportedException(e.Action.ToString());
                            }
                        }
                        else
                        {
                            // Later contiguous events of the same action append all their items, and
                            // the starting index stays that of the opening event. Example: Add [a]
                            // at 5, then Add [b] at 6, gives one Add of [a, b] at 5.
                            if (_notifyCollectionChangedAction == NotifyCollectionChangedAction.Add)
                            {
                                foreach (object item in e.NewItems)
                                {
                                    _notifyCollectionChangedItemList.Add(item);
                                }
                            }
                            else
                            {
                                foreach (object item in e.OldItems)
                                {
                                    _notifyCollectionChangedItemList.Add(item);
                                }
                            }
                        }

                        // Each new event cancels the queued flush and posts a fresh one, so the
                        // batch is raised once, after the current synchronous call returns to the
                        // dispatcher.
                        if (_notifyCollectionChangedDispatcherOperation != null)
                        {
                            _notifyCollectionChangedDispatcherOperation.Abort();
                            _notifyCollectionChangedDispatcherOperation = null;
                        }

                        // Send is the highest dispatcher priority, so the flush runs ahead of
                        // other queued work. It runs on the raising thread's dispatcher, and only
                        // when that dispatcher processes its queue.
                        _notifyCollectionChangedDispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(notifyCollectionChanged, DispatcherPriority.Send);
                        break;

                    case NotifyCollectionChangedAction.Reset:
                        // Reset is raised at once. The item list is null here because any pending
                        // batch was flushed above, and the Reset form of the event args accepts
                        // only a null list.
                        _notifyCollectionChangedAction = e.Action;
                        LaunchCollectionChangedEvent();
                        break;

                    case NotifyCollectionChangedAction.Move:
                    case NotifyCollectionChangedAction.Replace:
                        // Move and Replace are never batched and are raised immediately.
                        if (BeforeCollectionChanged == null || BeforeCollectionChanged(e))
                        {
                            _collectionChanged(CollectionSourceOwner, e);

                            if (AfterCollectionChanged != null)
                            {
                                AfterCollectionChanged(e);
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// It verifies that the event received wilts well with latter events. If this one does not correspond to anything,
        /// the formar ones are launched.
        /// </summary>
        /// <param name="newAction">NotifyCollectionChangedAction to check.</param>
        public void CheckCollectionChanged(NotifyCollectionChangedAction newAction)
        {
            // Only a pending Add or Remove batch is closed here, and only when the incoming action
            // differs from it.
            if (_collectionChanged != null && _notifyCollectionChangedAction.HasValue)
            {
                if ((_notifyCollectionChangedAction == NotifyCollectionChangedAction.Add
                        || _notifyCollectionChangedAction == NotifyCollectionChangedAction.Remove)
                        && (_notifyCollectionChangedAction != newAction))
                {
                    LaunchCollectionChangedEvent();
                }
            }
        }

        /// <summary>
        /// This method launches the unique event to notifies of all the modifications.
        /// </summary>
        public void LaunchCollectionChangedEvent()
        {
            if (_collectionChanged != null)
            {
                // The args must be built before the cleanup below, which nulls the fields they are
                // built from.
                NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs = new NotifyCollectionChangedEventArgs(_notifyCollectionChangedAction.Value, _notifyCollectionChangedItemList, _notifyCollectionChangedStartingIndex);

                // State is cleared before subscribers run, so a change raised from a handler opens
                // a new batch instead of joining the one being delivered.
                CleanTemporaryDataForCollectionChangedEvent();

                // A veto from BeforeCollectionChanged drops the batch, whose data has already been
                // cleared.
                if (BeforeCollectionChanged == null || BeforeCollectionChanged(notifyCollectionChangedEventArgs))
                {
                    // The sender is the owner, which is null if it has been collected.
                    _collectionChanged(CollectionSourceOwner, notifyCollectionChangedEventArgs);

                    // Will be executed if and only if CollectionChanged is executed
                    if (AfterCollectionChanged != null)
                    {
                        AfterCollectionChanged(notifyCollectionChangedEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Optional handler invoked before native CollectionChanged. "e" refers to the argument of originale event
        /// that has been sent. These parameters can be rebuilt and then resent to subsequent subscribers.
        /// As result, true value allows to continue the execution with native CollectionChanged
        /// and false to stop it (the process is aborted without error).
        /// </summary>
        /// <value>Handler for before collection changed.</value>
        public Func<NotifyCollectionChangedEventArgs, bool> BeforeCollectionChanged
        {
            get { return _beforeCollectionChanged; }
            set { _beforeCollectionChanged = value; }
        }

        /// <summary>
        /// Optional handler invoked after native CollectionChanged.
        /// </summary>
        /// <value>Handler for after collection changed.</value>
        public Action<NotifyCollectionChangedEventArgs> AfterCollectionChanged
        {
            get { return _afterCollectionChanged; }
            set { _afterCollectionChanged = value; }
        }

        /// <summary>
        /// This event allows to be notified of all modifications carried out on the source collection.
        /// Launch takes place with the same signature as the CollectionChanged event associated with the source collection.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                _collectionChanged += value;
            }

            remove
            {
                _collectionChanged -= value;

                // When the last subscriber leaves, any pending batch is discarded and its queued
                // flush aborted.
                if (_collectionChanged == null)
                {
                    CleanTemporaryDataForCollectionChangedEvent();
                }
            }
        }

        /// <summary>
        /// Returns the helper to the state with no pending batch: action null, item list null,
        /// index -1.
        /// </summary>
        private void CleanTemporaryDataForCollectionChangedEvent()
        {
            if (_notifyCollectionChangedDispatcherOperation != null)
            {
                _notifyCollectionChangedDispatcherOperation.Abort();
                _notifyCollectionChangedDispatcherOperation = null;
            }

            _notifyCollectionChangedAction = null;
            _notifyCollectionChangedItemList = null;
            _notifyCollectionChangedStartingIndex = -1;
        }
    }
}
