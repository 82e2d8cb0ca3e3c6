/*
 * Hosts a form as the content of a WPF dialog window and provides a bottom bar of buttons. The
 * buttons are set up from an integer flags value, or from the form's own button descriptions when
 * the value is not one of the standard combinations. The constructor registers a dialog-box
 * service, binds the Ok and Cancel routed commands, applies font settings and picks the active
 * window as owner. OnApplyTemplate collects the button controls from the template, and
 * PrepareButtons gives each one a type, command and Uid in order. Each button press raises
 * DialogHostButtonClick on the content with a proposed result, which handlers may change before it
 * is written to the form's DialogResult. Window_Closing reads the _closedByCommand flag those
 * handlers set to decide whether to ask the form again, and then lets form.Close() decide whether
 * closing goes ahead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Automation;
using Lanlavik.Windows.Help;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// Interaction logic for DialogHost.xaml
    /// </summary>
    public partial class DialogHost : AllRenderedWindowWithTitle
    {
        /// <summary>
        /// Ribbon found by the name "InternalRibbon" in the template. It stays null until
        /// OnApplyTemplate finds it, and UpdateInternalContextualToolbar does nothing while it is
        /// null.
        /// </summary>
        private ExtendedRibbon _internalRibbon;
        /// <summary>
        /// Set to true when a button handler leaves a result other than None, and reset on each
        /// load. Window_Closing reads it to skip asking the form a second time and to keep the
        /// result the command already wrote.
        /// </summary>
        private bool _closedByCommand;

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public static readonly DependencyProperty DialogHostFlagsProperty = DependencyProperty.Register("DialogHostFlags", typeof(int), typeof(DialogHost), new UIPropertyMetadata(0, DialogHostFlagsPropertyChanged));
        /// <summary>
        /// Flag of the button that PrepareButtons focuses when a description's Button equals it.
        /// The default None matches only a description whose Button is None, and such a description
        /// ends up hidden.
        /// </summary>
        public static readonly DependencyProperty DefaultResultProperty = DependencyProperty.Register("DefaultResult", typeof(DialogHostFlags), typeof(DialogHost), new UIPropertyMetadata(Lanlavik.Windows.Host.DialogHostFlags.None));
        /// <summary>
        /// Defaults to true. When it becomes false, ConfigureContentBorderPadding removes the
        /// padding of the template's ContentBorder.
        /// </summary>
        public static readonly DependencyProperty DialogHostWithBorderProperty = DependencyProperty.Register("DialogHostWithBorder", typeof(bool), typeof(DialogHost), new UIPropertyMetadata(true, DialogHostWithBorderChanged));
        /// <summary>
        /// Has no change callback, so this class only stores the value.
        /// </summary>
        public static readonly DependencyProperty TransparentHostProperty = DependencyProperty.Register("TransparentHost", typeof(bool), typeof(DialogHost), new UIPropertyMetadata(false));

        private DelegateCommand _applyCommand;
        private DelegateCommand _yesCommand;
        private DelegateCommand _noCommand;
        private DelegateCommand _noneCommand;
        /// <summary>
        /// Typed as ICommand because it is created as a UIDelegateCommand with a can-execute check,
        /// unlike the DelegateCommand fields above.
        /// </summary>
        private ICommand _customCommand;
        /// <summary>
        /// Bubbling event raised on the hosted content by OnDialogHostButtonClick. Its args carry
        /// the pressed flag and a proposed result that handlers may replace.
        /// </summary>
        public static readonly RoutedEvent DialogHostButtonClickEvent;
        /// <summary>
        /// Button controls taken from the template, in template order. PrepareButtons pairs the Nth
        /// button with the Nth description, and OnApplyTemplate appends to the list.
        /// </summary>
        private IList<ExtendedButton> _buttons = new List<ExtendedButton>();
        /// <summary>
        /// Services keyed by their interface type. A second registration for the same type replaces
        /// the first.
        /// </summary>
        private Dictionary<Type, object> _services = new Dictionary<Type, object>();

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static DialogHost()
        {
            // Registered once per type with the Bubble strategy, so a handler attached to this
            // window also sees events raised on its content.
            DialogHostButtonClickEvent = EventManager.RegisterRoutedEvent("DialogHostButtonClick", RoutingStrategy.Bubble, typeof(DialogHostButtonClickEventHandler), typeof(DialogHost));
        }

        public DialogHost()
        {
            this.InitializeComponent();
            // Registers the dialog-box service first, so GetService(typeof(IDialogBoxService))
            // finds it once construction is done.
            this.RegisterService(typeof(IDialogBoxService), new DialogBoxService(this));

            // These bindings let buttons whose Command is UICommands.Ok or UICommands.Cancel reach
            // the handlers below. Both can-execute handlers always allow execution.
            CommandBinding cmdOk = new CommandBinding(UICommands.Ok, CommandBinding_Host_Ok_Executed, CommandBinding_Host_Ok_CanExecute);
            CommandBinding cmdCancel = new CommandBinding(UICommands.Cancel, CommandBinding_Host_Cancel_Executed, CommandBinding_Host_Cancel_CanExecute);
            this.CommandBindings.Add(cmdOk);
            this.CommandBindings.Add(cmdCancel);

            this.FontFamily = FontHelper.ApplicationFont;

            // TryParse sets fontSize to 0 on failure, so the -1 is always overwritten. Only a
            // positive parsed value replaces the inherited size: "12" gives 12, while "abc" gives
            // 0 and leaves the size as it was. Parsing uses the current culture.
            double fontSize = -1;
            double.TryParse(Lanlavik.FrameworkResources.Instance.GetString("Parameters.FontSizeString"), out fontSize);
            if (fontSize > 0)
            {
                this.FontSize = fontSize;
            }

            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Starts from the main window and switches to the first active window in the
            // application's window list, if there is one.
            Window owner = Application.Current.MainWindow;
            foreach (Window w in Application.Current.Windows)
            {
                if (w.IsActive)
                {
                    owner = w;
                    break;
                }
            }

            try
            {
                // A window cannot own itself, so the owner is set only when the chosen window is
                // another one.
                if (owner != this)
                {
                    this.Owner = owner;
                    // Centring on the owner replaces centring on the screen only after Owner was
                    // accepted. If the assignment throws, CenterScreen stays.
                    this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
            }
            catch (InvalidOperationException)
            {
                // Owner has not been shown yet, do nothing
            }
        }

        /// <summary>
        /// Always hides the ribbon and removes every contextual group, then shows a single new
        /// group. It does so only when the form has contextual tabs and asks to show them in the
        /// dialog. With null content the ribbon is simply left hidden and empty.
        /// </summary>
        private void UpdateInternalContextualToolbar(UIFormBase currentForm)
        {
            if (this._internalRibbon != null)
            {
                this._internalRibbon.Visibility = Visibility.Collapsed;
                // Removes the groups one by one from index 0 until the collection is empty.
                while (this._internalRibbon.ContextualTabGroups.Count > 0)
                {
                    this._internalRibbon.ContextualTabGroups.RemoveAt(0);
                }
                if (currentForm != null
                    && currentForm.ContextualTabGroupSource != null
                    && currentForm.ContextualTabGroupSource.HasTabs
                    && currentForm.IsContextualRibbonDisplayedInDialog)//on affiche les Ongelets contextuels s'il y en a
                {
                    this._internalRibbon.Visibility = Visibility.Visible;
                    ToolBarContextualTabGroupAction toolBarContextualTabGroupAction = new ToolBarContextualTabGroupAction();
                    ToolBarTabActionSource toolBarTabActionSource = new ToolBarTabActionSource();
                    // The id is built from the form's full type name and its hash code, for
                    // example "ContextualTab_0_My.Forms.EditForm_46104728", so two instances of
                    // one form type get different ids.
                    toolBarTabActionSource.ToolBarActionId = "ContextualTab_0_" + currentForm.GetType() + "_" + currentForm.GetHashCode();
                    toolBarContextualTabGroupAction.Tabs.Add(toolBarTabActionSource);
                    //ouvre les ongelet contextuels dans la fenetre host
                    this._internalRibbon.ContextualTabGroups.Add(toolBarContextualTabGroupAction.RibbonContextualTabGroup);

                    // Choosing the first tab is queued at Background priority, which the
                    // dispatcher runs after pending work of higher priority such as layout and
                    // rendering of the newly added group.
                    this.Dispatcher.BeginInvoke(new System.Action(() => currentForm.SetSelectionOnFirstContextualTab(this._internalRibbon)), DispatcherPriority.Background, new object[0]);
                }
            }
        }

        /// <summary>
        /// Runs on each load, so _closedByCommand starts as false again. With UIFormBase content
        /// the buttons are built through the form overload, which lets Specific use the form's
        /// descriptions. Any other content uses the flags alone.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            int hostFlagsValue = this.DialogHostFlags;
            this._closedByCommand = false;
            UIFormBase f = this.Content as UIFormBase;
            if (f != null)
            {
                this.PrepareButtons(f);
                // Clears a result left on the form, so an earlier outcome is not read as the
                // answer of this showing.
                if (f.DialogResult != Lanlavik.Windows.DialogResult.None)
                {
                    f.DialogResult = Lanlavik.Windows.DialogResult.None;
                }
            }
            else
            {
                this.PrepareButtons(hostFlagsValue);
            }
        }

        /// <summary>
        /// Scales at most once per window, guarded by the IsModalScaled attached value. Without a
        /// UIFormBase or presenter it scales; when the presenter turns modal scaling off, the
        /// window is left unscaled.
        /// </summary>
        protected override void OnApplyScale()
        {
            UIFormBase form = this.Content as UIFormBase;
            if ((form == null) || (form.Presenter == null) || (form.Presenter.ShouldApplyModalScaling))
            {
                if (!ScalingHelper.GetIsModalScaled(this))
                {
                    ScalingHelper.SetIsModalScaled(this, true);
                    //Scaling
                    ScalingHelper.Scale(this);
                    //Set Window MaxHeight and MaxWidth (scaling of ScreenWidth and ScreenHeight) 
                    //Set Window Top and Left (default CenterToScreen)
                    ScalingHelper.DefineDialogWindowMaxSizeAndDefaultLocation(this);
                }
            }
        }

        /// <summary>
        /// Only Control content gets bindings: Background follows the content, Title is bound
        /// two-way to the content's UIManager.Title, and ResizeMode follows the content or falls
        /// back to NoResize. The help string is copied once and does not follow later changes.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            Control c = newContent as Control;
            if (c != null)
            {
                Binding b = new Binding("Background");
                b.Source = c;
                SetBinding(Control.BackgroundProperty, b);
                b = new Binding();
                b.Path = new PropertyPath(UIManager.TitleProperty);
                b.Source = c;
                // Shown as the title when the binding cannot read UIManager.Title from the
                // content.
                b.FallbackValue = "Absence de Binding : " + c.GetType().Name;
                b.Mode = BindingMode.TwoWay;
                SetBinding(Window.TitleProperty, b);
#pragma warning disable 612,618
                // Gives an unset, unbound title the type name of the content, for example
                // "EditForm", so the window title is never empty.
                if ((c.GetValue(UIManager.TitleProperty) == null) && //Si la propriété n'a pas de valeur
                    (BindingOperations.GetBinding(c, UIManager.TitleProperty) == null))//Et n'a pas de binding
                {
                    c.SetValue(UIManager.TitleProperty, c.GetType().Name); //On la met à une valeur telle que la personnalisation soit possible
                }
#pragma warning restore 612,618
                b = new Binding("ResizeMode");
                b.Source = c;
                b.FallbackValue = ResizeMode.NoResize;
                SetBinding(Window.ResizeModeProperty, b);
                HelpProvider.SetHelpString(this, HelpProvider.GetHelpString(c));
            }
        }

        /// <summary>
        /// base.OnClosing raises the Closing event, so every Closing handler has run and may have
        /// set Cancel before this check. The owner is activated only when closing goes ahead.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e != null && !e.Cancel)
            {
                if (this.Owner != null)
                {
                    this.Owner.Activate();
                }
            }
        }

        /// <summary>
        /// Maps the int flags to a named combination. Any other value, for example OK|No (6) or
        /// Custom1 (1024), is reported as Specific. The setter stores the enum's int value, so
        /// Specific becomes -1.
        /// </summary>
        public DialogHostButton DialogHostButton
        {
            get
            {
                switch (this.DialogHostFlags)
                {
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.None:
                        return Lanlavik.Windows.Host.DialogHostButton.None;
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.OK:
                        return Lanlavik.Windows.Host.DialogHostButton.OK;
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.OK | (int)Lanlavik.Windows.Host.DialogHostFlags.Cancel:
                        return Lanlavik.Windows.Host.DialogHostButton.OKCancel;
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.OK | (int)Lanlavik.Windows.Host.DialogHostFlags.Apply | (int)Lanlavik.Windows.Host.DialogHostFlags.Cancel:
                        return Lanlavik.Windows.Host.DialogHostButton.OKApplyCancel;
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.Yes | (int)Lanlavik.Windows.Host.DialogHostFlags.No:
                        return Lanlavik.Windows.Host.DialogHostButton.YesNo;
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.Yes | (int)Lanlavik.Windows.Host.DialogHostFlags.No | (int)Lanlavik.Windows.Host.DialogHostFlags.Cancel:
                        return Lanlavik.Windows.Host.DialogHostButton.YesNoCancel;
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.Cancel:
                        return Lanlavik.Windows.Host.DialogHostButton.Cancel;
                    case (int)Lanlavik.Windows.Host.DialogHostFlags.Close:
                        return Lanlavik.Windows.Host.DialogHostButton.Close;
                    default:
                        return Lanlavik.Windows.Host.DialogHostButton.Specific;
                }
            }
            set
            {
                this.DialogHostFlags = (int)value;
            }
        }


        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public int DialogHostFlags
        {
            get { return (int)this.GetValue(DialogHostFlagsProperty); }
            set { this.SetValue(DialogHostFlagsProperty, value); }
        }

        /// <summary>
        /// Rebuilds the buttons from the new value and then shows or hides the button bar to match
        /// it.
        /// </summary>
        private static void DialogHostFlagsPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            int hostFlagsValue = (int)e.NewValue;
            DialogHost host = o as DialogHost;
            if (host != null)
            {
                host.PrepareButtons(hostFlagsValue);
                ConfigureButtonPanelVisibility(host);
            }
        }

        /// <summary>
        /// The bar is collapsed when the flags are 0 and shown otherwise, so Specific (-1) keeps it
        /// visible. OnApplyTemplate calls this again, so a value set before the template existed is
        /// still applied.
        /// </summary>
        private static void ConfigureButtonPanelVisibility(DialogHost host)
        {
            ContentPresenter subPart = host.Template.FindName("PART_SubPart", host) as ContentPresenter;
            if (subPart != null)
            {
                if (host.DialogHostFlags == 0 && subPart.Visibility == System.Windows.Visibility.Visible) //s'il n'y a pas de boutons, on cache la barre en bas
                {
                    subPart.Visibility = System.Windows.Visibility.Collapsed;
                }
                else if (host.DialogHostFlags != 0 && subPart.Visibility != System.Windows.Visibility.Visible) //s'il y a des boutons et que la barre est caché on la réaffiche
                {
                    subPart.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }


        public DialogHostFlags DefaultResult
        {
            get { return (DialogHostFlags)this.GetValue(DefaultResultProperty); }
            set { this.SetValue(DefaultResultProperty, value); }
        }

        public bool DialogHostWithBorder
        {
            get { return (bool)GetValue(DialogHostWithBorderProperty); }
            set { SetValue(DialogHostWithBorderProperty, value); }
        }

        /// <summary>
        /// Only the false value changes anything: the padding is set to zero, and setting true
        /// again leaves the padding as it is.
        /// </summary>
        private static void DialogHostWithBorderChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DialogHost host = (DialogHost)o;
            ConfigureContentBorderPadding(host);
        }

        private static void ConfigureContentBorderPadding(DialogHost host)
        {
            if (host.DialogHostWithBorder == false)
            {
                Border contentBorder = host.Template.FindName("ContentBorder", host) as Border;
                if (contentBorder != null)
                {
                    contentBorder.Padding = new Thickness(0);
                }
            }
        }

        public bool TransparentHost
        {
            get { return (bool)GetValue(TransparentHostProperty); }
            set { SetValue(TransparentHostProperty, value); }
        }

        /// <summary>
        /// Specific takes the form's own descriptions. Every standard combination, None included,
        /// is built from the flags.
        /// </summary>
        private void PrepareButtons(UIFormBase form)
        {
            if (this.DialogHostButton == DialogHostButton.Specific)
            {
                this.PrepareButtons(form.SpecificButtonDescriptions);
            }
            else
            {
                this.PrepareButtons(this.DialogHostFlags);
            }
        }

        /// <summary>
        /// Expands a standard combination into descriptions in display order. For example,
        /// YesNoCancel (11) fills the first three template buttons with Yes, No and Cancel. A value
        /// that matches no named combination and is not -1, for example 6, reaches the default
        /// branch and throws NotSupportedException.
        /// </summary>
        private void PrepareButtons(int flagsValue)
        {
            DialogHostButton hostButton = (DialogHostButton)flagsValue;
            IList<DialogButtonDescription> buttons;
            if (hostButton != DialogHostButton.Specific)
            {
                buttons = new List<DialogButtonDescription>();
                switch (hostButton)
                {
                    case Lanlavik.Windows.Host.DialogHostButton.YesNoCancel:
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Yes
                        });
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.No
                        });
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Cancel
                        });
                        break;
                    case DialogHostButton.YesNo:
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Yes
                        });
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.No
                        });
                        break;
                    case DialogHostButton.OKCancel:
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.OK
                        });
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Cancel
                        });
                        break;
                    case Lanlavik.Windows.Host.DialogHostButton.OKApplyCancel:
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.OK
                        });
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Apply
                        });
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Cancel
                        });
                        break;
                    case DialogHostButton.Cancel:
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Cancel
                        });
                        break;
                    case Lanlavik.Windows.Host.DialogHostButton.OK:
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.OK
                        });
                        break;
                    case Lanlavik.Windows.Host.DialogHostButton.Close:
                        buttons.Add(new DialogButtonDescription
                        {
                            Button = Lanlavik.Windows.Host.DialogHostFlags.Close
                        });
                        break;
                    // None gives an empty list, so the list overload hides every button.
                    case Lanlavik.Windows.Host.DialogHostButton.None:
                        break;
                    default:
                        throw new NotSupportedException("Invalid value for DialogHostButton here.");
                }
                this.PrepareButtons(buttons);
            }
            else
            {
                // Specific without UIFormBase content leaves the buttons exactly as they were.
                UIFormBase form = this.Content as UIFormBase;
                if (form != null)
                {
                    this.PrepareButtons(form.SpecificButtonDescriptions);
                }
            }
        }

        /// <summary>
        /// Pairs descriptions with template buttons by index. Buttons left without a description
        /// are hidden and stripped of their command and their default and cancel roles.
        /// Descriptions beyond the button count are ignored: with 3 buttons and 4 descriptions, the
        /// fourth never appears.
        /// </summary>
        private void PrepareButtons(IList<DialogButtonDescription> buttons)
        {
            DialogButtonDescription buttonDescription = null;
            int i = 0;
            foreach (ExtendedButton btn in this._buttons)
            {
                if (i < buttons.Count)
                {
                    buttonDescription = buttons[i];
                    if (buttonDescription != null)
                    {
                        btn.Visibility = System.Windows.Visibility.Visible;
                        // A description that names a function gives that function to the button.
                        // Otherwise, the override right type and the default visibility for right
                        // type None are copied over.
                        string functionName = FunctionManager.GetFunction(buttonDescription);
                        if (!string.IsNullOrEmpty(functionName))
                        {
                            FunctionManager.SetFunction(btn, functionName);
                        }
                        else
                        {
                            FunctionManager.SetOverrideRightType(btn, FunctionManager.GetOverrideRightType(buttonDescription));
                            FunctionManager.SetDefaultVisibilityWithRightTypeNone(btn, FunctionManager.GetDefaultVisibilityWithRightTypeNone(buttonDescription));
                        }
                        switch (buttonDescription.Button)
                        {
                            case Lanlavik.Windows.Host.DialogHostFlags.Custom1:
                            case Lanlavik.Windows.Host.DialogHostFlags.Custom2:
                            case Lanlavik.Windows.Host.DialogHostFlags.Custom3:
                                btn.Type = ExtendedButtonType.CustomButton;
                                btn.IsCancel = buttonDescription.IsCancel;
                                btn.IsDefault = buttonDescription.IsDefault;
                                btn.Content = buttonDescription.Content;
                                btn.Icon = buttonDescription.Icon;
                                // The flag travels as the command parameter, so
                                // CustomCommandExecute and CustomCommandCanExecute can tell which
                                // custom button was pressed.
                                btn.CommandParameter = buttonDescription.Button;
                                btn.Command = this.CustomButtonCommand;
                                // The Uid is formatted from the flag value's string form with the
                                // invariant culture.
                                btn.Uid = string.Format(CultureInfo.InvariantCulture, "PART_{0}Button", buttonDescription.Button);
                                break;

                            case Lanlavik.Windows.Host.DialogHostFlags.OK:
                                btn.Type = ExtendedButtonType.OKButton;
                                btn.Command = UICommands.Ok;
                                btn.IsDefault = true;
                                btn.Uid = "PART_OkButton";
                                break;
                            case Lanlavik.Windows.Host.DialogHostFlags.Yes:
                                btn.Type = ExtendedButtonType.YesButton;
                                btn.Command = this.YesCommand;
                                btn.IsDefault = true;
                                btn.Uid = "PART_YesButton";
                                break;
                            case Lanlavik.Windows.Host.DialogHostFlags.No:
                                btn.Type = ExtendedButtonType.NoButton;
                                btn.Command = this.NoCommand;
                                btn.IsCancel = true;
                                btn.Uid = "PART_NoButton";
                                break;
                            case Lanlavik.Windows.Host.DialogHostFlags.Apply:
                                btn.Type = ExtendedButtonType.ApplyButton;
                                btn.Command = this.ApplyCommand;
                                btn.Uid = "PART_ApplyButton";
                                break;
                            case Lanlavik.Windows.Host.DialogHostFlags.Cancel:
                                btn.Type = ExtendedButtonType.CancelButton;
                                btn.IsCancel = true;
                                btn.Command = UICommands.Cancel;
                                btn.Uid = "PART_CancelButton";
                                break;
                            // The close button reaches the form as a click with the Close flag
                            // (through the custom buttons' command); the form closes itself.
                            case Lanlavik.Windows.Host.DialogHostFlags.Close:
                                btn.Type = ExtendedButtonType.CustomButton;
                                btn.IsCancel = true;
                                btn.Content = FrameworkResources.Instance.GetString("DialogHost.CloseButton");
                                btn.CommandParameter = buttonDescription.Button;
                                btn.Command = this.CustomButtonCommand;
                                btn.Uid = "PART_CloseButton";
                                break;
                            default:
                                // A description whose Button is None, or a combination of flags,
                                // gets no role, and its button is hidden.
                                btn.Visibility = System.Windows.Visibility.Collapsed;
                                btn.Command = null;
                                btn.IsDefault = false;
                                btn.IsCancel = false;
                                break;
                        }
                        // Focuses the button whose flag equals DefaultResult. This runs after the
                        // switch, so a hidden button can also be focused.
                        if (this.DefaultResult == buttonDescription.Button)
                        {
                            btn.Focus();
                        }
                    }
                    else
                    {
                        // A null entry hides its button but keeps the button's earlier command and
                        // roles.
                        btn.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    btn.Command = null;
                    btn.IsDefault = false;
                    btn.IsCancel = false;
                    btn.Visibility = System.Windows.Visibility.Collapsed;
                }
                i++;
            }
        }

        /// <summary>
        /// Buttons come from the children of SubPart, which is cast to Grid, when it exists.
        /// Otherwise they come from the buttons named PART_Button1 to PART_Button9. After that, the
        /// ribbon, padding and bar visibility are set up against the new template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (this.SubPart != null)
            {
                ExtractButtonsFromSubPart();
            }
            else
            {
                ExtractButtonsFromTouchTemplate();
            }
            // The ribbon is looked up and the wheel handler attached only once, even if the
            // template is applied again.
            if (this._internalRibbon == null)
            {
                _internalRibbon = this.Template.FindName("InternalRibbon", this) as ExtendedRibbon;
                if (_internalRibbon != null)
                {
                    this.PreviewMouseWheel += Ribbon_PreviewMouseWheel;

                    this.UpdateInternalContextualToolbar(this.Content as UIFormBase);
                }
            }
            ConfigureContentBorderPadding(this);
            ConfigureButtonPanelVisibility(this);
        }

        private void ExtractButtonsFromSubPart()
        {
            foreach (object childO in ((Grid)this.SubPart).Children)
            {
                AddButtonToPrivateList(childO as ExtendedButton);
            }
        }

        private void ExtractButtonsFromTouchTemplate()
        {
            // Looks up PART_Button1 through PART_Button9. Names the template lacks are skipped, so
            // the list order follows the numbers.
            const int range = 9;
            for (int i = 1; i <= range; i++)
            {
                ExtendedButton button = this.Template.FindName(String.Format(CultureInfo.InvariantCulture, "PART_Button{0}", i), this) as ExtendedButton;
                AddButtonToPrivateList(button);
            }
        }

        /// <summary>
        /// Skips nulls, so Grid children that are not ExtendedButton and template names that are
        /// missing never enter the list.
        /// </summary>
        private void AddButtonToPrivateList(ExtendedButton button)
        {
            if (button != null)
            {
                this._buttons.Add(button);
            }
        }

        /// <summary>
        /// Marking the tunnelling preview event handled at the window, the first element on its
        /// route, stops ordinary handlers further down from receiving this wheel turn while the
        /// pointer is over the ribbon. Anywhere else the event routes as usual.
        /// </summary>
        private void Ribbon_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            //envoie l'événement au ruban si la souris est au dessus du ruban
            //sinon l'envoi à la fenetre(HOST)
            if (this._internalRibbon.IsMouseOver)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns null for a type that was never registered, because TryGetValue sets the out
        /// value to its default.
        /// </summary>
        protected object GetService(Type serviceType)
        {
            object service = null;
            this._services.TryGetValue(serviceType, out service);
            return service;
        }

        protected void RegisterService(Type service, object instance)
        {
            this._services[service] = instance;
        }

        private void CommandBinding_Host_Ok_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Does nothing without UIFormBase content. It proposes OK and raises the click event, and
        /// a handler may change the result to None to keep the dialog open. Only a result other
        /// than None marks the close as command-driven, but the result, None included, is always
        /// written to the form.
        /// </summary>
        private void CommandBinding_Host_Ok_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            UIFormBase form = this.Content as UIFormBase;
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(Lanlavik.Windows.Host.DialogHostFlags.OK, Lanlavik.Windows.DialogResult.OK);
                this.OnDialogHostButtonClick(ev);
                if (ev.DialogResult != Lanlavik.Windows.DialogResult.None)
                {
                    this._closedByCommand = true;
                }
                form.DialogResult = ev.DialogResult;
            }
        }

        /// <summary>
        /// Created on first use and then reused, so buttons bound at different times share one
        /// instance.
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get
            {
                if (this._applyCommand == null)
                {
                    this._applyCommand = new DelegateCommand(this.ApplyCommandExecute);
                }
                return this._applyCommand;
            }
        }

        /// <summary>
        /// Proposes None and never sets _closedByCommand, even when a handler chooses another
        /// result. The result is still written to the form.
        /// </summary>
        private void ApplyCommandExecute(object parameter)
        {
            UIFormBase form = this.Content as UIFormBase;
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(Lanlavik.Windows.Host.DialogHostFlags.Apply, Lanlavik.Windows.DialogResult.None);
                this.OnDialogHostButtonClick(ev);
                form.DialogResult = ev.DialogResult;
            }
        }

        private void CommandBinding_Host_Cancel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Follows the same steps as Ok, proposing Cancel. Escape reaches it through the cancel
        /// button that PrepareButtons marks with IsCancel.
        /// </summary>
        private void CommandBinding_Host_Cancel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            UIFormBase form = this.Content as UIFormBase;
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(Lanlavik.Windows.Host.DialogHostFlags.Cancel, Lanlavik.Windows.DialogResult.Cancel);
                this.OnDialogHostButtonClick(ev);
                if (ev.DialogResult != Lanlavik.Windows.DialogResult.None)
                {
                    this._closedByCommand = true;
                }
                form.DialogResult = ev.DialogResult;
            }
        }

        public DelegateCommand YesCommand
        {
            get
            {
                if (this._yesCommand == null)
                {
                    this._yesCommand = new DelegateCommand(this.CommandBinding_Host_Yes_Executed);
                }
                return this._yesCommand;
            }
        }
        /// <summary>
        /// Follows the same steps as Ok, proposing Yes.
        /// </summary>
        private void CommandBinding_Host_Yes_Executed(object parameter)
        {
            UIFormBase form = this.Content as UIFormBase;
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(Lanlavik.Windows.Host.DialogHostFlags.Yes, Lanlavik.Windows.DialogResult.Yes);
                this.OnDialogHostButtonClick(ev);
                if (ev.DialogResult != Lanlavik.Windows.DialogResult.None)
                {
                    this._closedByCommand = true;
                }
                form.DialogResult = ev.DialogResult;
            }
        }

        public DelegateCommand NoCommand
        {
            get
            {
                if (this._noCommand == null)
                {
                    this._noCommand = new DelegateCommand(this.CommandBinding_Host_No_Executed);
                }
                return this._noCommand;
            }
        }
        /// <summary>
        /// Follows the same steps as Ok, proposing No.
        /// </summary>
        private void CommandBinding_Host_No_Executed(object parameter)
        {
            UIFormBase form = this.Content as UIFormBase;
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(Lanlavik.Windows.Host.DialogHostFlags.No, Lanlavik.Windows.DialogResult.No);
                this.OnDialogHostButtonClick(ev);
                if (ev.DialogResult != Lanlavik.Windows.DialogResult.None)
                {
                    this._closedByCommand = true;
                }
                form.DialogResult = ev.DialogResult;
            }
        }

        /// <summary>
        /// PrepareButtons assigns this command to no button.
        /// </summary>
        public DelegateCommand NoneCommand
        {
            get
            {
                if (this._noneCommand == null)
                {
                    this._noneCommand = new DelegateCommand(this.CommandBinding_Host_None_Executed);
                }
                return this._noneCommand;
            }
        }

        /// <summary>
        /// Proposes None under the None flag and, like Apply, leaves _closedByCommand unchanged.
        /// </summary>
        private void CommandBinding_Host_None_Executed(object parameter)
        {
            UIFormBase form = this.Content as UIFormBase;
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(Lanlavik.Windows.Host.DialogHostFlags.None, Lanlavik.Windows.DialogResult.None);
                this.OnDialogHostButtonClick(ev);
                form.DialogResult = ev.DialogResult;
            }
        }

        /// <summary>
        /// Shared by the Custom1, Custom2, Custom3 and Close buttons. Each one passes its own flag
        /// as the parameter.
        /// </summary>
        public ICommand CustomButtonCommand
        {
            get
            {
                if (this._customCommand == null)
                {
                    this._customCommand = new UIDelegateCommand(this.CustomCommandExecute, this.CustomCommandCanExecute);
                }
                return this._customCommand;
            }
        }

        /// <summary>
        /// Allowed unless all three hold: the content is a UIFormBase, the parameter unboxes to a
        /// DialogHostFlags, and the form rejects that flag.
        /// </summary>
        private bool CustomCommandCanExecute(object parameter)
        {
            UIFormBase form = this.Content as UIFormBase;
            DialogHostFlags? dialogHostFlags = parameter as DialogHostFlags?;
            return (form == null || dialogHostFlags == null || form.OnCustomButtonCanExecute(dialogHostFlags.Value));
        }

        /// <summary>
        /// Throws ArgumentException for a parameter that is not a DialogHostFlags, even without a
        /// form. Otherwise it maps the flag to a proposed result, so Custom2 proposes
        /// DialogResult.Custom2. Close and any other flag propose None, which leaves
        /// _closedByCommand false unless a handler picks a result.
        /// </summary>
        private void CustomCommandExecute(object parameter)
        {
            UIFormBase form = this.Content as UIFormBase;
            DialogHostFlags? customButton = parameter as DialogHostFlags?;
            DialogResult result = Lanlavik.Windows.DialogResult.None;
            if (customButton == null)
            {
                throw new ArgumentException("Parameter is not a DialogHostFlags. Unable to determine which custom button has been clicked on.", "parameter");
            }
            switch (customButton.Value)
            {
                case Lanlavik.Windows.Host.DialogHostFlags.Yes:
                    result = Lanlavik.Windows.DialogResult.Yes;
                    break;
                case Lanlavik.Windows.Host.DialogHostFlags.No:
                    result = Lanlavik.Windows.DialogResult.No;
                    break;
                case Lanlavik.Windows.Host.DialogHostFlags.OK:
                    result = Lanlavik.Windows.DialogResult.OK;
                    break;
                case Lanlavik.Windows.Host.DialogHostFlags.Cancel:
                    result = Lanlavik.Windows.DialogResult.Cancel;
                    break;
                case Lanlavik.Windows.Host.DialogHostFlags.Custom1:
                    result = Lanlavik.Windows.DialogResult.Custom1;
                    break;
                case Lanlavik.Windows.Host.DialogHostFlags.Custom2:
                    result = Lanlavik.Windows.DialogResult.Custom2;
                    break;
                case Lanlavik.Windows.Host.DialogHostFlags.Custom3:
                    result = Lanlavik.Windows.DialogResult.Custom3;
                    break;
                default:
                    result = Lanlavik.Windows.DialogResult.None;
                    break;
            }
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(customButton.Value, result);
                this.OnDialogHostButtonClick(ev);
                if (ev.DialogResult != Lanlavik.Windows.DialogResult.None)
                {
                    this._closedByCommand = true;
                }
                form.DialogResult = ev.DialogResult;
            }
        }

        /// <summary>
        /// Applies only to UIFormBase content. A close not started by a command that set a result
        /// asks the form through the click event, with Cancel proposed, and a handler's None
        /// cancels the close. The form's Close() then has the last word. For example, the title-bar
        /// button with the Cancel left in place and Close() returning true ends with DialogResult
        /// Cancel.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            UIFormBase form = this.Content as UIFormBase;
            if (form != null)
            {
                DialogHostButtonClickEventArgs ev = new DialogHostButtonClickEventArgs(Lanlavik.Windows.Host.DialogHostFlags.None, Lanlavik.Windows.DialogResult.Cancel);
                if (!this._closedByCommand)
                {
                    this.OnDialogHostButtonClick(ev);
                    if (ev.DialogResult == Lanlavik.Windows.DialogResult.None)
                    {
                        e.Cancel = true;
                        form.DialogResult = Lanlavik.Windows.DialogResult.None;
                    }
                }
                // On the command path the event is not raised, so this stores the untouched
                // Cancel, while DialogResult keeps what the command wrote.
                form.InternalDesiredResult = ev.DialogResult;
                // Skipped when Cancel is already set, whether by the handler's None above or by
                // another Closing handler.
                if (!e.Cancel)
                {
                    bool res = form.Close();
                    if (res)
                    {
                        if (!this._closedByCommand)
                        {
                            form.DialogResult = form.InternalDesiredResult;
                        }
                    }
                    else
                    {
                        form.DialogResult = Lanlavik.Windows.DialogResult.None;
                    }
                    // A false answer from form.Close() keeps the window open, after the result has
                    // been reset to None.
                    e.Cancel = !res;
                }
            }
        }

        /// <summary>
        /// Handlers attached here run on the host. The event is raised on the content and bubbles
        /// up, so they run after the handlers of the content and of the elements in between.
        /// </summary>
        [Category("Behavior")]
        public event DialogHostButtonClickEventHandler DialogHostButtonClick
        {
            add { AddHandler(DialogHostButtonClickEvent, value); }
            remove { RemoveHandler(DialogHostButtonClickEvent, value); }
        }

        /// <summary>
        /// Content that is not a UserControl gets no event, so the result proposed by the caller
        /// stays unchanged.
        /// </summary>
        private void OnDialogHostButtonClick(DialogHostButtonClickEventArgs e)
        {
            UserControl user = this.Content as UserControl;
            if (user != null)
            {
                user.RaiseEvent(e);
            }
        }

        /// <summary>
        /// The normal window peer is returned only when IsUseAutomationPeer is true. Otherwise a
        /// FakeWindowAutomationPeer is returned.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            if (ApplicationBase.IsUseAutomationPeer)
            {
                return base.OnCreateAutomationPeer();
            }

            return new FakeWindowAutomationPeer();
        }
    }

    /// <summary>
    /// Definition of the custom button types.
    /// </summary>
    [Flags]
    public enum DialogHostFlags
    {
        /// <summary>
        /// The named buttons are single bits, so combinations can be OR-ed and stored in the int
        /// DialogHostFlags property.
        /// </summary>
        None = 0,
        Yes = 1,
        No = 2,
        OK = 4,
        Cancel = 8,
        Apply = 16,
        /// <summary>
        /// Close button: the form closes itself (as the progress form once its process ended).
        /// </summary>
        Close = 32,
        /// <summary>
        /// The custom buttons start at bit 10, which keeps them apart from the standard bits below.
        /// </summary>
        Custom1 = 1024,
        Custom2 = 2048,
        Custom3 = 4096,
        /// <summary>
        /// These aliases share their values with Custom1, Custom2 and Custom3, so switch cases on
        /// the Custom names also match them.
        /// </summary>
        Button1 = Custom1,
        Button2 = Custom2,
        Button4 = Custom3,
        /// <summary>
        /// Alias of OK, handled wherever OK is handled.
        /// </summary>
        Validate = OK,
    }

    /// <summary>
    /// DialogHostButton enumerates the standard combinations of DialogHostFlags.
    /// The standard combinations do not use the DefaultResult property of the DialogHost.
    /// </summary>
    public enum DialogHostButton
    {
        /// <summary>
        /// Negative, so no OR of the non-negative flags can equal it. It tells PrepareButtons to
        /// use the form's own descriptions.
        /// </summary>
        Specific = -1,
        None = DialogHostFlags.None,
        OK = DialogHostFlags.OK,
        OKCancel = DialogHostFlags.OK | DialogHostFlags.Cancel,
        OKApplyCancel = DialogHostFlags.OK | DialogHostFlags.Apply | DialogHostFlags.Cancel,
        YesNo = DialogHostFlags.Yes | DialogHostFlags.No,
        YesNoCancel = DialogHostFlags.Yes | DialogHostFlags.No | DialogHostFlags.Cancel,
        Cancel = DialogHostFlags.Cancel,
        Close = DialogHostFlags.Close,
        /// <summary>
        /// Aliases with the same values as OK and OKCancel, so the getter never returns these names
        /// as distinct results.
        /// </summary>
        Ok = OK,
        OkCancel = OKCancel,
    }
}
