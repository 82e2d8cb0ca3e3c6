/*
 * Declares the internal contract of a view beyond its public IViewBase, so one reference reaches
 * all of it. It covers edit control, business-result clearing and aggregation, violation messages,
 * and raising property changes. It also has delete hooks. It merges many editable, owned, bindable
 * and notifying interfaces.
 */
namespace Lanlavik.Windows.Data.Internal
{
  internal interface IViewBaseInternal : IViewBase, Lanlavik.Data.IEditableAdapterInternal, Lanlavik.Data.IEditableAdapter, Lanlavik.Data.IEditableAdapterBaseInternal, Lanlavik.Data.IEditableAdapterBase, Lanlavik.Data.IUpdatableObjectInternal, Lanlavik.Data.IUpdatableObject, Lanlavik.Data.IOwnedEditableObjectBaseInternal, Lanlavik.Data.IOwnedEditableObjectBase, Lanlavik.Data.IOwnedBindableObjectBaseInternal, Lanlavik.Data.IOwnedBindableObjectBase, Lanlavik.Data.IBindableObjectBaseInternal, System.ComponentModel.INotifyPropertyChanged, Lanlavik.Data.IEditableObjectInternal, Lanlavik.Data.IEditableObject, System.ComponentModel.IEditableObject, Lanlavik.Data.IBusinessResultEntitySource, IBusinessResultContext
  {
    bool NeedDisplayViolationNotManagedVisually { get; set; }
    object UpdatingEntity { get; }
    bool ForceCanRaiseProperty { get; set; }
    bool IsInitialized { get; }
    void ClearBusinessResult();
    /// <summary>
    /// The overload takes a flag for whether property-changed notifications are raised while
    /// clearing.
    /// </summary>
    void ClearBusinessResult(bool needRaisePropertiesChanged);
    void ClearCancelEdit();
    void DisableEndEdit();
    void EnableEndEdit();
    string LastPropertyChangingInError { get; set; }
    bool DisablePropertyChangingError { get; set; }
    string ViolationsErrorMessage { get; }
    /// <summary>
    /// countMessage is passed by ref alongside the maxMessage cap, so one running counter can be
    /// shared across several calls.
    /// </summary>
    string GetViolationsErrorMessage(ref int countMessage, int maxMessage);
    void ThrowBusinessResultInternal(Lanlavik.Data.BusinessResult br);
    void DisplayViolationNotManagedVisually();
    void DisplayViolationNotManagedVisuallyOnly();
    /// <summary>
    /// Besides the returned message, it passes back by ref the error and warning counts and whether
    /// any violation is managed visually.
    /// </summary>
    string GetViolationNotManagedVisually(ref int countMessage, int maxMessage, ref int countViolationError, ref int countViolationWarning, ref bool hasManagedViolation);
    string PropertyChangingByVisual { get; set; }
    void RaisePropertyChanged(string propertyName);
    Lanlavik.Data.BusinessResult CurrentBusinessResult { get; set; }
    bool IsInValidate { get; }
    bool IsInAggregateBusinessResultMode();
    /// <summary>
    /// Begin and EndAggregateBusinessResult bracket the mode that IsInAggregateBusinessResultMode
    /// reports.
    /// </summary>
    void BeginAggregateBusinessResult();
    void EndAggregateBusinessResult();
    Lanlavik.Data.BusinessViolationCollection OldCurrentPropertyViolation { get; set; }
    bool BeforeDelete();
    void AfterDelete();
  }
}
