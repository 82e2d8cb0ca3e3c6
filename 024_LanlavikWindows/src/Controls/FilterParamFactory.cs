/*
 * Builds filter parameters of a given type. It wires the parent column settings, sets the bound
 * property path and has the filter create its element, in that order.
 */
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Expressions;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    public static class FilterParamFactory
    {
        // Cette surcharge ne prend pas de colonne en paramètre.
        public static T CreateFilterParam<T>(string path, ExtendedDataGridColumnParam parent) where T : FilterParamBase, new()
        {
            return CreateFilterParam<T>(path, null, parent);
        }

        /// <summary>
        /// ConvertedValueColumn is set only after CreateFilterElement has run, so element creation
        /// happens before the column is assigned.
        /// </summary>
        internal static T CreateFilterParam<T>(string path, IConvertedValueColumn column, ExtendedDataGridColumnParam parent) where T : FilterParamBase, new()
        {
            var filterParam = new T();

            filterParam.Parent = parent;
            filterParam.SetPath(path);
            filterParam.CreateFilterElement();

            filterParam.ConvertedValueColumn = column;

            return filterParam;
        }
    }
}
