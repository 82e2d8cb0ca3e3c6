/*
 * Base for descriptors whose value can be changed, with a Changing step that can veto the change
 * and a Changed step that reports it afterwards. OnChanging raises Changing with the current and
 * proposed values, and returns the handlers' business result and cancel flag; it also keeps that
 * flag in LastCancelValue. OnChanged raises Changed once per view at a time: a view is listed
 * while its handlers run, so a change made by a handler to the same view does not raise the event
 * again. Subclasses supply GetValue and SetValue.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using System;
  using System.Collections.Generic;
  using Lanlavik.ComponentModel;
  using Lanlavik.Data;
  using Lanlavik.Windows.Data.Internal;

  //---------------------------------------------------------------------------

  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public abstract class UpdatablePropertyDescriptor<TEntity, TEntityView, TPropertyValue> : InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue>,
                                                                                            ICancelablePropertyDescriptor,
                                                                                            IUpdatablePropertyDescriptorInternal<TPropertyValue>
    where TEntity : class
    where TEntityView : ViewBase<TEntity> {

    /// <summary>
    /// The name is passed to the input descriptor base unchanged.
    /// </summary>
    public UpdatablePropertyDescriptor(string name)
      : base(name) {
    }

    //---------------------------------------------------------------------------

    private List<TEntityView> _listOnChanged = new List<TEntityView>();

    //---------------------------------------------------------------------------

    public bool ChangeNotificationOnSameValueIsSupported {
      // Stored for callers only; nothing in this class reads the flag.
      get {
        return _changeNotificationOnSameValueIsSupported;
      }
      set {
        _changeNotificationOnSameValueIsSupported = value;
      }
    }

    #region Changing

    //---------------------------------------------------------------------------

    public event EventHandler<UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue>> Changing {
      add {
        // Unlike the read-only descriptor, the event object's owner is this instance.
        ViewEvent<UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue>> tempEvent = _changing ??
                                                                                                        new ViewEvent<UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, this, "Changing");

        // Adds to a local copy and assigns the field only if it was still null, as in the other
        // descriptors.
        WeakEventHelper.Add(ref tempEvent, value);
        if (_changing == null) {
          _changing = tempEvent;
        }
      }
      remove {
        WeakEventHelper.Remove(ref _changing, value);
      }
    }

    //---------------------------------------------------------------------------

    PropertyChangingResult IUpdatablePropertyDescriptorInternal<TPropertyValue>.OnChanging(object view, TPropertyValue currentValue, TPropertyValue proposedValue) {
      // Explicit entry point that forwards to the overload taking an untyped view.
      return this.OnChanging(view, currentValue, proposedValue);
    }

    internal PropertyChangingResult OnChanging(object view, TPropertyValue currentValue, TPropertyValue proposedValue) {
      // The untyped view must be a TEntityView; any other type throws InvalidCastException.
      return this.OnChanging((TEntityView)view, currentValue, proposedValue);
    }

    internal virtual PropertyChangingResult OnChanging(TEntityView view, TPropertyValue currentValue, TPropertyValue proposedValue) {
      // Reset first so that a call without subscribers reports no cancel rather than the previous
      // result.
      this.LastCancelValue = false;
      TraceData.EventInvoke_IsNullEvent(_changing, view, this, "Changing");
      // Arguments are built only when there is someone to receive them.
      if (_changing != null) {
        UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue> eventArgs = new UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue>(this, view, currentValue, proposedValue);
        return this.OnChanging(eventArgs);
      }

      // With no subscribers the change is accepted: an empty business result with cancel false.
      return new PropertyChangingResult(new ValidationViewResult(new BusinessResult()), false);
    }

    internal PropertyChangingResult OnChanging(UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue> eventArgs) {
      // Handlers see the arguments and can set CancelValue and fill BusinessResult before they are
      // read below.
      Invoke(ref _changing, eventArgs.EntityView, eventArgs);
      // Kept so that callers can check afterwards whether the last change was cancelled.
      this.LastCancelValue = eventArgs.CancelValue;
      return new PropertyChangingResult(new ValidationViewResult(eventArgs.BusinessResult), eventArgs.CancelValue);
    }
    #endregion

    #region Changed
    //---------------------------------------------------------------------------

    public event EventHandler<UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>> Changed {
      add {
        ViewEvent<UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>> tempEvent = _changed ??
                                                                                                       new ViewEvent<UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, this, "Changed");

        WeakEventHelper.Add(ref tempEvent, value);
        if (_changed == null) {
          _changed = tempEvent;
        }
      }
      remove {
        WeakEventHelper.Remove(ref _changed, value);
      }
    }

    void IUpdatablePropertyDescriptor.OnChanged(object view, PropertyChangeInfo propertyChangeInformations) {
      // Values are cast from the change information to the property type; a mismatched value
      // throws InvalidCastException.
      this.OnChanged((TEntityView)view, (TPropertyValue)propertyChangeInformations.CurrentValue, (TPropertyValue)propertyChangeInformations.OldValue);
    }

    internal virtual void OnChanged(TEntityView view, TPropertyValue currentValue, TPropertyValue oldValue) {
      // The missing-event trace is skipped while this view's Changed handlers are already running.
      if (!_listOnChanged.Contains(view)) {
        TraceData.EventInvoke_IsNullEvent(_changed, view, this, "Changed");
      }

      // The view must not be in the running list; a nested change of the same property on the same
      // view is dropped here.
      if (_changed != null && !_listOnChanged.Contains(view)) {
        // Listed before raising so that a handler changing this property again on the same view is
        // not handled recursively.
        _listOnChanged.Add(view);
        try{
        UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue> eventArgs = new UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>(this, view, currentValue, oldValue);
        this.OnChanged(eventArgs);
        }finally {
            // Removed in finally so that an exception from a handler does not block later
            // notifications for the view.
            _listOnChanged.Remove(view);
        }
      }
    }

    internal void OnChanged(UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue> eventArgs) {
      Invoke(ref _changed, eventArgs.EntityView, eventArgs);
    }
    #endregion

    /// <summary>
    /// Holds the cancel flag of the latest OnChanging call; only this class can set it.
    /// </summary>
    public bool LastCancelValue {
      get {
        return _lastCancelValue;
      }
      private set {
        _lastCancelValue = value;
      }
    }

    //---------------------------------------------------------------------------

    private ViewEvent<UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue>> _changing;
    private ViewEvent<UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>> _changed;
    private bool _changeNotificationOnSameValueIsSupported;
    private bool _lastCancelValue;
  }
}
