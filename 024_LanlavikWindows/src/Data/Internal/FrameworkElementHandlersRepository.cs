/*
 * Keeps the view event handlers of one FrameworkElement, one per WeakEvent index. The repository
 * is attached to its element through an attached property, so each element reuses a single
 * repository. GetHandlers adds a handler only while the element is loaded and the event sender
 * relates to the element's DataContext. From initialization on, the element's Loaded and Unloaded
 * events are watched in turn.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using System.Windows.Controls;

namespace Lanlavik.Windows.Data.Internal
{
    internal class FrameworkElementHandlersRepository: IHandlersRepository 
    {
        FrameworkElement _owner;
        internal static readonly DependencyProperty HandlersRepositoryProperty =
                DependencyProperty.RegisterAttached("HandlersRepository", typeof(FrameworkElementHandlersRepository),typeof(FrameworkElementHandlersRepository), new UIPropertyMetadata(null));
        internal static FrameworkElementHandlersRepository GetHandlersRepository(DependencyObject obj)
        {
            return (FrameworkElementHandlersRepository)obj.GetValue(HandlersRepositoryProperty);
        }
        internal static void SetHandlersRepository(DependencyObject obj, FrameworkElementHandlersRepository value)
        {
            obj.SetValue(HandlersRepositoryProperty, value);
        }
    
        readonly Dictionary<int, Delegate> _handlers = new Dictionary<int, Delegate>();
        internal FrameworkElementHandlersRepository(FrameworkElement owner)
        {
            _owner = owner;
            if (_owner.IsInitialized)
                _owner.Unloaded += new RoutedEventHandler(fe_Unloaded);
            else
                _owner.Initialized += new EventHandler(fe_Initialized);
        }
        void fe_Initialized(object sender, EventArgs e)
        {
            _owner.Unloaded += new RoutedEventHandler(fe_Unloaded);
            _owner.Initialized -=new EventHandler(fe_Initialized);
        }

        void fe_Loaded(object sender, RoutedEventArgs e)
        {
            _owner.Loaded -=new RoutedEventHandler(fe_Loaded); 
            _owner.Unloaded += new RoutedEventHandler(fe_Unloaded);

        }

        /// <summary>
        /// Unloading swaps the Unloaded subscription for a Loaded one, and loading swaps it back,
        /// so only one of the two is hooked at a time. Stored handlers are kept across the cycle.
        /// </summary>
        void fe_Unloaded(object sender, RoutedEventArgs e)
        {
            _owner.Loaded += new RoutedEventHandler(fe_Loaded);
            _owner.Unloaded -=new RoutedEventHandler(fe_Unloaded);

        }

        public void GetHandlers(WeakEvent staticEvent, object sender, ref List<Delegate> result)
        {
            if (_owner != null && _owner.IsLoaded)
            {
                if (HasRelationWith(_owner.DataContext, sender))
                {
                    Delegate handler = _handlers[staticEvent.Index];
                    if (handler != null)
                        result.Add(handler);
                }
            }
        }
        /// <summary>
        /// With DataContext D and a sender S whose Owner is O, whose Owner is D, S and O differ
        /// from D but D matches, so the result is true. An owner chain that ends in null gives
        /// false. A null DataContext and senders that are not OwnedBindableObjectBase always match.
        /// </summary>
        bool HasRelationWith(object dataContext, object source)
        {
            if (dataContext == null) return true;
            OwnedBindableObjectBase  obindable = source as OwnedBindableObjectBase;
            if ( obindable == null) return true; 
                    
            if (dataContext == source) return true;
            if (obindable != null)
            {
                if (obindable.Owner == null) return false;
                return HasRelationWith(dataContext, obindable.Owner);
            }
            return false;
        }

        public void AddHandler(WeakEvent staticEvent, Delegate handler)
        {
            // Replaces any handler stored earlier for the same event index.
            _handlers[staticEvent.Index] = handler;
        }
        public void RemoveHandler(WeakEvent staticEvent, Delegate handler)
        {
            // The slot stays with a null value, which GetHandlers skips.
            _handlers[staticEvent.Index] = null;
        }
    }
}
