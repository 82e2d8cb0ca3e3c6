namespace Lanlavik.Windows.Data.PropertyDescription
{
  /// <summary>
  /// Where a change came from: the user interface or the view.
  /// </summary>
  public enum PropertyChangeTrigger
  {
    ByUI,
    ByView,
    /// <summary>
    /// The value is being read into the view.
    /// </summary>
    Read,
    Command = ByView,
    Edition = ByUI,
    User = ByUI,
    UserInput = ByUI,
    UserInterface = ByUI,
    PropertyChanging = ByView,
    UserInteraction = ByUI,
    InternalSet = ByView,
    None = 3,
    UI = ByUI,
    UserAction = ByUI,
    Setter = ByView,
    UpdatingEntityPropertyChanged = ByUI,
    Manual = ByUI,
  }
}
