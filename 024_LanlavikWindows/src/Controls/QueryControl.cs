/*
 * Holds the criteria text and operator of a query and decides when to raise ExecuteRequested so
 * that registered plugins run the query. Three paths lead to ExecuteRequest: a change of Criteria
 * or Operator through Option_Changed, the class-wide binding of QueryManager.ExecuteCommand, and
 * the loss of keyboard focus. Each path passes its trigger, and CanExecuteRequestTrigger compares
 * it with the Trigger property. After the handlers run, IsNewQuery is cleared, and a completed
 * value from a handler is written into the PART_TextBox template part. Changing AttachedDataGrid
 * moves each plugin's query-control part from the old grid to the new one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Lookups;
using DataGrid = Microsoft.Windows.Controls.DataGrid;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Control holding the criteria of a query (text and operator) on an attached grid; the query is run
    /// by its plugins, on the command <see cref="QueryManager.ExecuteCommand"/> or on its trigger.
    /// </summary>
    public class QueryControl : ControlWithPlugins
    {
        /// <summary>
        /// Criteria and Operator share Option_Changed, so editing either one marks the query new
        /// and may run it at once.
        /// </summary>
        public static readonly DependencyProperty CriteriaProperty = DependencyProperty.Register("Criteria", typeof(string), typeof(QueryControl), new UIPropertyMetadata(null, Option_Changed));

        public static readonly DependencyProperty OperatorProperty = DependencyProperty.Register("Operator", typeof(OperatorType), typeof(QueryControl), new UIPropertyMetadata(OperatorType.Contains, Option_Changed));

        /// <summary>
        /// With the default OptionChanged, the query runs as the options change, and the command
        /// stays disabled because CanExecuteRequestTrigger(null) returns false.
        /// </summary>
        public static readonly DependencyProperty TriggerProperty = DependencyProperty.Register("Trigger", typeof(QueryTrigger), typeof(QueryControl), new UIPropertyMetadata(QueryTrigger.OptionChanged));

        public static readonly DependencyProperty AutoCompletionProperty = DependencyProperty.Register("AutoCompletion", typeof(bool), typeof(QueryControl), new UIPropertyMetadata(true));

        /// <summary>
        /// AttachedDataGridPropertyChanged moves the plugins' query-control parts from the old grid
        /// to the new one.
        /// </summary>
        public static readonly DependencyProperty AttachedDataGridProperty = DependencyProperty.Register("AttachedDataGrid", typeof(DataGrid), typeof(QueryControl), new UIPropertyMetadata(null, AttachedDataGridPropertyChanged));

        public static readonly DependencyProperty ExecuteNoActionOnNotFoundProperty = DependencyProperty.Register("ExecuteNoActionOnNotFound", typeof(bool), typeof(QueryControl), new UIPropertyMetadata(false));

        public static readonly DependencyProperty NoSearchResultTimeoutProperty = DependencyProperty.Register("NoSearchResultTimeout", typeof(int), typeof(QueryControl), new UIPropertyMetadata(3000));

        static QueryControl()
        {
            // This binding is registered once for the type, so every instance answers the command.
            // A run from the command has no trigger and no auto completion, and its parameter is
            // passed on as a possible orientation.
            CommandManager.RegisterClassCommandBinding(typeof(QueryControl), new CommandBinding(QueryManager.ExecuteCommand,
                (sender, e) => ((QueryControl)sender).ExecuteRequest(e.Parameter, null, false),
                (sender, e) => ((QueryControl)sender).ExecuteRequestCanExecute(sender, e)));
        }

        public QueryControl()
        {
            // A new control counts as never queried until a request reaches a handler.
            IsNewQuery = true;
        }

        /// <summary>Raised to have the plugins run the query.</summary>
        public event EventHandler<QueryControlExecuteEventArgs> ExecuteRequested;

        public string Criteria
        {
            get { return (string)GetValue(CriteriaProperty); }
            set { SetValue(CriteriaProperty, value); }
        }

        public OperatorType Operator
        {
            get { return (OperatorType)GetValue(OperatorProperty); }
            set { SetValue(OperatorProperty, value); }
        }

        /// <summary>When the query runs by itself, besides the command.</summary>
        public QueryTrigger Trigger
        {
            get { return (QueryTrigger)GetValue(TriggerProperty); }
            set { SetValue(TriggerProperty, value); }
        }

        public bool AutoCompletion
        {
            get { return (bool)GetValue(AutoCompletionProperty); }
            set { SetValue(AutoCompletionProperty, value); }
        }

        public DataGrid AttachedDataGrid
        {
            get { return (DataGrid)GetValue(AttachedDataGridProperty); }
            set { SetValue(AttachedDataGridProperty, value); }
        }

        /// <summary>True if a query finding nothing leaves the grid's selection as it is.</summary>
        public bool ExecuteNoActionOnNotFound
        {
            get { return (bool)GetValue(ExecuteNoActionOnNotFoundProperty); }
            set { SetValue(ExecuteNoActionOnNotFoundProperty, value); }
        }

        /// <summary>Milliseconds the "no result" hint stays shown.</summary>
        public int NoSearchResultTimeout
        {
            get { return (int)GetValue(NoSearchResultTimeoutProperty); }
            set { SetValue(NoSearchResultTimeoutProperty, value); }
        }

        /// <summary>True until the query has run with the current criteria.</summary>
        public bool IsNewQuery { get; internal set; }

        /// <summary>The orientation given as parameter of the command, if any.</summary>
        protected virtual SearchOrientation? DefineOrientation(object parameter)
        {
            // The as-cast gives null for a null parameter or one of another type. For example, a
            // string parameter yields no orientation, and the choice is left to the handlers.
            return parameter as SearchOrientation?;
        }

        protected virtual void ExecuteRequestCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is enabled only when the trigger rules allow a command run and at least
            // one plugin is registered.
            e.CanExecute = CanExecuteRequestTrigger(null) && Plugins.Count > 0;
            e.Handled = true;
        }

        /// <summary>
        /// True if a query may run for the trigger: its own trigger (or the system's), or, for the command
        /// (no trigger), unless the query runs as the options change.
        /// </summary>
        internal virtual bool CanExecuteRequestTrigger(QueryTrigger? trigger)
        {
            // Worked cases with Trigger = LostFocus: trigger LostFocus gives true, OptionChanged
            // gives false, System gives true, and null (the command) gives true. With Trigger =
            // OptionChanged, null gives false.
            return trigger.HasValue ? trigger.Value == Trigger || trigger.Value == QueryTrigger.System : Trigger != QueryTrigger.OptionChanged;
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // Only the loss of focus inside the control triggers a run; gaining focus does not.
            if (!(bool)e.NewValue)
            {
                ExecuteRequest(null, QueryTrigger.LostFocus, false);
            }
        }

        private void ExecuteRequest(object parameter, QueryTrigger? trigger, bool withAutoCompletion)
        {
            // The delegate is copied once, so the null check and the call use the same handler
            // list.
            EventHandler<QueryControlExecuteEventArgs> handler = ExecuteRequested;
            // With no handler attached, or a trigger that is refused, nothing changes, and
            // IsNewQuery keeps its value.
            if (handler == null || !CanExecuteRequestTrigger(trigger))
            {
                return;
            }
            // The criteria are captured before the handlers run, so the completion is applied only
            // if no handler changed the text meanwhile.
            string criteria = Criteria;
            QueryControlExecuteEventArgs args = new QueryControlExecuteEventArgs(DefineOrientation(parameter), withAutoCompletion);
            handler(this, args);
            // This is cleared after every run that reached the handlers, whether or not anything
            // was found.
            IsNewQuery = false;
            // The text box is looked up by its template part name. It is null when no template is
            // applied or when the part is missing or is not a TextBox.
            TextBox textBox = Template == null ? null : Template.FindName("PART_TextBox", this) as TextBox;
            if (args.CompletedValue != null && criteria == Criteria && textBox != null)
            {
                QueryHelper.AutoCompletionTextBox(textBox, args.CompletedValue, AutoCompletionSelectionMode.AddedText, false, null, null);
            }
        }

        /// <summary>
        /// Completion is asked for only when AutoCompletion is on and either an option other than
        /// Criteria changed or the text grew. For example, "ab" to "abc" completes, and "abc" to
        /// "ab" does not. A null value converts to an empty string, so a first entry of "a"
        /// completes.
        /// </summary>
        private static void Option_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QueryControl control = (QueryControl)d;
            // This is set before the request, so the handlers see the query as new.
            control.IsNewQuery = true;
            // Only typing forward is completed, so that the completion can be erased.
            control.ExecuteRequest(null, QueryTrigger.OptionChanged, control.AutoCompletion
                && (e.Property != CriteriaProperty || Convert.ToString(e.NewValue).Length > Convert.ToString(e.OldValue).Length));
        }

        private static void AttachedDataGridPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QueryControl control = (QueryControl)d;
            // Switching grids also makes the next run a new query.
            control.IsNewQuery = true;
            foreach (IQueryPlugin plugin in control.Plugins)
            {
                // Each plugin is asked for its query-control part, and plugins whose part is not a
                // QueryPluginOnQueryControl are skipped.
                QueryPluginOnQueryControl onQueryControl = plugin.GetRealPlugin(control) as QueryPluginOnQueryControl;
                // The old grid is detached before the new one is attached. A null old value skips
                // the detach, and a null new value (clearing the grid) skips the attach.
                if (onQueryControl != null && e.OldValue != null)
                {
                    onQueryControl.DetachDataGrid((DataGrid)e.OldValue);
                }
                if (onQueryControl != null && e.NewValue != null)
                {
                    onQueryControl.AttachDataGrid((DataGrid)e.NewValue);
                }
            }
        }
    }
}
