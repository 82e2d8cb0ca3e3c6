using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Runs queries on lists of items: the criteria compared, with the operator, to the value of each path.
    /// </summary>
    public static class QueryHelper
    {
        /// <summary>Raised when a search reached the end of the list and is about to go on from its other end; cancel to stop it.</summary>
        public static event EventHandler<CancelWeakEventArgs> PreviewRestartSearchFromBeginning;

        /// <summary>A predicate telling whether an item matches the criteria on one of the paths.</summary>
        internal static Predicate<object> Filter(QueryParamsBase param)
        {
            List<KeyValuePair<string, Predicate<object>>> matches = GetMatches(param);
            return item => matches.Any(match => match.Value(item));
        }

        /// <summary>
        /// The next item matching the criteria, in the orientation asked: from after (or before) the start item, else
        /// from the current item for a line orientation or from the end of the list for the others; null if none.
        /// </summary>
        internal static object Search(IEnumerable items, QuerySearchParams param, bool withAutoCompletion, out string autocompletion)
        {
            autocompletion = null;
            List<object> list = items.Cast<object>().ToList();
            Predicate<object> filter = Filter(param);
            bool forward = param.Orientation == SearchOrientation.LineWithLast || param.Orientation == SearchOrientation.FirstLine;
            int step = forward ? 1 : -1;
            int start = param.StartItem == null ? -1 : list.IndexOf(param.StartItem);
            ICollectionView view = items as ICollectionView;
            if (start >= 0)
            {
                start += step;
            }
            else if (view != null && view.CurrentPosition >= 0 && view.CurrentPosition < list.Count
                && (param.Orientation == SearchOrientation.LineWithFirst || param.Orientation == SearchOrientation.LineWithLast))
            {
                start = view.CurrentPosition;
            }
            else
            {
                start = forward ? 0 : list.Count - 1;
            }
            object result = null;
            for (int i = 0; i < list.Count && result == null; i++)
            {
                int index = start + i * step;
                if (index == list.Count || index == -1)
                {
                    CancelWeakEventArgs args = new CancelWeakEventArgs();
                    EventHandler<CancelWeakEventArgs> handler = PreviewRestartSearchFromBeginning;
                    if (handler != null)
                    {
                        handler(null, args);
                    }
                    if (args.Cancel)
                    {
                        break;
                    }
                }
                index = (index % list.Count + list.Count) % list.Count;
                if (filter(list[index]))
                {
                    result = list[index];
                }
            }
            if (withAutoCompletion && result != null)
            {
                autocompletion = Convert.ToString(GetQueryMatchValue(result, param), CultureInfo.CurrentCulture);
            }
            return result;
        }

        /// <summary>The value of the first path on which the item matches the criteria, else of the first path; null without path.</summary>
        /// <exception cref="MissingMemberException">The path names no property of the item.</exception>
        internal static object GetQueryMatchValue(object item, QueryParamsBase param)
        {
            List<KeyValuePair<string, Predicate<object>>> matches = GetMatches(param);
            string path = matches.FirstOrDefault(match => match.Value(item)).Key ?? matches.Select(match => match.Key).FirstOrDefault();
            try
            {
                return path == null ? null : ExpressionManager.Execute(Expression.Property(path), item);
            }
            catch (ArgumentException e)
            {
                throw new MissingMemberException(e.Message);
            }
        }

        /// <summary>Writes the completed text in the text box and selects as asked, at once or once the input is handled.</summary>
        internal static void AutoCompletionTextBox(TextBox textBox, string completedValue, AutoCompletionSelectionMode selectionMode, bool asynchrone, Action beginning, Action ending)
        {
            Action complete = () =>
            {
                beginning?.Invoke();
                try
                {
                    string typed = textBox.Text.Substring(0, Math.Min(textBox.SelectionStart, textBox.Text.Length));
                    textBox.Text = completedValue ?? string.Empty;
                    switch (selectionMode)
                    {
                        case AutoCompletionSelectionMode.AddedText:
                            int start = textBox.Text.StartsWith(typed, StringComparison.CurrentCultureIgnoreCase) ? typed.Length : 0;
                            textBox.Select(start, textBox.Text.Length - start);
                            break;
                        case AutoCompletionSelectionMode.AllText:
                            textBox.SelectAll();
                            break;
                        case AutoCompletionSelectionMode.FocusAtEnd:
                            textBox.Select(textBox.Text.Length, 0);
                            break;
                    }
                }
                finally
                {
                    ending?.Invoke();
                }
            };
            if (asynchrone)
            {
                textBox.Dispatcher.BeginInvoke(complete, DispatcherPriority.Input);
            }
            else
            {
                complete();
            }
        }

        /// <summary>
        /// For each path, a predicate comparing its value with the criteria; a search's functions, at the index
        /// of the path, turn the value read into the value compared. A path the item lacks does not match.
        /// </summary>
        private static List<KeyValuePair<string, Predicate<object>>> GetMatches(QueryParamsBase param)
        {
            QuerySearchParams search = param as QuerySearchParams;
            string[] paths = param.Paths ?? new string[0];
            List<KeyValuePair<string, Predicate<object>>> matches = new List<KeyValuePair<string, Predicate<object>>>();
            for (int i = 0; i < paths.Length; i++)
            {
                if (string.IsNullOrEmpty(paths[i]))
                {
                    continue;
                }
                Expression expression = Expression.Compare(param.Operator, Expression.Property(paths[i]), Expression.Constant(param.Criteria));
                Func<ExpressionFunctionParametersBase, object> function = search != null && search.ExpressionAdditionalFunctions != null && i < search.ExpressionAdditionalFunctions.Length
                    ? search.ExpressionAdditionalFunctions[i] as Func<ExpressionFunctionParametersBase, object> : null;
                ExpressionFunctionParametersBase parameters = function != null && search.ExpressionFunctionsParameters != null && i < search.ExpressionFunctionsParameters.Length
                    ? search.ExpressionFunctionsParameters[i] : null;
                Predicate<object> predicate = ExpressionManager.GetPredicate<object>(expression, function, parameters);
                matches.Add(new KeyValuePair<string, Predicate<object>>(paths[i], item =>
                {
                    try
                    {
                        return predicate(item);
                    }
                    catch (ArgumentException)
                    {
                        return false;
                    }
                }));
            }
            return matches;
        }
    }
}
