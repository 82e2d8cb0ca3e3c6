/*
 * Defines the designer view for an input element, a control with the same child rules, label
 * source and menu handling as the input column view. Only input-setting views may be nested, the
 * label comes from the Label attribute, and the menu swaps the generic add entry for the two
 * setting creation actions.
 */
namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;

    #region InputElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="InputElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class InputElementView<TElement> : ControlTypeView<TElement>
        where TElement : InputElement
    {
        public override IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            get
            {
                return new List<Type>() { typeof(InputSettingBaseTypeView) };
            }
        }

        /// <summary>
        /// The base menu comes from VisualElementTypeView, so it already ends with cut and copy.
        /// The final order is the inherited entries without AddElement, then cut, copy, specific
        /// setting and shared setting.
        /// </summary>
        public override IList<Lanlavik.Windows.Input.Action> ContextMenu
        {
            get
            {
                var menuActions = base.ContextMenu;

                #region Remove the default 'Add Element' selection menu

                // Only the first AddElement entry is removed. The query is enumerated by Count and
                // First before Remove changes the list.
                var addItemMenus = menuActions.Where(action => action.Name == "AddElement");
                if (addItemMenus != null && addItemMenus.Count() > 0)
                {
                    menuActions.Remove(addItemMenus.First());

                } 

                #endregion

                // Appended last, so they follow the cut and copy entries.
                menuActions.Add(ContextMenuGenerationHelper.CreateSpecificInputSetting(this));
                menuActions.Add(ContextMenuGenerationHelper.CreateSharedInputSetting(this));

                return menuActions;
            }
        }

        public override bool IsDeleteAllowed
        {
            get { return true; }
        }

        public override string IconResourceId
        {
            get { return "IconeFlatPAMLInput"; }
        }

        protected override string AttributeNameForLabel
        {
            get { return "Label"; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="InputElement"/> element.
    /// </summary>
    public class InputElementView : InputElementView<InputElement>
    {

    }

    #endregion
}
