using System.Windows.Media;

using Lanlavik.Diagnostics;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Diagnostics
{
    /// <summary>
    /// Base class to register new feature in <see cref="ToolBarDiagnosticFeatureBase.RibbonGroup"/>
    /// </summary>
    public abstract class ToolBarDiagnosticFeatureBase
    {
        /// <summary>
        /// Created lazily on first access to Command. Every element created after that shares the
        /// same instance.
        /// </summary>
        private UIDelegateCommand _command;

        /// <summary>
        /// Create the control to be used in toolbar specified by <see cref="ToolBarDiagnosticFeatureBase.RibbonGroup"/>
        /// </summary>
        /// <returns>New toolbar action</returns>
        public abstract ToolBarControlActionBase CreateToolBarElement();

        /// <summary>
        /// Execute action for command created by this class.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public abstract void OnCommandExecuted(object commandParameter);

        /// <summary>
        /// The command bind to toolbar control.
        /// </summary>
        public UIDelegateCommand Command
        {
            get 
            {
                // Created here rather than in the constructor, so the virtual methods are bound
                // only after a derived constructor has run.
                if (_command == null)
                    _command = new UIDelegateCommand(OnCommandExecuted, OnCommandCanExecute);

                return _command; 
            }
        }

        /// <summary>
        /// Toolbar group in which the feature will be inserted
        /// </summary>
        public ToolBarDiagnosticFeatureGroup RibbonGroup { get; set; }

        /// <summary>
        /// Apply specific can execute on command.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        /// <returns>True if command can be executed, otherwise false.</returns>
        public virtual bool OnCommandCanExecute(object commandParameter)
        {
            return true;
        }
    }

    /// <summary>
    /// Provide simple button action toolbar element to be inherited by class needing a button action.
    /// </summary>
    public abstract class ToolBarButtonDiagnosticFeatureBase : ToolBarDiagnosticFeatureBase
    {
        /// <summary>
        /// The title displayed on button and popup when mouse hover control.
        /// </summary>
        public string ButtonTitle { get; set; }

        /// <summary>
        /// The tooltip displayed when mouse hover control.
        /// </summary>
        public string ButtonTooltip { get; set; }

        /// <summary>
        /// The button icon.
        /// </summary>
        public ImageSource ButtonIcon { get; set; }

        private ToolBarControlIconSize _buttonIconSize = ToolBarControlIconSize.Large;
        /// <summary>
        /// The button icon displayed size in RibbonControl
        /// </summary>
        public ToolBarControlIconSize ButtonIconSize 
        {
            get { return _buttonIconSize; }
            set { _buttonIconSize = value; }
        }

        /// <summary>
        /// Create the control to be used in toolbar specified by <see cref="ToolBarDiagnosticFeatureBase.RibbonGroup"/>
        /// </summary>
        /// <returns>New toolbar action</returns>
        public override ToolBarControlActionBase CreateToolBarElement()
        {
            // ButtonTitle and ButtonTooltip are resource keys, not display text. They are looked
            // up on every call.
            return new ToolBarButtonAction
            {
                Header = FrameworkResources.Instance.GetString(ButtonTitle),
                HelpHeader = FrameworkResources.Instance.GetString(ButtonTooltip),
                Command = Command,
                Icon = ButtonIcon,
                IconSize = ButtonIconSize
            };
        }
    }

    /// <summary>
    /// Create a dropdown button action.
    /// </summary>
    public class ToolBarDropDownButtonDiagnosticFeatureBase : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Inner features, in order of registration. Each one builds its own element when the
        /// dropdown is created.
        /// </summary>
        private System.Collections.Generic.List<ToolBarDiagnosticFeatureBase> _features;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBarDropDownButtonDiagnosticFeatureBase"/> class.
        /// </summary>
        public ToolBarDropDownButtonDiagnosticFeatureBase()
            : base()
        {
            _features = new System.Collections.Generic.List<ToolBarDiagnosticFeatureBase>();
        }

        /// <summary>
        /// Register the feature link to the dropdown button.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public void Register(ToolBarDiagnosticFeatureBase feature)
        {
            // The same feature registered twice appears twice. Features registered after
            // CreateToolBarElement are missing from elements already created.
            _features.Add(feature);
        }

        /// <summary>
        /// Create the control to be used in toolbar specified by <see cref="ToolBarDiagnosticFeatureBase.RibbonGroup"/>
        /// </summary>
        /// <returns>New toolbar action</returns>
        public override ToolBarControlActionBase CreateToolBarElement()
        {
            var result = new ToolBarDropDownButtonAction();
            result.Header = FrameworkResources.Instance.GetString(ButtonTitle);
            result.HelpHeader = FrameworkResources.Instance.GetString(ButtonTooltip);
            result.Command = Command;
            result.Icon = ButtonIcon;
            result.IconSize = ButtonIconSize;
            
            // Insert inner features
            if (_features != null)
            {
                foreach (var feature in _features)
                {
                    // A new child element is built on every call, while the inner commands are
                    // shared.
                    result.Controls.Add(feature.CreateToolBarElement());
                }
            }
            return result;
        }

        /// <summary>
        /// Execute action for command created by this class.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public override void OnCommandExecuted(object commandParameter)
        {
            // Nothing to do
        }
    }

    /// <summary>
    /// Provide simple menu item action toolbar element to be inherited by class needing a menu item action.
    /// </summary>
    public class ToolBarMenuItemDiagnosticFeatureBase : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Create the control to be used in toolbar specified by <see cref="ToolBarDiagnosticFeatureBase.RibbonGroup"/>
        /// </summary>
        /// <returns>New toolbar action</returns>
        public override ToolBarControlActionBase CreateToolBarElement()
        {
            return new ToolBarMenuItemAction
            {
                Header = FrameworkResources.Instance.GetString(ButtonTitle),
                HelpHeader = FrameworkResources.Instance.GetString(ButtonTooltip),
                Command = Command,
                Icon = ButtonIcon,
                IconSize = ButtonIconSize
            };
        }

        /// <summary>
        /// Execute action for command created by this class.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public override void OnCommandExecuted(object commandParameter)
        {
            // Nothing to do
        }
    }
}
