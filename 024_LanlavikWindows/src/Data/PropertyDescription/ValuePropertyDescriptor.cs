/*
 * Descriptor for an editable scalar value, adding nullability and the input settings an editor
 * control can read: format, casing, length, numeric limits and character filtering. The
 * constructor works out IsNullable from the property type and, for Nullable<T>, from the matching
 * entity member. ClearViolations drops this property's business violations on one view and
 * notifies the change, and InitializeAsBusinessCode sets the input filter used for business codes.
 */
namespace Lanlavik.Windows.Data.PropertyDescription {
  using System;
  using System.Windows.Controls;
  using Lanlavik.Data;
  using Lanlavik.Data.Internal;
  using Lanlavik.Windows.Controls;
  using Lanlavik.Windows.Data.Internal;

  //---------------------------------------------------------------------------

  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public abstract class ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> : UpdatablePropertyDescriptor<TEntity, TEntityView, TPropertyValue>,
                                                                                        IValuePropertyDescriptor
    where TEntity : class
    where TEntityView : ViewBase<TEntity> {

    public ValuePropertyDescriptor(string name)
      : base(name) {
      // Reference and interface types can always hold null; string or any class gives true.
      if (this.PropertyType.IsClass || this.PropertyType.IsInterface) {
        this.IsNullable = true;
      } else if (this.PropertyType.IsGenericType && this.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
        // The member is looked up on the declared TEntity by the descriptor name.
        System.Reflection.PropertyInfo pi = typeof(TEntity).GetProperty(name);
        // With no such member, as for a value kept only in the view, the descriptor is treated as
        // nullable.
        if (pi==null || (pi.PropertyType.IsGenericType && pi.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))) {
          this.IsNullable = true;
        }
      }
    }

    //---------------------------------------------------------------------------

    public bool IsNullable {
      get { return _isNullable; }
      set { _isNullable = value; }
    }

    //---------------------------------------------------------------------------

    public void ClearViolations(TEntityView view) {
      // A null view is rejected because the violations are kept per view.
      if (view == null) {
        throw new ArgumentNullException("view");
      }
      // Does nothing when this property has no entry for violations.
      if (view.PropertiesViolations.Contains(this.Name)) {
        BusinessViolationCollection propertyViolations = view.PropertiesViolations[this.Name];
        propertyViolations.Clear();
        // The collection is emptied and then removed, so the property has no entry left on the
        // view.
        view.PropertiesViolations.Remove(propertyViolations);
        // Raising the property lets bindings drop the error display.
        this.RaiseProperty(view);
        // May also clear the view-level technical violation once no property violations remain.
        ValidationManager.CleanTechnicalViolationIfNecesssary(view, true);
      }
    }

    //---------------------------------------------------------------------------

    public void InitializeAsBusinessCode() {
      // Uses the shared set of forbidden characters for business codes.
      this.InitializeAsBusinessCode(BusinessHelper.BusinessCodeForbiddenChars);
    }

    //---------------------------------------------------------------------------

    public void InitializeAsBusinessCode(string forbiddenChars) {
      // Listed characters are refused rather than being the only ones allowed; casing forces input
      // to upper case.
      this.FilterCharMode = FilterCharMode.Unauthorized;
      this.FilterChar = forbiddenChars;
      this.CharacterCasing = CharacterCasing.Upper;
    }

    //---------------------------------------------------------------------------

    #region IValuePropertyDescriptor Members

    //---------------------------------------------------------------------------

    public double IncrementStep {
      // Starts at the shared default step.
      get { return _incrementStep; }
      set { _incrementStep = value; }
    }

    //---------------------------------------------------------------------------

    public int MaxLength {
      get;
      set;
    }

    //---------------------------------------------------------------------------

    public CharacterCasing CharacterCasing {
      get;
      set;
    }

    //---------------------------------------------------------------------------

    public string FormatText {
      get { return _formatText; }
      set { _formatText = value; }
    }

    //---------------------------------------------------------------------------

    public IFormatProvider FormatProvider {
      get;
      set;
    }

    //---------------------------------------------------------------------------

    public string InputFormatText {
      get { return _inputFormatText; }
      set { _inputFormatText = value; }
    }

    //---------------------------------------------------------------------------

    public bool FixedDecimal {
      get;
      set;
    }

    //---------------------------------------------------------------------------

    public bool FixedInteger {
      get;
      set;
    }

    //---------------------------------------------------------------------------

    public string FilterChar {
      get { return _filterChar; }
      set { _filterChar = value; }
    }

    //---------------------------------------------------------------------------

    public FilterCharMode FilterCharMode {
      get;
      set;
    }

    //---------------------------------------------------------------------------

    public object MinValue {
      get { return _minValue; }
      // MinValue and MaxValue are untyped, so they must match the property type wherever they are
      // compared.
      set { _minValue = value; }
    }

    //---------------------------------------------------------------------------

    public object MaxValue {
      get;
      set;
    }

    //---------------------------------------------------------------------------

    public bool PasteOnlyNumericCharacters {
      get;
      set;
    }
    #endregion

    //---------------------------------------------------------------------------

    private bool _isNullable;
    private object _minValue;
    private double _incrementStep = ExtendedConst.DefaultIncrementStep;
    /// <summary>
    /// Text settings start as empty strings rather than null.
    /// </summary>
    private string _formatText = string.Empty;
    private string _inputFormatText = string.Empty;
    private string _filterChar = string.Empty;
  }

}
