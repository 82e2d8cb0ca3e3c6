/*
 * Builds one toggle button for every mode in the shared DisplayDataMode table. Every mode that
 * belongs to a group also gets a menu item inside a toggle split button for that group, and all of
 * these start collapsed. The constructor creates every control once and then shows the ones the
 * current form allows; changing CurrentForm repeats only that showing step. A group's modes appear
 * as menu items in its split button when the form allows two or more of them, and as plain buttons
 * otherwise. All items of one instance share one check-group name, and Check marks the visible
 * control of a mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Input;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows.Input
{
    public class ToolBarDisplayDataModeAction : ToolBarGroupAction
    {
        #region Property and fields

        /// <summary>Form associated to the ToolBar action</summary>
        private UIFormBase _currentForm;

        /// <summary>ToolBarToggleSplitButtonAction list </summary>
        private Dictionary<string, ToolBarToggleSplitButtonAction> _splitButtons = new Dictionary<string, ToolBarToggleSplitButtonAction>();

        /// <summary>ToolBarMenuItem list </summary>
        private Dictionary<string, ToolBarMenuItemAction> _menuItems = new Dictionary<string, ToolBarMenuItemAction>();

        /// <summary>ToolBarToggleButton list </summary>
        private Dictionary<string, ToolBarToggleButtonAction> _buttons = new Dictionary<string, ToolBarToggleButtonAction>();


        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ToolBarDisplayDataModeAction()
        {
            // Creation must come first: SetAvailableMode only changes the visibility, group name
            // and command target of controls already held in the three dictionaries.
            InitializeAvailableMode();
            SetAvailableMode();
        }

        #endregion

        #region Public method

        /// <summary>
        /// Falls back to UIManager.Instance.CurrentForm while no form has been set here, so
        /// assigning null restores the fallback. The setter compares against the stored field, not
        /// against the fallback.
        /// </summary>
        public UIFormBase CurrentForm
        {
            get
            {
                if(_currentForm==null)
                    return UIManager.Instance.CurrentForm;
                else return _currentForm;
            }
            set
            {
                if (_currentForm != value)
                {
                    _currentForm = value;
                    // Re-runs only the visibility pass for the new form; the controls themselves
                    // are never rebuilt.
                    SetAvailableMode();
                }
            }
        }


        #endregion

        #region private method

        /// <summary>
        /// Initialize available mode
        /// </summary>
        private void InitializeAvailableMode()
        {
            Binding b;
            ToolBarToggleSplitButtonAction splitButton;
            ToolBarMenuItemAction menuItem;
            ToolBarToggleButtonAction button;
            // Walks the static mode table once. Menu items and buttons are stored with
            // Dictionary.Add keyed by mode Id, so two modes with the same Id make construction
            // throw.
            foreach (DisplayDataMode mode in DisplayDataMode.Modes.Values)
            {
                if (mode.Group != null)
                {
                    // The first mode of a group creates that group's split button; later modes of
                    // the same group reuse it.
                    if (!_splitButtons.ContainsKey(mode.Group.Id))
                    {
                        // create the button
                        splitButton = new ToolBarToggleSplitButtonAction();
                        ResourceStringOperations.SetResourceString(splitButton, ToolBarToggleSplitButtonAction.HeaderProperty, mode.Group.ResourceId, mode.Source);
                        ResourceStringOperations.SetResourceString(splitButton, ToolBarToggleSplitButtonAction.HelpHeaderProperty, mode.Group.TooltipResourceId, mode.Source);
                        b = new Binding("Icon");
                        b.Source = mode.Group;
                        BindingOperations.SetBinding(splitButton, ToolBarToggleSplitButtonAction.IconProperty, b);
                        splitButton.Visibility = System.Windows.Visibility.Collapsed;

                        // add to the dictionnary
                        _splitButtons.Add(mode.Group.Id, splitButton);
                    }

                    // creation of menu item
                    menuItem = new ToolBarMenuItemAction();
                    b = new Binding("Icon");
                    b.Source = mode;
                    BindingOperations.SetBinding(menuItem, ToolBarMenuItemAction.IconProperty, b);

                    ResourceStringOperations.SetResourceString(menuItem, ToolBarMenuItemAction.HeaderProperty, mode.ResourceId, mode.Source);
                    ResourceStringOperations.SetResourceString(menuItem, ToolBarMenuItemAction.HelpHeaderProperty, mode.TooltipResourceId, mode.Source);
                    // Each menu item runs the shared ChangeDisplayDataModeCommand with its own
                    // mode as the parameter. The command target set here may be the fallback form,
                    // and SetAvailableMode assigns it again.
                    menuItem.Command = DisplayDataMode.ChangeDisplayDataModeCommand;
                    menuItem.CommandParameter = mode;
                    menuItem.CommandTarget = CurrentForm;
                    menuItem.Visibility = System.Windows.Visibility.Collapsed;
                    _menuItems.Add(mode.Id, menuItem);

                    // link menu item to button
                    _splitButtons[mode.Group.Id].Controls.Add(menuItem);

                    // name used for automated testing
                    menuItem.Name = "x" + mode.Id + "DisplayDataMode";

                    // add to the group
                    if (!Controls.Contains(_splitButtons[mode.Group.Id]))
                        Controls.Add(_splitButtons[mode.Group.Id]);
                }

                // creation of button
                button = new ToolBarToggleButtonAction();
                b = new Binding("Icon");
                b.Source = mode;
                BindingOperations.SetBinding(button, ToolBarMenuItemAction.IconProperty, b);
                ResourceStringOperations.SetResourceString(button, ToolBarMenuItemAction.HeaderProperty, mode.ResourceId, mode.Source);
                ResourceStringOperations.SetResourceString(button, ToolBarMenuItemAction.HelpHeaderProperty, mode.TooltipResourceId, mode.Source);
                button.Command = DisplayDataMode.ChangeDisplayDataModeCommand;
                button.CommandParameter = mode;
                button.CommandTarget = CurrentForm;
                button.Visibility = System.Windows.Visibility.Collapsed;

                // name used for automated testing
                button.Name = "x" + mode.Id + "DisplayDataMode";

                // Every mode, grouped or not, also gets a plain toggle button. This lets a grouped
                // mode be shown either way, depending on how many modes of its group the form
                // allows.
                _buttons.Add(mode.Id, button);
                Controls.Add(button);
            }
        }

        /// <summary>
        /// Check modes
        /// </summary>
        /// <param name="mode">Mode to check</param>
        public void Check(DisplayDataMode mode)
        {
            if (mode == null)
                return;

            // A visible menu item is preferred over a visible button. If neither control of the
            // mode is visible, or the mode Id is unknown, nothing is checked.
            ICheckable check = null;
            if (_menuItems.ContainsKey(mode.Id) && _menuItems[mode.Id].Visibility == System.Windows.Visibility.Visible)
            {
                check = _menuItems[mode.Id];
            }
            else if (_buttons.ContainsKey(mode.Id) && _buttons[mode.Id].Visibility == System.Windows.Visibility.Visible)
            {
                check = _buttons[mode.Id];
            }

            if (check != null)
                check.IsChecked = true;
        }

        /// <summary>
        /// Set available modes
        /// </summary>
        private void SetAvailableMode()
        {
            // The hash code of this instance gives one group name, "DisplayModesGroup" followed by
            // that number, shared by all its split buttons, menu items and buttons.
            int i = this.GetHashCode();
            if (CurrentForm != null)
            {
                // If the form's Parent is not an ItemsSwapper, the method returns here and every
                // control keeps its current visibility and command target.
                if (!(CurrentForm.Parent is Lanlavik.Windows.Controls.ItemsSwapper))
                    return;
            }

            // initialize available elements
            foreach (string key in _splitButtons.Keys)
            {
                ToolBarToggleSplitButtonAction button = _splitButtons[key];
                button.Visibility = System.Windows.Visibility.Collapsed;
                button.SetValue(CheckGroupManager.GroupNameProperty, "DisplayModesGroup" + i);
            } 

            foreach (string key in _menuItems.Keys)
            {
                ToolBarMenuItemAction item = _menuItems[key];
                item.Visibility = System.Windows.Visibility.Collapsed;
                item.SetValue(CheckGroupManager.GroupNameProperty, "DisplayModesGroup" + i);
                item.CommandTarget = CurrentForm;
            } 

            foreach (string key in _buttons.Keys)
            {
                ToolBarToggleButtonAction button = _buttons[key];
                button.Visibility = System.Windows.Visibility.Collapsed;
                button.SetValue(CheckGroupManager.GroupNameProperty, "DisplayModesGroup" + i);
                button.CommandTarget = CurrentForm;
            }

            // if not possible to set modes, return
            if (CurrentForm == null)
                return;

            // get new modes
            DisplayDataModeCollection modes = CurrentForm.AllowedDisplayDataModes;            
            // Group membership lives on the shared DisplayDataMode.Groups objects. Every group's
            // Modes list is therefore emptied and refilled from this form's allowed modes on each
            // call.
            foreach (DisplayDataModeGroup g in DisplayDataMode.Groups)
            {
                g.Modes.Clear();
            }
            if (modes != null)
            {
                // add new available modes
                foreach (DisplayDataMode mode in modes)
                {
                    if (mode.Group != null && !mode.Group.Modes.Contains(mode))
                        mode.Group.Modes.Add(mode);
                }

                // set visibility
                foreach (DisplayDataMode mode in modes)
                {
                    // Example: if a group G holds allowed modes A and B, its Count is 2, so A and
                    // B show as menu items and G's split button shows. If only A were allowed,
                    // Count would be 1 and A would show as a plain button. Each allowed mode must
                    // have been in DisplayDataMode.Modes when this instance was built, or the
                    // dictionary indexers throw.
                    if (mode.Group == null || (mode.Group != null && mode.Group.Modes.Count < 2))
                    {
                        _buttons[mode.Id].Visibility = System.Windows.Visibility.Visible;
                    }

                    if (mode.Group != null && mode.Group.Modes.Count > 1)
                    {
                        _menuItems[mode.Id].Visibility = System.Windows.Visibility.Visible;
                        _splitButtons[mode.Group.Id].Visibility = System.Windows.Visibility.Visible;
                    }
                } 
            }
        }
        #endregion
    }
}
