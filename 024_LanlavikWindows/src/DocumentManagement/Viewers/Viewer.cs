/*
 * A WPF control that shows a document by picking an inner viewer from the file's extension and
 * exposing toolbar commands that forward to that viewer. The static constructor fills a shared
 * registry keyed by upper-cased extensions or special ids. Setting FileName, toggling
 * DisableDisplay or loading the control runs AssignPreviewer, which resolves a description and
 * builds the inner viewer through a per-control object context. Assigning InternalViewer detaches
 * the previous viewer and subscribes to the new one, which is initialized with the file name the
 * first time it becomes visible. Page changes come back through PageChanged into TotalPage and
 * CurrentPage, and every command's enabled state is derived from CanExecute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.IO;
using Lanlavik.IO;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  /// <summary>
  /// Interactivité logique pour Viewer.xaml
  /// </summary>
  public partial class Viewer : UserControl
  {
    #region Fields

    /// <summary>
    /// Registry shared by all Viewer instances, mapping an upper-cased extension such as ".PDF", or
    /// an id such as "FILENOTFOUND", to the description used to build an inner viewer. The static
    /// constructor and the public RegisterPreviewerDescription overloads write to it;
    /// GetPreviewerDescription reads from it.
    /// </summary>
    private static readonly RefObjectDescriptionEx<InternalViewerBase> Description =
      new RefObjectDescriptionEx<InternalViewerBase>(ObjectScope.Context);

    /// <summary>
    /// Set to false whenever a new inner viewer is attached, and set to true once initialization
    /// has been queued. This keeps later visibility toggles from initializing the same inner viewer
    /// again.
    /// </summary>
    private bool _internalViewerInitialized;

    /// <summary>
    /// Registered in the static constructor, where the change callbacks that drive the control are
    /// attached.
    /// </summary>
    public static readonly DependencyProperty CurrentPageProperty;
    public static readonly DependencyProperty DebugModeProperty;
    public static readonly DependencyProperty DisableDisplayProperty;
    public static readonly DependencyProperty FileNameProperty;
    public static readonly DependencyProperty PrintTypeProperty;
    public static readonly DependencyProperty ShowBrowserPaneProperty;
    public static readonly DependencyProperty ShowFormModeProperty;
    public static readonly DependencyProperty ToolBarButtonsProperty;
    public static readonly DependencyProperty InternalViewerProperty;
    public static readonly DependencyProperty TotalPageProperty;

    #endregion

    #region Ctors

    static Viewer()
    {
      // Changing CurrentPage is the single path to the inner viewer's GotoPage: the callback
      // forwards the new value to GotoPageCommand.
      CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(int?), typeof(Viewer), new PropertyMetadata(null, CurrentPage_OnPropertyChanged));
      DebugModeProperty = DependencyProperty.Register("DebugMode", typeof(bool), typeof(Viewer), new UIPropertyMetadata(false));
      DisableDisplayProperty = DependencyProperty.Register("DisableDisplay", typeof(bool), typeof(Viewer), new UIPropertyMetadata(false, DisableDisplay_OnPropertyChanged));
      FileNameProperty = DependencyProperty.Register("FileName", typeof(String), typeof(Viewer), new PropertyMetadata(null, FileName_OnPropertyChanged));
      PrintTypeProperty = DependencyProperty.Register("PrintType", typeof(ViewerPrintType), typeof(Viewer), new PropertyMetadata(ViewerPrintType.Shell, PrintType_OnPropertyChanged));
      ShowBrowserPaneProperty = DependencyProperty.Register("ShowBrowserPane", typeof(bool), typeof(Viewer), new PropertyMetadata(false, ShowBrowserPane_OnPropertyChanged));
      ShowFormModeProperty = DependencyProperty.Register("ShowFormMode", typeof(ViewerShowFormMode), typeof(Viewer), new PropertyMetadata(ViewerShowFormMode.None, ShowFormMode_OnPropertyChanged));
      // The registered name is "ToolbarButtons" while the field is named ToolBarButtonsProperty;
      // bindings use the registered name.
      ToolBarButtonsProperty = DependencyProperty.Register("ToolbarButtons", typeof(ViewerToolbarButtons), typeof(Viewer), new PropertyMetadata(ViewerToolbarButtons.AllButtonsWithoutSpecificZoom, OnToolBarButtonsPropertyChanged));

      InternalViewerProperty = DependencyProperty.Register("InternalViewer", typeof(InternalViewerBase), typeof(Viewer), new PropertyMetadata(null, InternalViewer_OnPropertyChanged));
      TotalPageProperty = DependencyProperty.Register("TotalPage", typeof(int?), typeof(Viewer), new PropertyMetadata());

      // Overrides the dev-mode attached property's metadata for this type only, so that DebugMode
      // follows the dev-mode flag.
      DevModeHelper.IsDevModeProperty.OverrideMetadata(typeof(Viewer), new FrameworkPropertyMetadata(IsDevMode_OnPropertyChanged));

      // The id passed true for valueOfDefault, so it is the entry the registry falls back to when
      // an extension has no binding. AssignViewerOnOutOfMemoryException also requests it directly.
      RegisterPreviewerDescription<InternalViewerForUnmanagedExtension>("UNMANAGEDEXTENSION", true);
      RegisterPreviewerDescription<InternalViewerForFileNotFound>("FILENOTFOUND", false);
      // Binds these extensions to an inner viewer loaded by reflection from a separate assembly.
      // The binding happens only if DocumentManager.PreloadPlugin accepts that assembly; otherwise
      // these extensions fall back to the default entry.
      RegisterPreviewerDescription("ZALNETRO.Windows.DocumentManagement", "Lanlavik.Windows.DocumentManagement.Viewers.InternalViewerForGDPicture", true, false, ".bmp", ".gif", ".jpe", ".jpeg", ".jpg", ".jtf", ".pdf", ".png", ".tif", ".tiff", ".txt", ".docx");
      // Every registration here passes replace false, so binding an extension twice would throw
      // inside the type initializer.
      RegisterPreviewerDescription<InternalViewerForText>(false, ".log");
      RegisterPreviewerDescription<InternalViewerForXps>(false, ".xps");
    }

    public Viewer()
    {
      InitializeComponent();
      // Each Loaded event rebuilds the inner viewer for the current FileName, even when
      // FileName_OnPropertyChanged has already done so.
      Loaded += Viewer_Loaded;
    }

    private void Viewer_Loaded(object sender, RoutedEventArgs e)
    {
      if (!string.IsNullOrEmpty(FileName))
        AssignPreviewer(FileName);
    }

    #endregion

    #region Dependency properties

    public int? CurrentPage
    {
      get { return (int?)GetValue(CurrentPageProperty); }
      set { SetValue(CurrentPageProperty, value); }
    }

    public bool DebugMode
    {
      get { return (bool)GetValue(DebugModeProperty); }
      set { SetValue(DebugModeProperty, value); }
    }

    public bool DisableDisplay
    {
      get { return (bool)GetValue(DisableDisplayProperty); }
      set { SetValue(DisableDisplayProperty, value); }
    }

    public string FileName
    {
      get { return (string)GetValue(FileNameProperty); }
      set { SetValue(FileNameProperty, value); }
    }

    public ViewerPrintType PrintType
    {
      get { return (ViewerPrintType)GetValue(PrintTypeProperty); }
      set { SetValue(PrintTypeProperty, value); }
    }

    public bool ShowBrowserPane
    {
      get { return (bool)GetValue(ShowBrowserPaneProperty); }
      set { SetValue(ShowBrowserPaneProperty, value); }
    }

    public ViewerShowFormMode ShowFormMode
    {
      get { return (ViewerShowFormMode)GetValue(ShowFormModeProperty); }
      set { SetValue(ShowFormModeProperty, value); }
    }

    public ViewerToolbarButtons ToolbarButtons
    {
      get { return (ViewerToolbarButtons)GetValue(ToolBarButtonsProperty); }
      set { SetValue(ToolBarButtonsProperty, value); }
    }

    /// <summary>
    /// A change to the allowed buttons can enable or disable any command, so all command groups are
    /// refreshed with force.
    /// </summary>
    private static void OnToolBarButtonsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((Viewer)d).RefreshAllCommands(true, ViewerToolbarButtons.AllButtons);
    }

    #endregion

    public InternalViewerBase InternalViewer
    {
      get { return (InternalViewerBase)GetValue(InternalViewerProperty); }
      set { SetValue(InternalViewerProperty, value); }
    }

    public int? TotalPage
    {
      get { return (int?)GetValue(TotalPageProperty); }
      set { SetValue(TotalPageProperty, value); }
    }

    private static void CurrentPage_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      // WPF calls this only when the value actually changes, so setting CurrentPage to its current
      // value sends nothing to the inner viewer.
      Viewer @this = (Viewer)sender;
      int? newValue = (int?)e.NewValue;
      // GotoPageCommand throws if a non-null page arrives while TotalPage is null, or a null page
      // while TotalPage is set. For that reason, the writers of this property set TotalPage and
      // CurrentPage in a matching order.
      @this.GotoPageCommand.Execute(newValue);
    }

    private static void DisableDisplay_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Viewer @this = (Viewer)sender;
      // The previewer is rebuilt from the current file: with DisableDisplay true, AssignPreviewer
      // leaves InternalViewer null.
      @this.AssignPreviewer(@this.FileName);
    }

    private static void FileName_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Viewer @this = (Viewer)sender;
      string fileName = (string)e.NewValue;
      // Builds the inner viewer first, then lets DocumentManager react to the new file name.
      @this.AssignPreviewer(fileName);
      DocumentManager.TryChangeViewer(fileName);
    }

    private static void IsDevMode_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Viewer @this = (Viewer)sender;
      @this.DebugMode = (bool)e.NewValue;
      @this.InvalidateVisual();
    }

    private static void PrintType_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Viewer @this = (Viewer)sender;
      @this.RefreshAllCommands(true, ViewerToolbarButtons.PrintButtons);
    }

    private static void ShowBrowserPane_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Viewer @this = (Viewer)sender;
      bool newValue = (bool)e.NewValue;
      // When no inner viewer exists yet, the pane setting is applied later by
      // InitializeInternalViewer.
      if (@this.InternalViewer != null)
      {
        if (newValue)
          @this.InternalViewer.LoadBrowserPane();
        else
          @this.InternalViewer.UnloadBrowserPane();

        // Refreshes commands only if the inner viewer now reports a failed status, and shows the
        // violations in DebugMode.
        @this.CheckStatus();
      }
    }

    private static void ShowFormMode_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Viewer @this = (Viewer)sender;
      @this.RefreshShowFormCommand();
    }

    [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods",
      MessageId = "System.GC.Collect")]
    private static void InternalViewer_OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Viewer @this = (Viewer)sender;
      InternalViewerBase oldValue = (InternalViewerBase)e.OldValue;
      InternalViewerBase newValue = (InternalViewerBase)e.NewValue;

      // Detaches the outgoing viewer before the new one is wired up.
      if (oldValue != null)
      {
        oldValue.IsVisibleChanged -= @this.InternalViewer_IsVisibleChanged;
        oldValue.PageChanged -= @this.InternalViewer_PageChanged;
        // TotalPage is cleared before CurrentPage. Clearing CurrentPage sends null through
        // GotoPageCommand, which throws unless TotalPage is already null. With TotalPage null, it
        // just refreshes the navigation commands.
        @this.TotalPage = null;
        @this.CurrentPage = null;
        if (@this.ShowBrowserPane)
          oldValue.UnloadBrowserPane();
        // Clearing FileName lets the outgoing viewer drop the document it held.
        oldValue.FileName = null;
        ScalingHelper.EnableScaling(oldValue);
        oldValue = null;
        // On appelle le ramasse miette pour éviter le Critical Finalize... avec NE_SMALL_OBJ_HEAP
        System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => GC.Collect(2, GCCollectionMode.Forced)), System.Windows.Threading.DispatcherPriority.ContextIdle);
      }

      if (newValue != null)
      {
        // Initialization is postponed until the new viewer becomes visible, which
        // InternalViewer_IsVisibleChanged watches for.
        @this._internalViewerInitialized = false;
        newValue.IsVisibleChanged += @this.InternalViewer_IsVisibleChanged;
        newValue.PageChanged += @this.InternalViewer_PageChanged;
        // Scaling is switched off while the viewer is attached and switched back on when it is
        // detached.
        ScalingHelper.DisableScaling(newValue);
      }
      else
        @this.RefreshAllCommands(true, ViewerToolbarButtons.AllButtons);
    }

    private void InternalViewer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      InternalViewerBase internalViewer = (InternalViewerBase)sender;
      bool isVisible = (bool)e.NewValue;
      if (isVisible && !_internalViewerInitialized)
      {
        // Queued at Background priority, so the viewer receives its file only after pending layout
        // and rendering work has run.
        Dispatcher.BeginInvoke(new System.Action(() => InitializeInternalViewer(this, internalViewer)), System.Windows.Threading.DispatcherPriority.Background);
        _internalViewerInitialized = true;
      }
    }

    /// <summary>
    /// Inner viewer reports its pages, for example TotalPage 5 and CurrentPage 2.
    /// </summary>
    private void InternalViewer_PageChanged(object sender, InternalViewerPageChangedEventArgs e)
    {
      // TotalPage must be set before CurrentPage. Otherwise the CurrentPage callback could reach
      // GotoPageCommand with a page number while TotalPage is still null, and it would throw.
      TotalPage = e.TotalPage;
      CurrentPage = e.CurrentPage;
      RefreshAllCommands(true, ViewerToolbarButtons.NavigateButtons);
    }

    /// <summary>
    /// Resolves the description for an extension such as ".pdf" by looking up ".PDF". If that entry
    /// was never bound (its TranlateDescription is null), the root registry is returned, which
    /// resolves to the default entry.
    /// </summary>
    private static IObjectDescription<InternalViewerBase> GetPreviewerDescription(string extension)
    {
      if (extension == null)
        throw new ArgumentNullException("extension");

      IObjectDescription<InternalViewerBase> viewerDescription = Description[extension.ToUpperInvariant()];
      if (viewerDescription.TranlateDescription == null)
        viewerDescription = Description;

      return viewerDescription;
    }

    /// <summary>
    /// Registers a viewer type under a special id rather than an extension, optionally as the
    /// registry default.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
    public static void RegisterPreviewerDescription<TPreviewer>(string id, bool valueOfDefault)
      where TPreviewer : InternalViewerBase
    {
      Type type = typeof(TPreviewer);
      Description.RegisterType(type, id, valueOfDefault);
    }

    /// <summary>
    /// Adds nothing when PreloadPlugin refuses the assembly. The type is then resolved by name
    /// through reflection when a viewer is built.
    /// </summary>
    public static void RegisterPreviewerDescription(string assemblyName, string typeName, bool needsPreload,
      bool replace, params string[] extensions)
    {
      if (DocumentManager.PreloadPlugin(assemblyName, needsPreload))
      {
        IObjectDescription<InternalViewerBase> bindedDescription =
          new ReflectionTypeDescription<InternalViewerBase>(Description.RegisteredTypeScope, assemblyName, typeName);
          RegisterPreviewerDescription(bindedDescription, replace, extensions);
      }
    }

    /// <summary>
    /// Builds an ObjectDescription&lt;TPreviewer&gt; through the type descriptor manager, in the
    /// registry's type scope, and binds it to each given extension.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
    public static void RegisterPreviewerDescription<TPreviewer>(bool replace, params string[] extensions)
      where TPreviewer : InternalViewerBase
    {
      Type type = typeof(TPreviewer);
      Type descriptionType = typeof(ObjectDescription<>).MakeGenericType(type);
      ITypeDescriptor descriptionTypeDescriptor = TypeDescriptorManager.GetInstance(descriptionType);
      IObjectDescription bindedDescription =
        (IObjectDescription)descriptionTypeDescriptor.CreateInstance(Description.RegisteredTypeScope);
      RegisterPreviewerDescription(bindedDescription, replace, extensions);
    }
    
    private static void RegisterPreviewerDescription(IObjectDescription bindedDescription, bool replace,
      params string[] extensions)
    {
      if (bindedDescription == null)
        throw new ArgumentNullException("bindedDescription");
      if (extensions == null)
        throw new ArgumentNullException("extensions");
      // An empty extension list is rejected, so a call always binds at least one key.
      if (extensions.IsEmpty())
        throw new InvalidOperationException("extensions can't be empty");

      // Extensions are bound one at a time. If one is already bound, the extensions handled before
      // it stay registered when the exception is thrown. An extension repeated within the same
      // call, with replace false, throws on its second occurrence.
      foreach (string extension in extensions)
      {
        string ext = extension.ToUpperInvariant();
        if (!replace)
        {
          IObjectDescription d = Description[ext];
          if (d.TranlateDescription != null)
          {
            var msg = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.ExtensionAlreadyRegistered", extension);
            throw new InvalidOperationException(msg);
          }
        }

        // Redirects the extension's entry to the new description, replacing any earlier binding
        // when replace is true.
        Description[ext].TranslateFor(bindedDescription);
      }
    }

    private static void InitializeInternalViewer(Viewer viewer, InternalViewerBase internalViewer)
    {
      if (viewer == null)
        throw new ArgumentNullException("viewer");
      if (internalViewer == null)
        throw new ArgumentNullException("internalViewer");

      // This is where the inner viewer first receives the file name; AssignPreviewer only creates
      // it.
      internalViewer.FileName = viewer.FileName;
      if (viewer.ShowBrowserPane)
      {
        internalViewer.LoadBrowserPane();
        viewer.CheckStatus();
      }
      // Forced refresh of every command group now that the viewer holds a document.
      viewer.RefreshAllCommands(true, ViewerToolbarButtons.AllButtons);
    }


    /// <summary>
    /// Replaces the current inner viewer with the one registered under the default id, whatever the
    /// file's extension.
    /// </summary>
    public void AssignViewerOnOutOfMemoryException()
    {
      IObjectDescription<InternalViewerBase> viewerDescription = GetPreviewerDescription("UNMANAGEDEXTENSION");
      var newViewer = InstanceFor(viewerDescription);
      InternalViewer = newViewer;
      InternalViewer.ParentViewer = this;
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private void AssignPreviewer(string fileName)
    {
      // Clearing InternalViewer first detaches the previous viewer, even when no new one can be
      // built.
      Wait.ShowWaitStatus();
      InternalViewer = null;
      InternalViewerBase newViewer = null;

      // With DisableDisplay set or no file name, the control ends with no inner viewer.
      if (!DisableDisplay && (fileName != null))
      {
        BusinessResult<FileInfo> retvalFile = FileInfoHelper.GetFileInfo(fileName);

        if (retvalFile.IsSuccess)
        {
          FileInfo file = retvalFile.Value;
          String extension = file.Extension;
          BusinessResult checkExists = InternalFileSystemInfoHelper<FileInfo, IFileInfoService, FileInfoService>.CheckExists(file);
          // A missing file is routed to the id registered for not-found files instead of its
          // extension.
          if (!checkExists.IsSuccess)
            extension = "FILENOTFOUND";

          IObjectDescription<InternalViewerBase> viewerDescription = GetPreviewerDescription(extension);

          try
          {
            // Construction errors are shown as "TypeName: message" and leave the control without
            // an inner viewer.
            newViewer = InstanceFor(viewerDescription);
          }
          catch (Exception e)
          {
            newViewer = null;
            String message = string.Format(CultureInfo.CurrentCulture, "{0}: {1}", e.GetType().Name, e.Message);
            DialogBox.ShowCriticalError(message);
          }
        }
        else
        {
          // An unreadable path fails silently unless DebugMode is on.
          if (DebugMode)
            UIBusinessResultHelper.ShowViolations(retvalFile, false);
        }
      }

      // Triggers InternalViewer_OnPropertyChanged, which subscribes to the viewer's events before
      // ParentViewer is set.
      InternalViewer = newViewer;

      if (InternalViewer != null)
        InternalViewer.ParentViewer = this;
    }

    /// <summary>
    /// All bits of the requested button must be present in both ToolbarButtons and the viewer's
    /// AcceptButtons, and the viewer's status must be successful. For example, if AcceptButtons
    /// lacks RotateLeft, the rotate-left command stays disabled even when ToolbarButtons allows it.
    /// </summary>
    private bool CanExecute(ViewerToolbarButtons button)
    {
      return InternalViewer != null && InternalViewer.BRStatus.IsSuccess &&
             (button & ToolbarButtons & InternalViewer.AcceptButtons) == button;
    }

    /// <summary>
    /// Without force, RefreshAllCommands acts only when the viewer's status has failed. In
    /// DebugMode this reads InternalViewer, so callers reach it only with a viewer attached.
    /// </summary>
    private void CheckStatus()
    {
      RefreshAllCommands();
      if (DebugMode)
        UIBusinessResultHelper.ShowViolations(InternalViewer.BRStatus, false);
    }

    /// <summary>
    /// The object context is created on first use and belongs to this control. Descriptions
    /// registered with context scope therefore resolve within it.
    /// </summary>
    private T InstanceFor<T>(IObjectDescription<T> description) where T : class
    {
      if (_context == null)
        _context = new ObjectContext(this);

      return _context.InstanceFor(description);
    }

    private void RefreshAllCommands(bool force = false, ViewerToolbarButtons buttons = ViewerToolbarButtons.AllButtons)
    {
      // Without force, refreshing happens only when the viewer reports a failure, so a successful
      // operation leaves command states untouched.
      if (force || (InternalViewer != null && !InternalViewer.BRStatus.IsSuccess))
      {
        if (buttons.HasFlag(ViewerToolbarButtons.FileButtons))
          RefreshFileCommand();

        if (buttons.HasFlag(ViewerToolbarButtons.NavigateButtons))
          RefreshNavigateCommand();

        if (buttons.HasFlag(ViewerToolbarButtons.PrintButtons))
          RefreshPrintCommand();

        if (buttons.HasFlag(ViewerToolbarButtons.RotateButtons))
          RefreshRotateCommand();

        if (buttons.HasFlag(ViewerToolbarButtons.SaveFile))
          RefreshSaveCommand();

        // The show-form command is refreshed whenever this block runs, whatever flags were passed.
        RefreshShowFormCommand();

        if (buttons.HasFlag(ViewerToolbarButtons.ZoomButtons))
          RefreshZoomCommand();
      }
    }

    #region OpenFileCommand

    public DelegateCommand OpenFileCommand
    {
      get
      {
        if (_openFileCommand == null)
          _openFileCommand = new DelegateCommand("OpenFile", typeof(Viewer), OnOpenFileExecuted);
        return _openFileCommand;
      }
    }

    /// <summary>
    /// Cancelling or failing the dialog sets FileName to null, which closes the current document.
    /// </summary>
    private void OnOpenFileExecuted(object parameter)
    {
      BusinessResult<IEnumerable<String>> retval = FileDialog.SelectFile("", false, "IO.FileDialog.SelectFileTitle");
      if (retval.IsSuccess && retval.Value != null)
        FileName = retval.Value.SingleOrDefault();
      else
        FileName = null;
    }

    #endregion

    #region CloseFileCommand

    public DelegateCommand CloseFileCommand
    {
      get
      {
        if (_closeFileCommand == null)
          _closeFileCommand = new DelegateCommand("CloseFile", typeof(Viewer), OnCloseFileExecuted, OnFileCanExecute);
        return _closeFileCommand;
      }
    }

    private void OnCloseFileExecuted(object parameter)
    {
      FileName = null;
    }

    private bool OnFileCanExecute(object parameter)
    {
      if (InternalViewer != null)
        return true;

      return false;
    }

    private void RefreshFileCommand()
    {
      CloseFileCommand.Refresh();
    }

    #endregion

    #region GotoFirstPageCommand

    public DelegateCommand GotoFirstPageCommand
    {
      get
      {
        if (_gotoFirstPageCommand == null)
          _gotoFirstPageCommand = new DelegateCommand("GotoFirstPage", typeof(Viewer), OnGotoFirstPageExecuted,
            OnGotoFirstPageCanExecute);
        return _gotoFirstPageCommand;
      }
    }

    private void OnGotoFirstPageExecuted(object parameter)
    {
      // Goes through the CurrentPage callback, which forwards the value to GotoPageCommand.
      CurrentPage = 1;
    }

    private bool OnGotoFirstPageCanExecute(object parameter)
    {
      // A null CurrentPage compares as false, so the command stays disabled until the viewer
      // reports pages.
      if (CanExecute(ViewerToolbarButtons.FirstPage))
        return (CurrentPage > 1);

      return false;
    }

    #endregion

    #region GotoPreviousPageCommand

    public DelegateCommand GotoPreviousPageCommand
    {
      get
      {
        if (_gotoPreviousPageCommand == null)
          _gotoPreviousPageCommand =
            new DelegateCommand("GotoPreviousPage", typeof(Viewer), OnGotoPreviousPageExecuted,
              OnGotoPreviousPageCanExecute);
        return _gotoPreviousPageCommand;
      }
    }

    private void OnGotoPreviousPageExecuted(object parameter)
    {
      // Example: CurrentPage 3 becomes 2, and the callback forwards 2 to the inner viewer.
      CurrentPage = CurrentPage - 1;
    }

    private bool OnGotoPreviousPageCanExecute(object parameter)
    {
      if (CanExecute(ViewerToolbarButtons.PreviousPage))
        return (CurrentPage > 1);

      return false;
    }

    #endregion

    #region GotoNextPageCommand

    public DelegateCommand GotoNextPageCommand
    {
      get
      {
        if (_gotoNextPageCommand == null)
          _gotoNextPageCommand = new DelegateCommand("GotoNextPage", typeof(Viewer), OnGotoNextPageExecuted,
            OnGotoNextPageCanExecute);
        return _gotoNextPageCommand;
      }
    }

    private void OnGotoNextPageExecuted(object parameter)
    {
      CurrentPage = CurrentPage + 1;
    }

    private bool OnGotoNextPageCanExecute(object parameter)
    {
      // Enabled only while both values are known and, for example, 3 < 5; a null on either side
      // disables it.
      if (CanExecute(ViewerToolbarButtons.NextPage))
        return (CurrentPage < TotalPage);

      return false;
    }

    #endregion

    #region GotoLastPageCommand

    public DelegateCommand GotoLastPageCommand
    {
      get
      {
        if (_gotoLastPageCommand == null)
          _gotoLastPageCommand = new DelegateCommand("GotoLastPage", typeof(Viewer), OnGotoLastPageExecuted,
            OnGotoLastPageCanExecute);
        return _gotoLastPageCommand;
      }
    }

    private void OnGotoLastPageExecuted(object parameter)
    {
      // TotalPage is non-null whenever the can-execute check passed, since a comparison with null
      // is false.
      CurrentPage = TotalPage.Value;
    }

    private bool OnGotoLastPageCanExecute(object parameter)
    {
      if (CanExecute(ViewerToolbarButtons.LastPage))
        return (CurrentPage < TotalPage);

      return false;
    }

    #endregion

    #region GotoPageCommand

    public DelegateCommand<int?> GotoPageCommand
    {
      get
      {
        if (_gotoPageCommand == null)
          _gotoPageCommand = new DelegateCommand<int?>("GotoPage", typeof(Viewer), OnGotoPageExecuted,
            OnNavigateCanExecute);
        return _gotoPageCommand;
      }
    }

    private void OnGotoPageExecuted(int? parameter)
    {
      // A null page is accepted only when TotalPage is also null, as happens while an inner viewer
      // is being detached.
      if (parameter == null)
      {
        if (TotalPage != null)
          throw new InvalidOperationException("TotalPage is setted");

        // On force à rafraichir les commandes de navigation car TotalPage est null
        RefreshAllCommands(true, ViewerToolbarButtons.NavigateButtons);
      }
      else
      {
        if (TotalPage == null)
          throw new InvalidOperationException("TotalPage.HasValue");

        // Clamps the page into 1..TotalPage: with TotalPage 5, a request for 0 goes to page 1 and
        // a request for 9 goes to page 5. Only the value sent to the viewer is clamped;
        // CurrentPage is not rewritten here.
        int currentPage = parameter.Value;
        if (currentPage < 1)
          currentPage = 1;
        else if (currentPage > TotalPage)
          currentPage = TotalPage.Value;

        InternalViewer.GotoPage(currentPage);
        CheckStatus();
      }
    }

    private bool OnNavigateCanExecute(int? parameter)
    {
      // Enabled when any one of the four navigation buttons is allowed; page bounds are not
      // checked here.
      return CanExecute(ViewerToolbarButtons.FirstPage) || CanExecute(ViewerToolbarButtons.PreviousPage) ||
             CanExecute(ViewerToolbarButtons.NextPage) || CanExecute(ViewerToolbarButtons.LastPage);
    }

    private void RefreshNavigateCommand()
    {
      GotoFirstPageCommand.Refresh();
      GotoPreviousPageCommand.Refresh();
      GotoNextPageCommand.Refresh();
      GotoLastPageCommand.Refresh();
    }

    #endregion

    #region PrintCommand

    public DelegateCommand<ViewerPrintMode> PrintCommand
    {
      get
      {
        if (_printCommand == null)
          _printCommand = new DelegateCommand<ViewerPrintMode>("Print", typeof(Viewer), OnPrintExecuted, OnPrintCanExecute);
        return _printCommand;
      }
    }

    private void OnPrintExecuted(ViewerPrintMode parameter)
    {
      switch (parameter)
      {
        case ViewerPrintMode.AllPages:
          // A PrintType other than Shell or Viewer does nothing here, although OnPrintCanExecute
          // throws for it.
          switch (PrintType)
          {
            case ViewerPrintType.Shell:
              try
              {
                // Printing goes through the operating system's print-to verb on the file itself,
                // not through the inner viewer. Shell errors are shown as a warning.
                ShellHelper.OpenFileWithShell(FileName, ShellHelper.VerbPrintTo);
              }
              catch (Win32Exception e)
              {
                DialogBox.Warning(e.Message);
              }
              break;

            case ViewerPrintType.Viewer:
              InternalViewer.Print(parameter);
              break;
          }
          break;

        case ViewerPrintMode.CurrentPage:
          InternalViewer.Print(parameter);
          break;
      }

      // Refreshes commands only if the operation left the viewer in a failed state.
      CheckStatus();
    }

    private bool OnPrintCanExecute(ViewerPrintMode parameter)
    {
      switch (parameter)
      {
        case ViewerPrintMode.AllPages:
          switch (PrintType)
          {
            case ViewerPrintType.Shell:
              // Pas d'impression à l'aide du PrintType Shell lorsque le fichier est un fichier inexistant
              return ((ToolbarButtons & ViewerToolbarButtons.PrintAllPages) == ViewerToolbarButtons.PrintAllPages &&
                      (InternalViewer != null && InternalViewer.BRStatus.IsSuccess &&
                       InternalViewer.GetType() != typeof(InternalViewerForFileNotFound)));

            case ViewerPrintType.Viewer:
              // Printing through the inner viewer requires it to accept PrintAllPages.
              return CanExecute(ViewerToolbarButtons.PrintAllPages);

            default:
              string msg1 = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnmanagedPrintType", parameter);
              throw new InvalidOperationException(msg1);
          }

        case ViewerPrintMode.CurrentPage:
          return CanExecute(ViewerToolbarButtons.PrintCurrentPage);

        default:
            var msg2 = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnhandledPrintMethod", parameter);
            throw new InvalidOperationException(msg2);
      }
    }

    private void RefreshPrintCommand()
    {
      PrintCommand.Refresh();
    }

    #endregion

    #region RotateCommand

    public DelegateCommand<ViewerRotateMode> RotateCommand
    {
      get
      {
        if (_rotateCommand == null)
          _rotateCommand = new DelegateCommand<ViewerRotateMode>("Rotate", typeof(Viewer), OnRotateExecuted,
            OnRotateCanExecute);
        return _rotateCommand;
      }
    }

    /// <summary>
    /// Called only when OnRotateCanExecute passed, so InternalViewer is non-null.
    /// </summary>
    private void OnRotateExecuted(ViewerRotateMode parameter)
    {
      InternalViewer.Rotate(parameter);
      CheckStatus();
    }

    private bool OnRotateCanExecute(ViewerRotateMode parameter)
    {
      // Each rotate mode maps to one toolbar flag; an unmapped mode throws rather than returning
      // false.
      switch (parameter)
      {
        case ViewerRotateMode.Left:
          return CanExecute(ViewerToolbarButtons.RotateLeft);

        case ViewerRotateMode.Right:
          return CanExecute(ViewerToolbarButtons.RotateRight);

        default:
          var msg = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnhandledRotateMethod", parameter);
          throw new InvalidOperationException(msg);
      }
    }

    private void RefreshRotateCommand()
    {
      RotateCommand.Refresh();
    }

    #endregion

    #region SaveFileCommand

    public DelegateCommand SaveFileCommand
    {
      get
      {
        if (_saveFileCommand == null)
          _saveFileCommand = new DelegateCommand("SaveFile", typeof(Viewer), OnSaveFileExecuted, OnSaveFileCanExecute);
        return _saveFileCommand;
      }
    }

    private void OnSaveFileExecuted(object parameter)
    {
      // Delegates saving to the inner viewer, then reports any resulting failure through
      // CheckStatus.
      InternalViewer.Save();
      CheckStatus();
    }

    private bool OnSaveFileCanExecute(object parameter)
    {
      return CanExecute(ViewerToolbarButtons.SaveFile);
    }

    private void RefreshSaveCommand()
    {
      SaveFileCommand.Refresh();
    }

    #endregion

    #region ShowFormCommand

    public DelegateCommand ShowFormCommand
    {
      get
      {
        if (_showFormCommand == null)
          _showFormCommand = new DelegateCommand("ShowForm", typeof(Viewer), OnShowFormExecuted, OnShowFormCanExecute);
        return _showFormCommand;
      }
    }

    private void OnShowFormExecuted(object parameter)
    {
      // Opens the same file in a separate window, modeless or modal. Mode None is a no-op.
      switch (ShowFormMode)
      {
        case ViewerShowFormMode.Show:
          DocumentManager.ShowViewer(FileName);
          break;
        case ViewerShowFormMode.ShowDialog:
          DocumentManager.ShowViewerDialog(FileName);
          break;
        case ViewerShowFormMode.None:
          break;
      }
      CheckStatus();
    }

    private bool OnShowFormCanExecute(object parameter)
    {
      // Unlike the other commands, this checks neither the viewer's status nor ToolbarButtons,
      // only that a viewer exists and the mode.
      if (InternalViewer != null)
      {
        switch (ShowFormMode)
        {
          case ViewerShowFormMode.None:
            return false;
          case ViewerShowFormMode.Show:
          case ViewerShowFormMode.ShowDialog:
            return true;
          default:
            var msg = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnmanagedShowFormMode", ShowFormMode);
            throw new InvalidOperationException(msg);
        }
      }

      return false;
    }

    private void RefreshShowFormCommand()
    {
      ShowFormCommand.Refresh();
    }

    #endregion

    #region ZoomCommand

    public DelegateCommand<ViewerZoomMode> ZoomCommand
    {
      get
      {
        if (_zoomCommand == null)
          _zoomCommand = new DelegateCommand<ViewerZoomMode>("Zoom", typeof(Viewer), OnZoomExecuted, OnZoomCanExecute);
        return _zoomCommand;
      }
    }

    private void OnZoomExecuted(ViewerZoomMode parameter)
    {
      // Enabled only through the one-to-one mapping in OnZoomCanExecute, which guarantees a viewer
      // is attached.
      InternalViewer.Zoom(parameter);
      CheckStatus();
    }

    /// <summary>
    /// Each zoom mode maps to the toolbar flag of the same meaning; a mode with no mapping throws.
    /// </summary>
    private bool OnZoomCanExecute(ViewerZoomMode parameter)
    {
      switch (parameter)
      {
        case ViewerZoomMode.Fit:
          return CanExecute(ViewerToolbarButtons.Fit);

        case ViewerZoomMode.FullWidth:
          return CanExecute(ViewerToolbarButtons.FullWidth);

        case ViewerZoomMode.FullScreen:
          return CanExecute(ViewerToolbarButtons.FullScreen);

        case ViewerZoomMode.In:
          return CanExecute(ViewerToolbarButtons.ZoomIn);

        case ViewerZoomMode.Out:
          return CanExecute(ViewerToolbarButtons.ZoomOut);

        case ViewerZoomMode.RealWidth:
          return CanExecute(ViewerToolbarButtons.RealWidth);
          
        case ViewerZoomMode.Top:
          return CanExecute(ViewerToolbarButtons.ZoomTop);

        case ViewerZoomMode.Bottom:
          return CanExecute(ViewerToolbarButtons.ZoomBottom);

        case ViewerZoomMode.TopLeft:
          return CanExecute(ViewerToolbarButtons.ZoomTopLeft);

          case ViewerZoomMode.BottomLeft:
          return CanExecute(ViewerToolbarButtons.ZoomBottomLeft);

          case ViewerZoomMode.TopRight:
          return CanExecute(ViewerToolbarButtons.ZoomTopRight);

          case ViewerZoomMode.BottomRight:
          return CanExecute(ViewerToolbarButtons.ZoomBottomRight);

        default:
          var msg = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnhandledZoomMethod", parameter);
          throw new InvalidOperationException(msg);
      }
    }

    private void RefreshZoomCommand()
    {
      ZoomCommand.Refresh();
    }

    #endregion

    #region Fields

    /// <summary>
    /// Created on first use by InstanceFor and kept for the control's lifetime; each command field
    /// below is likewise created on first use by its property getter.
    /// </summary>
    private ObjectContext _context;
    private DelegateCommand _openFileCommand;
    private DelegateCommand _closeFileCommand;
    private DelegateCommand _gotoFirstPageCommand;
    private DelegateCommand _gotoPreviousPageCommand;
    private DelegateCommand _gotoNextPageCommand;
    private DelegateCommand _gotoLastPageCommand;
    private DelegateCommand<int?> _gotoPageCommand;
    private DelegateCommand<ViewerPrintMode> _printCommand;
    private DelegateCommand<ViewerRotateMode> _rotateCommand;
    private DelegateCommand _saveFileCommand;
    private DelegateCommand _showFormCommand;
    private DelegateCommand<ViewerZoomMode> _zoomCommand;

    #endregion
  }
}
