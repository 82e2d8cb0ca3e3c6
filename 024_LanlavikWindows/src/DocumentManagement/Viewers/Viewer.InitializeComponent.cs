using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  /// <summary>
  /// Layout of the viewer (it has no XAML): the toolbar, bound to the viewer, above the internal viewer.
  /// </summary>
  public partial class Viewer
  {
    private void InitializeComponent()
    {
      var toolbar = new ViewerToolbar { DataContext = this };
      DockPanel.SetDock(toolbar, Dock.Top);
      var internalViewerHost = new ContentPresenter();
      internalViewerHost.SetBinding(ContentPresenter.ContentProperty, new Binding("InternalViewer") { Source = this });
      Content = new DockPanel { Children = { toolbar, internalViewerHost } };
    }
  }
}
