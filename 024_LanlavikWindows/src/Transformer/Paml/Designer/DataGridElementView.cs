namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Transformer.Paml.Designer.Model;

    #region DataGridElementView<TElement>

    /// <summary>
    /// A view class that represents the <see cref="DataGridElement"/> element.
    /// </summary>
    /// <typeparam name="TElement">The type of the element</typeparam>
    public class DataGridElementView<TElement> : ControlTypeView<TElement>
        where TElement : DataGridElement
    {
        /// <summary>
        /// A grid includes both a columns container and a column groups container.
        /// </summary>
        public override IList<Type> IncludedChildrenTypes
        {
            get
            {
                var childrenTypes = base.IncludedChildrenTypes;

                childrenTypes.Add(typeof(DataGrid_ColumnsElement));
                childrenTypes.Add(typeof(DataGrid_ColumnGroupsElement));

                return childrenTypes;
            }
        }

        /// <summary>
        /// Only types that descend from DataGrid_ColumnsElement or DataGrid_ColumnGroupsElement may be added as children.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Type> AllowedChildrenAncestorsTypes
        {
            get
            {
                return new List<Type>() { typeof(DataGrid_ColumnsElement), typeof(DataGrid_ColumnGroupsElement) };
            }
        }

        // Maximum children allowed is 2: to add one columns element and one column groups element
        public override bool AllowAddingChild
        {
            // Count values 0 and 1 still allow adding; at 2 adding stops.
            get { return this.VisualChildren.Count() < 2; }
        }

        /// <summary>
        /// Tree icon for data grids.
        /// </summary>
        public override string IconResourceId
        {
            get { return "IconeFlatPAMLDataGrid"; }
        }
    }

    
    /// <summary>
    /// A view class that represents the <see cref="DataGridElement"/> element.
    /// </summary>
    public class DataGridElementView : DataGridElementView<DataGridElement>
    {
    }

    #endregion
}
