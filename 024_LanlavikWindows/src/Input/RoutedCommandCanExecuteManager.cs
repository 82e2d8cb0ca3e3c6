/*
 * Lets WPF CanExecute queries be answered directly while a RequerySuggested broadcast is being
 * delivered. A class handler for PreviewCanExecute is registered on root element types, with
 * Window as the default. Turning IsInhibited on for the first time uses reflection to replace the
 * listener list of WPF's internal RequerySuggested manager with a subclass that raises
 * _isInRequerySuggested while it delivers. While both the inhibition and that flag are set, the
 * handler answers the query itself. A nesting counter can temporarily restore the normal
 * CanExecute evaluation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// This class should no longer be used.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class RoutedCommandCanExecuteManager
    {
        /// <summary>
        /// Becomes true once any root type is registered, so that turning inhibition on does not
        /// register a default type again.
        /// </summary>
        private static bool _atLeastOneRegisterTypeExists = false;
        private static bool _isInhibited = false;

        /// <exclude/>
        internal static bool _isInRequerySuggested;

        /// <summary>
        /// Raised with a null sender the first time inhibition is turned on, if no root type has
        /// been registered yet. If it registers nothing, it is raised again on the next switch to
        /// true.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static EventHandler InitializeVisualType;

        /// <summary>
        /// Replaces the default answer; the handler receives a null sender and the original event
        /// args.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static EventHandler<CanExecuteRoutedEventArgs>
            CanExecuteRoutedInRequerySuggested;

        /// <summary>
        /// Depth of the Force/UnForce calls; while it is above zero, IsInhibited reads false, so
        /// each Force needs a matching UnForce.
        /// </summary>
        private static int _forceRoutedCommandStandardCanExecute = 0;

        /// <exclude/>
        public static void InitializeVisualTypeDefault()
        {
            RegisterRootElementType(typeof(Window));
        }

        public static void RegisterRootElementType(Type type)
        {
            _atLeastOneRegisterTypeExists = true;

            // Passing true for handledEventsToo makes the thunk run even when an earlier handler
            // has already marked the event handled.
            EventManager.RegisterClassHandler(
                type,
                CommandManager.PreviewCanExecuteEvent,
                new CanExecuteRoutedEventHandler(OnPreviewCanExecuteThunk),
                true);
        }

        /// <summary>
        /// Does nothing unless inhibition is active and a RequerySuggested delivery is in progress,
        /// so CanExecute queries made at any other time route normally.
        /// </summary>
        private static void OnPreviewCanExecuteThunk(
            object sender, CanExecuteRoutedEventArgs e)
        {
            if (IsInhibited && _isInRequerySuggested)
            {
                if (CanExecuteRoutedInRequerySuggested != null)
                {
                    CanExecuteRoutedInRequerySuggested(null, e);
                }
                else
                {
                    CanExecuteRoutedInRequerySuggestedDefault(e);
                }
            }
        }

        /// <exclude/>
        public static void CanExecuteRoutedInRequerySuggestedDefault(CanExecuteRoutedEventArgs e)
        {
            if (e != null)
            {
                // Marking the args handled stops later handlers that do not ask for handled
                // events, so every command queried during the broadcast reports that it can run.
                e.CanExecute = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Getter: true only when the flag is set and the force counter is zero. Setter: acts only
        /// when the value changes, and turning it off just clears the flag, leaving the replaced
        /// listener list in place.
        /// </summary>
        public static bool IsInhibited
        {
            get
            {
                return _isInhibited && !IsRoutedCommandStandardCanExecuteForced;
            }
            set
            {
                if (value != _isInhibited)
                {
                    if (value)
                    {
                        #region Quick interim solution, until refactored...

                        if (!_atLeastOneRegisterTypeExists)
                        {
                            if (InitializeVisualType != null)
                            {
                                InitializeVisualType(null, EventArgs.Empty);
                            }
                            else
                            {
                                InitializeVisualTypeDefault();
                            }
                        }
                        
                        // These reflection calls fetch the current RequerySuggested manager, its
                        // weak-event table, and the indexer that looks up a listener list by
                        // manager and source.
                        var oQuerySuggestedEventManagerType =
                            typeof(CommandManager).GetNestedType(
                                "RequerySuggestedEventManager",
                                BindingFlags.NonPublic);

                        var oWeakEventManagerType = 
                            typeof(WeakEventManager);

                        var oTableProperty =
                            oWeakEventManagerType.GetProperty(
                                "Table",
                                BindingFlags.Instance | BindingFlags.NonPublic);

                        var oCurrentManagerProperty = 
                            oQuerySuggestedEventManagerType.GetProperty(
                                "CurrentManager",
                                BindingFlags.Static | BindingFlags.NonPublic);

                        var oInstance = oCurrentManagerProperty.GetValue(null, null);

                        var oTable =
                            oTableProperty.GetValue(oInstance);

                        var oIndexer =
                            oTable.GetType().GetProperty(
                                "Item",
                                BindingFlags.Instance | BindingFlags.NonPublic,
                                null,
                                typeof(object),
                                new Type[] { typeof(WeakEventManager), typeof(object) },
                                null);

                        // RequerySuggested is a static event, so its listener list is stored under
                        // WeakEventManager's static-source key instead of an object.
                        var genericStaticSourceField = oWeakEventManagerType.GetField("StaticSource", BindingFlags.Static | BindingFlags.NonPublic);
                        var genericStaticSourceValue = genericStaticSourceField.GetValue(null);

                        var oListenerList =
                            oIndexer.GetValue(oTable, new object[] { oInstance, genericStaticSourceValue });

                        // The list exists only after something has subscribed to RequerySuggested;
                        // throwing here means the flag assignment below is skipped and inhibition
                        // stays off.
                        if (oListenerList == null)
                        {
                            throw new InvalidOperationException(
                                "Branchement trop précoce : listenerList n'est pas encore affecté (null)");
                        }

                        // Skips the replacement when the list is already the subclass, so
                        // switching inhibition off and on again does not wrap it a second time.
                        if (!WeakEventManagerInternal.CheckTypeListenerList(oListenerList))
                        {
                            var oNewListenerList =
                                WeakEventManagerInternal.NewListenerList(oListenerList);

                            oIndexer.SetValue(
                                oTable, 
                                oNewListenerList,
                                new object[] { oInstance, genericStaticSourceValue });
                        }

                        #endregion
                    }

                    // Assigned last, so any exception thrown during setup leaves the previous
                    // value in place.
                    _isInhibited = value;
                }
            }
        }

        internal static bool IsRoutedCommandStandardCanExecuteForced
        {
            get
            {
                return _forceRoutedCommandStandardCanExecute > 0;
            }
        }

        internal static void ForceRoutedCommandStandardCanExecute()
        {
            _forceRoutedCommandStandardCanExecute++;
        }

        internal static void UnForceRoutedCommandStandardCanExecute()
        {
            _forceRoutedCommandStandardCanExecute--;
        }

        #region Solution intérimaire, en attendant la refactorisation pour adapter 

        /// <summary>
        /// Derives from WeakEventManager to gain access to its protected nested ListenerList type.
        /// Only the static helpers are used in this code, so the listening overrides are empty.
        /// </summary>
        internal class WeakEventManagerInternal : WeakEventManager
        {
            protected override void StartListening(object source)
            {
            }

            protected override void StopListening(object source)
            {
            }

            [SuppressMessage(
                "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal static bool CheckTypeListenerList(object list)
            {
                return list is ListenerListWithStateOnDeliverEvent;
            }

            internal static object NewListenerList(object decoratedList)
            {
                // Throws InvalidCastException if the table entry is not a
                // WeakEventManager.ListenerList.
                var o = new ListenerListWithStateOnDeliverEvent((WeakEventManager.ListenerList)decoratedList);
                return o;
            }

            protected class ListenerListWithStateOnDeliverEvent : ListenerList
            {
                /// <summary>
                /// Looked up once from the runtime type of the first list that is wrapped, then
                /// reused for every later wrapper.
                /// </summary>
                private static MethodInfo _miCopyTo;

                public ListenerListWithStateOnDeliverEvent(ListenerList originalListenerList)
                {
                    if (_miCopyTo == null)
                    {
                        _miCopyTo =
                            originalListenerList.GetType().GetMethod(
                                "CopyTo", BindingFlags.NonPublic | BindingFlags.Instance);
                    }

                    // Copies the existing listeners into this list, so current RequerySuggested
                    // subscribers still receive the event after the swap.
                    _miCopyTo.Invoke(originalListenerList, new object[] { this });
                }

                /// <summary>
                /// Returning the same subclass keeps delivery tracking in place when the manager
                /// copies the list.
                /// </summary>
                public override ListenerList Clone()
                {
                    var newT = new ListenerListWithStateOnDeliverEvent(this);
                    return newT;
                }

                /// <summary>
                /// Sets the shared flag for the duration of the delivery, so PreviewCanExecute
                /// events raised synchronously by listeners reach the thunk with the flag on. The
                /// finally block clears the flag even if a listener throws.
                /// </summary>
                public override bool DeliverEvent(object sender, EventArgs args, Type managerType)
                {
                    _isInRequerySuggested = true;
                    try
                    {
                        return base.DeliverEvent(sender, args, managerType);
                    }
                    finally
                    {
                        _isInRequerySuggested = false;
                    }
                }
            }
        }

        #endregion
    }
}
