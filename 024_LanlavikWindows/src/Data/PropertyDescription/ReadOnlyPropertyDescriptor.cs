/*
 * Read-only descriptor whose value can be filled lazily the first time it is read while visible.
 * Each view keeps two per-view flags for this descriptor, IsVisible and LoadOnVisible, stored
 * through view-level ViewValueProperty instances. GetValue reads the entity value, and when both
 * flags are true it raises LoadingValueOnVisible so a handler can load the data. It then re-reads
 * the entity and refreshes the view if the value changed. Writing the value always throws; the
 * explicit IReadOnlyPropertyDescriptorInternal members forward to the internal ones so that
 * untyped callers can reach them.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using System;
  using Lanlavik.ComponentModel;
  using Lanlavik.Data;
  using Lanlavik.Windows.Data.Internal;

  //---------------------------------------------------------------------------

  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public abstract class ReadOnlyPropertyDescriptor<TEntity, TEntityView, TPropertyValue> : InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue>,
                                                                                           IReadOnlyPropertyDescriptorInternal
    where TEntity : class
    where TEntityView : ViewBase<TEntity> {

    /// <summary>
    /// Holds the per-view IsVisible flag; its default is null, which GetValue treats as not
    /// visible.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
    public static ViewValueProperty<TEntity, TEntityView, bool?> IsVisibleProperty;

    /// <summary>
    /// Holds the per-view LoadOnVisible flag; its default is null, which GetValue treats as no lazy
    /// load.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
    public static ViewValueProperty<TEntity, TEntityView, bool?> LoadOnVisibleProperty;

    //---------------------------------------------------------------------------

    public ReadOnlyPropertyDescriptor(string name)
      : base(name) {
      // Each flag's name is the descriptor name plus a suffix, e.g. "Orders" gives
      // "OrdersIsVisible" and "OrdersLoadOnVisible".
      IsVisibleProperty = new ViewValueProperty<TEntity, TEntityView, bool?>(name + "IsVisible", (bool?)null);
      LoadOnVisibleProperty = new ViewValueProperty<TEntity, TEntityView, bool?>(name + "LoadOnVisible", (bool?)null);

      // Both flags are marked as not needing property-changed notifications when written.
      IsVisibleProperty.NeedRaisePropertyChanged = false;
      LoadOnVisibleProperty.NeedRaisePropertyChanged = false;
    }

    #region LoadingValueOnVisible
    //---------------------------------------------------------------------------

    /// <summary>
    ///   Notifie lorsque la valeur de la propriété doit être chargé.
    /// </summary>
    public event EventHandler<LoadingOnVisibleEventArgs<TEntityView>> LoadingValueOnVisible {
      add {
        // The routed event object is created only on the first subscription; its owner is the
        // closed generic type rather than this instance.
        ViewEvent<LoadingOnVisibleEventArgs<TEntityView>> tempEvent = _loadingValueOnVisible ??
                                                                      new ViewEvent<LoadingOnVisibleEventArgs<TEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ReadOnlyPropertyDescriptor<TEntity, TEntityView, TPropertyValue>), "LoadingValueOnVisible");

        // The helper takes the event by ref, so it works on a local copy and the field is assigned
        // only when it was still null.
        WeakEventHelper.Add(ref tempEvent, value);
        if (_loadingValueOnVisible == null) {
          _loadingValueOnVisible = tempEvent;
        }
      }
      remove {
        // Removing works straight on the field; before any subscription the field is still null.
        WeakEventHelper.Remove(ref _loadingValueOnVisible, value);
      }
    }

    /// <summary>
    /// Casts the untyped arguments back; arguments of another type throw InvalidCastException.
    /// </summary>
    void IReadOnlyPropertyDescriptorInternal.OnLoadingValueOnVisible(object sender, WeakEventArgs e) {
      this.OnLoadingValueOnVisible(sender, (LoadingOnVisibleEventArgs<TEntityView>)e);
    }

    /// <summary>
    /// With no subscribers, only a trace entry is written and nothing is invoked.
    /// </summary>
    internal virtual void OnLoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<TEntityView> e) {
      TraceData.EventInvoke_IsNullEvent(_loadingValueOnVisible, sender, this, "LoadingValueOnVisible");
      if (_loadingValueOnVisible != null) {
        Invoke(ref _loadingValueOnVisible, sender, e);
      }
    }
    #endregion

    //---------------------------------------------------------------------------

    internal bool? GetIsVisiblePropertyValue(object view) {
      // A null view gives null, which reads as "unknown" instead of false.
      return view == null ? default(bool?) : ((TEntityView)view).ReadInView(IsVisibleProperty);
    }

    //---------------------------------------------------------------------------

    internal void SetIsVisiblePropertyValue(object view, bool value) {
      // Writes on a null view are ignored without error; the same holds for the LoadOnVisible
      // setter below.
      if (view != null) {
        ((TEntityView)view).WriteInView(IsVisibleProperty, value);
      }
    }

    //---------------------------------------------------------------------------

    internal bool? GetLoadOnVisiblePropertyValue(object view) {
      return view == null ? default(bool?) : ((TEntityView)view).ReadInView(LoadOnVisibleProperty);
    }

    //---------------------------------------------------------------------------

    internal void SetLoadOnVisiblePropertyValue(object view, bool value) {
      if (view != null) {
        ((TEntityView)view).WriteInView(LoadOnVisibleProperty, value);
      }
    }

    //---------------------------------------------------------------------------

    internal bool IsLoadingValueOnVisible {
      // True only while GetValue is inside a load raised for this descriptor, across all views.
      get {
        return _isLoadingValueOnVisible;
      }
    }

    //---------------------------------------------------------------------------

    private bool _isLoadingValueOnVisible;

    //---------------------------------------------------------------------------

    protected override TPropertyValue GetValue(TEntityView view) {
      // A null view yields default(TPropertyValue) and raises no load.
      if (view == null) {
        return default(TPropertyValue);
      }

      // The current entity value is kept so that it can be compared with the value after loading.
      TPropertyValue value = view.ReadInEntity<TPropertyValue>(this.Name);

      bool? loadOnVisibleValue = this.GetLoadOnVisiblePropertyValue(view);
      bool? isVisibleValue = this.GetIsVisiblePropertyValue(view);
      // A load needs LoadOnVisible to be true, IsVisible to be true and no load already running;
      // null, false and false/true give no load, and true/true gives one.
      if (loadOnVisibleValue.HasValue &&
        loadOnVisibleValue.Value &&
        isVisibleValue.GetValueOrDefault() &&
        !_isLoadingValueOnVisible) {
        // Set before raising so that a handler or the refresh reading this property again goes
        // straight past the load block rather than recursing.
        _isLoadingValueOnVisible = true;
        try {
          LoadingOnVisibleEventArgs<TEntityView> eventArgs = new LoadingOnVisibleEventArgs<TEntityView> {
            ParentView = view,
            PropertyName = this.Name,
          };

          // The view is both sender and ParentView, and the arguments name this property so that a
          // handler knows which member to fill.
          this.OnLoadingValueOnVisible(view, eventArgs);

          // Handlers are expected to fill the entity, so the value is read again instead of being
          // taken from the event arguments.
          TPropertyValue valueReloaded = view.ReadInEntity<TPropertyValue>(this.Name);
          // object.Equals handles nulls: null before and null after counts as unchanged and skips
          // the refresh.
          if (!object.Equals(valueReloaded, value)) {
            value = valueReloaded;
            // A pending edit is ended before the refresh so that the loaded value is committed to
            // the view.
            if (view.EditState == EditState.Edit) { view.EndEdit(); }
            // Refresh gets this descriptor, so the refresh goes to this property.
            view.Refresh<TEntityView, TPropertyValue>(this);
          }
        } finally {
          // Cleared in finally so that an exception from a handler does not block every later load
          // through this descriptor.
          _isLoadingValueOnVisible = false;
        }
      }

      return value;
    }

    //---------------------------------------------------------------------------

    protected override void SetValue(TEntityView view, TPropertyValue value) {
      // Every write is refused; values change only through the entity or through the load event.
      throw new NotSupportedException("This property can not change its value");
    }

    //---------------------------------------------------------------------------

    bool? IReadOnlyPropertyDescriptorInternal.GetIsVisiblePropertyValue(object view) {
      return this.GetIsVisiblePropertyValue(view);
    }

    //---------------------------------------------------------------------------

    void IReadOnlyPropertyDescriptorInternal.SetIsVisiblePropertyValue(object view, bool value) {
      this.SetIsVisiblePropertyValue(view, value);
    }

    //---------------------------------------------------------------------------

    bool? IReadOnlyPropertyDescriptorInternal.GetLoadOnVisiblePropertyValue(object view) {
      return this.GetLoadOnVisiblePropertyValue(view);
    }

    //---------------------------------------------------------------------------

    void IReadOnlyPropertyDescriptorInternal.SetLoadOnVisiblePropertyValue(object view, bool value) {
      this.SetLoadOnVisiblePropertyValue(view, value);
    }

    //---------------------------------------------------------------------------

    bool IReadOnlyPropertyDescriptorInternal.IsLoadingValueOnVisible {
      get {
        return this.IsLoadingValueOnVisible;
      }
    }
    //---------------------------------------------------------------------------
    private ViewEvent<LoadingOnVisibleEventArgs<TEntityView>> _loadingValueOnVisible;

  }

  //---------------------------------------------------------------------------
}
