/*
 * Describes how the nodes of one data type look and behave in an ExtendedTreeView, and turns that
 * description into a DataTrigger on the tree's item style. Setting DescriptorType fixes the
 * matched type. Setting TreeView builds the trigger: GenerateTrigger matches each item's converted
 * type against DescriptorType and adds setters for the items source, expansion, drop, read-only
 * state and a header template. GetHeaderTemplate builds that template and attaches the subscribed
 * events through AddHeaderHandlers. This happens once, inside the TreeView setter, so every other
 * property and event subscription must be in place first. GetSubItems separately reads an item's
 * children by reflection along the ItemsSourceBinding path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Lanlavik.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// The ContentProperty attribute makes XAML element content of this descriptor set
	/// HeaderTemplate. A DataTemplate nested inside the descriptor therefore becomes the custom
	/// header instead of the generated header control.
	/// </summary>
	[ContentProperty("HeaderTemplate")]
	public class ExtendedTreeViewDescriptor : DependencyObject, IDataLinkTransmitter
	{
		/// <summary>
		/// Cache for the sub-item accessor. It is built on the first read of GetSubItems and then
		/// kept, so later changes to ItemsSourceBinding or DescriptorType do not reach it.
		/// </summary>
		private Func<object, IEnumerable<object>> _getSubItems = null;
		/// <summary>
		/// Returns a function that takes a data item of DescriptorType, walks the dotted path of
		/// ItemsSourceBinding by reflection and yields the children as objects. It returns null
		/// when there is no binding, when a step on the path yields null, or when the last value is
		/// not enumerable.
		/// </summary>
		internal Func<object, IEnumerable<object>> GetSubItems
		{
			get
			{
				if (_getSubItems == null)
				{
					// Without an items source, the accessor always answers null, which callers
					// read as "no children".
					if (ItemsSourceBinding == null)
						_getSubItems = (o) => { return null; };
					else
					{
						string binding = string.Empty;
						// Only a Binding exposes a property path. Other BindingBase kinds, such as
						// a MultiBinding, skip this read.
						Binding itemsSourceBinding = ItemsSourceBinding as Binding;
						if (itemsSourceBinding != null)
							binding = itemsSourceBinding.Path.Path;

						// Resolves each path segment once, up front, using declared types. The
						// first segment is looked up on DescriptorType, and each later one on the
						// property type of the previous segment. For example, path
						// "Folder.Children" on type Node gives [Node.Folder, Children on Folder's
						// declared type]. DescriptorType must therefore be set before GetSubItems
						// is first read.
						List<System.Reflection.PropertyInfo> properties = new List<System.Reflection.PropertyInfo>();
						foreach (string propertyName in binding.Split('.'))
						{
							if (properties.IsEmpty())
								properties.Add(DescriptorType.GetProperty(propertyName));
							else
								properties.Add(properties.Last().PropertyType.GetProperty(propertyName));
						}

						// The delegate reassigns its parameter o at each step, so after the loop o
						// holds the last value reached on the path.
						_getSubItems = (o) =>
						{
							foreach (var propertyInfo in properties)
							{
								// A null at any step stops the walk. That null then fails the
								// IEnumerable test below, and the result is null.
								if (o == null)
									break;
								// Calls the public getter through reflection with no index
								// arguments, so each segment must name a non-indexed property with
								// a public getter.
								o = propertyInfo.GetGetMethod().Invoke(o, null);
							}

							// For example, if the last value is a List<Child>, it passes this test
							// and Cast<object> yields each Child lazily as an object.
							System.Collections.IEnumerable e = o as System.Collections.IEnumerable;
							if (e == null)
								return null;
							return e.Cast<object>();
						};
					}
				}
				// Every later read returns the same cached delegate.
				return _getSubItems;
			}
		}

		/// <summary>
		/// Data template key for DescriptorType, rebuilt by GenerateKey each time the type is set.
		/// </summary>
		private DataTemplateKey _descriptorDataTemplateKey = null;

		private Type _descriptorType = null;
		/// <summary>
		/// CLR type of the data items this descriptor applies to. It is the value the trigger
		/// compares against, the DataType of the generated header template, and the root type for
		/// resolving the items-source path.
		/// </summary>
		public Type DescriptorType
		{
			get { return _descriptorType; }
			set
			{
				_descriptorType = value;
				// Setting the type refreshes the template key right away. It does not rebuild a
				// trigger that already exists.
				GenerateKey();
			}
		}

		/// <summary>
		/// Bound to the Header property of the generated header control. It is not used when a
		/// custom HeaderTemplate is supplied.
		/// </summary>
		public BindingBase HeaderBinding
		{ get; set; }

		/// <summary>
		/// Bound to the header control's HeaderIsReadOnly only when set; with no binding, that
		/// property is left alone.
		/// </summary>
		public BindingBase HeaderIsReadOnlyBinding
		{ get; set; }

		/// <summary>
		/// When this is set, the header control also gets HasIconBinding set to true; otherwise
		/// that flag is false.
		/// </summary>
		public BindingBase IconBinding
		{ get; set; }

		/// <summary>
		/// A non-null binding turns on the header control's check box (HasCheckBox) and binds its
		/// selection state.
		/// </summary>
		public BindingBase IsSelectedBinding
		{ get; set; }

		/// <summary>
		/// Passed to the header presenter's IsSelectableByCheck. The constructor defaults it to
		/// true.
		/// </summary>
		public bool IsSelectableByCheck
		{ get; set; }

		/// <summary>
		/// Assigned to the presenter's Command as a plain value, not as a binding, so every node of
		/// this type shares the same command instance.
		/// </summary>
		public System.Windows.Input.ICommand Command
		{ get; set; }

		public BindingBase CommandParameterBinding
		{ get; set; }

		public BindingBase CommandTargetBinding
		{ get; set; }

		/// <summary>
		/// Custom header template. When non-null, it replaces the generated header control, so
		/// HeaderBinding and the icon, selection and font bindings are not applied.
		/// </summary>
		public DataTemplate HeaderTemplate
		{ get; set; }

		public BindingBase ToolTipBinding
		{ get; set; }

		/// <summary>
		/// Static list of actions shown as the header's context menu. A non-empty list takes
		/// precedence over ContextMenuBinding.
		/// </summary>
		public List<Lanlavik.Windows.Input.Action> ContextMenu
		{ get; set; }

		public BindingBase ContextMenuBinding
		{ get; set; }

		/// <summary>
		/// The trigger binds this to the tree item's ItemsSource, and its path also drives
		/// GetSubItems.
		/// </summary>
		public BindingBase ItemsSourceBinding
		{ get; set; }

		#region Events

		#region Routed

		/// <summary>
		/// The descriptor never raises these events itself. AddHeaderHandlers copies their current
		/// subscribers onto the header presenter as routed-event handlers when the header template
		/// is built.
		/// </summary>
		public event RoutedEventHandler Loaded;
		public event RoutedEventHandler Unloaded;
		#endregion

		#region Bubbling

		/// <summary>
		/// Handlers subscribed to any of these events after TreeView is assigned are not attached,
		/// because the template has already been built from a snapshot.
		/// </summary>
		public event RoutedEventHandler Click;
		public event System.Windows.Controls.ContextMenuEventHandler ContextMenuClosing;
		public event System.Windows.Controls.ContextMenuEventHandler ContextMenuOpening;
		public event DragEventHandler DragEnter;
		public event DragEventHandler DragLeave;
		public event DragEventHandler DragOver;
		public event DragEventHandler Drop;
		public event GiveFeedbackEventHandler GiveFeedback;
		public event RoutedEventHandler GotFocus;
		public event System.Windows.Input.KeyboardFocusChangedEventHandler GotKeyboardFocus;
		public event System.Windows.Input.MouseEventHandler GotMouseCapture;
		public event System.Windows.Input.StylusEventHandler GotStylusCapture;
		public event System.Windows.Input.KeyEventHandler KeyDown;
		public event System.Windows.Input.KeyEventHandler KeyUp;
		public event RoutedEventHandler LostFocus;
		public event System.Windows.Input.KeyboardFocusChangedEventHandler LostKeyboardFocus;
		public event System.Windows.Input.MouseEventHandler LostMouseCapture;
		public event System.Windows.Input.StylusEventHandler LostStylusCapture;
		public event System.Windows.Input.MouseButtonEventHandler MouseDoubleClick;
		public event System.Windows.Input.MouseButtonEventHandler MouseDown;
		public event System.Windows.Input.MouseEventHandler MouseEnter;
		public event System.Windows.Input.MouseEventHandler MouseLeave;
		public event System.Windows.Input.MouseButtonEventHandler MouseLeftButtonDown;
		public event System.Windows.Input.MouseButtonEventHandler MouseLeftButtonUp;
		public event System.Windows.Input.MouseEventHandler MouseMove;
		public event System.Windows.Input.MouseButtonEventHandler MouseRightButtonDown;
		public event System.Windows.Input.MouseButtonEventHandler MouseRightButtonUp;
		public event System.Windows.Input.MouseButtonEventHandler MouseUp;
		public event System.Windows.Input.MouseWheelEventHandler MouseWheel;
		public event DragEventHandler PreviewDragEnter;
		public event DragEventHandler PreviewDragLeave;
		public event DragEventHandler PreviewDragOver;
		public event DragEventHandler PreviewDrop;
		public event GiveFeedbackEventHandler PreviewGiveFeedback;
		public event System.Windows.Input.KeyboardFocusChangedEventHandler PreviewGotKeyboardFocus;
		public event System.Windows.Input.KeyEventHandler PreviewKeyDown;
		public event System.Windows.Input.KeyEventHandler PreviewKeyUp;
		public event System.Windows.Input.KeyboardFocusChangedEventHandler PreviewLostKeyboardFocus;
		public event System.Windows.Input.MouseButtonEventHandler PreviewMouseDoubleClick;
		public event System.Windows.Input.MouseButtonEventHandler PreviewMouseDown;
		public event System.Windows.Input.MouseButtonEventHandler PreviewMouseLeftButtonDown;
		public event System.Windows.Input.MouseButtonEventHandler PreviewMouseLeftButtonUp;
		public event System.Windows.Input.MouseEventHandler PreviewMouseMove;
		public event System.Windows.Input.MouseButtonEventHandler PreviewMouseRightButtonDown;
		public event System.Windows.Input.MouseButtonEventHandler PreviewMouseRightButtonUp;
		public event System.Windows.Input.MouseButtonEventHandler PreviewMouseUp;
		public event System.Windows.Input.MouseWheelEventHandler PreviewMouseWheel;
		public event QueryContinueDragEventHandler PreviewQueryContinueDrag;
		public event System.Windows.Input.StylusButtonEventHandler PreviewStylusButtonDown;
		public event System.Windows.Input.StylusButtonEventHandler PreviewStylusButtonUp;
		public event System.Windows.Input.StylusDownEventHandler PreviewStylusDown;
		public event System.Windows.Input.StylusEventHandler PreviewStylusInAirMove;
		public event System.Windows.Input.StylusEventHandler PreviewStylusInRange;
		public event System.Windows.Input.StylusEventHandler PreviewStylusMove;
		public event System.Windows.Input.StylusEventHandler PreviewStylusOutOfRange;
		public event System.Windows.Input.StylusSystemGestureEventHandler PreviewStylusSystemGesture;
		public event System.Windows.Input.StylusEventHandler PreviewStylusUp;
		public event System.Windows.Input.TextCompositionEventHandler PreviewTextInput;
		public event QueryContinueDragEventHandler QueryContinueDrag;
		public event System.Windows.Input.QueryCursorEventHandler QueryCursor;
		public event RequestBringIntoViewEventHandler RequestBringIntoView;
		public event SizeChangedEventHandler SizeChanged;
		public event System.Windows.Input.StylusButtonEventHandler StylusButtonDown;
		public event System.Windows.Input.StylusButtonEventHandler StylusButtonUp;
		public event System.Windows.Input.StylusDownEventHandler StylusDown;
		public event System.Windows.Input.StylusEventHandler StylusEnter;
		public event System.Windows.Input.StylusEventHandler StylusInAirMove;
		public event System.Windows.Input.StylusEventHandler StylusInRange;
		public event System.Windows.Input.StylusEventHandler StylusLeave;
		public event System.Windows.Input.StylusEventHandler StylusMove;
		public event System.Windows.Input.StylusEventHandler StylusOutOfRange;
		public event System.Windows.Input.StylusSystemGestureEventHandler StylusSystemGesture;
		public event System.Windows.Input.StylusEventHandler StylusUp;
		public event System.Windows.Input.TextCompositionEventHandler TextInput;
		public event System.Windows.Controls.ToolTipEventHandler ToolTipClosing;
		public event System.Windows.Controls.ToolTipEventHandler ToolTipOpening;

		#endregion

		#endregion

		/// <summary>
		/// Starts ContextMenu as an empty list, so GetHeaderTemplate finds no static menu until
		/// actions are added. Nodes are selectable by check unless this is turned off.
		/// </summary>
		public ExtendedTreeViewDescriptor()
		{
			ContextMenu = new List<Lanlavik.Windows.Input.Action>();
			IsSelectableByCheck = true;
		}

		/// <summary>
		/// Rebuilds the DataTemplateKey from the current DescriptorType. Only the DescriptorType
		/// setter calls it.
		/// </summary>
		private void GenerateKey()
		{
			_descriptorDataTemplateKey = new DataTemplateKey(DescriptorType);
		}

		/// <summary>
		/// Builds one DataTrigger for DescriptorType and appends it to the tree's item style. It
		/// does nothing while TreeView is null. Each assignment of TreeView appends a new trigger
		/// built from the property values at that moment.
		/// </summary>
		private void GenerateTrigger()
		{
			if (TreeView != null)
			{
				DataTrigger trigger = new DataTrigger();
				// The trigger's binding has no path, so it takes the item's DataContext itself and
				// passes it through the tree's TypeConverter. The trigger fires when the converted
				// value equals DescriptorType.
				trigger.Binding = new Binding() { Converter = TreeView.TypeConverter };
				trigger.Value = DescriptorType;

				// Each optional binding adds its setter only when present, so the item keeps its
				// style or default value for anything not configured.
				if (ItemsSourceBinding != null)
				{
					Setter setItemsSource = new Setter(System.Windows.Controls.ItemsControl.ItemsSourceProperty, ItemsSourceBinding);
					trigger.Setters.Add(setItemsSource);
				}

				// LoadOnVisible is written only when true, which leaves the item's default
				// untouched otherwise. It is read from the explicit IDataLinkTransmitter property,
				// so that property must also be set before TreeView.
				if (_loadOnVisible)
				{
					Setter setLoadOnVisible = new Setter(ExtendedTreeViewItem.LoadOnVisibleProperty, _loadOnVisible);
					trigger.Setters.Add(setLoadOnVisible);
				}

				// The header template setter is always added, holding either the generated
				// template or the wrapped custom one.
				DataTemplate headerTemplate = GetHeaderTemplate();
				Setter setHeaderTemplate = new Setter(System.Windows.Controls.HeaderedItemsControl.HeaderTemplateProperty, headerTemplate);
				trigger.Setters.Add(setHeaderTemplate);

				if (HasChildBinding != null)
				{
					Setter setHasChild = new Setter(ExtendedTreeViewItem.HasChildProperty, HasChildBinding);
					trigger.Setters.Add(setHasChild);
				}

				if (IsEnabledBinding != null)
				{
					Setter setIsEnabled = new Setter(UIElement.IsEnabledProperty, IsEnabledBinding);
					trigger.Setters.Add(setIsEnabled);
				}

				// An explicit IsReadOnlyBinding takes precedence. Otherwise, items whose type
				// derives from OwnedEditableObjectBase get their read-only state from their own
				// IsReadOnly property. Any other type gets no read-only setter.
				if (IsReadOnlyBinding != null)
				{
					Setter setIsReadOnly = new Setter(ExtendedTreeViewItem.IsReadOnlyProperty, IsReadOnlyBinding);
					trigger.Setters.Add(setIsReadOnly);
				}
				else if (DescriptorType.IsSubclassOf(typeof(Lanlavik.Data.OwnedEditableObjectBase)))
				{
					// A binding with only a path resolves against the tree item's DataContext,
					// which is the data object itself.
					Setter setIsReadOnly = new Setter(ExtendedTreeViewItem.IsReadOnlyProperty, new Binding("IsReadOnly"));
					trigger.Setters.Add(setIsReadOnly);
				}

				if (IsExpandedBinding != null)
				{
					Setter setIsExpanded = new Setter(System.Windows.Controls.TreeViewItem.IsExpandedProperty, IsExpandedBinding);
					trigger.Setters.Add(setIsExpanded);
				}

				// AllowDrop is set in every case: from AllowDropBinding when present, otherwise
				// from the plain AllowDrop flag. That flag defaults to false, so dropping is off
				// unless one of them enables it.
				if (AllowDropBinding != null)
				{
					Setter setAllowDrop = new Setter(UIElement.AllowDropProperty, AllowDropBinding);
					trigger.Setters.Add(setAllowDrop);
				}
				else
				{
					Setter setAllowDrop = new Setter(UIElement.AllowDropProperty,AllowDrop);
					trigger.Setters.Add(setAllowDrop);
				}

				if (FunctionBinding != null)
				{
					Setter setFunction = new Setter(ExtendedTreeViewItem.FunctionProperty, FunctionBinding);
					trigger.Setters.Add(setFunction);
				}

				if (OverrideRightTypeBinding != null)
				{
					Setter setOverrideRight = new Setter(ExtendedTreeViewItem.OverrideRightTypeProperty, OverrideRightTypeBinding);
					trigger.Setters.Add(setOverrideRight);
				}

				// All descriptors add their triggers to the same ExtendedTreeViewItemStyle. Each
				// item then takes the setters of the trigger whose DescriptorType matches its
				// converted type.
				TreeView.ExtendedTreeViewItemStyle.Triggers.Add(trigger);
			}
		}

		/// <summary>
		/// Assembles the header. It is an ExtendedTreeViewItemHeaderPresenter whose ContentTemplate
		/// is either the custom template or a generated inner one. The presenter carries the
		/// command, context menu, tool tip and event handlers, and all of it is wrapped in a
		/// DataTemplate typed to DescriptorType.
		/// </summary>
		private DataTemplate GetHeaderTemplate()
		{
			FrameworkElementFactory presenter = null;
			presenter = new FrameworkElementFactory(typeof(ExtendedTreeViewItemHeaderPresenter));
			// Présentateur -> contentTemplate

			DataTemplate template;
			// Without a custom template, this builds one around ExtendedTreeViewItemHeaderControl
			// and maps each configured binding onto that control.
			if (HeaderTemplate == null)
			{
				template = new DataTemplate();
				FrameworkElementFactory visual = new FrameworkElementFactory(typeof(ExtendedTreeViewItemHeaderControl));
				visual.SetBinding(ExtendedTreeViewItemHeaderControl.HeaderProperty, HeaderBinding);
				if (HeaderIsReadOnlyBinding != null)
				{
					visual.SetBinding(ExtendedTreeViewItemHeaderControl.HeaderIsReadOnlyProperty, HeaderIsReadOnlyBinding);
				}
				if (IconBinding != null)
				{
					visual.SetBinding(ExtendedTreeViewItemHeaderControl.IconProperty, IconBinding);
					// The HasIconBinding and HasCheckBox flags are written in every case: true
					// when the matching binding exists, false otherwise.
					visual.SetValue(ExtendedTreeViewItemHeaderControl.HasIconBindingProperty, true);
				}
				else
				{
					visual.SetValue(ExtendedTreeViewItemHeaderControl.HasIconBindingProperty, false);
				}
				if (IsSelectedBinding != null)
				{
					visual.SetBinding(ExtendedTreeViewItemHeaderControl.IsSelectedProperty, IsSelectedBinding);
					visual.SetValue(ExtendedTreeViewItemHeaderControl.HasCheckBoxProperty, true);
				}
				else
				{
					visual.SetValue(ExtendedTreeViewItemHeaderControl.HasCheckBoxProperty, false);
				}
				// Font and foreground bindings are applied only when set, and only in this
				// generated branch.
				if (FontFamilyBinding != null)
					visual.SetBinding(System.Windows.Controls.Control.FontFamilyProperty, FontFamilyBinding);
				if (FontSizeBinding != null)
					visual.SetBinding(System.Windows.Controls.Control.FontSizeProperty, FontSizeBinding);
				if (FontStretchBinding != null)
					visual.SetBinding(System.Windows.Controls.Control.FontStretchProperty, FontStretchBinding);
				if (FontStyleBinding != null)
					visual.SetBinding(System.Windows.Controls.Control.FontStyleProperty, FontStyleBinding);
				if (FontWeightBinding != null)
					visual.SetBinding(System.Windows.Controls.Control.FontWeightProperty, FontWeightBinding);
				if (ForegroundBinding != null)
					visual.SetBinding(System.Windows.Controls.Control.ForegroundProperty, ForegroundBinding);
				template.VisualTree = visual;
			}
			else
			{
				// A custom HeaderTemplate is used as it is, nested inside the presenter.
				template = this.HeaderTemplate;
			}
			presenter.SetValue(System.Windows.Controls.ContentControl.ContentTemplateProperty, template);
			presenter.SetValue(ExtendedTreeViewItemHeaderPresenter.IsSelectableByCheckProperty, IsSelectableByCheck);

			// Command is set as a value, while its parameter and target are set as bindings that
			// are evaluated against each node's data.
			presenter.SetValue(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, Command);
			presenter.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandParameterProperty, CommandParameterBinding);
			presenter.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandTargetProperty, CommandTargetBinding);
			// A non-empty static ContextMenu list wins. ContextMenuBinding is used only when the
			// list is null or empty. In both branches, one ContextMenu object is created here and
			// placed on the factory.
			if (!ContextMenu.IsNullOrEmpty())
			{
				System.Windows.Controls.ContextMenu ctx = new System.Windows.Controls.ContextMenu();
				ctx.ItemsSource = ContextMenu;
				presenter.SetValue(System.Windows.FrameworkElement.ContextMenuProperty, ctx);
			}
			else if (ContextMenuBinding != null)
			{
				System.Windows.Controls.ContextMenu ctx = new System.Windows.Controls.ContextMenu();
				ctx.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, ContextMenuBinding);
				presenter.SetValue(System.Windows.FrameworkElement.ContextMenuProperty, ctx);
			}
			// The tool tip is set through ToolTipBinding, against the node's data.
			presenter.SetBinding(System.Windows.FrameworkElement.ToolTipProperty, ToolTipBinding);

			// Event handlers are attached last, once the presenter factory is fully configured.
			AddHeaderHandlers(presenter);

			// The outer template is typed to DescriptorType and becomes the HeaderTemplate that
			// the trigger sets.
			DataTemplate headerTemplate = new DataTemplate(DescriptorType);
			headerTemplate.VisualTree = presenter;
			return headerTemplate;
		}

		#region IDataLinkTransmitter Membres
		/// <summary>
		/// Backing store for the explicit IDataLinkTransmitter.LoadOnVisible. Only GenerateTrigger
		/// reads it.
		/// </summary>
		private bool _loadOnVisible = false;
		bool IDataLinkTransmitter.LoadOnVisible
		{
			get
			{
				return _loadOnVisible;
			}
			set
			{
				_loadOnVisible = value;
			}
		}

		#endregion
		
		/// <summary>
		/// The trigger binds this to TreeViewItem.IsExpanded when set.
		/// </summary>
		public BindingBase IsExpandedBinding
		{ get; set; }

		/// <summary>
		/// The trigger binds this to ExtendedTreeViewItem.HasChild when set.
		/// </summary>
		public BindingBase HasChildBinding
		{ get; set; }

		/// <summary>
		/// Fallback for AllowDropBinding, used only when that binding is null. Defaults to false.
		/// </summary>
		public bool AllowDrop
		{ get; set; }

		public BindingBase AllowDropBinding
		{ get; set; }

		/// <summary>
		/// Takes precedence over the automatic IsReadOnly binding for OwnedEditableObjectBase
		/// types.
		/// </summary>
		public BindingBase IsReadOnlyBinding
		{ get; set; }

		public BindingBase IsEnabledBinding
		{ get; set; }

		public BindingBase FunctionBinding
		{ get; set; }

		public BindingBase OverrideRightTypeBinding
		{ get; set; }

		/// <summary>
		/// This font binding and the ones below it reach only the generated header control.
		/// </summary>
		public BindingBase FontFamilyBinding
		{ get; set; }

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Controls.Control.FontSize"/> property.
		/// </summary>
		public BindingBase FontSizeBinding
		{ get; set; }

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Controls.Control.FontStretch"/> property.
		/// </summary>
		public BindingBase FontStretchBinding
		{ get; set; }

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Controls.Control.FontStyle"/> property.
		/// </summary>
		public BindingBase FontStyleBinding
		{ get; set; }

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Controls.Control.FontWeight"/> property.
		/// </summary>
		public BindingBase FontWeightBinding
		{ get; set; }

		public BindingBase ForegroundBinding
		{ get; set; }

		/// <summary>
		/// Owning tree view. Assigning it is the step that turns the descriptor into a style
		/// trigger.
		/// </summary>
		private ExtendedTreeView _treeView = null;
		internal ExtendedTreeView TreeView
		{
			get { return _treeView; }
			set
			{
				_treeView = value;
				// Order matters here: the trigger reads every other property at this moment, so
				// this setter should be the last step of configuration.
				GenerateTrigger();
			}
		}

		#region AddHandlers
		/// <summary>
		/// Takes a snapshot of each event's current delegate into a local. When the delegate is
		/// non-null, it attaches it to the presenter factory for the matching routed event; events
		/// with no subscribers are skipped. The handlers then apply to every header built from the
		/// template.
		/// </summary>
		private void AddHeaderHandlers(System.Windows.FrameworkElementFactory headerVisualTree)
		{
			// Copying the delegate first means the null check and the AddHandler call see the same
			// value.
			var click = Click;
			if (click != null)
				headerVisualTree.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, click);
			var contextMenuClosing = ContextMenuClosing;
			if (contextMenuClosing != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.ContextMenuClosingEvent, contextMenuClosing);
			var contextMenuOpening = ContextMenuOpening;
			if (contextMenuOpening != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.ContextMenuOpeningEvent, contextMenuOpening);
			var dragEnter = DragEnter;
			if (dragEnter != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.DragEnterEvent, dragEnter);
			var dragLeave = DragLeave;
			if (dragLeave != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.DragLeaveEvent, dragLeave);
			var dragOver = DragOver;
			if (dragOver != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.DragOverEvent, dragOver);
			var drop = Drop;
			if (drop != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.DropEvent, drop);
			var giveFeedback = GiveFeedback;
			if (giveFeedback != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.GiveFeedbackEvent, giveFeedback);
			var gotFocus = GotFocus;
			if (gotFocus != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.GotFocusEvent, gotFocus);
			var gotKeyboardFocus = GotKeyboardFocus;
			if (gotKeyboardFocus != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.GotKeyboardFocusEvent, gotKeyboardFocus);
			var gotMouseCapture = GotMouseCapture;
			if (gotMouseCapture != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.GotMouseCaptureEvent, gotMouseCapture);
			var gotStylusCapture = GotStylusCapture;
			if (gotStylusCapture != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.GotStylusCaptureEvent, gotStylusCapture);
			var keyDown = KeyDown;
			if (keyDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.KeyDownEvent, keyDown);
			var keyUp = KeyUp;
			if (keyUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.KeyUpEvent, keyUp);
			// Loaded and Unloaded are declared apart from the bubbling events, but they are
			// attached here in the same way.
			var loaded = Loaded;
			if (loaded != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.LoadedEvent, loaded);
			var lostFocus = LostFocus;
			if (lostFocus != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.LostFocusEvent, lostFocus);
			var lostKeyboardFocus = LostKeyboardFocus;
			if (lostKeyboardFocus != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.LostKeyboardFocusEvent, lostKeyboardFocus);
			var lostMouseCapture = LostMouseCapture;
			if (lostMouseCapture != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.LostMouseCaptureEvent, lostMouseCapture);
			var lostStylusCapture = LostStylusCapture;
			if (lostStylusCapture != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.LostStylusCaptureEvent, lostStylusCapture);
			var mouseDoubleClick = MouseDoubleClick;
			// The two double-click events come from Control; the Loaded, Unloaded, size, context
			// menu, bring-into-view and tool tip events come from FrameworkElement; the rest come
			// from UIElement.
			if (mouseDoubleClick != null)
				headerVisualTree.AddHandler(System.Windows.Controls.Control.MouseDoubleClickEvent, mouseDoubleClick);
			var mouseDown = MouseDown;
			if (mouseDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseDownEvent, mouseDown);
			var mouseEnter = MouseEnter;
			if (mouseEnter != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseEnterEvent, mouseEnter);
			var mouseLeave = MouseLeave;
			if (mouseLeave != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseLeaveEvent, mouseLeave);
			var mouseLeftButtonDown = MouseLeftButtonDown;
			if (mouseLeftButtonDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseLeftButtonDownEvent, mouseLeftButtonDown);
			var mouseLeftButtonUp = MouseLeftButtonUp;
			if (mouseLeftButtonUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseLeftButtonUpEvent, mouseLeftButtonUp);
			var mouseMove = MouseMove;
			if (mouseMove != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseMoveEvent, mouseMove);
			var mouseRightButtonDown = MouseRightButtonDown;
			if (mouseRightButtonDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseRightButtonDownEvent, mouseRightButtonDown);
			var mouseRightButtonUp = MouseRightButtonUp;
			if (mouseRightButtonUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseRightButtonUpEvent, mouseRightButtonUp);
			var mouseUp = MouseUp;
			if (mouseUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseUpEvent, mouseUp);
			var mouseWheel = MouseWheel;
			if (mouseWheel != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.MouseWheelEvent, mouseWheel);
			var previewDragEnter = PreviewDragEnter;
			if (previewDragEnter != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewDragEnterEvent, previewDragEnter);
			var previewDragLeave = PreviewDragLeave;
			if (previewDragLeave != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewDragLeaveEvent, previewDragLeave);
			var previewDragOver = PreviewDragOver;
			if (previewDragOver != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewDragOverEvent, previewDragOver);
			var previewDrop = PreviewDrop;
			if (previewDrop != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewDropEvent, previewDrop);
			var previewGiveFeedback = PreviewGiveFeedback;
			if (previewGiveFeedback != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewGiveFeedbackEvent, previewGiveFeedback);
			var previewGotKeyboardFocus = PreviewGotKeyboardFocus;
			if (previewGotKeyboardFocus != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewGotKeyboardFocusEvent, previewGotKeyboardFocus);
			var previewKeyDown = PreviewKeyDown;
			if (previewKeyDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewKeyDownEvent, previewKeyDown);
			var previewKeyUp = PreviewKeyUp;
			if (previewKeyUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewKeyUpEvent, previewKeyUp);
			var previewLostKeyboardFocus = PreviewLostKeyboardFocus;
			if (previewLostKeyboardFocus != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewLostKeyboardFocusEvent, previewLostKeyboardFocus);
			var previewMouseDoubleClick = PreviewMouseDoubleClick;
			if (previewMouseDoubleClick != null)
				headerVisualTree.AddHandler(System.Windows.Controls.Control.PreviewMouseDoubleClickEvent, previewMouseDoubleClick);
			var previewMouseDown = PreviewMouseDown;
			if (previewMouseDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseDownEvent, previewMouseDown);
			var previewMouseLeftButtonDown = PreviewMouseLeftButtonDown;
			if (previewMouseLeftButtonDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseLeftButtonDownEvent, previewMouseLeftButtonDown);
			var previewMouseLeftButtonUp = PreviewMouseLeftButtonUp;
			if (previewMouseLeftButtonUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseLeftButtonUpEvent, previewMouseLeftButtonUp);
			var previewMouseMove = PreviewMouseMove;
			if (previewMouseMove != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseMoveEvent, previewMouseMove);
			var previewMouseRightButtonDown = PreviewMouseRightButtonDown;
			if (previewMouseRightButtonDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseRightButtonDownEvent, previewMouseRightButtonDown);
			var previewMouseRightButtonUp = PreviewMouseRightButtonUp;
			if (previewMouseRightButtonUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseRightButtonUpEvent, previewMouseRightButtonUp);
			var previewMouseUp = PreviewMouseUp;
			if (previewMouseUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseUpEvent, previewMouseUp);
			var previewMouseWheel = PreviewMouseWheel;
			if (previewMouseWheel != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewMouseWheelEvent, previewMouseWheel);
			var previewQueryContinueDrag = PreviewQueryContinueDrag;
			if (previewQueryContinueDrag != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewQueryContinueDragEvent, previewQueryContinueDrag);
			var previewStylusButtonDown = PreviewStylusButtonDown;
			if (previewStylusButtonDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusButtonDownEvent, previewStylusButtonDown);
			var previewStylusButtonUp = PreviewStylusButtonUp;
			if (previewStylusButtonUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusButtonUpEvent, previewStylusButtonUp);
			var previewStylusDown = PreviewStylusDown;
			if (previewStylusDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusDownEvent, previewStylusDown);
			var previewStylusInAirMove = PreviewStylusInAirMove;
			if (previewStylusInAirMove != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusInAirMoveEvent, previewStylusInAirMove);
			var previewStylusInRange = PreviewStylusInRange;
			if (previewStylusInRange != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusInRangeEvent, previewStylusInRange);
			var previewStylusMove = PreviewStylusMove;
			if (previewStylusMove != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusMoveEvent, previewStylusMove);
			var previewStylusOutOfRange = PreviewStylusOutOfRange;
			if (previewStylusOutOfRange != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusOutOfRangeEvent, previewStylusOutOfRange);
			var previewStylusSystemGesture = PreviewStylusSystemGesture;
			if (previewStylusSystemGesture != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusSystemGestureEvent, previewStylusSystemGesture);
			var previewStylusUp = PreviewStylusUp;
			if (previewStylusUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewStylusUpEvent, previewStylusUp);
			var previewTextInput = PreviewTextInput;
			if (previewTextInput != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.PreviewTextInputEvent, previewTextInput);
			var queryContinueDrag = QueryContinueDrag;
			if (queryContinueDrag != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.QueryContinueDragEvent, queryContinueDrag);
			var queryCursor = QueryCursor;
			if (queryCursor != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.QueryCursorEvent, queryCursor);
			var requestBringIntoView = RequestBringIntoView;
			if (requestBringIntoView != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.RequestBringIntoViewEvent, requestBringIntoView);
			var sizeChanged = SizeChanged;
			if (sizeChanged != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.SizeChangedEvent, sizeChanged);
			var stylusButtonDown = StylusButtonDown;
			if (stylusButtonDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusButtonDownEvent, stylusButtonDown);
			var stylusButtonUp = StylusButtonUp;
			if (stylusButtonUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusButtonUpEvent, stylusButtonUp);
			var stylusDown = StylusDown;
			if (stylusDown != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusDownEvent, stylusDown);
			var stylusEnter = StylusEnter;
			if (stylusEnter != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusEnterEvent, stylusEnter);
			var stylusInAirMove = StylusInAirMove;
			if (stylusInAirMove != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusInAirMoveEvent, stylusInAirMove);
			var stylusInRange = StylusInRange;
			if (stylusInRange != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusInRangeEvent, stylusInRange);
			var stylusLeave = StylusLeave;
			if (stylusLeave != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusLeaveEvent, stylusLeave);
			var stylusMove = StylusMove;
			if (stylusMove != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusMoveEvent, stylusMove);
			var stylusOutOfRange = StylusOutOfRange;
			if (stylusOutOfRange != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusOutOfRangeEvent, stylusOutOfRange);
			var stylusSystemGesture = StylusSystemGesture;
			if (stylusSystemGesture != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusSystemGestureEvent, stylusSystemGesture);
			var stylusUp = StylusUp;
			if (stylusUp != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.StylusUpEvent, stylusUp);
			var textInput = TextInput;
			if (textInput != null)
				headerVisualTree.AddHandler(System.Windows.UIElement.TextInputEvent, textInput);
			var toolTipClosing = ToolTipClosing;
			if (toolTipClosing != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.ToolTipClosingEvent, toolTipClosing);
			var toolTipOpening = ToolTipOpening;
			if (toolTipOpening != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.ToolTipOpeningEvent, toolTipOpening);
			// Unloaded is attached last, in the same way as the others.
			var unloaded = Unloaded;
			if (unloaded != null)
				headerVisualTree.AddHandler(System.Windows.FrameworkElement.UnloadedEvent, unloaded);
		}
		#endregion
	}
}
