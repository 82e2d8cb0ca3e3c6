/*
 * Builds and maintains the WPF side of a UI driven by a native DLL. The DelphiDll property lazily
 * creates a NativeApplication, subscribes to its menu, popup, toolbar and close events, and hands
 * it the host window handle. It then finishes the .NET initialization through the registered
 * NativeFormManagersBase, so SetFormManagers must run before the first access. Menu events rebuild
 * trees of NativeAction objects wired to the InteropCall command and to key bindings on the main
 * window, popup requests are debounced through a 250 ms DispatcherTimer, and toolbar events reuse
 * or replace UIManager's toolbar entries by position. The native DLL is unloaded either on
 * application exit or through the native terminate handshake.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Runtime.InteropServices
{
	/// <summary>
	/// Gestionnaire des DLLs natifs. Initialise la dll native et appelle les méthodes appellées par la dll native.
	/// </summary>
	public static class NativeFormManagers
	{
		/// <summary>
		/// ICommand whose CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so
		/// every WPF requery, including the InvalidateRequerySuggested call after a toolbar update,
		/// reevaluates the native CanExecute delegate; both delegates are called without null
		/// checks.
		/// </summary>
		private class DelegateCommandOnRequerySuggested : ICommand
		{
			private readonly Action<object> _executeMethod;
			private readonly Func<object, bool> _canExecuteMethod;

			public DelegateCommandOnRequerySuggested(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
			{
				_executeMethod = executeMethod;
				_canExecuteMethod = canExecuteMethod;
			}

			event EventHandler ICommand.CanExecuteChanged
			{
				add { CommandManager.RequerySuggested += value; }
				remove { CommandManager.RequerySuggested -= value; }
			}

			bool ICommand.CanExecute(object parameter)
			{
				return _canExecuteMethod(parameter);
			}

			void ICommand.Execute(object parameter)
			{
				_executeMethod(parameter);
			}
		}

		/// <summary>
		/// Shared by every menu and popup action and by their key bindings; the command parameter
		/// is the NativeAction built in CreateActionsTree.
		/// </summary>
		public static ICommand InteropCall = new DelegateCommandOnRequerySuggested(NativeFormManagersBase.InteropCallCommand_Executed,
																	NativeFormManagersBase.InteropCallCommand_CanExecute);

		/// <summary>
		/// Used by the toolbar buttons built in MajToolbar, with each button's NativeAction as
		/// parameter.
		/// </summary>
		public static ICommand InteropToolBarCall = new DelegateCommandOnRequerySuggested(NativeFormManagersBase.InteropToolBarCallCommand_Executed,
																			NativeFormManagersBase.InteropToolBarCallCommand_CanExecute);

		private static NativeFormManagersBase _formManagers;

 		/// <summary>
 		/// Accepts a single registration: any later call throws, even with the same instance;
 		/// DllName and DelphiDll read this field.
 		/// </summary>
 		public static void SetFormManagers(NativeFormManagersBase formManagers)
		{
			if (_formManagers == null)
				_formManagers = formManagers;
			else
				throw new Exception("formManagers déjà défini !");
		}

		/// <summary>
		/// True only between the first DelphiDll access and a successful Close, so the handlers
		/// below that test it never trigger initialization themselves.
		/// </summary>
		public static bool Active { get { return _nativeApplicationOfDelphiDll != null; } }

		/// <summary>
		/// Empty string until SetFormManagers has been called.
		/// </summary>
		public static string DllName { get { return _formManagers != null ? _formManagers.DllName : ""; } }

		private static NativeApplication _nativeApplicationOfDelphiDll;
		public static NativeApplication DelphiDll
		{
			get
			{
				// Handlers are attached before Initialize, so any event the native side raises
				// during initialization already reaches them.
				if (_nativeApplicationOfDelphiDll == null)
				{
					_nativeApplicationOfDelphiDll = new NativeApplication();
					_nativeApplicationOfDelphiDll.SetMenu += SetMenu;
					_nativeApplicationOfDelphiDll.SetPopupMenu += SetPopupMenuTimer;
					_nativeApplicationOfDelphiDll.SetToolBar += SetToolBar;
					_nativeApplicationOfDelphiDll.CloseAllChild += CloseAllChild;

					_nativeApplicationOfDelphiDll.PrepareApplicationTerminate += _nativeApplicationOfDelphiDll_PrepareApplicationTerminate;
					Application.Current.Exit += ApplicationCurrent_Exit;

					// Picks the owner handle: the process main window when remoting, the WPF main
					// window's HWND otherwise, or IntPtr.Zero when no main window exists yet.
					if (ApplicationBase.IsRemoting)
						_nativeApplicationOfDelphiDll.Initialize(DllName, Process.GetCurrentProcess().MainWindowHandle);
					else if (Application.Current.MainWindow != null)
						_nativeApplicationOfDelphiDll.Initialize(DllName, new WindowInteropHelper(Application.Current.MainWindow).Handle);
					else
						_nativeApplicationOfDelphiDll.Initialize(DllName, IntPtr.Zero);

					//on finit l'initialisation côté .NET
					_formManagers.Initialize();

					_nativeApplicationOfDelphiDll.SetIsRemoting(ApplicationBase.IsRemoting);

					// Creates empty roots if no menu event has filled them yet, so NativeActions
					// and NativePopupActions are non-null after initialization.
					_nativeActions = _nativeActions ?? new NativeAction(0, 0);
					_nativePopupActions = _nativePopupActions ?? new NativeAction(0, 0);
				}
				return _nativeApplicationOfDelphiDll;
			}
		}

		/// <summary>
		/// Goes through DelphiDll, so it initializes the native side first if it was inactive; the
		/// cached instance is dropped only when the native close succeeds, which makes Active false
		/// and lets the next access build a new one.
		/// </summary>
		public static bool Close()
		{
			var closed = DelphiDll.Close();
			if (closed)
				_nativeApplicationOfDelphiDll = null;
			return closed;
		}

		/// <summary>
		/// Unloads the DLL at WPF application exit unless it was never started or has already been
		/// closed.
		/// </summary>
		public static void ApplicationCurrent_Exit(object sender, ExitEventArgs e)
		{
			if (Active)
				DllInterop.Unload();
		}

		/// <summary>
		/// Termination takes two phases: the native prepare event only arms the check handler, and
		/// the unload happens when CheckApplicationTerminate is raised later.
		/// </summary>
		private static void _nativeApplicationOfDelphiDll_PrepareApplicationTerminate(object sender, EventArgs e)
		{
			_nativeApplicationOfDelphiDll.CheckApplicationTerminate += _nativeApplicationOfDelphiDll_ApplicationTerminate;
		}

		/// <summary>
		/// Lets the native application run its pre-terminate step before the DLL is unloaded, then
		/// detaches itself so a later check does not repeat the unload.
		/// </summary>
		private static void _nativeApplicationOfDelphiDll_ApplicationTerminate(object sender, EventArgs e)
		{
			_nativeApplicationOfDelphiDll.OnBeforeTerminate();

			if (Active)
				DllInterop.Unload();

			_nativeApplicationOfDelphiDll.CheckApplicationTerminate -= _nativeApplicationOfDelphiDll_ApplicationTerminate;
		}

		private static void CreateActionsTree(MenuActionBase parentAction, MenuItem currentItem)
		{
			CreateActionsTree(parentAction, currentItem, 0);
		}

		/// <summary>
		/// Recursively mirrors the native menu tree under parentAction. Hidden items are skipped
		/// together with their whole subtree, and children are built before the action is added to
		/// its parent. addressOfControl is 0 for the main menu and the popup's control address for
		/// context menus, and is copied to every NativeAction of the tree.
		/// </summary>
		private static void CreateActionsTree(MenuActionBase parentAction, MenuItem currentItem, int addressOfControl)
		{
			if (currentItem == null || currentItem.Items == null)
				return;
			foreach (MenuItem menuItem in currentItem.Items)
			{
				if (!menuItem.Visible)
					continue;

				MenuActionBase currentAction = new NativeAction(addressOfControl, menuItem.AdressOfMenuItem);
				// Converts native access-key markers to WPF ones: "&File" becomes "_File", and a
				// doubled "&&" first becomes "__" and then a literal "&", so "Save && Exit" shows
				// as "Save & Exit".
				currentAction.Header = menuItem.Caption.Replace("&", "_").Replace("__", "&");
				currentAction.Command = InteropCall;
				if (!string.IsNullOrEmpty(menuItem.KeyGestureText))
				{
					KeyGesture gesture = new KeyGesture(menuItem.Key, menuItem.ModifierKeys, menuItem.KeyGestureText);
					currentAction.Command = InteropCall;
					// The binding is registered on the main window when there is one and is stored
					// on the action so CleanNativeActionTree can remove it on the next rebuild;
					// its parameter is the action, so the shortcut runs the same native item as a
					// click.
					var binding = new KeyBinding(InteropCall, gesture);
					if (Application.Current.MainWindow != null)
						Application.Current.MainWindow.InputBindings.Add(binding);
					binding.CommandParameter = currentAction;
					(currentAction as NativeAction).KeyBinding = binding;
					(currentAction as NativeAction).KeyGestureText = menuItem.KeyGestureTextUI;
				}
				currentAction.CommandTarget = Application.Current.MainWindow;
				currentAction.Icon = NativeIcons.BitmapToImageSource(menuItem.BitmapName);
				// A caption of "-" marks a native separator.
				currentAction.IsSeparator = menuItem.Caption == "-";
				currentAction.IsEnabled = menuItem.Enabled;
				currentAction.IsChecked = menuItem.Checked;
				(currentAction as NativeAction).ActionId = menuItem.ActionId;
				CreateActionsTree(currentAction, menuItem, addressOfControl);
				parentAction.Items.Add(currentAction);
			}
		}

		//on met à jours les menus pour la dll native
		private static void SetMenu(object sender, SetMenuEventArgs e)
		{
			// Releases the old tree's bindings and action registrations before clearing its items,
			// so stale shortcuts do not keep running old native items.
			if (_nativeActions != null)
			{
				CleanNativeActionTree(_nativeActions as NativeAction);
				_nativeActions.Items.Clear();
			}
			else
			{
				_nativeActions = new NativeAction(0, 0);
			}
			CreateActionsTree(_nativeActions, e.Menu.MenuItem);
		}

		/// <summary>
		/// Debounces popup requests: the arguments are stored in the timer's Tag and Stop/Start
		/// restarts the 250 ms interval, so only the last request received within that delay is
		/// built. The old popup tree is released at once.
		/// </summary>
		private static void SetPopupMenuTimer(object sender, SetMenuEventArgs e)
		{
			_popupTimer.Tag = e;
			CleanNativeActionTree(_nativePopupActions as NativeAction);
			_popupTimer.Stop();
			_popupTimer.Start();
		}

		private static readonly DispatcherTimer _popupTimer;

		/// <summary>
		/// DispatcherTimer binds to the dispatcher of the thread that first touches this class.
		/// </summary>
		static NativeFormManagers() {
			var timer = new System.Windows.Threading.DispatcherTimer();
			timer.Interval = new TimeSpan(0, 0, 0, 0, 250);  //250 ms correspond au temps entre le click et l'affichage du popup
			timer.Tick += _popupTimer_Tick;
			_popupTimer = timer;
		}

		/// <summary>
		/// Stopping first makes the timer one-shot; the tick builds the popup from the last stored
		/// arguments.
		/// </summary>
		private static void _popupTimer_Tick(object sender, EventArgs e)
		{
			_popupTimer.Stop();
			var param = _popupTimer.Tag as SetMenuEventArgs;
			SetPopupMenu(sender, param);
		}

		/// <summary>
		/// False while a popup rebuild is pending, so popup actions do not run against a tree that
		/// is about to be replaced.
		/// </summary>
		internal static bool CanExecutePopupAction()
		{
			return !_popupTimer.IsEnabled;
		}

		/// <summary>
		/// Releases a tree depth-first: it removes each node's key binding from the main window and
		/// unregisters nodes that have an ActionId from ActionManager; the Items collections are
		/// left for the caller to clear. Every child must be a NativeAction.
		/// </summary>
		private static void CleanNativeActionTree(NativeAction rootAction)
		{
			if (rootAction != null)
			{
				if (rootAction.KeyBinding != null)
					if (Application.Current.MainWindow != null)
						Application.Current.MainWindow.InputBindings.Remove(rootAction.KeyBinding);
				if (!String.IsNullOrEmpty(rootAction.ActionId))
					ActionManager.Instance.UnregisterAction(rootAction);
				foreach (var rootActionItem in rootAction.Items)
				{
					CleanNativeActionTree((NativeAction)rootActionItem);
				}
			}
		}

		//on met à jours les menus pour la dll native
		private static void SetPopupMenu(object sender, SetMenuEventArgs e)
		{
			// No cleanup happens here because SetPopupMenuTimer already released the old tree when
			// the request arrived.
			if (_nativePopupActions != null)
			{
				_nativePopupActions.Items.Clear();
			}
			else
			{
				_nativePopupActions = new NativeAction(0, 0);
			}
			// A null argument or an empty native menu leaves the popup root empty and
			// ContextMenuSource unchanged.
			if (e != null && e.Menu.MenuItem != null)
			{
				CreateActionsTree(_nativePopupActions, e.Menu.MenuItem, e.Menu.AdressOfControl);
				UIManager.Instance.ContextMenuSource = NativePopupActions as Lanlavik.Windows.Input.Action;
			}
		}

		/// <summary>
		/// After the toolbar refresh, focus is parked on the main window and is restored only when
		/// it was inside a form that UIManager still shows. For a NativeControlHost the native side
		/// is asked whether its form is active ("1"); if not, it is asked to focus that form, and
		/// focus returns to the old element when that reply is "0".
		/// </summary>
		private static void SetToolBar(object sender, SetToolBarEventArgs e)
		{
			MajToolbar(e);

			var oldFocusedElement = FocusManager.GetFocusedElement(Application.Current.MainWindow);
			try {
				FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);
			} finally {
				// on peut facilement perdre la fenetre active si elle n’est pas dans la couche graphique native
				UIFormBase element = oldFocusedElement as UIFormBase;
				// Walks up the visual tree from the previously focused element to the nearest
				// UIFormBase; the loop body is empty and both variables advance in the iterator
				// clause.
				for (var fweElt = oldFocusedElement as FrameworkElement; fweElt != null && element == null; fweElt = VisualTreeHelper.GetParent(fweElt) as FrameworkElement, element = fweElt as UIFormBase) ;
				if (element != null && UIManager.Instance.IsShowing(element))
				{
					string activeForm = "";
                    var ncho = oldFocusedElement as NativeControlHost;
					if (ncho != null)
					{
                        ncho.ExecuteToNativeWorld("IsActiveForm", "", ref activeForm);
						if (activeForm == "1")
							FocusManager.SetFocusedElement(Application.Current.MainWindow, oldFocusedElement);
						else
						{
                            ncho.ExecuteToNativeWorld("FocusActiveForm", "", ref activeForm);
							if (activeForm == "0")
								FocusManager.SetFocusedElement(Application.Current.MainWindow, oldFocusedElement);
						}
					}
				}
				else
					FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);
			}
			// Forces WPF to requery CanExecute for the commands above, whose CanExecuteChanged is
			// tied to RequerySuggested.
			CommandManager.InvalidateRequerySuggested();
		}

		//on met à jours les toolbar pour la dll native
		private static void MajToolbar(SetToolBarEventArgs e)
		{
			// Entries are matched to native buttons by position. A ToolBarSpace needs a separator
			// at that index, and a button reuses an existing ToolBarButtonAction by updating it
			// and its NativeAction parameter. Any other mismatch is replaced in place, and
			// positions past the end are appended.
			if (UIManager.Instance.ContextToolBarSource == null)
				UIManager.Instance.ContextToolBarSource = new System.Collections.ObjectModel.ObservableCollection<ToolBarControlActionBase>();

			var index = 0;
			foreach (var toolbarImage in e.ToolBar.Buttons)
			{
				if (index < UIManager.Instance.ContextToolBarSource.Count)
				{
					if (toolbarImage is ToolBarSpace)
					{
						if (!(UIManager.Instance.ContextToolBarSource[index] is ToolBarVerticalSeparatorAction))
						{
							UIManager.Instance.ContextToolBarSource.RemoveAt(index);
							var action = new ToolBarVerticalSeparatorAction();
							UIManager.Instance.ContextToolBarSource.Insert(index, action);
						}
					}
					else
					{
						if (UIManager.Instance.ContextToolBarSource[index] is ToolBarButtonAction)
						{
							var bouton = UIManager.Instance.ContextToolBarSource[index] as ToolBarButtonAction;
							bouton.Header = toolbarImage.Name;
							bouton.IsEnabled = toolbarImage.Enabled;
							bouton.HelpHeader = toolbarImage.Hint;
							bouton.Icon = NativeIcons.BitmapToImageSource(toolbarImage.BitmapName);
							// Reusing the button keeps its command and parameter object and only
							// rewrites the enabled state, target address and callback id.
							var parameter = bouton.CommandParameter as NativeAction;
							parameter.Enabled = toolbarImage.Enabled;
							parameter.AddressOfControl = toolbarImage.AdressOfControl;
							parameter.CallBackId = toolbarImage.Command;
						}
						else
						{
							UIManager.Instance.ContextToolBarSource.RemoveAt(index);
							var bouton = new ToolBarButtonAction();
							bouton.Header = toolbarImage.Name;
							bouton.IsEnabled = toolbarImage.Enabled;
							bouton.HelpHeader = toolbarImage.Hint;
							bouton.Icon = NativeIcons.BitmapToImageSource(toolbarImage.BitmapName);
							var action2 = new NativeAction(toolbarImage.AdressOfControl, toolbarImage.Command) { Enabled = toolbarImage.Enabled };
							bouton.CommandParameter = action2;
							bouton.Command = InteropToolBarCall;
							bouton.CommandTarget = Application.Current.MainWindow;
							UIManager.Instance.ContextToolBarSource.Insert(index, bouton);
						}
					}
				}
				else
				{
					if (toolbarImage is ToolBarSpace)
					{
						var action = new ToolBarVerticalSeparatorAction();
						UIManager.Instance.ContextToolBarSource.Insert(index, action);
					}
					else
					{
						var bouton = new ToolBarButtonAction();
						bouton.Header = toolbarImage.Name;
						bouton.IsEnabled = toolbarImage.Enabled;
						bouton.HelpHeader = toolbarImage.Hint;
						bouton.Icon = NativeIcons.BitmapToImageSource(toolbarImage.BitmapName);
						var action2 = new NativeAction(toolbarImage.AdressOfControl, toolbarImage.Command) { Enabled = toolbarImage.Enabled };
						bouton.CommandParameter = action2;
						bouton.Command = InteropToolBarCall;
						bouton.CommandTarget = Application.Current.MainWindow;
						UIManager.Instance.ContextToolBarSource.Insert(index, bouton);
					}
				}
				UIManager.Instance.ContextToolBarSource[index].Visibility = Visibility.Visible;
				index++;
			}
			//on cache tout ce qui ne correspond pas à des boutons de toolBar
			for (var i = index; i < UIManager.Instance.ContextToolBarSource.Count; i++)
			{
				// Surplus entries are collapsed rather than removed, so later updates can reuse
				// them: with 5 entries and 3 native buttons, indexes 3 and 4 are hidden.
				UIManager.Instance.ContextToolBarSource[i].Visibility = Visibility.Collapsed;
			}
		}

		//on ferme tous les enfants de façon ordonnées
		private static void CloseAllChild(object sender, CancelEventArgs e)
		{
			// Cancels the native close request when UIManager could not close every child form.
			e.Cancel = !UIManager.CloseAll();
		}

		private static MenuActionBase _nativeActions;
		public static MenuActionBase NativeActions
		{
			get
			{
				return _nativeActions;
			}
			set
			{
				_nativeActions = value;
			}
		}

		private static MenuActionBase _nativePopupActions;
		public static MenuActionBase NativePopupActions
		{
			get
			{
				return _nativePopupActions;
			}
			set
			{
				_nativePopupActions = value;
			}
		}

		/// <summary>
		/// Forwarded only when Active, so this call never starts the native DLL; the model number
		/// is sent as an invariant-culture string.
		/// </summary>
		public static void ApplicationModelChanged(int applicationModel)
		{
			if (Active)
				DelphiDll.ApplicationModelChanged(applicationModel.ToString(CultureInfo.InvariantCulture));
		}

		public static void IdDomainChanged(int idDomain)
		{
			if (Active)
				DelphiDll.IdDomainChanged(idDomain);
		}
	}
}
