/*
 * View-only value descriptor: the value lives in the view, not in the entity, and each view starts
 * from a default given at construction. Reads and writes go through the view's ReadInView and
 * WriteInView. An optional handler passed to the constructor runs on every change after the
 * Changed event, and NeedRaisePropertyChanged lets a view-held flag be written without
 * property-changed notifications, as the read-only descriptor does for its visibility flags.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using Lanlavik.Data;
  using Lanlavik.Windows.Data.Internal;

  //---------------------------------------------------------------------------

  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public class ViewValueProperty<TEntity, TEntityView, TPropertyValue> : ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue>,
                                                                         IViewValueProperty<TPropertyValue>,
                                                                         IPropertyDefaultValueProvider<TPropertyValue>,
                                                                         IViewPropertyDescriptor
    where TEntity : class
    where TEntityView : ViewBase<TEntity> {
    /// <summary>
    /// The shorter constructors all chain to the full one; when no default is given,
    /// default(TPropertyValue) is used, e.g. null for bool?.
    /// </summary>
    public ViewValueProperty(string name)
      : this(name, ViewPropertyOptions.None) {
      // nothing
    }

    //---------------------------------------------------------------------------

    public ViewValueProperty(string name, ViewPropertyOptions viewPropertyOptions)
      : this(name, default(TPropertyValue), viewPropertyOptions) {
      // nothing
    }

    //---------------------------------------------------------------------------

    public ViewValueProperty(string name, TPropertyValue defaultValue)
      : this(name, defaultValue, ViewPropertyOptions.None) {
      // nothing
    }

    //---------------------------------------------------------------------------

    public ViewValueProperty(string name, TPropertyValue defaultValue, ViewPropertyOptions viewPropertyOptions)
      : base(name) {
      // The default and the options are fixed for the life of the descriptor.
      _defaultValue = defaultValue;
      _viewPropertyOptions = viewPropertyOptions;
    }

    //---------------------------------------------------------------------------

    /// <summary>
    /// A view property whose changes <paramref name="changedHandler"/> follows (called after the Changed handlers, the view
    /// as sender): the generated views give it a lambda, which the weak Changed event does not hold.
    /// </summary>
    public ViewValueProperty(string name, PropertyChangedHandler<TEntity, TEntityView, TPropertyValue> changedHandler)
      : this(name) {
      // Only this constructor sets a handler; the others leave it null.
      _changedHandler = changedHandler;
    }

    //---------------------------------------------------------------------------

    private readonly PropertyChangedHandler<TEntity, TEntityView, TPropertyValue> _changedHandler;

    //---------------------------------------------------------------------------

    internal override void OnChanged(TEntityView view, TPropertyValue currentValue, TPropertyValue oldValue) {
      // The base raises Changed unless a Changed for this view is already running.
      base.OnChanged(view, currentValue, oldValue);
      // The handler is called even when the base skipped the event because the same view was
      // already being notified.
      if (_changedHandler != null) {
        _changedHandler(view, new UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue>(this, view, currentValue, oldValue));
      }
    }

    //---------------------------------------------------------------------------

    protected override TPropertyValue GetValue(TEntityView view) {
      // The value is read from per-view storage keyed by this descriptor, not from the entity.
      return view.ReadInView<TPropertyValue>(this);
    }

    /// <summary>
    /// Writes stay in the view and never reach the entity.
    /// </summary>
    protected override void SetValue(TEntityView view, TPropertyValue value) {
      view.WriteInView(this, value);
    }

    //---------------------------------------------------------------------------

    bool IViewValueProperty<TPropertyValue>.NeedRaisePropertyChanged {
      get {
        return this.NeedRaisePropertyChanged;
      }
      set {
        this.NeedRaisePropertyChanged = value;
      }
    }

    //---------------------------------------------------------------------------

    private bool _needRaisePropertyChanged = true;
    /// <summary>
    /// Defaults to true, so notifications are raised unless a caller turns them off.
    /// </summary>
    internal bool NeedRaisePropertyChanged {
      get {
        return _needRaisePropertyChanged;
      }
      set {
        _needRaisePropertyChanged = value;
      }
    }

    //---------------------------------------------------------------------------

    internal bool DefaultValueIsImmutableForOneView {
      // Always false for this descriptor.
      get {
        return false;
      }
    }

    //---------------------------------------------------------------------------

    bool IPropertyDefaultValueProvider<TPropertyValue>.DefaultValueIsImmutableForOneView {
      get {
        return this.DefaultValueIsImmutableForOneView;
      }
    }

    //---------------------------------------------------------------------------

    TPropertyValue IViewValueProperty<TPropertyValue>.DefaultValue {
      get {
        return this.DefaultValue;
      }
    }

    protected TPropertyValue DefaultValue {
      get { return _defaultValue; }
    }
    //---------------------------------------------------------------------------

    TPropertyValue IPropertyDefaultValueProvider<TPropertyValue>.GetDefaultValue(object view) {
      return this.GetDefaultValue((TEntityView)view);
    }
    //---------------------------------------------------------------------------

    protected virtual TPropertyValue GetDefaultValue(TEntityView view) {
      // Returns the same value for every view; an override can compute a default from the view.
      return this.DefaultValue;
    }

    //---------------------------------------------------------------------------

    ViewPropertyOptions IViewValueProperty.ViewPropertyOptions {
      get {
        return this.ViewPropertyOptions;
      }
    }

    /// <summary>
    /// Options are read through the explicit interface member above.
    /// </summary>
    protected ViewPropertyOptions ViewPropertyOptions {
      get { return _viewPropertyOptions; }
    }

    //-----------------------------------------------------------------
    private readonly TPropertyValue _defaultValue;
    private readonly ViewPropertyOptions _viewPropertyOptions;
  }
}
