/*
 * Defines the designer view for an input column element. It accepts only input-setting views as
 * children, takes its label from the Label attribute and may be deleted. Its context menu starts
 * from the inherited one, drops the generic add entry and appends the two setting creation actions
 * from ContextMenuGenerationHelper, so settings are attached through those actions.
 */
namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;

    #region InputColumnElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="InputColumnElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class InputColumnElementView<TElement> : ElementBaseView<TElement>
        where TElement : InputColumnElement
    {
        /// <summary>
        /// Children are limited to descendants of InputSettingBaseTypeView, the base that the text,
        /// number, date, bool, radio, list and label setting views all derive from.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            get
            {
                return new List<Type>() { typeof(InputSettingBaseTypeView) };
            }
        }

        public override string IconResourceId
        {
            get { return "IconeFlatPAMLInput"; }
        }

        protected override string AttributeNameForLabel
        {
            get { return "Label"; }
        }

        public override System.Collections.Generic.IList<Lanlavik.Windows.Input.Action> ContextMenu
        {
            get
            {
                var menuActions = base.ContextMenu;

                #region Remove the default 'Add Element' selection menu

                // Where is lazy: Count and First each enumerate it, and Remove runs only after
                // both. Only the first entry named AddElement is removed.
                var addItemMenus = menuActions.Where(action => action.Name == "AddElement");
                if (addItemMenus != null && addItemMenus.Count() > 0)
                {
                    menuActions.Remove(addItemMenus.First());

                }

                #endregion

                // These are added after the removal, so the two setting actions always end the
                // menu, specific before shared.
                menuActions.Add(ContextMenuGenerationHelper.CreateSpecificInputSetting(this));
                menuActions.Add(ContextMenuGenerationHelper.CreateSharedInputSetting(this));

                return menuActions;
            }
        }

        public override bool IsDeleteAllowed
        {
            get { return true; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="InputColumnElement"/> element.
    /// </summary>
    public class InputColumnElementView : InputColumnElementView<InputColumnElement>
    {
        #region Constructors

        #endregion
    }

    #endregion
}
