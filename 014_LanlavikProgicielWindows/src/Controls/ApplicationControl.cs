using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Automation.Peers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Scaling;
using Lanlavik.Windows.Themes;
using Lanlavik.Progiciel.Windows.Controls.HelpVideos;
using Lanlavik.Progiciel.Data.HelpVideos;
using Lanlavik.Windows.Help;
using Lanlavik.Progiciel.Windows.Host;
using System.Runtime.InteropServices;
namespace Lanlavik.Progiciel.Windows.Controls
{
	[Guid("257C8875-B86C-40E4-BB46-D5616011D4AD")]
	public partial class ApplicationControl : ApplicationControlBase, IMainWindowApplication
	{
		#region Construction
		/// <summary>
		/// Date du lancement courant de l'application
		/// </summary>
		private System.DateTime _currentLaunchDate;

		/// <summary>
		/// Référence faible sur le bouton d'aide contextuelle
		/// </summary>
		private System.WeakReference<HelpToggleButton> _refHelpToggleButton;

		/// <summary>
		/// Commandes des contrôles déplacées vers leur zone parente
		/// </summary>
		private Dictionary<UserControl, CommandBindingCollection> _commandBindingsRepository = new Dictionary<UserControl, CommandBindingCollection>();

		/// <summary>
		/// Taille par défaut de la TaskBar
		/// </summary>
		private static GridLength _defaultTaskBarSize = new GridLength(179d, GridUnitType.Pixel);

		/// <summary>
		/// Taille courante de la TaskBar
		/// </summary>
		private GridLength _taskBarSize = _defaultTaskBarSize;

		/// <summary>
		/// Menu principal externalisé dans la TaskBar
		/// </summary>
		private ActionControl DockedMainMenuActionControl = new ActionControl() { Focusable = false };

		/// <summary>
		/// Constructeur de la classe ApplicationControl
		/// </summary>
		public ApplicationControl()
		{
			InitializeComponent();

			// Captured at startup and written back at close as Parameters.Default.LaunchDate,
			// which IsFirstLaunch compares with the install date.
			_currentLaunchDate = System.DateTime.Now;

			if (!DesignModeHelper.IsInDesignMode)
			{
				KeyGesture displayAboutGesture = new KeyGesture(Key.F1, ModifierKeys.Alt);
				KeyBinding keyBindingAbout = new KeyBinding(RoutedCommands.AboutCommand, displayAboutGesture);
				// Bound on the main window rather than on this control, so Alt+F1, Ctrl+F4 and
				// Ctrl+Alt+D work wherever focus is in the window.
				Application.Current.MainWindow.InputBindings.Add(keyBindingAbout);

				KeyGesture closeActiveFormGesture = new KeyGesture(Key.F4, ModifierKeys.Control);
				KeyBinding keyBindingCloseActiveForm = new KeyBinding(BaseCommands.CloseActiveFormCommand, closeActiveFormGesture);
				Application.Current.MainWindow.InputBindings.Add(keyBindingCloseActiveForm);

				KeyGesture nextSwapperModeGesture = new KeyGesture(Key.D, ModifierKeys.Alt | ModifierKeys.Control);
				KeyBinding keyBindingNextSwapperMode = new KeyBinding(BaseCommands.CallApplicationNextSwapperModeCommand, nextSwapperModeGesture);
				Application.Current.MainWindow.InputBindings.Add(keyBindingNextSwapperMode);

				// One-way, so UIManager mirrors the task bar's item visibility but cannot change
				// it.
				Binding binding = new Binding(nameof(TaskBar.IsItemsVisible));
				binding.Source = ApplicationTaskBar;
				binding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(UIManager.Instance, UIManager.TaskBarVisibilityProperty, binding);
			}

			Binding mainTitleBinding = new Binding("MenuSource");
			mainTitleBinding.Source = UIManager.Instance; //use the instance instead of the static class
			mainTitleBinding.Converter = new MenuSourceConverter();
			ClassicMenuActionControl.SetBinding(ItemsControl.ItemsSourceProperty, mainTitleBinding);

			Binding mainMenuActionControlBinding = new Binding("MenuSource");
			mainMenuActionControlBinding.Source = UIManager.Instance; //use the instance instead of the static class
			mainMenuActionControlBinding.Converter = new MenuSourceConverter();
			MainMenuActionControl.SetBinding(ItemsControl.ItemsSourceProperty, mainMenuActionControlBinding);

			//Liaison entre le menu principal et le menu principal externalisé
			DockedMainMenuActionControl.SetBinding(ItemsControl.ItemsSourceProperty, mainMenuActionControlBinding);
			Binding taskBarMainMenuIconBinding = new Binding(nameof(UIManager.MainMenuIcon));
			taskBarMainMenuIconBinding.Source = UIManager.Instance;
			MainMenuButton.SetBinding(MainMenuButton.IconProperty, taskBarMainMenuIconBinding);

			// In classic mode the task bar icon follows MainMenuButton.Icon. The other modes use a
			// fixed theme resource.
			if (ThemeHelper.ThemeMode == ThemeMode.Classic)
			{
				var taskBarMainMenuIconBinding2 = new Binding("Icon");
				taskBarMainMenuIconBinding2.Source = MainMenuButton;
				this.SetBinding(TaskBarMainMenuIconProperty, taskBarMainMenuIconBinding2);
			}
			else
			{
				TaskBarMainMenuIcon = ThemeHelper.FindResource("Icone-3C8F3AA") as ImageSource;
			}

			Binding menuTaskBarBinding = new Binding(nameof(UIManager.ContextMenuSource));
			menuTaskBarBinding.Source = UIManager.Instance;
			menuTaskBarBinding.Converter = new MenuSourceConverter();
			ActionsActionControl.SetBinding(ItemsControl.ItemsSourceProperty, menuTaskBarBinding);

			//Initialisation des barres d'outil
			if (UIManager.Instance.ToolBarSource == null)
			{
				if (ToolBarActionControl.Action != null)
					UIManager.Instance.ToolBarSource = ToolBarActionControl.Action;
				else
					UIManager.Instance.ToolBarSource = new ToolBarRootAction();
			}

			Binding toolBarBinding = new Binding(nameof(UIManager.ToolBarSource));
			toolBarBinding.Source = UIManager.Instance;
			ToolBarActionControl.SetBinding(ToolBarActionControl.ActionProperty, toolBarBinding);

			Binding contextToolBarBinding = new Binding(nameof(UIManager.ContextToolBarSource));
			contextToolBarBinding.Source = UIManager.Instance;
			ToolBarActionControl.SetBinding(ToolBarActionControl.ContextActionProperty, contextToolBarBinding);

			Binding contextualTabGroupToolBarBinding = new Binding(nameof(UIManager.ContextualTabGroupSource));
			contextualTabGroupToolBarBinding.Source = UIManager.Instance;
			ToolBarActionControl.SetBinding(ToolBarActionControl.ContextualTabGroupActionProperty, contextualTabGroupToolBarBinding);
			

			var taskBarControlBinding = new Binding(nameof(IsMenuVisible));
			taskBarControlBinding.Source = this;
			taskBarControlBinding.Converter = new System.Windows.Controls.BooleanToVisibilityConverter();
			ClassicMenuActionControl.SetBinding(FunctionManager.OverrideVisibilityProperty, taskBarControlBinding);

			var taskMainTitleControlBinding = new Binding(nameof(IsMenuVisible));
			taskMainTitleControlBinding.Source = this;
			taskMainTitleControlBinding.Converter = new System.Windows.Controls.BooleanToVisibilityConverter();
			ClassicMenuTitle.SetBinding(FunctionManager.OverrideVisibilityProperty, taskMainTitleControlBinding);

			var xToolBarGridBinding = new Binding(nameof(IsToolBarMenuVisible));
			xToolBarGridBinding.Source = this;
			xToolBarGridBinding.Converter = new System.Windows.Controls.BooleanToVisibilityConverter();
			this.xToolBarGrid.SetBinding(FunctionManager.OverrideVisibilityProperty, xToolBarGridBinding);

			// Two-way, so setting RibbonVisibility writes IsRibbonMinimized back through the
			// converter's reverse conversion. Visible means not minimized.
			Binding ribbonVisibilityBinding = new Binding(nameof(ToolBarActionControl.IsRibbonMinimized));
			ribbonVisibilityBinding.Source = ToolBarActionControl;
			ribbonVisibilityBinding.Converter = new NotBooleanToVisibilityConverter();
			ribbonVisibilityBinding.Mode = BindingMode.TwoWay;
			this.SetBinding(RibbonVisibilityProperty, ribbonVisibilityBinding);

			if (!DesignModeHelper.IsInDesignMode)
			{
				Binding releaseInformationBinding = new Binding(nameof(Application.ReleaseInformation));
				releaseInformationBinding.Source = Application.Current;
				ApplicationTaskBar.SetBinding(TaskBar.ReleaseInformationProperty, releaseInformationBinding);
			}

			Binding defaultTabItemBinding = new Binding(nameof(UIManager.DefaultItem));
			defaultTabItemBinding.Source = UIManager.Instance; //use the instance instead of the static class
			ItemsSwapper.DefaultTabItem.SetBinding(ContentControl.ContentProperty, defaultTabItemBinding);

			// Publishes whether the model is Model2000 to UIManager for the rest of the
			// application.
			Binding isApplicationInModel2000Binding = new Binding(nameof(Model));
			isApplicationInModel2000Binding.Source = this;
			isApplicationInModel2000Binding.Converter = new ModelToBooleanConverter();
			BindingOperations.SetBinding(UIManager.Instance, UIManager.IsApplicationInModel2000Property, isApplicationInModel2000Binding);

			Binding taskBarBinding = new Binding(nameof(UIManager.IsTaskBarEnabled));
			taskBarBinding.Source = UIManager.Instance;
			taskBarBinding.Converter = new System.Windows.Controls.BooleanToVisibilityConverter();
			BindingOperations.SetBinding(this, TaskBarVisiblityProperty, taskBarBinding);
			
			// The quick access toolbar is always off in the designer.
			UIManager.Instance.IsQATEnabled = !DesignModeHelper.IsInDesignMode ? Application.Current.IsQuickAccessToolBarEnabled : false;

			//Chargement des paramètres de l'appli
			LoadSettings();

			//Chargement du thème fourni en paramètre de ligne de commande
			string themeName = CommandLineParameters.Default.UI.Theme;
			ThemeIds themeId;
			// Applied after LoadSettings, so a theme given on the command line overrides the saved
			// skin. An empty or unrecognised name keeps the current theme.
			if (!string.IsNullOrEmpty(themeName) && Enum.TryParse(themeName, out themeId))
				ThemeHelper.Load(themeId);

			//Sauvegarde des paramètres à la fermeture de l'application
			if (!DesignModeHelper.IsInDesignMode)
				Application.Current.MainWindow.Closed += MainWindow_Closed;

			//Réglage du panel en double mode
			Binding areDoubleBinderModesEnabledBinding = new Binding(nameof(AreDoubleBinderModesEnabled));
			areDoubleBinderModesEnabledBinding.Source = this;
			MainSwapper.SetBinding(ItemsSwapper.AreDoubleBinderModesEnabledProperty, areDoubleBinderModesEnabledBinding);

			MainSwapper.ActiveItemChanged += MainSwapper_ActiveItemChanged;

			// Mode and orientation changes share one handler that refreshes the panel commands.
			MainSwapper.ModeChanged += Commands.MainSwapperModeOrientationChanged;
			MainSwapper.OrientationChanged += Commands.MainSwapperModeOrientationChanged;

			Loaded += ApplicationControl_Loaded;
		}

		private void ApplicationControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Unplug before plugging. Loaded can fire more than once, and a second += would make
			// the help menu list the video entries twice.
			UnpluggedToHelpToggleButton();
			PluggedToHelpToggleButton();
		}

		/// <summary>
		/// Cette méthode permet de déconnecter l'événement du boutton d'aide contextuelle pour y ajouter l'assistance vidéo.
		/// </summary>
		private void UnpluggedToHelpToggleButton()
		{
			if (_refHelpToggleButton != null && _refHelpToggleButton.TryGetTarget(out HelpToggleButton helpToggleButton))
			{
				helpToggleButton.CompleteHelpButtonActions -= Help_CompleteHelpButtonActions;
			}
		}

		/// <summary>
		/// Cette méthode permet de se connecter sur l'événement du boutton d'aide contextuelle pour y ajouter l'assistance vidéo.
		/// </summary>
		private void PluggedToHelpToggleButton()
		{

			// Video help is added only in the ribbon model, outside the designer, and only when
			// the main window is an AllRenderedWindow.
			if (Model == ApplicationModel.Model2010 && !DesignModeHelper.IsInDesignMode)
			{
				AllRenderedWindow window = Application.Current.MainWindow as AllRenderedWindow;
				if (window != null)
				{
					// The ribbon button name is tried first, then the name used when the button
					// sits in the window chrome.
					HelpToggleButton helpToggleButton = ExtendedVisualTreeHelper.GetChildByName<HelpToggleButton>(window, "HelpRibbonButton");
					if (helpToggleButton == null)
						helpToggleButton = ExtendedVisualTreeHelper.GetChildByName<HelpToggleButton>(window, "HelpRibbonButtonInWindow");

					if (helpToggleButton != null)
					{
						helpToggleButton.CompleteHelpButtonActions += Help_CompleteHelpButtonActions;
						// Kept as a weak reference so this control does not keep a button from a
						// discarded template alive just to unsubscribe from it later.
						_refHelpToggleButton = new System.WeakReference<HelpToggleButton>(helpToggleButton);
					}
				}
			}
		}

		/// <summary>
		/// Cette méthode permet d'ajouter les assistances vidéo
		/// </summary>
		private void Help_CompleteHelpButtonActions(object sender, CompleteHelpButtonActionsEventArgs e)
		{
			List<Lanlavik.Windows.Input.Action> actions = new List<Lanlavik.Windows.Input.Action>();
			actions.AddRange(BuildHelpVideosActionsList());
			actions.Add(ActionHelper.BuildAboutAction());

			// Replaces the button's action list: video links for the current form first, then
			// About, which is always last. With no videos, About is the only entry.
			e.Actions = actions;

		}

		private static List<Lanlavik.Windows.Input.Action> BuildHelpVideosActionsList()
		{
			List<Lanlavik.Windows.Input.Action> actions = new List<Lanlavik.Windows.Input.Action>();
			UIFormBase form = UIManager.Instance.CurrentForm;
			// No current form, or a form without a help string, gives an empty list rather than an
			// error.
			if (form != null)
			{
				string helpString = HelpProvider.GetHelpString(form);
				if (!string.IsNullOrEmpty(helpString))
				{
					ReadOnlyCollection<VideoLink> links = HelpVideosManager.Instance.GetAllVideos(helpString);
					actions.AddRange(ActionHelper.BuildActions(links));
				}
			}

			return actions;
		}

		/// <summary>
		/// Executes the NextSwapperMode command
		/// </summary>
		/// <param name="sender">The source of the command</param>
		/// <param name="e">Event arguments</param>
		private void NextSwapperModeExecute(object sender, ExecutedRoutedEventArgs e)
		{
			ItemsSwapper itemsSwapper = GetMainSwapper();

			// Toggles between Single and the last two-panel mode; any other mode, including an
			// unknown one, goes back to Single.
			switch (PanelMode)
			{
				case SwapperMode.Single:
					if (itemsSwapper != null)
						PanelMode = itemsSwapper.LastDoubleModeUsed;
					else
					{
						PanelMode = SwapperMode.HorizontalDouble;
						PanelOrientation = System.Windows.Controls.Orientation.Vertical;
					}

					e.Handled = true;
					break;
				case SwapperMode.HorizontalDouble:
				case SwapperMode.VerticalDouble:
				default:
					PanelMode = SwapperMode.Single;
					e.Handled = true;
					break;
			}

            // Handled is always set above, so panel commands are refreshed after every toggle.
            if (e.Handled)
            {
                Commands.RefreshPanelCommands();
            }

        }

        /// <summary>
        /// Permet d'obtenir la zone parente pour la surcharge des commandes associées au sélecteur
        /// </summary>
        private UIElement GetHosterForCommands(SwapperSelector selector)
        {
            switch (selector)
            {
                case SwapperSelector.Left:
                    return xMainHosterForCommands;
                case SwapperSelector.Right:
                    {
                        // For the right selector, the first open FloatingHost window is used: its
                        // first visual child, or the window itself when it has no child yet. With
                        // no floating host open, the main window receives the commands.
                        foreach (Window window in Application.Current.Windows)
                        {
                            if (window is FloatingHost)
                            {
                                UIElement inputElement;
                                if (VisualTreeHelper.GetChildrenCount(window) > 0)
                                    inputElement = VisualTreeHelper.GetChild(window, 0) as UIElement;
                                else
                                    inputElement = window;
                                return inputElement;
                            }
                        }
                        return Application.Current.MainWindow;
                    }
                default:
                    return xMainHosterForCommands;
            }
        }

		/// <summary>
		/// Permet de relier les commandes de la fenêtre que l'on quitte et celles de la fenêtre que l'on affiche
		/// </summary>
		/// <param name="sender">L'objet émetteur de l'événement</param>
		/// <param name="e">Les données de l'événement</param>
		private void MainSwapper_ActiveItemChanged(object sender, SelectionChangedEventArgs e)
		{
			// With no active item left, the contextual ribbon and menu elements of the previous
			// form are cleared.
			if (MainSwapper != null)
            {
				if (MainSwapper.ActiveItem == null)
					UIManager.Instance.ClearContextualElements();
            }
            
			//Remet à vide le champ de recherche de la taskbar pour éviter de le conserver avec un résultat précédent
			ApplicationTaskBar.SearchText = string.Empty;

			UIElement hoster = null;

			// Removed items are handled before added ones. A control that leaves gets its bindings
			// back and drops out of the repository, so it can be moved again if it is shown later.
			foreach (object userControlObject in e.RemovedItems)
			{
				UserControl uc = userControlObject as UserControl;
				if (uc != null)
				{
					hoster = GetHosterForCommands(DoubleSelector.GetSelector(uc));
					// The hoster is chosen from the control's selector at the time the control
					// leaves; the Contains check on the hoster covers a binding that is not there.
					if (hoster != null && _commandBindingsRepository.ContainsKey(uc))
					{
						// Each binding taken back from the hoster is put back on the control; the
						// Contains checks keep both collections free of duplicates.
						foreach (CommandBinding binding in _commandBindingsRepository[uc])
						{
							if (hoster.CommandBindings.Contains(binding))
								hoster.CommandBindings.Remove(binding);
							if (!uc.CommandBindings.Contains(binding))
								uc.CommandBindings.Add(binding);
						}
						_commandBindingsRepository.Remove(uc);
					}
				}
			}

			foreach (object userControlObject in e.AddedItems)
			{
				UserControl uc = userControlObject as UserControl;
				if (uc != null)
				{
					hoster = GetHosterForCommands(DoubleSelector.GetSelector(uc));

					// A control is moved only once. If it is already in the repository, its
					// bindings already sit on a hoster, and moving them again would find an empty
					// collection on the control.
					if (!_commandBindingsRepository.ContainsKey(uc) && hoster != null)
					{
						foreach (CommandBinding binding in uc.CommandBindings)
						{
							if (!hoster.CommandBindings.Contains(binding))
								hoster.CommandBindings.Add(binding);
						}
						// Snapshot the bindings before clearing them; clearing first would leave
						// an empty collection in the repository, and nothing could be moved back
						// to the control when it leaves.
						CommandBindingCollection commandBindings = new CommandBindingCollection(uc.CommandBindings);
						_commandBindingsRepository.Add(uc, commandBindings);
						uc.CommandBindings.Clear();
					}
					// The actions menu takes its localization context from the control just shown;
					// with several added items, the last one wins.
					LocalizedResourceManager.SetResourceContext(ActionsActionControl, LocalizedResourceManager.GetResourceContext(uc));
				}
			}
		}
		#endregion


		#region Fermeture de l'application
		/// <summary>
		/// La fenêtre principale s'est terminée.
		/// </summary>
		/// <param name="sender">L'expéditeur de l'événement.</param>
		/// <param name="e">Les données sur l'événement.</param>
		private void MainWindow_Closed(object sender, EventArgs e)
		{
			SaveSettings();
		}
		#endregion

		#region Settings
		/// <summary>
		/// Permet de charger les paramètres de l'application.
		/// </summary>
		private void LoadSettings()
		{
			if (IsFirstLaunch)
			{
				// Cancelling the welcome dialog cancels the entry form and requests shutdown.
				// Shutdown does not return early, so the rest of LoadSettings and of the
				// constructor still runs.
				if (Lanlavik.Configuration.Welcome.Welcome.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				{
					((System.Windows.Forms.Form)WindowHelper.ApplicationEntryWindow).DialogResult = System.Windows.Forms.DialogResult.Cancel;
					Application.Current.Shutdown();
				}
			}

			// The saved skin is restored only in classic theme mode and not on first launch, when
			// no user choice has been stored yet.
			if (ThemeHelper.ThemeMode == ThemeMode.Classic && !IsFirstLaunch)
				ThemeHelper.Theme = ThemeHelper.StringToTheme(Parameters.Default.UI.Skin);

			ApplicationTaskBar.ModeChanged += ApplicationTaskBar_ModeChanged;

			// Setting Model runs ModelPropertyChanged. This happens before IsMainMenuDocked is
			// restored below, so Model2000 first shows the menu, and docking then hides it again.
			Model = !DesignModeHelper.IsInDesignMode ? GetApplicationModelSetting() : ApplicationModel.Model2010;

			ToolBarActionControl.ShowQuickAccessToolbarOnTop = Parameters.Default.UI.ShowQuickAccessToolbarOnTop.Value;

			IsMainMenuDocked = Parameters.Default.UI.IsMainMenuDocked.Value;

			// A docked task bar is stored as Popup mode; SaveSettings writes the same mapping
			// back, so both must change together.
			ApplicationTaskBar.Mode = Parameters.Default.UI.IsTaskBarDocked.Value ? TaskBarMode.Popup : TaskBarMode.RealView;

            ToolBarActionControl.IsRibbonMinimized = Parameters.Default.UI.IsRibbonMinimized.Value;

			// A saved width applies only to the real view. In popup mode it is kept in
			// _taskBarSize until the mode switches back.
			if (Parameters.Default.UI.TaskBarSize.HasValue)
			{
				_taskBarSize = new GridLength(Parameters.Default.UI.TaskBarSize.Value);
				if (ApplicationTaskBar.Mode == TaskBarMode.RealView)
				{
					leftTaskBarColumn.Width = _taskBarSize;
					// NaN lets the bar stretch to the column width instead of keeping a fixed
					// width.
					ApplicationTaskBar.Width = double.NaN;
				}
			}

			IsUseAutomationPeer = Parameters.Default.UseAutomationPeer.GetValueOrDefault();

			// An unreadable value throws ArgumentException, and a number too large for the enum
			// throws OverflowException. Both are ignored, keeping the swapper's current value.
			// Parsing ignores case.
			if (Parameters.Default.UI.LastPanelMode != null)
			{
				SwapperMode lastPanelMode;
				try
				{
					lastPanelMode = (SwapperMode)Enum.Parse(typeof(SwapperMode), Parameters.Default.UI.LastPanelMode, true);
					// LastDoubleModeUsed must hold a two-panel mode because the next-mode toggle
					// switches to it, so a saved Single becomes HorizontalDouble.
					if (lastPanelMode != SwapperMode.Single)
						MainSwapper.LastDoubleModeUsed = lastPanelMode;
					else
						MainSwapper.LastDoubleModeUsed = SwapperMode.HorizontalDouble;
				}
				catch (ArgumentException)
				{
				}
				catch (OverflowException)
				{
				}
			}

			if (Parameters.Default.UI.LastPanelOrientation != null)
			{
				Orientation lastPanelOrientation;
				try
				{
					lastPanelOrientation = (Orientation)Enum.Parse(typeof(Orientation), Parameters.Default.UI.LastPanelOrientation, true);
					MainSwapper.Orientation = lastPanelOrientation;
				}
				catch (ArgumentException)
				{
				}
				catch (OverflowException)
				{
				}
			}
		}

		/// <summary>
		/// RibbonVisibility property
		/// </summary>
		public static readonly DependencyProperty RibbonVisibilityProperty = DependencyProperty.Register("RibbonVisibility", typeof(Visibility), typeof(ApplicationControl), new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets a value indicating whether the ribbon is visible or not.
		/// </summary>		
		public Visibility RibbonVisibility
		{
			get { return (Visibility)GetValue(RibbonVisibilityProperty); }
			set { SetValue(RibbonVisibilityProperty, value); }
		}

		/// <summary>
		/// Permet de récupérer le réglage du modèle de l'application
		/// </summary>
		/// <returns>Retourne le modèle tel qu'il a été configuré</returns>
		internal ApplicationModel GetApplicationModelSetting()
		{
			ApplicationModel model;

			string defaultSetting = Parameters.Default.UI.ApplicationModelDefault;
			if (string.IsNullOrEmpty(defaultSetting))
				defaultSetting = string.Empty;

			string userSetting = Parameters.Default.UI.ApplicationModelUser;
			if (string.IsNullOrEmpty(userSetting))
				userSetting = string.Empty;

			string prioritySetting = Parameters.Default.UI.ApplicationModelPriority;
			if (string.IsNullOrEmpty(prioritySetting))
				prioritySetting = string.Empty;

			// Precedence is priority over user over default. Example: default "Model2000", user
			// "Model2010", priority empty gives Model2010; any non-empty priority value wins over
			// both.
			string modelSetting = defaultSetting;
			if (!string.IsNullOrEmpty(userSetting))
				modelSetting = userSetting;
			if (!string.IsNullOrEmpty(prioritySetting))
				modelSetting = prioritySetting;
            
			// On first launch, or when no model is configured, the model is derived: always
			// Model2010 on first launch; otherwise Model2000 only when an interop DLL path is set.
			if (string.IsNullOrEmpty(modelSetting) || IsFirstLaunch)
			{
				if (string.IsNullOrEmpty(Application.Current.InteropDllPath) || IsFirstLaunch)
					model = ApplicationModel.Model2010;
				else
					model = ApplicationModel.Model2000;
			}
			else
			{
				ValueSerializer serializer = ValueSerializer.GetSerializerFor(typeof(ApplicationModel));
				model = (ApplicationModel)serializer.ConvertFromString(modelSetting, null);
			}
			return model;
		}

		/// <summary>
		/// Permet de déterminer si c'est le premier lancement de programme ou non.
		/// Pour cela on compare la date d'installation à la date de premier lancement.
		/// </summary>
		public bool IsFirstLaunch
		{
			get

			{
				System.DateTime? installDate = Lanlavik.Configuration.SetupParameters.Default.Client.InstallDate;
				System.DateTime? firstLaunchDate = Parameters.Default.LaunchDate;
				
				if (installDate != null) 
				{
					if (firstLaunchDate == null)
					{
						return true;
					}
					else
					{			
						// First launch means an install date exists and either no launch was ever
						// recorded or the install is newer than the recorded launch. A reinstall
						// therefore counts as a first launch again.
						return installDate > firstLaunchDate;
					}
				}
				else
				{
					return false;
				}
			}

		}

		/// <summary>
		/// Permet de sauvegarder les paramètres de l'application.
		/// </summary>
		public void SaveSettings()
		{
			// The recorded value is the start time of this run, captured in the constructor, not
			// the closing time.
			Parameters.Default.LaunchDate = _currentLaunchDate;
            if (Application.Current.IsVisualParametersSaved)
            {
                Parameters.Default.UI.ShowQuickAccessToolbarOnTop = ToolBarActionControl.ShowQuickAccessToolbarOnTop;
                Parameters.Default.UI.ApplicationModelUser = Model.ToString();

                Parameters.Default.UI.IsMainMenuDocked = IsMainMenuDocked;
                Parameters.Default.UI.IsTaskBarDocked = ApplicationTaskBar.Mode == TaskBarMode.Popup;
                // Width is saved only in the real view; in popup mode the column holds the bar's
                // width, not the user's size.
                if (ApplicationTaskBar.Mode == TaskBarMode.RealView)
                    Parameters.Default.UI.TaskBarSize = leftTaskBarColumn.Width.Value;
                Parameters.Default.UI.IsRibbonMinimized = ToolBarActionControl.IsRibbonMinimized;

                // The last two-panel mode is saved rather than the current mode, so a session
                // closed in single mode still restores the preferred double layout.
                Parameters.Default.UI.LastPanelMode = Enum.GetName(typeof(SwapperMode), MainSwapper.LastDoubleModeUsed);
                Parameters.Default.UI.LastPanelOrientation = Enum.GetName(typeof(Orientation), MainSwapper.Orientation);
                Parameters.Default.Save();
                Parameters.Default.UI.Save();
            }
		}

		/// <summary>
		/// Permet de réinitialiser les paramètres sauvegardés.
		/// </summary>
		public void ResetSettings()
		{
			Model = ApplicationModel.Model2010;
			ToolBarActionControl.ShowQuickAccessToolbarOnTop = false;
            ApplicationTaskBar.Mode = TaskBarMode.RealView;
            leftTaskBarColumn.Width = _defaultTaskBarSize;
            ApplicationTaskBar.Width = double.NaN;
            // The scale factor is reset before ScalingHelper.Initialize so initialisation starts
            // from the default factor.
            ScalingHelper.ScaleFactor = ScalingHelper.DefaultScaleFactor;
            Application.Current.MainWindow.WindowState = System.Windows.WindowState.Normal;
            ScalingHelper.Initialize();
            MainSwapper.Mode = SwapperMode.Single;
            ToolBarActionControl.IsRibbonMinimized = false;
            DialogBox.Warning(FrameworkResources.Instance.GetString("//Main.ResetSettingsMessage"));
		}

		/// <summary>
		/// Permet d'adapter la colonne de la TaskBar à son mode d'affichage
		/// </summary>
		/// <param name="sender">L'expéditeur</param>
		/// <param name="e">Les données sur l'événement</param>
		void ApplicationTaskBar_ModeChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			System.Windows.GridLengthConverter gridLengthConverter = new System.Windows.GridLengthConverter();
			TaskBarMode mode = (TaskBarMode)e.NewValue;
			switch (mode)
			{
				case TaskBarMode.RealView:
					taskBarSplitter.Visibility = System.Windows.Visibility.Visible;
					leftTaskBarColumn.Width = _taskBarSize;
					ApplicationTaskBar.Width = double.NaN;
					break;
				case TaskBarMode.Popup:
					// A bar 32 px wide or less is treated as collapsed, and its width is not kept
					// as the user size. Example: switching to popup at 20 px stores the 179 px
					// default, matching the column width in the XAML.
					if (ApplicationTaskBar.ActualWidth > 32)
						_taskBarSize = leftTaskBarColumn.Width;
					else
						_taskBarSize = (GridLength)gridLengthConverter.ConvertFrom(179.0);
					// The column follows the bar's own Width. GridLengthConverter turns a NaN
					// width into Auto, so the column then sizes to the bar.
					leftTaskBarColumn.Width = (GridLength)gridLengthConverter.ConvertFrom(ApplicationTaskBar.Width);
					taskBarSplitter.Visibility = System.Windows.Visibility.Collapsed;
					break;
			}
		}
		#endregion

		#region Model

		/// <summary>
		/// Model property
		/// </summary>		
		public static readonly DependencyProperty ModelProperty = DependencyProperty.Register("Model", typeof(ApplicationModel), typeof(ApplicationControl), new UIPropertyMetadata(ApplicationModel.Model2010, ModelPropertyChanged));

		/// <summary>
		/// Gets or sets a value indicating the application model.
		/// </summary>
		public ApplicationModel Model
		{
			get { return (ApplicationModel)GetValue(ModelProperty); }
			set { SetValue(ModelProperty, value); }
		}

		private static void ModelPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			ApplicationControl control = o as ApplicationControl;

			// ModelChanged is raised before the toolbar mode is switched, so handlers still see
			// the previous toolbar mode.
			if (control != null && control.ModelChanged != null)
				control.ModelChanged(control, e);

			if (control != null)
			{
				// The help button belongs to the ribbon, so it is detached on every model change
				// and reattached only for Model2010 and only once loaded. Before Loaded, the
				// Loaded handler does the plugging.
				control.UnpluggedToHelpToggleButton();
				switch ((ApplicationModel)e.NewValue)
				{
					case ApplicationModel.Model2000:
						// The classic menu is shown only when the main menu is not already docked
						// in the task bar.
						if (!control.IsMainMenuDocked)
							control.IsMenuVisible = true;
						
						control.ToolBarActionControl.Mode = ToolBarMode.ToolBar;
						// Focus goes to the shell within the main window's focus scope so the
						// classic menu and toolbar receive the keyboard.
						FocusManager.SetFocusedElement(FocusManager.GetFocusScope(Application.Current.MainWindow), control);
						break;
					case ApplicationModel.Model2010:
					default:
						control.IsMenuVisible = false;
						control.ToolBarActionControl.Mode = ToolBarMode.Ribbon;
						// Les mediators du Ruban ne sont pas connectés lorsque le modèle est chargé par un codebehind.
						// (Appel du UIManager.LoadTheme depuis le constructor du Codebehind )
						// Du coup il faut attendre que cela soit prêt pour connecter le ToggleButton à la fenêtre d'assistance
						if (control.IsLoaded)
						{
							// Input priority runs after the pending Loaded and Render work, so the
							// ribbon's help button is in the visual tree by the time it is
							// searched for.
							Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => control.PluggedToHelpToggleButton()), System.Windows.Threading.DispatcherPriority.Input);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Occurs when the Model property changes.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
		public event DependencyPropertyChangedEventHandler ModelChanged;
		#endregion

		#region Icon

		/// <summary>
		/// Gets or sets the icon associated with this window.
		/// </summary>
		public ImageSource Icon
		{
			get { return MainMenuButton.Icon; }
			set { MainMenuButton.Icon = value; }
		}
		#endregion

		#region IsTaskBarControlVisible

		/// <summary>
		/// Menu property
		/// </summary>		
		public static readonly DependencyProperty IsMenuVisibleProperty = DependencyProperty.Register("IsMenuVisible", typeof(bool), typeof(ApplicationControl), new UIPropertyMetadata(false, IsMenuVisiblePropertyChanged));

		/// <summary>
		/// Gets or sets a value indicating whether the menu is Visible.
		/// </summary>
		public bool IsMenuVisible
		{
			get { return (bool)GetValue(IsMenuVisibleProperty); }
			set { SetValue(IsMenuVisibleProperty, value); }
		}

		private static void IsMenuVisiblePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
		}
		#endregion
		#region IsTaskBarMainTitleVisible

		/// <summary>
		/// Menu property
		/// </summary>		
		public static readonly DependencyProperty IsToolBarMenuVisibleProperty = DependencyProperty.Register("IsToolBarMenuVisible", typeof(bool), typeof(ApplicationControl), new UIPropertyMetadata(true, IsToolBarMenuVisiblePropertyChanged));

		/// <summary>
		/// Gets or sets a value indicating whether the menu is Visible.
		/// </summary>
		public bool IsToolBarMenuVisible
		{
			get { return (bool)GetValue(IsToolBarMenuVisibleProperty); }
			set { SetValue(IsToolBarMenuVisibleProperty, value); }
		}

		private static void IsToolBarMenuVisiblePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
		}
		#endregion
		#region PanelMode
		/// <summary>
		/// Gets or sets the swapper mode
		/// </summary>
		public SwapperMode PanelMode
		{
			get
			{
				if (MainSwapper != null)
					return MainSwapper.Mode;
				else
					return SwapperMode.Single;
			}
			set
			{
				if (MainSwapper != null)
				{
					MainSwapper.Mode = value;

				}
			}
		}

		/// <summary>
		/// Occurs when the swapper mode has changed.
		/// </summary>
		public event ValueChangedEventHandler PanelModeChanged
		{
			// Handlers are attached directly to MainSwapper.ModeChanged and are not stored here.
			add
			{
				if (MainSwapper != null)
					MainSwapper.ModeChanged += value;
			}
			remove
			{
				if (MainSwapper != null)
					MainSwapper.ModeChanged -= value;
			}
		}


		/// <summary>
		/// Gets or sets the swapper orientation.
		/// Notifies the controls when the orientation changes.
		/// </summary>
		public Orientation PanelOrientation
		{
			get
			{
				if (MainSwapper != null)
					return MainSwapper.Orientation;
				else
					return Orientation.Horizontal;
			}
			set
			{
				if (MainSwapper != null)
				{
					// The old value is captured before assignment, so the event fires only for a
					// real change.
					Orientation oldOrientation = MainSwapper.Orientation;
					MainSwapper.Orientation = value;

					if (value != oldOrientation)
						OnPanelOrientationChanged(this, new ValueChangedEventArgs(oldOrientation, value));

				}
			}
		}

		/// <summary>
		/// Raises the PanelOrientationChanged event.
		/// </summary>
		public void OnPanelOrientationChanged(object sender, ValueChangedEventArgs e)
		{
			if(PanelOrientationChanged!=null)
				PanelOrientationChanged(sender, e);
		}

		/// <summary>
		/// Occurs when the swapper orientation has changed.
		/// </summary>
		public event ValueChangedEventHandler PanelOrientationChanged;
		#endregion

		#region MainMenu
		/// <summary>
		/// Champ de la propriété MainMenu
		/// </summary>
		private bool _isMainMenuDocked;

		/// <summary>
		/// Commande UndockMainMenu
		/// </summary>
		private DelegateCommand _undockMainMenuCommand;


        /// <summary>
        /// Gets or sets a value indicating whether the MainMenu is Docked or not.
        /// </summary>
        public bool IsMainMenuDocked
		{
			get { return _isMainMenuDocked; }
			set
			{
				// Assigning the same value does nothing. Without this guard, DockMainMenu would
				// insert the docked menu into the task bar a second time.
				if (_isMainMenuDocked != value)
				{
					_isMainMenuDocked = value;

					if (_isMainMenuDocked)
						DockMainMenu();
					else
						UndockMainMenu();

					UndockMainMenuCommand.Refresh();
				}
			}
		}

		/// <summary>
		/// TaskBarMainMenuIcon property
		/// </summary>
		public static readonly DependencyProperty TaskBarMainMenuIconProperty = DependencyProperty.Register("TaskBarMainMenuIcon", typeof(ImageSource), typeof(ApplicationControl), new PropertyMetadata(OnTaskBarMainMenuIconChanged));

		/// <summary>
		/// Gets or sets the icon associated With the main menu in the taskbar.
		/// </summary>
		public ImageSource TaskBarMainMenuIcon
        {
            // The getter does not return the stored value. It builds a new 16x16 image on each
            // call, with the application button icon underneath and the stored icon drawn over it.
            get
            {
                DrawingGroup Group = new DrawingGroup();

                ImageSource Image1 = TryFindResource("IconeBoutonAppli") as ImageSource;
                ImageDrawing imgDraw1 = new ImageDrawing(Image1, new Rect(0, 0, 16, 16));
                Group.Children.Add(imgDraw1);

                ImageDrawing imgDraw2 = new ImageDrawing((ImageSource)this.GetValue(TaskBarMainMenuIconProperty), new Rect(0, 0, 16, 16));
                Group.Children.Add(imgDraw2);

                return new DrawingImage(Group);
            }
            set { SetValue(TaskBarMainMenuIconProperty, value); }
		}
		/// <summary>
		/// Called when the TaskBarMainMenuIcon property changes.
		/// </summary>
		/// <param name="d">Object on which the property changed.</param>
		/// <param name="e">Event data.</param>
		private static void OnTaskBarMainMenuIconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ApplicationControl control = d as ApplicationControl;
			// Pushes the composed icon, not the raw value, to the docked menu's task bar item.
			Lanlavik.Windows.Controls.TaskBarItem.SetContentIcon(control.DockedMainMenuActionControl, control.TaskBarMainMenuIcon);
		}

		private void DockMainMenu()
		{
			DockedMainMenuActionControl.Template = (ControlTemplate)Application.Current.Resources["TreeViewActionTemplate"];
			Lanlavik.Windows.Controls.TaskBarItem.SetContentHeader(DockedMainMenuActionControl, MainMenuButton.Header);
			// Inserted at index 0 so the docked menu is the first task bar item, as
			// ShowTaskBarItem(0) expects.
			ApplicationTaskBar.Items.Insert(0, DockedMainMenuActionControl);

			Lanlavik.Windows.Controls.TaskBarItem.SetIsContentExpanded(DockedMainMenuActionControl, true);
			// A docked menu needs the task bar in real view to be seen, so docking forces that
			// mode.
			ApplicationTaskBar.Mode = TaskBarMode.RealView;
			ApplicationTaskBar.RefreshView();

			IsMenuVisible = false;

			MainMenuButton.IsChecked = false;
		}

		private void UndockMainMenu()
		{
			if (DockedMainMenuActionControl != null)
				ApplicationTaskBar.Items.Remove(DockedMainMenuActionControl);
			// The menu bar is shown again only in Model2000; in Model2010 the ribbon replaces it.
			if (this.Model == ApplicationModel.Model2000)
				IsMenuVisible = true;
		}
        
		/// <summary>
		/// Gets the UnDockMainMenu command
		/// </summary>
		public DelegateCommand UndockMainMenuCommand
		{
			get
			{
				if (_undockMainMenuCommand == null)
					_undockMainMenuCommand = new DelegateCommand("UndockMainMenuCommand", typeof(ApplicationControl), UndockMainMenuCommand_Execute, UndockMainMenuCommand_CanExecute);

				return _undockMainMenuCommand;
			}
		}

		private bool UndockMainMenuCommand_CanExecute(object parameter)
		{
			return IsMainMenuDocked;
		}

		private void UndockMainMenuCommand_Execute(object parameter)
		{
			IsMainMenuDocked = false;
		}

		/// <summary>
		/// Champ DockPopup de la propriété Commands
		/// </summary>
		private UIDelegateCommand _dockPopupCommand;


		/// <summary>
		/// Gets the DockPopup command
		/// </summary>
		public UIDelegateCommand DockPopupCommand
		{
			get
			{
				if (_dockPopupCommand == null)
					_dockPopupCommand = new UIDelegateCommand("DockPopupCommand", typeof(ApplicationControl), DockPopupCommand_Execute, DockPopupCommand_CanExecute);
				return _dockPopupCommand;
			}
		}

		private bool DockPopupCommand_CanExecute(object parameter)
		{
			// Docking is offered only while the task bar is enabled, since the docked menu lives
			// in it.
			return !IsMainMenuDocked && UIManager.Instance.IsTaskBarEnabled;
		}

		private void DockPopupCommand_Execute(object parameter)
		{
			IsMainMenuDocked = true;
		}

		/// <summary>
		/// Permet d'afficher l'élément de TaskBar à l'index donné.
		/// </summary>
		/// <param name="index">L'index de l'élement à afficher, 0: Principal, 1: Favoris, 2: Actions. </param>
		public void ShowTaskBarItem(int index)
		{
			switch (index)
			{
				case 0:
					// Docking first guarantees the main menu item exists before it is expanded.
					IsMainMenuDocked = true;
					Lanlavik.Windows.Controls.TaskBarItem.SetIsContentExpanded(DockedMainMenuActionControl, true);
					Lanlavik.Windows.Controls.TaskBarItem.SetIsContentExpanded(ActionsActionControl, false);
					break;
				case 1:
					if (IsMainMenuDocked)
					{
						Lanlavik.Windows.Controls.TaskBarItem.SetIsContentExpanded(DockedMainMenuActionControl, false);
					}
					Lanlavik.Windows.Controls.TaskBarItem.SetIsContentExpanded(ActionsActionControl, false);
					break;
				case 2:
					if (IsMainMenuDocked)
					{
						Lanlavik.Windows.Controls.TaskBarItem.SetIsContentExpanded(DockedMainMenuActionControl, false);
					}
					Lanlavik.Windows.Controls.TaskBarItem.SetIsContentExpanded(ActionsActionControl, true);
					break;
				default:
					MessageBox.Show("Index " + index.ToString(System.Globalization.CultureInfo.CurrentCulture) + " hors limite : \n0 = Menu Principal\n1 = Favoris\n2 = Actions");
					break;
			}
		}
		#endregion

		#region LeftBar

		/// <summary>
		/// Permet de centrer le panel central.
		/// </summary>
		public void CenterPanel()
		{
			MainSwapper.CenterPanel();
		}
		#endregion

		#region ActivePanel

		/// <summary>
		/// Gets or sets the active panel.
		/// </summary>
		public SwapperSelector ActivePanel
		{
			get
			{
				return MainSwapper.ActiveSwapper;
			}
			set
			{
				MainSwapper.ActiveSwapper = value;
			}
		}
		#endregion

		#region LeftSwapper

		/// <summary>
		/// Permet de récupérer le MainSwapper.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public ItemsSwapper GetMainSwapper()
		{
			return MainSwapper;
		}
		#endregion

		#region TaskBar

		/// <summary>
		/// Gets or sets the taskBar mode
		/// </summary>
		public TaskBarMode TaskBarMode
		{
			get { return ApplicationTaskBar.Mode; }
			set { ApplicationTaskBar.Mode = value; }
		}

		/// <summary>
		/// TaskBarVisiblity property
		/// </summary>
		public static readonly DependencyProperty TaskBarVisiblityProperty = DependencyProperty.Register("TaskBarVisiblity", typeof(Visibility), typeof(ApplicationControl), new UIPropertyMetadata(Visibility.Visible, OnTaskBarVisiblityChanged));

		/// <summary>
		/// Gets or sets a value telling whether the TaskBar is visible
		/// </summary>
		public Visibility TaskBarVisiblity
		{
			get { return (Visibility)GetValue(TaskBarVisiblityProperty); }
			set { SetValue(TaskBarVisiblityProperty, value); }
		}

		private static void OnTaskBarVisiblityChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			// Collapsing the task bar forces popup mode. Becoming visible again does not switch it
			// back.
			if ((Visibility)e.NewValue == Visibility.Collapsed)
				((ApplicationControl)sender).ApplicationTaskBar.Mode = TaskBarMode.Popup;
		}

		/// <summary>
		/// Indique si l'application utilise les AutomationPeer.
		/// </summary>
		bool IMainWindowApplication.IsUseAutomationPeer
		{
			// Returns the value loaded from Parameters.Default.UseAutomationPeer in LoadSettings.
			get { return base.IsUseAutomationPeer; }
		}

		#endregion

		#region AreDoubleBinderModesEnabled
		/// <summary>
		/// AreDoubleBinderModesEnabled property
		/// </summary>
		public static readonly DependencyProperty AreDoubleBinderModesEnabledProperty = DependencyProperty.Register("AreDoubleBinderModesEnabled", typeof(bool), typeof(ApplicationControl), new UIPropertyMetadata(true));

		/// <summary>
		/// Gets or sets a value indicating that the orientation menu's buttons are enabled. 
		/// </summary>
		public bool AreDoubleBinderModesEnabled
		{
			get { return (bool)GetValue(AreDoubleBinderModesEnabledProperty); }
			set { SetValue(AreDoubleBinderModesEnabledProperty, value); }
		}

		#endregion

		#region Theme

		/// <summary>
		/// Permet de charger un thème préalablement enregistré dans le dictionnaire.
		/// </summary>
		/// <param name="theme">Le thème à charger.</param>
		public void LoadTheme(ThemeIds theme)
		{
			ThemeIds oldTheme = ThemeHelper.Theme;
			// Reloading the current theme does nothing; the internal overload with
			// forceThemeChange false only rewires the help button.
			if (oldTheme != theme)
			{
				LoadTheme(oldTheme, theme, true);
			}
		}

		internal void LoadTheme(ThemeIds oldTheme, ThemeIds newTheme, bool forceThemeChange)
		{
			UnpluggedToHelpToggleButton();
			// The ribbon selection moves to the first visible tab before the theme's resources are
			// swapped.
			ToolBarActionControl.SetRibbonSelectionOnFirstVisibleTab();
			if (forceThemeChange)
			{
				ChangeTheme(oldTheme, newTheme);
			}

			// on attends qu'il y ait le rendu de tous les controls avant d'ajouter la gestion de l'aide vidéo
			Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => PluggedToHelpToggleButton()), System.Windows.Threading.DispatcherPriority.Input);
		}

		/// <summary>
		/// Permet de changer de dictionnaire de ressource pour le thème passé en paramètre.
		/// </summary>
		/// <param name="oldTheme">L'ancien thème.</param>
		/// <param name="theme">Le nouveau thème.</param>
		private void ChangeTheme(ThemeIds oldTheme, ThemeIds theme)
		{
			ValueChangingCancelEventArgs args = new ValueChangingCancelEventArgs(oldTheme, theme);
			OnThemeChanging(this, args);
			// A ThemeChanging handler can cancel; then nothing is loaded and ThemeChanged is not
			// raised.
			if (!args.Cancel)
			{
				ThemeHelper.Load(theme);
				OnThemeChanged(this, new ValueChangedEventArgs(oldTheme, theme));
			}
		}

		/// <summary>
		/// Permet de notifier les composants lors du changement de thème
		/// </summary>
		/// <param name="sender">L'expéditeur</param>
		/// <param name="e">Les données sur l'événement</param>
		public void OnThemeChanging(object sender, ValueChangingCancelEventArgs e)
		{
			if (ThemeChanging != null)
				ThemeChanging(sender, e);
		}

		/// <summary>
		/// Occurs when the theme is changing is requested.
		/// </summary>
		public event EventHandler<ValueChangingCancelEventArgs> ThemeChanging;

		/// <summary>
		/// Permet de notifier les composants lors du changement de thème
		/// </summary>
		/// <param name="sender">L'expéditeur</param>
		/// <param name="e">Les données sur l'événement</param>
		public void OnThemeChanged(object sender, ValueChangedEventArgs e)
		{
			if (ThemeChanged != null)
				ThemeChanged(sender, e);
		}

		/// <summary>
		/// Occurs when the theme has changed.
		/// </summary>
		public event EventHandler<ValueChangedEventArgs> ThemeChanged;
		#endregion

		#region Commands

		#region Commandes de la vue

		#region ResetPanelCommand

		/// <summary>
		/// Permet la réinitialisation de la vue sans aucune fenetre epinglée.
		/// </summary>
		public static readonly DelegateCommand ResetPanelCommand = new DelegateCommand("ResetPanelCommand", typeof(ApplicationControl), OnResetPanelCommandExecuted);

		/// <summary>
		/// Etapes de traitement lorsqu'il y a réinitialisation de la vue.
		/// </summary>
		/// <param name="parameter"></param>
		private static void OnResetPanelCommandExecuted(object parameter)
		{
			ApplicationControl control = Application.Current.ApplicationControl;

			if (control != null)
			{
				// Single panel, left panel maximised, menu undocked, task bar as popup, window
				// maximised, default scale and ribbon expanded.
				control.PanelMode = SwapperMode.Single;
				control.MainSwapper.Maximize(SwapperSelector.Left);
				control.IsMainMenuDocked = false;
				control.ApplicationTaskBar.Mode = TaskBarMode.Popup;
				Application.Current.MainWindow.WindowState = WindowState.Maximized;
				ScalingHelper.ScaleFactor = ScalingHelper.DefaultScaleFactor;
				control.ToolBarActionControl.IsRibbonMinimized = false;
			}
		}
		#endregion

#region ShowQuickAccessToolbarOnTopCommand

		/// <summary>
		/// Champ de la propriété ShowQuickAccessToolbarOnTop.
		/// </summary>
		private UIDelegateCommand _showQuickAccessToolbarOnTopCommand;

		/// <summary>
		/// Permet d'afficher la barre d'accès rapide au dessus du Ruban.
		/// </summary>
		public UIDelegateCommand ShowQuickAccessToolbarOnTopCommand
		{
			get
			{
				if (_showQuickAccessToolbarOnTopCommand == null)
				{
					_showQuickAccessToolbarOnTopCommand = new UIDelegateCommand("ShowQuickAccessToolbarOnTopCommand", typeof(ApplicationControl), ShowQuickAccessToolbarOnTopCommand_Execute, ShowQuickAccessToolbarOnTopCommand_CanExecute);
				}
				return _showQuickAccessToolbarOnTopCommand;
			}
		}

		private bool ShowQuickAccessToolbarOnTopCommand_CanExecute(object parameter)
		{
			// The top and bottom commands are mutually exclusive: each is enabled only while the
			// toolbar is in the other position.
			return !ToolBarActionControl.ShowQuickAccessToolbarOnTop;
		}

		private void ShowQuickAccessToolbarOnTopCommand_Execute(object parameter)
		{
			ToolBarActionControl.ShowQuickAccessToolbarOnTop = true;
		}
		#endregion

		#region ShowQuickAccessToolbarOnBottomCommand

		/// <summary>
		/// Champ de la propriété ShowQuickAccessToolbarOnBottom.
		/// </summary>
		private UIDelegateCommand _showQuickAccessToolbarOnBottomCommand;

		/// <summary>
		/// Permet d'afficher la barre d'accès rapide en dessous du Ruban.
		/// </summary>
		public UIDelegateCommand ShowQuickAccessToolbarOnBottomCommand
		{
			get
			{
				if (_showQuickAccessToolbarOnBottomCommand == null)
				{
					_showQuickAccessToolbarOnBottomCommand = new UIDelegateCommand("ShowQuickAccessToolbarOnBottomCommand", typeof(ApplicationControl), ShowQuickAccessToolbarOnBottomCommand_Execute, ShowQuickAccessToolbarOnBottomCommand_CanExecute);
				}
				return _showQuickAccessToolbarOnBottomCommand;
			}
		}

		private bool ShowQuickAccessToolbarOnBottomCommand_CanExecute(object parameter)
		{
			return ToolBarActionControl.ShowQuickAccessToolbarOnTop;
		}

		private void ShowQuickAccessToolbarOnBottomCommand_Execute(object parameter)
		{
			ToolBarActionControl.ShowQuickAccessToolbarOnTop = false;
		}
		#endregion
#endregion

		#region Paramètres

		#region ShowSettingsCommand

		/// <summary>
		/// Permet d'afficher la boite de dialogue de paramétrage des la vue
		/// </summary>
		public static readonly DelegateCommand ShowSettingsCommand = new DelegateCommand(OnShowSettingsCommandExecuted);

		/// <summary>
		/// Etapes de traitement si une demande de paramétrage des la vue est demandée.
		/// </summary>
		/// <param name="parameter"></param>
		private static void OnShowSettingsCommandExecuted(object parameter)
		{
			TaskBarManagerForm subMenuFunctionsUserControl = new TaskBarManagerForm(UIManager.Instance.SettingsSource);
			subMenuFunctionsUserControl.Title = FrameworkResources.Instance.GetString("Main.SettingsFormTitle");

			subMenuFunctionsUserControl.ShowDialog(parameter);
		}
		#endregion

		#endregion

		#endregion
	}
}
