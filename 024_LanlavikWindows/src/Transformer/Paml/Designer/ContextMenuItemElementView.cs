namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using Lanlavik.Windows.Input;

    #region ContextMenuItemElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="ContextMenuItemElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class ContextMenuItemElementView<TElement> : ElementBaseView<TElement>
        where TElement : ContextMenuItemElement
    {
        /// <summary>
        /// Menu items may only contain further menu items, which lets menus nest.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            get
            {
                return new System.Collections.Generic.List<Type>() 
                {
                    typeof(ContextMenuItemElementView)
                };
            }
        }

        /// <summary>
        /// Any menu item can be removed from the tree.
        /// </summary>
        public override bool IsDeleteAllowed
        {
            get { return true; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="ContextMenuItemElement"/> element.
    /// </summary>
    public class ContextMenuItemElementView : ContextMenuItemElementView<ContextMenuItemElement>
    {

        #region Constructors

        #endregion
    }

    #endregion
}
