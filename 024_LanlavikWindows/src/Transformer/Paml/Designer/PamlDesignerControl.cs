/*
 * Code-behind for a designer view whose DataContext is a PamlDesignerModule. It holds an element
 * tree, a property grid of attribute views and a separate preview form built by PreviewCommand.
 * Commands exposed as lazily created properties act either on the module's CurrentElement (copy,
 * cut, paste, delete, expand) or on the attribute view passed as parameter (data value, action and
 * list selection); the selection commands leave the actual choice to subscribers of the *Needing
 * events. Selecting a tree node schedules an orange adorner over the preview controls whose
 * PamlPath matches the node. In the other direction, Ctrl+Shift over the preview selects the
 * element matching the control under the pointer, and both directions require IsPreviewUpToDate,
 * which PreviewCommand sets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Transformer.Paml.Designer.Model;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Lanlavik.Windows.Transformer.Paml.Designer;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Logique d'interaction pour PamlDesignerControl.xaml
    /// </summary>
    public partial class PamlDesignerControl : UIControl, IDisposable
    {
		/// <summary>
		/// Set by Dispose(bool) so a second Dispose call does nothing.
		/// </summary>
		private bool _disposed = false;
		/// <summary>
		/// Public entry of the dispose pattern; the work itself is done in Dispose(bool).
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// <see cref="IDisposable"/>
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Repeat calls return here, so the preview form is disposed at most once.
			if(_disposed)
			{
				return;
			}

			// The preview form is the only resource released here; it stays null until
			// PreviewCommand first runs.
			if(_previewForm != null)
			{
				_previewForm.Dispose();
			}

			_disposed = true;
		}

        /// <summary>
        /// Runs once for the type before the first instance constructor, so the toolkit licence is
        /// set before InitializeComponent builds any toolkit control.
        /// </summary>
        static PamlDesignerControl()
        {
            Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY"; //Toolkit Pro
        }

        public PamlDesignerControl()
        {
            this.InitializeComponent();
            // The tree's descriptor list is rebuilt whenever a new module is assigned; see
            // FrameworkElement_DataContextChanged.
            this.DataContextChanged += FrameworkElement_DataContextChanged;
			// PreProcessInput is an application-wide event, so the subscription is held only while
			// the control is loaded and is removed again in Unloaded.
			this.Loaded += FrameworkElement_Loaded;
			this.Unloaded += FrameworkElement_Unloaded;
        }
		private void FrameworkElement_Unloaded(object sender, RoutedEventArgs e)
		{
			// Closing a visible preview when the control leaves the tree keeps it from outliving
			// the designer view.
			if(_previewForm != null && _previewForm.IsVisible)
			{
				_previewForm.Close();
			}

			// Event registered in FrameworkElement_Loaded
			InputManager.Current.PreProcessInput -= HandlePreProcessInput;
		}

		private void FrameworkElement_Loaded(object sender, RoutedEventArgs e)
		{
            InputManager.Current.PreProcessInput += HandlePreProcessInput;
		}

        private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any DataContext other than a PamlDesignerModule leaves the existing tree descriptors
            // untouched.
            PamlDesignerModule view = this.DataContext as PamlDesignerModule;
            if (view == null) return;

            // Cleared first so that assigning a new module does not add a second descriptor for
            // each type.
            xPamlDesignerElementsTreeview.Descriptors.Clear();

            // One descriptor is built per registered adapter type that implements
            // IElementBaseView; other registered types get none. Each binds header, tooltip,
            // children, icon, menu, drop, read-only and expansion state to same-named properties
            // of the element view.
            foreach (Type type in PamlDesignerModule.AdapterPairTypesToRegister.Values)
            {
                if (typeof(IElementBaseView).IsAssignableFrom(type))
                {
                    ExtendedTreeViewDescriptor descriptor = new ExtendedTreeViewDescriptor
                    {
                        DescriptorType = type,
                        HeaderBinding = new Binding { Path = new PropertyPath("Label"), Mode = BindingMode.OneWay },
                        ToolTipBinding = new Binding { Path = new PropertyPath("Documentation") },
                        ItemsSourceBinding = new Binding { Path = new PropertyPath("VisualChildren") },
                        IconBinding = new Binding { Path = new PropertyPath("Icon") },
                        ContextMenuBinding = new Binding { Path = new PropertyPath("ContextMenu") },
                        AllowDropBinding = new Binding { Path = new PropertyPath("AllowDrop") },
                        HeaderIsReadOnlyBinding = new Binding { Path = new PropertyPath("HeaderIsReadOnly") },
                        IsExpandedBinding = new Binding { Path = new PropertyPath("IsExpanded") },
                    };
                    // Every descriptor shares these two handlers, so the drag-and-drop rules live
                    // in ExtendedTreeViewDescriptor_PreviewDrop and
                    // ExtendedTreeViewDescriptor_Drop.
                    descriptor.PreviewDrop += new DragEventHandler(ExtendedTreeViewDescriptor_PreviewDrop);
                    descriptor.Drop += new DragEventHandler(ExtendedTreeViewDescriptor_Drop);
                    xPamlDesignerElementsTreeview.Descriptors.Add(descriptor);
                }
            }
        }

        /// <summary>
        /// Created on first read and cached, so every binding gets the same command instance; the
        /// other command properties follow the same pattern.
        /// </summary>
        public DelegateCommand ExpandAllCommand
        {
            get
            {
                if (this._expandAllCommand == null)
                {
                    this._expandAllCommand = new DelegateCommand("ExpandAllCommand", typeof(PamlDesignerControl), this.ExpandAllCommand_Execute);
                }
                return this._expandAllCommand;
            }
        }

        private void ExpandAllCommand_Execute(Object parameter)
        {
            // Expanding is skipped when the tree is empty.
            if (xPamlDesignerElementsTreeview.HasItems)
            {
                xPamlDesignerElementsTreeview.ExpandAllNodes();
            }
        }

        private DelegateCommand _expandAllCommand = null;

        #region PreviewCommand

		/// <summary>
		/// Single preview window used by the commands; a new one replaces it only when it is null
		/// or no longer visible.
		/// </summary>
		private PamlDesignerPreviewForm _previewForm;

        public DelegateCommand PreviewCommand
        {
            get
            {
                if (this._previewCommand == null)
                {
                    this._previewCommand = new DelegateCommand("PreviewCommand", typeof(PamlDesignerControl), this.PreviewCommand_Execute);
                }
                return this._previewCommand;
            }
        }
		
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void PreviewCommand_Execute(Object parameter)
        {
			// Pushes any pending edit from the focused editor to its source first, so the preview
			// is built from the latest values.
			BindingHelper.UpdateSourceFromFocusedElement();
			PamlHelper.HasPamlPath = true;
            PamlDesignerModule module = this.DataContext as PamlDesignerModule;
            if (module == null) return;
            // Marked up to date before the rebuild; HighlightControl and HandlePreProcessInput
            // refuse to act while this flag is false.
            module.IsPreviewUpToDate = true;
            // The wait cursor is cleared in finally, so it is restored even when UpdatePreview
            // throws.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                module.UpdatePreview();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // A hidden or never-created form is replaced by a new one sharing this control's
            // DataContext; a visible one is only brought to the front.
            if (_previewForm == null || _previewForm.IsVisible == false)
            {
                _previewForm = new PamlDesignerPreviewForm(this);
                _previewForm.DataContext = this.DataContext;
                try
                {
                    _previewForm.Presenter = new UIBasicPresenter();
                    _previewForm.Show(DialogHostButton.OK);
                }
                catch (Exception exception)
                {
                    // Builds the detail from inner exceptions only, innermost first, each prefixed
                    // by two spaces. Example: A wrapping B wrapping C gives "  C\n  B\n"; the
                    // outer message A is not included.
                    string message = string.Empty;
                    while (exception.InnerException != null)
                    {
                        exception = exception.InnerException;
                        message = "  " + exception.Message + "\n" + message;
                    }
                    DialogBox.ShowCriticalError(FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.PreviewGenerationError") + message);
                    // Any failure while closing the half-shown form is ignored, so the error
                    // dialog stays the only report.
                    try
                    {
                        _previewForm.Close();
                    }
                    catch
                    {
                    }
                }
            }
			else if(_previewForm != null)
			{
				// Try to popup if the preview doesn't have the focus
				Window _previewFormAsWindow = ExtendedVisualTreeHelper.GetParentByType(typeof(Window), _previewForm) as Window;
				// Topmost is set only when a Window is found by walking up the form's visual
				// parents.
				if(_previewFormAsWindow != null)
				{
					_previewFormAsWindow.Topmost = true;
				}
			}
        }

        private DelegateCommand _previewCommand = null;
        #endregion PreviewCommand

        #region DeleteCommand

        public DelegateCommand DeleteCommand
        {
            get
            {
                if (this._deleteCommand == null)
                {
                    this._deleteCommand = new DelegateCommand("DeleteCommand", typeof(PamlDesignerControl), this.DeleteCommand_Execute, this.DeleteCommand_CanExecute);
                }
                return this._deleteCommand;
            }
        }

        /// <summary>
        /// Enabled only when there is a current element and the shared DeleteElementCommand accepts
        /// it.
        /// </summary>
        private bool DeleteCommand_CanExecute(Object parameter)
        {
            PamlDesignerModule view = this.DataContext as PamlDesignerModule;
            if (view == null || view.CurrentElement == null) return false;

            return ElementBaseView<ElementBase>.DeleteElementCommand.CanExecute(view.CurrentElement);
        }

        private void DeleteCommand_Execute(Object parameter)
        {
            // Direct cast: relies on DeleteCommand_CanExecute having confirmed a module with a
            // current element.
            PamlDesignerModule view = (PamlDesignerModule)this.DataContext;
            ElementBaseView<ElementBase>.DeleteElementCommand.Execute(view.CurrentElement);
        }

        private DelegateCommand _deleteCommand = null;
        #endregion DeleteCommand

        #region CopyCommand

        public DelegateCommand CopyCommand
        {
            get
            {
                if (this._copyCommand == null)
                {
                    this._copyCommand = new DelegateCommand("CopyCommand", typeof(PamlDesignerControl), this.CopyCommand_Execute);
                }
                return this._copyCommand;
            }
        }

        private void CopyCommand_Execute(Object parameter)
        {
            PamlDesignerModule view = this.DataContext as PamlDesignerModule;
            if (view == null) return;

            // Copy and Cut both call Copy on the current element and differ only in the
            // EditingAction passed.
            if (view.CurrentElement != null)
            {
                view.CurrentElement.Copy(EditingAction.Copy);
            }
        }

        private DelegateCommand _copyCommand = null;
        #endregion CopyCommand

        #region PasteCommand

        public DelegateCommand PasteCommand
        {
            get
            {
                if (this._pasteCommand == null)
                {
                    this._pasteCommand = new DelegateCommand("PasteCommand", typeof(PamlDesignerControl), this.PasteCommand_Execute);
                }
                return this._pasteCommand;
            }
        }

        private void PasteCommand_Execute(Object parameter)
        {
            PamlDesignerModule view = this.DataContext as PamlDesignerModule;
            if (view == null) return;

            // Pastes into the current element; nothing happens when no element is selected.
            if (view.CurrentElement != null)
            {
                view.CurrentElement.PasteIn();
            }
        }

        private DelegateCommand _pasteCommand = null;
        #endregion PasteCommand

        #region CutCommand

        public DelegateCommand CutCommand
        {
            get
            {
                if (this._cutCommand == null)
                {
                    this._cutCommand = new DelegateCommand("CutCommand", typeof(PamlDesignerControl), this.CutCommand_Execute);
                }
                return this._cutCommand;
            }
        }

        private void CutCommand_Execute(Object parameter)
        {
            PamlDesignerModule view = this.DataContext as PamlDesignerModule;
            if (view == null) return;

            if (view.CurrentElement != null)
            {
                view.CurrentElement.Copy(EditingAction.Cut);
            }
        }

        private DelegateCommand _cutCommand = null;
        #endregion CutCommand

        #region DebugMode

		/// <summary>
		/// Preview display state, toggled by DebugModeCommand.
		/// </summary>
		private bool _debugMode;
        public bool DebugMode
        {
            get { return _debugMode; }
            set 
			{
				_debugMode = value;
			}
        }

        public DelegateCommand DebugModeCommand
        {
            get
            {
                if (this._debugModeCommand == null)
                {
                    this._debugModeCommand = new DelegateCommand("DebugModeCommand", typeof(PamlDesignerControl), this.DebugModeCommand_Execute);
                }
                return this._debugModeCommand;
            }
        }

		private DelegateCommand _debugModeCommand = null;
        private void DebugModeCommand_Execute(Object parameter)
        {
			// Flips the flag and, when a preview form exists, applies it at once: dev mode on the
			// form, and a presenter showing both views in debug mode or only the visual one
			// otherwise.
			DebugMode = !DebugMode;
			if(_previewForm != null)
			{
				_previewForm.SetValue(DevModeHelper.IsDevModeProperty, DebugMode);
				_previewForm.xXAMLPresenter.Mode = DebugMode ? PresentationMode.Both : PresentationMode.Visual;
			}
        }
		#endregion

        #region ShowControlCommand

        public DelegateCommand ShowControlCommand
        {
            get
            {
                if (this._showControlCommand == null)
                {
                    this._showControlCommand = new DelegateCommand("ShowControlCommand", typeof(PamlDesignerControl), this.ShowControlCommand_Execute);
                }
                return this._showControlCommand;
            }
        }

        private void ShowControlCommand_Execute(Object parameter)
        {
            // Direct cast: assumes the DataContext is a PamlDesignerModule.
            IElementBaseView element = ((PamlDesignerModule)DataContext).CurrentElement;
            if (element == null) return;

            // Wait form
            if (_highlightControlDispatcherOperation != null)
            {
                // A pending highlight from an earlier request is aborted, so only the latest
                // element gets highlighted.
                _highlightControlDispatcherOperation.Abort();
            }
            // Queued at Loaded priority, which runs after higher-priority layout and render work
            // already waiting in the dispatcher; the lambda clears the field once it has run.
            _highlightControlDispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
            {
                HighlightControl(element);
                _highlightControlDispatcherOperation = null;
            }), DispatcherPriority.Loaded);
        }

        #endregion

        #region HighlightControl

		/// <summary>
		/// Controls currently carrying the orange adorner, kept so the next highlight can remove
		/// them.
		/// </summary>
		private List<DependencyObject> _highlightedControls = null;

        private void HighlightControl(IElementBaseView element)
        {
            PamlDesignerModule module = this.DataContext as PamlDesignerModule;
            if (module == null) return;
            if (element == null) return;
            if (_previewForm == null) return;

            // Clean previous highlight
            if (_highlightedControls != null)
            {
                // Old adorners are removed before the staleness checks below, so a previous
                // highlight disappears even when no new one is drawn.
                foreach (DependencyObject control in _highlightedControls)
                {
                    ControlDecorationHelper.CleanResultByAdorner(control);
                }
                _highlightedControls = null;
            }

            // No highlight while the preview is stale, because its controls may no longer match
            // the element tree.
            if (!module.IsPreviewUpToDate) return;
            // Elements whose type has an ancestor base named VisualElement are never highlighted.
            if (TypeHelper.GetAncestorsBaseNames(element.GetType()).Contains("VisualElement")) return;

            string pamlPath = element.GetPamlPath();
            // The lookup starts at the preview's XAML presenter, and every control returned is
            // outlined.
            List<DependencyObject> controls = FindVisualObjectByPamlPath(_previewForm.xXAMLPresenter, pamlPath);
            if (controls != null && controls.Any())
            {
                _highlightedControls = controls;
                foreach (DependencyObject control in controls)
                {
                    ControlDecorationHelper.ShowResultByAdorner(control, Colors.Orange);
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first group of controls whose PamlPath attached
        /// value equals the given path, compared case-insensitively, or null when nothing in the
        /// subtree matches.
        /// </summary>
        private List<DependencyObject> FindVisualObjectByPamlPath(DependencyObject element, string pamlPath)
        {
            string preview = element.GetValue(PamlHelper.PamlPathProperty) as string;
            if (preview != null && string.Equals(preview, pamlPath, StringComparison.OrdinalIgnoreCase))
            {
                // On a match the whole sibling set is scanned, so the result holds the matched
                // control and every sibling under the same parent that shares its path.
                List<DependencyObject> list = new List<DependencyObject>();

                string path = null;
				foreach(var child in VisualTreeHelper.GetParent(element).GetChildren())
                {
					path = (child.GetValue(PamlHelper.PamlPathProperty) as string);
                    if (
						string.Equals(path, pamlPath, StringComparison.OrdinalIgnoreCase)
					)
                        list.Add(child);
                }

                return list;
            }

            ICollection<DependencyObject> elements = element.GetChildren();
            List<DependencyObject> findedList = null;
            // Children are searched in order, and the first non-null result ends the search.
            foreach (var child in elements)
            {
				findedList = FindVisualObjectByPamlPath(child, pamlPath);
                if(findedList != null)
                {
                    return findedList;
                }
            }

            return null;
        }

        #endregion

        #region SelectDataValueCommand

        public UIDelegateCommand SelectDataValueCommand
        {
            get
            {
                if (this._selectDataValueCommand == null)
                {
                    this._selectDataValueCommand = new UIDelegateCommand("SelectDataValueCommand", typeof(PamlDesignerControl), this.SelectDataValueCommand_Execute);
                }
                return this._selectDataValueCommand;
            }
        }

        private void SelectDataValueCommand_Execute(Object parameter)
        {
            // The parameter is expected to be an attribute view that is also an
            // OwnedEditableObjectBase and an EditableAdapterBase; the casts below rely on this.
            IAttributeBaseView view = parameter as IAttributeBaseView;
            OwnedEditableObjectBase viewAsEditableView = parameter as OwnedEditableObjectBase;
            PamlDesignerModule module = this.DataContext as PamlDesignerModule;
            PamlElementView root = module.RootElement;

            // Current binding value
            ValueElement currentDataValue = null;
            // Finds the value currently bound by comparing ValueId, ignoring case, with the Id
            // attribute of each child of the first Values element; it stays null when unbound or
            // not found.
            if (!string.IsNullOrEmpty(view.ValueId))
            {
                IElementBaseView values = root.FindAll(ElementBase.ROOTELEMENTID, "Values").FirstOrDefault() as IElementBaseView;
                if (values != null)
                {
                    foreach (ValueElementView data in values.VisualChildren)
                    {
                        if (data.Entity != null)
                        {
                            StringAttribute idAttribute = data.Entity.GetAttributeByName("Id") as StringAttribute;
                            if (idAttribute != null && string.Equals(idAttribute.Value, view.ValueId, StringComparison.OrdinalIgnoreCase))
                            {
                                currentDataValue = data.Entity;
                                break;
                            }
                        }
                    }
                }
            }

            // Event : Data value need
            DataSelectionEventArgs eventArgs = new DataSelectionEventArgs()
            {
                OldDataValue = currentDataValue,
                NewDataValue = null,
                SourceAttribute = ((EditableAdapterBase)parameter).Entity as AttributeBase
            };
            // Subscribers make the choice: they may set Cancel to stop, leave NewDataValue null to
            // unbind, or supply a value element to bind.
            OnDataValueNeeding(eventArgs);
            if (eventArgs.Cancel) return;

            // A null choice unbinds only an attribute that is bound; an unbound attribute is left
            // as it is.
            if (eventArgs.NewDataValue == null)
            {
                if (view.IsBinded)
                {
                    // Cancel
                    viewAsEditableView.BeginEdit();
                    view.IsBinded = false;
                    // Called while ValueId is still set, so the root can clean up the value it
                    // names.
                    root.CleanValue(view.ValueId);
                    return;
                }
            }
            else
            {
                // Update selected node name
                viewAsEditableView.BeginEdit();
                // The attribute now refers to the chosen value through that value's Id attribute.
                view.ValueId = ((StringAttribute)eventArgs.NewDataValue.GetAttributeByName("Id")).Value;
                view.IsBinded = true;

                // Find parent container to add new data, handles filter and whatever later
                IElementBaseView valuesContainer = (IElementBaseView)root.FindAll(ElementBase.ROOTELEMENTID, "Values").FirstOrDefault();
                
                // The value element is added only when no child of the Values container already
                // has an Id equal, ignoring case, to the new ValueId; the inner break leaves
                // shouldAdd false for the rest of the scan.
                bool shouldAdd = true;
                foreach (IElementBaseView valueElement in valuesContainer.VisualChildren)
                {
                    foreach(var attribute in valueElement.Attributes)
                    {
                        if(string.Equals(((IAttributeBaseView)attribute).Name, "Id", StringComparison.OrdinalIgnoreCase)
                            && string.Equals(((StringAttributeView)attribute).Value, view.ValueId, StringComparison.OrdinalIgnoreCase))
                        {
                            shouldAdd = false;
                            break;
                        }
                    }
                }

                if (shouldAdd)
                {
                    //Keep an handle on selected node, so that it's still bolded after insertion
                    var savedSelectedNode = module.CurrentElement;

                    // Add binded DataValue to datasource list
                    valuesContainer.AddChild(eventArgs.NewDataValue);
                    valuesContainer.RefreshVisualChildren();

                    //Restore bolded (selected) node
                    savedSelectedNode.SetCurrent();
                }
            }
        }

        private DelegateCommand _showControlCommand = null;
        private UIDelegateCommand _selectDataValueCommand = null;
        #endregion SelectDataValueCommand

        #region SelectActionCommand

        public UIDelegateCommand SelectActionCommand
        {
            get
            {
                if (this._selectActionCommand == null)
                {
                    this._selectActionCommand = new UIDelegateCommand("SelectActionCommand", typeof(PamlDesignerControl), this.SelectActionCommand_Execute, this.SelectActionCommand_CanExecute);
                }
                return this._selectActionCommand;
            }
        }


        /// <summary>
        /// Enabled only for an attribute named Action, ignoring case.
        /// </summary>
        private bool SelectActionCommand_CanExecute(Object parameter)
        {
            IAttributeBaseView view = parameter as IAttributeBaseView;
            return string.Equals(view.Name, "Action", StringComparison.OrdinalIgnoreCase);
        }

        private void SelectActionCommand_Execute(Object parameter)
        {
            StringAttributeView view = parameter as StringAttributeView;
            // Checked again because Execute can be called with a parameter that is not a
            // StringAttributeView.
            if (view == null || !string.Equals(view.Name, "Action", StringComparison.OrdinalIgnoreCase)) return;

            // Event : Action need
            ActionSelectionEventArgs eventArgs = new ActionSelectionEventArgs()
            {
                OldAction = view.Value,
            };
            OnActionValueNeeding(eventArgs);
            if (eventArgs.Cancel) return;

            // Whatever the handler left in NewAction is written, including null when it set
            // nothing.
            string action = eventArgs.NewAction;

            // Update source view
            ((OwnedEditableObjectBase)view).BeginEdit();
            view.Value = action;

            // Update ActionParameters
            if (eventArgs.ActionParameters != null)
            {
                // Parameters go to the sibling ActionParameter attribute of the same parent
                // element; they are dropped if that attribute is missing or is not a string
                // attribute.
                IElementBaseView parent = view.ParentView as IElementBaseView;
                if (parent != null)
                {
                    StringAttributeView actionParameterView = parent.GetAttributeByName("ActionParameter") as StringAttributeView;
                    if (actionParameterView !=null)
                    {
                        ((OwnedEditableObjectBase)actionParameterView).BeginEdit();
                        actionParameterView.Value = eventArgs.ActionParameters;
                    }

                }
            }
            
        }

        private UIDelegateCommand _selectActionCommand = null;
        #endregion SelectActionCommand

        #region SelectListCommand

        public UIDelegateCommand SelectListCommand
        {
            get
            {
                if (this._selectListCommand == null)
                {
                    this._selectListCommand = new UIDelegateCommand("SelectListCommand", typeof(PamlDesignerControl), this.SelectListCommand_Execute, this.SelectListCommand_CanExecute);
                }
                return this._selectListCommand;
            }
        }


        /// <summary>
        /// Enabled only for an attribute named ListId, ignoring case.
        /// </summary>
        private bool SelectListCommand_CanExecute(Object parameter)
        {
            IAttributeBaseView view = parameter as IAttributeBaseView;
            return string.Equals(view.Name, "ListId", StringComparison.OrdinalIgnoreCase);
        }

        private void SelectListCommand_Execute(Object parameter)
        {
            StringAttributeView view = parameter as StringAttributeView;
            if (view == null ||  !string.Equals(view.Name, "ListId", StringComparison.OrdinalIgnoreCase)) return;

            // Event : ListId need
            ListIdSelectionEventArgs eventArgs = new ListIdSelectionEventArgs()
            {
                OldListId = view.Value,
            };
            OnListIdValueNeeding(eventArgs);
            if (eventArgs.Cancel) return;

            // As with actions, the handler's NewListId is written even when it was left null.
            string listId = eventArgs.NewListId;

            // Update source view
            ((OwnedEditableObjectBase)view).BeginEdit();
            view.Value = listId;


        }

        private UIDelegateCommand _selectListCommand = null;
        #endregion SelectListCommand

        #region Events

        public event EventHandler<DataSelectionEventArgs> DataValueNeeding;

        /// <summary>
        /// Raises the event with this control as sender; the selection commands read the outcome
        /// from the arguments after it returns.
        /// </summary>
        internal void OnDataValueNeeding(DataSelectionEventArgs e)
        {
            if (this.DataValueNeeding != null)
            {
                this.DataValueNeeding(this, e);
            }
        }

        public event EventHandler<ActionSelectionEventArgs> ActionValueNeeding;
        internal void OnActionValueNeeding(ActionSelectionEventArgs e)
        {
            if (this.ActionValueNeeding != null)
            {
                this.ActionValueNeeding(this, e);
            }
        }

        public event EventHandler<ListIdSelectionEventArgs> ListIdValueNeeding;
        internal void OnListIdValueNeeding(ListIdSelectionEventArgs e)
        {
            if (this.ListIdValueNeeding != null)
            {
                this.ListIdValueNeeding(this, e);
            }
        }

		public event EventHandler<FilterElementOrAttributeEventArgs> FilterElementOrAttribute;
		internal void RaiseFilterElementOrAttribute(object sender, FilterElementOrAttributeEventArgs args)
		{
			// Copied to a local so the null check and the call use the same delegate; the original
			// sender is passed through unchanged.
			EventHandler<FilterElementOrAttributeEventArgs> handler = this.FilterElementOrAttribute;
			if(handler != null)
			{
				handler(sender, args);
			}
		}

		#endregion //Events

		#region PropertyGrid Events
		private void xPropertyGrid_PreparePropertyItem(object sender, PropertyItemEventArgs e)
		{
			// Items that are not attribute views keep their visibility and only get the
			// description binding below.
			if(e.Item is IAttributeBaseView)
			{
				var item = e.Item as IAttributeBaseView;
				// first check if attribute is visible at all (class Visible attribute)
				if(!item.IsVisibleInEditor)
				{
					e.PropertyItem.Visibility = System.Windows.Visibility.Collapsed;
				}
				else
				{
					// else check if attribute is visible in current context (filter).
					FilterElementOrAttributeEventArgs eventArgs = new FilterElementOrAttributeEventArgs()
					{
						NodeName = ((IElementBaseView)item.ParentView).Name,
						AttributeName = item.Name,
						ShowNodeOrAttribute = true,
					};
					// The attribute stays visible unless a subscriber clears ShowNodeOrAttribute,
					// so with no subscriber every attribute visible in the editor is shown.
					// NodeName comes from a cast of ParentView to IElementBaseView.
					RaiseFilterElementOrAttribute(this, eventArgs);

					if(!eventArgs.ShowNodeOrAttribute)
					{
						e.PropertyItem.Visibility = System.Windows.Visibility.Collapsed;
					}
				}
			}
			
			// Each item's description follows the Documentation property of its own object.
			Binding toolTipBinding = new Binding("Documentation");
            toolTipBinding.Source = e.Item;
			e.PropertyItem.SetBinding(PropertyItemBase.DescriptionProperty, toolTipBinding);
		}

		private void xPropertyGrid_ClearPropertyItem(object sender, PropertyItemEventArgs e)
		{
		}

		private void xPropertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
		}
      
		private void xPropertyGrid_SelectedObjectChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Before selecting new item, this event will be fired.
		}

      

		private void xPropertyGrid_SelectedPropertyItemChanged(object sender, RoutedPropertyChangedEventArgs<PropertyItemBase> e)
		{
			// Give property grid focus information to IAttributeBaseView : used to color value text if value is null within this condition
			if(e != null)
			{
				// The item losing selection has its flag cleared and the new one has it set; items
				// whose DataContext is not an attribute view are ignored.
				if(e.OldValue != null && ((FrameworkElement)e.OldValue).DataContext != null)
				{
					var view = ((FrameworkElement)e.OldValue).DataContext as IAttributeBaseView;
					if(view != null)
					{
						view.HasPropertyGridFocus = false;
					}
				}

				if(e.NewValue != null && ((FrameworkElement)e.NewValue).DataContext != null)
				{
					var view = ((FrameworkElement)e.NewValue).DataContext as IAttributeBaseView;
					if(view != null)
					{
						view.HasPropertyGridFocus = true;
					}
				}
			}
		}

		private void PropertyGridPropertyItemCustomContextMenu_Opened(object sender, RoutedEventArgs e)
		{
			var context =  sender as PropertyGridPropertyItemCustomContextMenu;
			// Gives the menu a reference back to this control each time it opens.
			context.ParentPamlDesignerControl = this;
		}

		#endregion PropertyGrid Events

		#region TreeView Events
		void ExtendedTreeViewDescriptor_PreviewDrop(object sender, DragEventArgs e)
        {
            // Marked handled up front, so every early return below refuses the drop; only a valid
            // target resets it to false.
            e.Handled = true;

            ContentPresenter presenter = e.Source as ContentPresenter;
            if (presenter == null) return;
            IElementBaseView dropView = presenter.Content as IElementBaseView;
            if (dropView == null) return;

            IElementBaseView dragView = null;
            // The dragged node travels in the drag data as a WeakReference to its element view.
            WeakReference dataAsWeakReference = e.Data.GetData(typeof(WeakReference)) as WeakReference;
            if (dataAsWeakReference != null)
            {
                IElementBaseView dragTarget = dataAsWeakReference.Target as IElementBaseView;
                if (dragTarget!=null)
                    dragView = (IElementBaseView)dataAsWeakReference.Target;
            }
            
            if (dragView == null) return;
            
            // Do not drag on itself
            if (dragView.Id == dropView.Id) return;

            // Check if it is droppable
            if (dropView.AllowedChildrenAncestorsTypes == null || dropView.AllowedChildrenAncestorsTypes.Count() == 0) return;
            // A drop is valid when the target can take the dragged type as a child, or when the
            // target's parent can, which places it beside the target.
            IElementBaseView dropViewParent = dropView.VisualParent as IElementBaseView;
            if (dropView.CanBeAParentOf(dragView.GetType()) || (dropViewParent != null && dropViewParent.CanBeAParentOf(dragView.GetType())))
            {
				// Do not handle event
                e.Handled = false;
            }
            else
            {
                // An invalid drop shows a warning naming both labels, and the event stays handled.
                DialogBox.Warning(string.Format(CultureInfo.InvariantCulture, FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CantAddElementIn"), dragView.Label, dropView.Label));
            }
        }

        void ExtendedTreeViewDescriptor_Drop(object sender, DragEventArgs e)
        {
            ContentPresenter presenter = e.Source as ContentPresenter;
            if (e.Source == null) return;
            IElementBaseView dropView = presenter.Content as IElementBaseView;
            if (dropView == null) return;

            IElementBaseView dragView = null;
            WeakReference dataAsWeakReference = e.Data.GetData(typeof(WeakReference)) as WeakReference;
            if (dataAsWeakReference != null)
            {
                IElementBaseView dragTarget = dataAsWeakReference.Target as IElementBaseView;
                if (dragTarget!=null)
                    dragView = (IElementBaseView)dataAsWeakReference.Target;
            }
            
            if (dragView == null) return;

            // Check if it is droppable
            IElementBaseView dropViewParent = dropView.VisualParent as IElementBaseView;
            // Same order as the preview check: becoming a child of the target is preferred over
            // being placed next to it, at its OrderNum, in the parent.
            if (dropView.CanBeAParentOf(dragView.GetType()))
            {
                dragView.MoveTo(dropView.Id);
            }
            else if (dropViewParent.CanBeAParentOf(dragView.GetType()))
            {
                dragView.MoveToNextIndex(dropView.ParentId, dropView.OrderNum);
            }            
        }

		private void xPamlDesignerElementsTreeview_DragOver(object sender, DragEventArgs e)
		{
			// Enable autoscroll in treeview when draggin over treeview area at 60px from top or bottom area limits
			ExtendedTreeView treeView = sender as ExtendedTreeView;
			if(treeView == null) return;
			
			System.Windows.Controls.ScrollViewer scrollViewer = treeView.InternalScrollViewer;
			if(scrollViewer == null) return;

            // Scrolls 20 pixels per DragOver event when the pointer is within 60 pixels of either
            // edge. Example: with ActualHeight 400, Y 30 scrolls up, Y 350 (above 340) scrolls
            // down, and any Y from 60 to 340 does nothing.
            double topLimit = 60;
            double bottomLimit = e.GetPosition(treeView).Y;
			double scrollValue = 20; // pixels to scroll

            if (bottomLimit < topLimit)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - scrollValue);
            }
            else if (bottomLimit > treeView.ActualHeight - topLimit)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + scrollValue);
            }
        }

		private void xPamlDesignerElementsTreeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// The ContextMenuItemAdding subscription follows the selection, so only the selected
			// node's menu requests are forwarded to FilterElementOrAttribute.
			var oldSelectedNode = e.OldValue as IElementBaseView;
			if(oldSelectedNode != null)
			{
				oldSelectedNode.ContextMenuItemAdding -= ContextMenuItemAdding;
			}

			var currentElement = e.NewValue as IElementBaseView;
			if(currentElement != null)
			{
				currentElement.ContextMenuItemAdding += ContextMenuItemAdding;
			}

			// Wait form
            if (_highlightControlDispatcherOperation != null)
            {
                // Same cancel-and-requeue scheme as ShowControlCommand_Execute.
                _highlightControlDispatcherOperation.Abort();
            }
            _highlightControlDispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
            {
                HighlightControl(currentElement);
                _highlightControlDispatcherOperation = null;
            }), DispatcherPriority.Loaded);
		}

		private void ContextMenuItemAdding(object sender, FilterElementOrAttributeEventArgs e)
		{
			// Forwards with the node as sender, so filter subscribers can see which node is
			// building its menu.
			RaiseFilterElementOrAttribute(sender, e);
		}

        private System.Windows.Threading.DispatcherOperation _highlightControlDispatcherOperation = null;
        
		#endregion TreeView Events

		/// <summary>
		/// Static handler called for every input the application pre-processes while a designer is
		/// loaded, so cheap tests come first and return early. It acts only with both Ctrl and
		/// Shift held and the mouse over a preview form.
		/// </summary>
		private static void HandlePreProcessInput(object sender, PreProcessInputEventArgs e)
		{
			// Get Visual element under mouse focus
			var visual = Mouse.PrimaryDevice.DirectlyOver as Visual;
            if (visual == null) return;

            // The module is taken from the preview form under the pointer, not from this control,
            // since the handler is static.
            var _previewForm = ExtendedVisualTreeHelper.GetParentByType(typeof(PamlDesignerPreviewForm), visual) as PamlDesignerPreviewForm;
			if(_previewForm == null) return;

			// Check if Ctrl + Shift are pressed
			ModifierKeys activeModifier = InputManager.Current.PrimaryKeyboardDevice.Modifiers;
			if((activeModifier & ModifierKeys.Shift) != ModifierKeys.Shift ||
				(activeModifier & ModifierKeys.Control) != ModifierKeys.Control)
			{
				return;
			}
			
            // Get control with a valid path
			var selectedControl = GetFirstParentWithPamlPath(visual) as FrameworkElement;
            // Stops at the XAML presenter itself, which bounds the preview content.
            if (selectedControl == null || selectedControl.GetType() == typeof(XamlPresenter)) return;

			PamlDesignerModule module = _previewForm.DataContext as PamlDesignerModule;
			if (module == null || module.IsPreviewUpToDate == false) return;

			// Non-empty here, since GetFirstParentWithPamlPath stops below the presenter only on a
			// control that has a path. Splitting example: "[A_0].[B_2]" gives ["A_0", "B_2"].
			var path = selectedControl.GetValue(PamlHelper.PamlPathProperty) as string;
			var splittedPaml = path.Split(new[] { "[", "].[", "]" }, StringSplitOptions.RemoveEmptyEntries).ToList();
			// The search starts from the first Form element under the root, which stands for the
			// first path segment.
			IElementBaseView result = FindElementFromPamlPath((IElementBaseView)module.RootElement.FindAll(ElementBase.ROOTELEMENTID, "Form").First(), splittedPaml);
			if(result != null)
			{
				module.CurrentElement = result;
			}
		}

		#region Copy Paste tools Methods

		/// <summary>
		/// Resolves segments from index 1 onward; each holds a name and, after its last underscore,
		/// a number compared with the position among children of that name. Example: ["Form_0",
		/// "Group_1", "Field_0"] picks the second Group child, removes the first segment, then
		/// returns that Group's first Field child.
		/// </summary>
		private static IElementBaseView FindElementFromPamlPath(IElementBaseView element, IList<string> pamlPath)
        {
			string searchedName = pamlPath[1].Split('_').First();
			string searchedHashcode = pamlPath[1].Split('_').Last();
			long index = 0;
			foreach (IElementBaseView currElement in element.VisualChildren.Where(currElement => string.Equals(((IElementBaseView)currElement).Name, searchedName, StringComparison.OrdinalIgnoreCase)))
            {
				if(string.Equals(index.ToString(CultureInfo.InvariantCulture), searchedHashcode, StringComparison.OrdinalIgnoreCase))
				{
					// Two segments left means the current one is the last, so this child is the
					// answer.
					if(pamlPath.Count() == 2)
					{
						return currElement;
					}
					else
					{
						// The list is shortened in place, so the caller's list changes as well.
						pamlPath.RemoveAt(0);
						IElementBaseView result = FindElementFromPamlPath(currElement, pamlPath);
						if(result != null)
							return result;
						continue;
					}
				}

				// Index increment because the PamlPath use the hashcode as identification.
				// The serach algo is broken because a lot of elements will have the same hashcode and the true hachcode we are searching is the last one.
				++index;
            }
			
			return null;
        }

		/// <summary>
		/// Climbs visual parents until one has a non-empty PamlPath or is a XamlPresenter; it
		/// returns null once the top of the tree is passed.
		/// </summary>
		private static DependencyObject GetFirstParentWithPamlPath(DependencyObject child)
        {
			var root = child;
            while (root != null && root.GetType() != typeof(XamlPresenter) && string.IsNullOrEmpty((string)root.GetValue(PamlHelper.PamlPathProperty)))
            {
                root = VisualTreeHelper.GetParent(root);
            }
            return root;
        }
		#endregion Copy Paste tools Methods

		private void xPamlDesignerElementsTreeview_RightClick(object sender, MouseButtonEventArgs e)
		{
			// Right-click focuses the node under the pointer; WPF selects a TreeViewItem when it
			// receives focus.
			TreeViewItem treeViewItem = VisualUpwardSearch(e.OriginalSource as DependencyObject);
			if(treeViewItem != null)
			{
				treeViewItem.Focus();
			}
		}

		/// <summary>
		/// Returns the nearest TreeViewItem at or above source, or null when there is none.
		/// </summary>
		private static TreeViewItem VisualUpwardSearch(DependencyObject source)
		{
			while(source != null && !(source is TreeViewItem))
			{
				source = VisualTreeHelper.GetParent(source);
			}
			return source as TreeViewItem;
		}

    }
}
