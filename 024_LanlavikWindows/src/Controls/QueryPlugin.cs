/*
 * Defines the options shared by a query plugin on both kinds of control: default operator,
 * trigger, orientation, auto completion, delay, error message and the queried columns. Every
 * change of the four dependency properties is routed to the virtual OptionChanged hook. Attaching
 * goes through GetRealPlugin, which picks the OnLookup or OnQueryControl part, and the outer
 * plugin then registers itself on a control that holds plugins. Detaching undoes these steps in
 * reverse order. The column descriptions decide which paths are queried by default.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A query plugin for lookups and query controls: its options and the columns it queries; the work
    /// on each kind of control is done by <see cref="OnLookup"/> and <see cref="OnQueryControl"/>.
    /// </summary>
    public abstract class QueryPlugin : DependencyObject, IQueryPlugin
    {
        /// <summary>
        /// All four dependency properties use Option_Changed, so subclasses see every option change
        /// in OptionChanged.
        /// </summary>
        public static readonly DependencyProperty DefaultOperatorProperty = DependencyProperty.Register("DefaultOperator", typeof(OperatorType), typeof(QueryPlugin), new UIPropertyMetadata(OperatorType.Like, Option_Changed));

        public static readonly DependencyProperty TriggerProperty = DependencyProperty.Register("Trigger", typeof(QueryTrigger), typeof(QueryPlugin), new UIPropertyMetadata(QueryTrigger.OptionChanged, Option_Changed));

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(SearchOrientation), typeof(QueryPlugin), new UIPropertyMetadata(SearchOrientation.LineWithLast, Option_Changed));

        public static readonly DependencyProperty AutoCompletionProperty = DependencyProperty.Register("AutoCompletion", typeof(bool), typeof(QueryPlugin), new UIPropertyMetadata(true, Option_Changed));

        /// <summary>
        /// The collection instance is never replaced. SetColumnDescriptions refills it in place, so
        /// anyone observing it stays subscribed.
        /// </summary>
        private readonly ObservableCollection<QueryColumnDescription> _columnDescriptions = new ObservableCollection<QueryColumnDescription>();

        protected QueryPlugin()
        {
            // The defaults are to report an empty result and to wait 300 ms.
            WithErrorMessage = true;
            SearchDelay = 300;
        }

        public OperatorType DefaultOperator
        {
            get { return (OperatorType)GetValue(DefaultOperatorProperty); }
            set { SetValue(DefaultOperatorProperty, value); }
        }

        public QueryTrigger Trigger
        {
            get { return (QueryTrigger)GetValue(TriggerProperty); }
            set { SetValue(TriggerProperty, value); }
        }

        public SearchOrientation Orientation
        {
            get { return (SearchOrientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public bool AutoCompletion
        {
            get { return (bool)GetValue(AutoCompletionProperty); }
            set { SetValue(AutoCompletionProperty, value); }
        }

        /// <summary>Milliseconds of quiet typing before a lookup searches.</summary>
        public int SearchDelay { get; set; }

        /// <summary>True if a query finding nothing says so; the resolver may turn it off.</summary>
        public bool WithErrorMessage { get; set; }

        public ObservableCollection<QueryColumnDescription> ColumnDescriptions
        {
            get { return _columnDescriptions; }
        }

        /// <summary>True when there are descriptions and each knows the path it queries.</summary>
        public bool IsColumnDescriptionsInitialize
        {
            // An empty collection gives false. For example, two descriptions where one has a null
            // Path also give false.
            get { return _columnDescriptions.Count > 0 && _columnDescriptions.All(description => description.Path != null); }
        }

        protected abstract QueryPluginOnLookup OnLookup { get; }

        protected abstract QueryPluginOnQueryControl OnQueryControl { get; }

        /// <summary>Replaces the column descriptions (null leaves none).</summary>
        public void SetColumnDescriptions(IEnumerable<QueryColumnDescription> descriptions)
        {
            // The list is cleared first, so a null argument leaves it empty and raises only the
            // reset notification.
            _columnDescriptions.Clear();
            if (descriptions != null)
            {
                foreach (QueryColumnDescription description in descriptions)
                {
                    _columnDescriptions.Add(description);
                }
            }
        }

        /// <summary>The paths of the default columns, or of all the columns when none is default, in the columns' order.</summary>
        public string[] GetDefaultPaths()
        {
            // For columns A (default), B and C (default), the result is [A, C]. When none is
            // default, the result is [A, B, C], and an empty collection gives an empty array.
            IEnumerable<QueryColumnDescription> descriptions = _columnDescriptions.Any(description => description.IsDefault)
                ? _columnDescriptions.Where(description => description.IsDefault) : _columnDescriptions;
            return descriptions.Select(description => description.Path).ToArray();
        }

        /// <summary>
        /// The binding is set through BindingOperations because this object is a plain
        /// DependencyObject and has no SetBinding method of its own.
        /// </summary>
        public BindingExpressionBase SetBinding(DependencyProperty dp, BindingBase binding)
        {
            return BindingOperations.SetBinding(this, dp, binding);
        }

        /// <summary>
        /// The part for the control's kind is attached first. Then this outer plugin, not its part,
        /// is registered on the control, so the control's plugin list holds the QueryPlugin.
        /// </summary>
        protected virtual void AttachControl(UIElement control)
        {
            ((IQueryPlugin)this).GetRealPlugin(control).AttachControl(control);
            IControlWithPlugins owner = control as IControlWithPlugins;
            if (owner != null)
            {
                owner.RegisterPlugin(this);
            }
        }

        /// <summary>
        /// This reverses AttachControl: the plugin is unregistered from the control before its part
        /// is detached.
        /// </summary>
        protected virtual void DetachControl(UIElement control)
        {
            IControlWithPlugins owner = control as IControlWithPlugins;
            if (owner != null)
            {
                owner.UnregisterPlugin(this);
            }
            ((IQueryPlugin)this).GetRealPlugin(control).DetachControl(control);
        }

        /// <summary>
        /// This receives the changed property and its new value. The base version does nothing.
        /// </summary>
        protected virtual void OptionChanged(DependencyProperty property, object newValue)
        {
        }

        private static void Option_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((QueryPlugin)d).OptionChanged(e.Property, e.NewValue);
        }

        void IQueryPlugin.AttachControl(UIElement control)
        {
            AttachControl(control);
        }

        void IQueryPlugin.DetachControl(UIElement control)
        {
            DetachControl(control);
        }

        bool IQueryPlugin.CanAttachControl(Type controlType)
        {
            // Subclasses of Lookup or QueryControl are accepted as well.
            return typeof(Lookup).IsAssignableFrom(controlType) || typeof(QueryControl).IsAssignableFrom(controlType);
        }

        IQueryPlugin IQueryPlugin.GetRealPlugin(UIElement control)
        {
            // Each call reads the abstract property again. Any control that is neither kind gets
            // null.
            if (control is Lookup)
            {
                return OnLookup;
            }
            return control is QueryControl ? OnQueryControl : null;
        }
    }
}
