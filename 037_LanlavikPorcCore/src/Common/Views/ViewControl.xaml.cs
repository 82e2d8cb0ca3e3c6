/*
 * Provides the toolbar that selects, saves, resets, creates and manages saved views of a hosting
 * form. The lookup's selected key is tied to ViewId, and each change of ViewId is applied to the
 * form through a ListViewManager. That manager is taken from the form's IModuleView data context
 * once, when the control first loads, so Form must be assigned before then. The four commands are
 * created lazily and cached. Each one stays disabled or does nothing while no manager is known,
 * and all four are refreshed after every applied view change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Common.Views
{
	/// <summary>
	/// Interaction logic for ViewControl.xaml
	/// </summary>
	public partial class ViewControl
	{
		#region "Properties"
		/// <summary>
		/// Identifiant de la view.
		/// </summary>
		public static readonly DependencyProperty ViewIdProperty = DependencyProperty.Register(
			"ViewId",
			typeof(Nullable<Guid>),
			typeof(ViewControl),
			new PropertyMetadata(null, new PropertyChangedCallback(OnViewIdChanged))
			);

		/// <summary>
		/// Identifiant de la view.
		/// </summary>
		public Nullable<Guid> ViewId
		{
			get
			{
				return GetValue(ViewIdProperty) as Nullable<Guid>;
			}
			set
			{
				SetValue(ViewIdProperty, value);
			}
		}

		/// <summary>
		/// Droit d'accès au gestion des views.
		/// </summary>
		public static readonly DependencyProperty ManageViewRightTypeProperty = DependencyProperty.Register(
			"ManageViewRightType",
			typeof(RightType),
			typeof(ViewControl),
			new PropertyMetadata(RightType.None)
			);

		/// <summary>
		/// Droit d'accès au gestion des views.
		/// </summary>
		public RightType ManageViewRightType
		{
			get
			{
				return (RightType)GetValue(ManageViewRightTypeProperty);
			}
			set
			{
				SetValue(ManageViewRightTypeProperty, value);
			}
		}

		private UIForm _form = null;
		/// <summary>
		/// Obtient ou défini le form qui utilise ce contrôle
		/// </summary>
		public UIForm Form
		{
			get
			{
				return _form;
			}
			set
			{
				// Unhooks the previous form so that its Closed event no longer reaches this
				// control once it is replaced.
				if (_form != null)
				{
					_form.Closed -= Form_Closed;
				}

				_form = value;

				if (_form != null)
				{
					_form.Closed += Form_Closed;
				}
			}
		}

		#endregion

		#region "Events"

		private static void OnViewIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ViewControl cntViewControl = (ViewControl)d;
			// The change is skipped until both Form and the manager exist, and a null new value is
			// ignored. WPF raises this callback only when the value actually differs, so
			// reassigning the same id does not switch the view again.
			if (cntViewControl.Form != null && cntViewControl._viewManager != null && e.NewValue != null)
			{
				cntViewControl._viewManager.ChangeView((Guid)e.NewValue, cntViewControl.Form);
				cntViewControl.SaveViewCommand.Refresh();
				cntViewControl.ResetViewCommand.Refresh();
				cntViewControl.CreateViewCommand.Refresh();
				cntViewControl.ManageViewCommand.Refresh();
			}
		}

		#endregion

		#region "Constructor"

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public ViewControl()
		{
			InitializeComponent();

			DataContext = this;
			// Ties the lookup's SelectedKey to this control's ViewId; the binding works because
			// DataContext was set to this control just above.
			this.CreateDataLink(this.xView, Lookup.SelectedKeyProperty, "ViewId");

			// Lets the lookup's parameters be filled with the form's id and version each time its
			// module initializes.
			LookupViewModule.LookupEvents[this.xView].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ViewParams>>(LookupEventsManager_Initialize);
			Loaded += new RoutedEventHandler(FrameworkElement_Loaded);
		}

		/// <summary>
		/// Stays null until the Loaded handler finds a ListViewManager on the form's module view.
		/// </summary>
		private ListViewManager _viewManager;
		private void LookupEventsManager_Initialize(object sender, InitializeLookupModuleEventArgs<ViewParams> e)
		{
			// Before a manager is known, the lookup parameters are left as they are.
			if (_viewManager != null)
			{
				e.Params.FormId = _viewManager.FormId;
				e.Params.FormVersion = _viewManager.FormVersion;
			}
		}

		void FrameworkElement_Loaded(object sender, RoutedEventArgs e)
		{
			// If Form is not set or its data context holds no ListViewManager, no manager is
			// obtained. Because the handler detaches itself below, this is never retried.
			if (Form != null && Form.DataContext is IModuleView && ((IModuleView)Form.DataContext).ViewManager is ListViewManager)
			{
				_viewManager = ((IModuleView)Form.DataContext).ViewManager as ListViewManager;
				if (_viewManager != null)
				{
					// Assigned after _viewManager so that OnViewIdChanged can already apply the
					// current view through it.
					ViewId = _viewManager.GetCurrentViewId();
					ManageViewRightType = _viewManager.CanManageView;
				}
			}
			Loaded -= new RoutedEventHandler(FrameworkElement_Loaded);
		}

		private void Form_Closed(object sender, EventArgs e)
		{
			if (Form != null)
			{
				Form.Closed -= Form_Closed;
				Form = null;
			}
		}

		#region "Commands"

		private DelegateCommand _SaveViewCommand;

		public DelegateCommand SaveViewCommand
		{
			get
			{
				// Built on first access and cached, so bindings and the Refresh calls in
				// OnViewIdChanged all act on the same instance.
				if (_SaveViewCommand == null)
				{
					_SaveViewCommand = new DelegateCommand(commandName: "SaveViewCommand",
																	inputType: typeof(ViewControl),
																	execute: (Action<object>)SaveViewCommand_Execute,
																	canExecute: (Func<object, bool>)SaveViewCommand_CanExecute,
																	inputGestures: new IExtendedInputGesture[0]);
				}
				return _SaveViewCommand;
			}
		}

		/// <summary>
		/// Enabled by the manager's CanSaveView alone, while the execute handler additionally needs
		/// a ViewId.
		/// </summary>
		private bool SaveViewCommand_CanExecute(object parameter)
		{
			if (_viewManager == null)
			{
				return false;
			}
			else
			{
				return _viewManager.CanSaveView;
			}
		}

		private void SaveViewCommand_Execute(object parameter)
		{
			if (_viewManager != null && ViewId.HasValue)
			{
				Guid Id = _viewManager.SaveView(Form);
				// When GuidHelper.IsNullOrEmpty reports the returned id as empty, ViewId keeps its
				// value. Otherwise the assignment runs OnViewIdChanged, which switches the form to
				// the saved view.
				if (!GuidHelper.IsNullOrEmpty(Id))
				{
					ViewId = Id;
				}
			}
		}
		/// <inheritdoc/>
		public DelegateCommand ResetViewCommand
		{
			get
			{
				if (_ResetViewCommand == null)
				{
					_ResetViewCommand = new DelegateCommand(commandName: "ResetViewCommand",
																		 inputType: typeof(ViewControl),
																		 execute: (Action<object>)ResetViewCommand_Execute,
																		 canExecute: (Func<object, bool>)ResetViewCommand_CanExecute,
																		 inputGestures: new IExtendedInputGesture[0]);
				}
				return _ResetViewCommand;
			}
		}
		private DelegateCommand _ResetViewCommand;

		private bool ResetViewCommand_CanExecute(object parameter)
		{
			if (_viewManager != null && ViewId.HasValue)
			{
				return _viewManager.CanResetView;
			}
			else
			{
				return false;
			}
		}

		private void ResetViewCommand_Execute(object parameter)
		{
			if (_viewManager != null && ViewId.HasValue)
			{
				_viewManager.ResetView(Form);
				// After a reset, the manage-view toggle is unchecked.
				xManageViewToggle.IsChecked = false;
			}
		}

		/// <inheritdoc/>
		public DelegateCommand CreateViewCommand
		{
			get
			{
				if (_CreateViewCommand == null)
				{
					_CreateViewCommand = new DelegateCommand(commandName: "CreateViewCommand",
																		  inputType: typeof(ViewControl),
																		  execute: (Action<object>)CreateViewCommand_Execute,
																		  canExecute: (Func<object, bool>)CreateViewCommand_CanExecute,
																		  inputGestures: new IExtendedInputGesture[0]);
				}
				return _CreateViewCommand;
			}
		}
		private DelegateCommand _CreateViewCommand;

		private bool CreateViewCommand_CanExecute(object parameter)
		{
			if (_viewManager != null && ViewId.HasValue)
			{
				return _viewManager.CanCreateView;
			}
			else
			{
				return false;
			}
		}

		private void CreateViewCommand_Execute(object parameter)
		{
			if (_viewManager != null && ViewId.HasValue)
			{
				Guid Id = _viewManager.CreateView(Form);
				// Follows the same rule as saving: only an id that is not reported empty becomes
				// the selected view.
				if (!GuidHelper.IsNullOrEmpty(Id))
				{
					ViewId = Id;
				}
			}
		}

		/// <inheritdoc/>
		public DelegateCommand ManageViewCommand
		{
			get
			{
				if (_ManageViewCommand == null)
				{
					_ManageViewCommand = new DelegateCommand(commandName: "ManageViewCommand",
																		  inputType: typeof(ViewControl),
																		  execute: (Action<object>)ManageViewCommand_Execute,
																		  canExecute: (Func<object, bool>)ManageViewCommand_CanExecute,
																		  inputGestures: new IExtendedInputGesture[0]);
				}
				return _ManageViewCommand;
			}
		}
		private DelegateCommand _ManageViewCommand;

		private bool ManageViewCommand_CanExecute(object parameter)
		{
			// Reads the right from the manager rather than from ManageViewRightType. Only
			// RightType.Modify enables management; any other right disables it.
			return _viewManager != null && _viewManager.CanManageView == RightType.Modify;
		}

		private void ManageViewCommand_Execute(object parameter)
		{
			if (_viewManager != null)
			{
				_viewManager.ManageView();
				// Re-reads the manager's current view after management so the lookup and the form
				// follow it. The form is changed only if that id differs from the current ViewId.
				ViewId = _viewManager.GetCurrentViewId();
			}
		}

		#endregion

		#endregion
	}
}
