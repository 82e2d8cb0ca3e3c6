/*
 * Builds the PAML designer's context-menu actions for an element view: add, delete, copy, cut,
 * paste, and creation of specific or shared input settings. GetActionsFromAllowedTypes turns the
 * view's allowed child types, minus the unallowed ones, into one action per item descriptor. The
 * add and input-setting menus nest those actions under a parent action after letting the view hide
 * each entry through RaiseContextMenuItemAdding. The input-setting menus keep the same
 * AddElementCommandParam but swap the command for private DelegateCommands. Their handlers create
 * the setting element and link it to the view's "Setting" attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Transformer.Paml.Designer.Model;

using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Non documenté
    /// </summary>
    public static class ContextMenuGenerationHelper
    {
        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="view">Non documenté</param>
        /// <param name="allViewTypes">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static IList<Action> GetActionsFromAllowedTypes(IElementBaseView view, IEnumerable<PamlDesignerItemDescriptor> allViewTypes)
        {
            // A null view yields null, not an empty list. The public callers below check for null
            // before they enumerate the result.
            if (view == null)
            {
                return null;
            }

            List<Action> actions = new List<Action>();
            Action action;
            bool isValidType;

            // Each allowed ancestor type is expanded into its derived descriptors from
            // allViewTypes. Nothing removes duplicates, so a descriptor returned for two allowed
            // types produces two actions.
            foreach (Type type in view.AllowedChildrenAncestorsTypes)
            {
                foreach (PamlDesignerItemDescriptor itemDescriptor in TypeHelper.GetDerivedTypes(type, allViewTypes))
                {
                    isValidType = true;

                    // A descriptor is rejected when it appears among the derived descriptors of
                    // any unallowed type. For example, if allowed type A expands to {X, Y} and
                    // unallowed type B expands to {Y}, only X gets an action. The loop does not
                    // stop at the first match.
                    foreach (Type unallowedChildrenAncestorType in view.UnallowedChildrenAncestorsTypes)
                    {
                        if (TypeHelper.GetDerivedTypes(unallowedChildrenAncestorType, allViewTypes).Contains(itemDescriptor))
                        {
                            isValidType = false;
                        }
                    }

                    if (isValidType)
                    {
                        // The icon key is "IconeFlatPAML" followed by the PamlName. The parameter
                        // carries the parent view and the entity type, so the add command knows
                        // both where to insert and what to create.
                        action = new Action
                        {
                            Header = itemDescriptor.PamlName,
                            Icon = ThemeHelper.FindResource("IconeFlatPAML" + itemDescriptor.PamlName),
                            CommandParameter = new AddElementCommandParam { ParentView = view, ElementTypeToAdd = itemDescriptor.EntityType },
                            Command = ElementBaseView<Lanlavik.Transformer.Paml.Designer.Model.ElementBase>.AddElementCommand
                        };

                        // Actions are added in the order they were found: by allowed type first,
                        // then by derived descriptor.
                        actions.Add(action);
                    }
                }
            }

            return actions;
        }

        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="view">Non documenté</param>
        /// <param name="allViewTypes">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static Action GetAddComponentAction(IElementBaseView view, IEnumerable<PamlDesignerItemDescriptor> allViewTypes)
        {
            if (view == null)
            {
                return null;
            }

            Action actionParent = new Action
            {
                Header = FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.AddElement"),
                Name = "AddElement"
            };

            // The view is asked about each child by its header text. A null event result, or
            // ShowNodeOrAttribute left at its default of true, keeps the entry.
            foreach (Action actionChild in GetActionsFromAllowedTypes(view, allViewTypes))
            {
                FilterElementOrAttributeEventArgs eventArg = view.RaiseContextMenuItemAdding(actionChild.Header.ToString());
                if (eventArg == null || eventArg.ShowNodeOrAttribute)
                {
                    actionParent.Items.Add(actionChild);
                }
            }

            // The parent is returned even when every child was filtered out, and then it has no
            // items.
            return actionParent;
        }

        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="view">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static Action GetDeleteComponentAction(IElementBaseView view)
        {
            // There is no null check here, so the view goes into CommandParameter as given.
            return new Action
            {
                Header = FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.DeleteElement"),
                Command = ElementBaseView<Lanlavik.Transformer.Paml.Designer.Model.ElementBase>.DeleteElementCommand,
                CommandParameter = view,
            };
        }
        
        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="inputElementView">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static Action CreateSpecificInputSetting(IElementBaseView inputElementView)
        {
            // A null view gives no menu, unlike GetDeleteComponentAction, which still builds one.
            if (inputElementView == null)
            {
                return null;
            }
            
            Action actionSettings = new Action
            {
                Header = FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CreateSpecificInputSetting")
            };

            // Descriptors come from PamlDesignerModule.PamlDesignerItemDescriptors, not from a
            // caller-supplied list.
            foreach (Action actionSetting in GetActionsFromAllowedTypes(inputElementView, PamlDesignerModule.PamlDesignerItemDescriptors))
            {
                FilterElementOrAttributeEventArgs eventArg = inputElementView.RaiseContextMenuItemAdding(actionSetting.Header.ToString());
                if (eventArg == null || eventArg.ShowNodeOrAttribute)
                {
                    actionSettings.Items.Add(actionSetting);
                }

                // The command is swapped on every generated action while its
                // AddElementCommandParam is kept. Choosing an entry therefore runs the
                // specific-setting handler with the same parent view and element type.
                actionSetting.Command = AddSpecificInputSettingCommand;
            }
            
            return actionSettings;
        }
        
        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="inputElementView">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static Action CreateSharedInputSetting(IElementBaseView inputElementView)
        {
            if (inputElementView == null)
            {
                return null;
            }
            
            Action actionSettings = new Action
            {
                Header = FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CreateSharedInputSetting")
            };
			
            // This is the same filtering as the specific-setting menu. Only the command set below
            // differs.
            foreach (Action actionSetting in GetActionsFromAllowedTypes(inputElementView, PamlDesignerModule.PamlDesignerItemDescriptors))
            {
                FilterElementOrAttributeEventArgs eventArg = inputElementView.RaiseContextMenuItemAdding(actionSetting.Header.ToString());
                if (eventArg == null || eventArg.ShowNodeOrAttribute)
                {
                    actionSettings.Items.Add(actionSetting);
                }

                // Entries run the shared-setting handler, which adds the element under the
                // InputSettings node instead of under the input view.
                actionSetting.Command = AddSharedInputSettingCommand;
            }

            return actionSettings;
        }
        
        /// <summary>
        /// CanExecute allows this only while the input view has no visual children, which matches
        /// the guard in the handler.
        /// </summary>
        private static DelegateCommand<AddElementCommandParam> AddSpecificInputSettingCommand = 
            new DelegateCommand<AddElementCommandParam>("AddSpecificInputSettingCommand", typeof(ContextMenuGenerationHelper), AddSpecificInputSettingCommandExecute, AddSpecificInputSettingCommandCanExecute);

        private static DelegateCommand<AddElementCommandParam> AddSharedInputSettingCommand =
            new DelegateCommand<AddElementCommandParam>("AddSharedInputSettingCommand", typeof(ContextMenuGenerationHelper), AddSharedInputSettingCommandExecute, AddSharedInputSettingCommandCanExecute);
        
        /// <summary>
        /// A specific setting can be created only once per input: when the view already has visual
        /// children, a warning is shown and nothing changes.
        /// </summary>
        private static void AddSpecificInputSettingCommandExecute(AddElementCommandParam parameter)
        {
            if (parameter.ParentView.VisualChildren.Count() != 0)
            {
                DialogBox.Warning(FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CreateSharedInputSettingError"));
                return;
            }

            // The name test ignores case, so "input" and "INPUT" both create an
            // Input_SettingElement. Any other name creates an InputColumn_SettingElement.
            if (string.Equals(parameter.ParentView.Name, "Input", StringComparison.OrdinalIgnoreCase))
            {
                parameter.ParentView.AddChild(new Input_SettingElement());
            }
            else
            {
                parameter.ParentView.AddChild(new InputColumn_SettingElement());
            }

            // The Setting attribute is reset to its default inside an edit. This runs after the
            // container is added, so the input no longer points to a shared setting. The casts
            // require a SettingAttributeView.
            IAttributeBaseView settingAttribute = parameter.ParentView.GetAttributeByName("Setting");
            if (settingAttribute != null)
            {
                ((SettingAttributeView)settingAttribute).BeginEdit();
                settingAttribute.IsDefaultValue = true;
                ((SettingAttributeView)settingAttribute).Value = ((SettingAttributeView)settingAttribute).DefaultValue;
            }

            // The container added just above is taken as the first visual child. First() throws if
            // the view has none.
            GenericParent_SettingsElementView spcificSettings = (GenericParent_SettingsElementView)parameter.ParentView.VisualChildren.First();
            // Activator.CreateInstance needs a parameterless constructor on ElementTypeToAdd. The
            // new element goes under the settings container, not directly under the input.
            IElementBaseView child = spcificSettings.AddChild(Activator.CreateInstance(parameter.ElementTypeToAdd) as ElementBase);
            if (child != null)
            {
                // The parent's visual children are refreshed before the new child becomes current,
                // so the tree shows the container and its new child.
                parameter.ParentView.RefreshVisualChildren();
                child.SetCurrent();
            }
        }
        
        private static bool AddSpecificInputSettingCommandCanExecute(AddElementCommandParam parameter)
        {
            return parameter.ParentView.VisualChildren.Count() == 0;
        }
        
        /// <summary>
        /// The InputSettings node is looked up from the root element. If it cannot be found, the
        /// handler returns without creating anything.
        /// </summary>
        private static void AddSharedInputSettingCommandExecute(AddElementCommandParam parameter)
        {
            IElementBaseView inputSettingsNode = (IElementBaseView)parameter.ParentView.FindAll(Lanlavik.Transformer.Paml.Designer.Model.ElementBase.ROOTELEMENTID, "InputSettings").FirstOrDefault();
            if (inputSettingsNode == null)
            {
                return;
            }
            IElementBaseView settingView = inputSettingsNode.AddChild(Activator.CreateInstance(parameter.ElementTypeToAdd) as InputSettingBaseType);
            if (settingView != null)
            {
                // The new setting's "Id" attribute must be a StringAttributeView. Its value
                // becomes the reference stored on the input.
                string settingId = ((StringAttributeView)settingView.GetAttributeByName("Id")).Value;
                AssociateSharedInputSettingCommandExecute(new AssociateInputSettingCommandParam { InputView = parameter.ParentView, SettingId = settingId });
            }
        }
        
        /// <summary>
        /// Shared settings carry no precondition, so the command is always enabled.
        /// </summary>
        private static bool AddSharedInputSettingCommandCanExecute(AddElementCommandParam parameter)
        {
            return true;
        }

        /// <summary>
        /// The input's Setting values are replaced by a single braced reference, and the attribute
        /// is marked as not default. For example, Id "S1" is stored as "{S1}".
        /// </summary>
        private static void AssociateSharedInputSettingCommandExecute(AssociateInputSettingCommandParam parameter)
        {
            // Casting a null result gives null, which the check below handles, but an attribute of
            // another type makes the cast throw.
            SettingAttributeView settingAttribute = (SettingAttributeView)parameter.InputView.GetAttributeByName("Setting");
            if (settingAttribute != null)
            {
                settingAttribute.BeginEdit();
                settingAttribute.IsDefaultValue = false;
                settingAttribute.Values.Clear();
                settingAttribute.Values.Add("{" + parameter.SettingId + "}");
            }
        }
        
        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="view">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static Action GetCopyComponentAction(IElementBaseView view)
        {
            // Copy, cut and paste each wrap a static ElementBaseView command, with the view as the
            // parameter and no null check.
            return new Action
            {
                Header = FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CopyElement"),
                Command = ElementBaseView<ElementBase>.CopyElementCommand,
                CommandParameter = view,
            };
        }
        
        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="view">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static Action GetCutComponentAction(IElementBaseView view)
        {
            return new Action
            {
                Header = FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.CutElement"),
                Command = ElementBaseView<ElementBase>.CutElementCommand,
                CommandParameter = view,
            };
        }

        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="view">Non documenté</param>
        /// <returns>Non documenté</returns>
        public static Action GetPasteComponentAction(IElementBaseView view)
        {
            // The view passed in is the paste target, given to PasteElementCommand.
            return new Action
            {
                Header = FrameworkResources.Instance.GetString("Transformer.PamlDesignerControl.PasteInElement"),
                Command = ElementBaseView<ElementBase>.PasteElementCommand,
                CommandParameter = view,
            };
        }
        
    }
}
