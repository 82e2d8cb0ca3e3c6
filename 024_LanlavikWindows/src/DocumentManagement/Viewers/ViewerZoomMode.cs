namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  /// <summary>
  /// Représente le mode de zoom du viewer.
  /// </summary>
  public enum ViewerZoomMode
  {
    /// <summary>
    /// Not a flags enum. Each value selects one zoom action, matching the zoom buttons of
    /// ViewerToolbarButtons.
    /// </summary>
    Fit,
    FullScreen,
    FullWidth,
    In,
    Out,
    RealWidth,
    Top,
    Bottom,
    TopLeft,
    BottomLeft,
    TopRight,
    BottomRight
  }
}
