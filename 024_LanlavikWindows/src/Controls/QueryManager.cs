using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The query command and the attached properties telling how a column takes part in queries.
    /// </summary>
    public static class QueryManager
    {
        /// <summary>Runs the query of a <see cref="QueryControl"/>.</summary>
        public static readonly RoutedCommand ExecuteCommand = new RoutedCommand("Execute", typeof(QueryManager));

        /// <summary>Order of the column among the queried ones; below 0 the column is not queried.</summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.RegisterAttached("Index", typeof(int), typeof(QueryManager), new UIPropertyMetadata(-1));

        /// <summary>True if the column is queried by default.</summary>
        public static readonly DependencyProperty IsDefaultProperty = DependencyProperty.RegisterAttached("IsDefault", typeof(bool), typeof(QueryManager), new UIPropertyMetadata(false));

        /// <summary>True if the user may choose the column for the query.</summary>
        public static readonly DependencyProperty CanUserChooseProperty = DependencyProperty.RegisterAttached("CanUserChoose", typeof(bool), typeof(QueryManager), new UIPropertyMetadata(true));

        /// <summary>True if the column is filtered by a filter plugin.</summary>
        public static readonly DependencyProperty IsFilterProperty = DependencyProperty.RegisterAttached("IsFilter", typeof(bool), typeof(QueryManager), new UIPropertyMetadata(false));

        /// <summary>True if the column is shown in the list of a filter plugin.</summary>
        public static readonly DependencyProperty IsVisibleInFilterListProperty = DependencyProperty.RegisterAttached("IsVisibleInFilterList", typeof(bool), typeof(QueryManager), new UIPropertyMetadata(true));

        public static int GetIndex(DependencyObject obj)
        {
            return (int)obj.GetValue(IndexProperty);
        }

        public static bool GetIsDefault(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDefaultProperty);
        }

        public static bool GetCanUserChoose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanUserChooseProperty);
        }

        public static bool GetIsFilter(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFilterProperty);
        }

        public static void SetIsFilter(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFilterProperty, value);
        }

        public static bool GetIsVisibleInFilterList(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsVisibleInFilterListProperty);
        }
    }
}
