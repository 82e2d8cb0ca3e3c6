namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region TabControlElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="TabControlElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class TabControlElementView<TElement> : VisualElementTypeView<TElement>
        where TElement : TabControlElement
    {
        /// <summary>
        /// Tree icon for tab controls.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLTabControl"; }
        }

        /// <summary>
        /// Adds the Items container on top of the base types, so tab items sit under
        /// TabControl_ItemsElement.
        /// </summary>
        public override System.Collections.Generic.IList<Type> IncludedChildrenTypes
        {
            get
            {
                var childrenTypes = base.IncludedChildrenTypes;
                childrenTypes.Add(typeof(TabControl_ItemsElement));
                return childrenTypes;
            }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="TabControlElement"/> element.
    /// </summary>
    public class TabControlElementView : TabControlElementView<TabControlElement>
    {
        #region Constructors

        #endregion
    }

    #endregion

    #region TabItemElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="TabItemElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class TabItemElementView<TElement> : LabeledContentControlTypeView<TElement>
        where TElement : TabItemElement
    {
        #region Constructors

        #endregion
    }


    /// <summary>
    /// A view class that represents the <see cref="TabItemElement"/> element.
    /// </summary>
    public class TabItemElementView : TabItemElementView<TabItemElement>
    {
        #region Constructors

        #endregion
    }

    #endregion
}
