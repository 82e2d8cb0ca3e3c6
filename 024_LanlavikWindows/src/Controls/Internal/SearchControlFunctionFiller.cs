/*
 * Fills a search query's per-column function arrays from a search control's column descriptions.
 * SetFunctionInParam allocates two arrays sized to the description count, then visits each
 * description in turn. For a column implementing IConvertedValueColumn, it stores at that
 * description's index a parameter object holding the column, plus a function that returns the
 * column's converted value. Slots for other columns stay null. The description being handled is
 * kept in a property between calls, so FillParams depends on being reached from inside that loop.
 */
using System;
using System.Linq;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Collections.ObjectModel;
using Lanlavik.Data.Expressions;

namespace Lanlavik.Windows.Controls.Internal
{
    class SearchControlFunctionFiller
    {
        private ObservableCollection<QueryColumnDescription> ColumnDescriptions
        {
            get;
            set;
        }

        private QueryColumnDescription Description
        {
            get;
            set;
        }

        private QuerySearchParams Param
        {
            get;
            set;
        }

        public SearchControlFunctionFiller(SearchControl searchControl)
        {
            // Stores a reference to the control's collection, so later calls see any descriptions
            // added to it meanwhile.
            this.ColumnDescriptions = searchControl.ColumnDescriptions;
        }

        internal QuerySearchParams SetFunctionInParam(QuerySearchParams param)
        {
            this.Param = param;
            // With no descriptions, the arrays already on param are left as they were rather than
            // replaced with empty ones.
            if (ColumnDescriptions.Any())
            {
                this.Param.ExpressionFunctionsParameters = new SearchPropertyExpressionFunctionParameters[ColumnDescriptions.Count];
                this.Param.ExpressionAdditionalFunctions = new Func<ExpressionFunctionParametersBase, object>[ColumnDescriptions.Count];
                foreach (var description in ColumnDescriptions)
                {
                    Description = description;
                    FillParamsWithConverter(Description.Column);
                }
            }
            return Param;
        }

        private void FillParamsWithConverter(Microsoft.Windows.Controls.DataGridColumn column)
        {
            var convertedColumn = column as IConvertedValueColumn;
            if (convertedColumn != null)
            {
                FillParams(convertedColumn);
            }
        }

        private void FillParams(IConvertedValueColumn column)
        {
            // The description's position in the collection is the slot in both arrays, which keeps
            // them parallel to ColumnDescriptions; IndexOf gives the first equal entry.
            var idx = ColumnDescriptions.IndexOf(Description);
            if (idx!=-1)
            {
                var funcParam = new SearchPropertyExpressionFunctionParameters() { ConvertedValueColumn = column };
                Param.ExpressionFunctionsParameters[idx] = funcParam;
                ((Func<ExpressionFunctionParametersBase, object>[])Param.ExpressionAdditionalFunctions)[idx] = FunctionForConvertedValueColumn;
            }
        }

        private object FunctionForConvertedValueColumn(ExpressionFunctionParametersBase args)
        {
            var param = args as SearchPropertyExpressionFunctionParameters;
            if (param != null)
            {
                // Returns the value as the column converts it rather than the raw property value;
                // args of any other type give null.
                return param.ConvertedValueColumn.GetConvertedValue(param.Property);
            }
            else
            {
                return null;
            }
        }
    }
}
