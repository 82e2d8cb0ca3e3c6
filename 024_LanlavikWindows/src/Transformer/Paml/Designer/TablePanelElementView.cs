namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region TablePanelElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="TablePanelElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class TablePanelElementView<TElement> : PanelTypeView<TElement>
        where TElement : TablePanelElement
    {
        /// <summary>
        /// Tree icon for table panels.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLTablePanel"; }
        }

        /// <summary>
        /// Adds the column definitions and rows containers to the base set of included child types,
        /// so a table panel shows both of them.
        /// </summary>
        public override System.Collections.Generic.IList<Type> IncludedChildrenTypes
        {
            get
            {
                var childrenTypes = base.IncludedChildrenTypes;
                childrenTypes.Add(typeof(TablePanel_TableColumnDefinitionsElement));
                childrenTypes.Add(typeof(TablePanel_TableRowsElement));
                return childrenTypes;
            }
        }

        public override bool IsDeleteAllowed
        {
            get { return true; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="TablePanelElement"/> element.
    /// </summary>
    public class TablePanelElementView : TablePanelElementView<TablePanelElement>
    {
        #region Constructors
    
        #endregion
    }

    #endregion

    #region TableColumnDefinitionElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="TableColumnDefinitionElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class TableColumnDefinitionElementView<TElement> : ElementBaseView<TElement>
        where TElement : TableColumnDefinitionElement
    {
        /// <summary>
        /// The label is built from the Width attribute together with its name, because a column
        /// definition has no label of its own.
        /// </summary>
        protected override string AttributeNameForLabel
        {
            get { return "Width"; }
        }

        protected override bool DisplayAttributeNameInLabel
        {
            get { return true; }
        }

        /// <summary>
        /// Column definitions can be deleted one by one.
        /// </summary>
        public override bool IsDeleteAllowed
        {
            get { return true; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="TableColumnDefinitionElement"/> element.
    /// </summary>
    public class TableColumnDefinitionElementView : TableColumnDefinitionElementView<TableColumnDefinitionElement>
    {
    }

    #endregion

    #region TableRowElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="TableRowElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class TableRowElementView<TElement> : ElementBaseView<TElement>
        where TElement : TableRowElement
    {
        public override string IconResourceId
        {
            get { return "IconeTableau"; }
        }

        /// <summary>
        /// Rows receive cut and copy just like visual elements, starting from an empty list when
        /// the base returns null, even though they do not derive from VisualElementTypeView.
        /// </summary>
        public override System.Collections.Generic.IList<Lanlavik.Windows.Input.Action> ContextMenu
        {
            get
            {
                var menuActions = base.ContextMenu;

                if (menuActions == null)
                {
                    menuActions = new List<Lanlavik.Windows.Input.Action>();
                }

                menuActions.Add(ContextMenuGenerationHelper.GetCutComponentAction(this));
                menuActions.Add(ContextMenuGenerationHelper.GetCopyComponentAction(this));

                return menuActions;
            }
        }

        /// <summary>
        /// A row accepts controls, tab controls and blank cells; TablePanelElement is listed as a
        /// model type here, while the other entries are view types.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            get
            {
                return new List<Type>() { typeof(ControlTypeView), typeof(TabControlElementView), typeof(TableBlankElementView), typeof(TablePanelElement) };
            }
        }

        /// <summary>
        /// Tab items are excluded even though they count as controls.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Type> UnallowedChildrenAncestorsTypes
        {
            get
            {
                return new List<Type>() { typeof(TabItemElementView) };
            }
        }

        public override bool IsDeleteAllowed
        {
            get { return true; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="TableRowElement"/> element.
    /// </summary>
    public class TableRowElementView : TableRowElementView<TableRowElement>
    {
    }

    #endregion

    #region TableBlankElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="TableBlankElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class TableBlankElementView<TElement> : ElementBaseView<TElement>
        where TElement : TableBlankElement
    {
        /// <summary>
        /// Blank placeholder cell in a table row; it has its own icon and can be deleted.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLTableBlank"; }
        }

        public override bool IsDeleteAllowed
        {
            get { return true; }
        }
    }


    /// <summary>
    /// A view class that represents the <see cref="TableBlankElement"/> element.
    /// </summary>
    public class TableBlankElementView : TableBlankElementView<TableBlankElement>
    {
    }

    #endregion
}
