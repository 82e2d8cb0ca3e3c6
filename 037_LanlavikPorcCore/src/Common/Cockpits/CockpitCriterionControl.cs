/*
 * Shows one cockpit criterion as a single horizontal row of three text blocks (the value, the
 * previous value and the trend's percentage), with the control's tool tip taken from TrendTooltip.
 * Each text block is bound by name to a dependency property of the control itself, so the row is
 * built once in the constructor and then follows those properties as a parent sets or binds them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// A criterion of the cockpit form: its value over the aggregated period, beside that of the previous period, with
    /// the trend between them (its evaluation, percentage and tool tip).
    /// </summary>
    public class CockpitCriterionControl : UserControl
    {
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(object), typeof(CockpitCriterionControl));

        /// <summary>
        /// Each property is registered without metadata, so its default is null and its text block
        /// stays empty until a value is set or bound.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(CockpitCriterionControl));

        public static readonly DependencyProperty PreviousValueProperty = DependencyProperty.Register("PreviousValue", typeof(object), typeof(CockpitCriterionControl));

        public static readonly DependencyProperty TrendEvaluationProperty = DependencyProperty.Register("TrendEvaluation", typeof(object), typeof(CockpitCriterionControl));

        public static readonly DependencyProperty TrendPercentageVariationProperty = DependencyProperty.Register("TrendPercentageVariation", typeof(object), typeof(CockpitCriterionControl));

        public static readonly DependencyProperty TrendTooltipProperty = DependencyProperty.Register("TrendTooltip", typeof(object), typeof(CockpitCriterionControl));

        /// <summary>
        /// Shows the value, the previous value and the trend's percentage on one line, the trend's tool tip over it.
        /// </summary>
        public CockpitCriterionControl()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            // The array's order is the order of the text blocks from left to right: value,
            // previous value, then the trend's percentage.
            foreach (DependencyProperty property in new[] { ValueProperty, PreviousValueProperty, TrendPercentageVariationProperty })
            {
                TextBlock text = new TextBlock { Margin = new Thickness(5, 2, 5, 2) };
                // The path is the registered name, so the binding only finds the property while
                // that name matches the CLR wrapper below. The source is the control itself, not
                // its DataContext, so the blocks show the control's own properties whatever
                // DataContext it inherits.
                text.SetBinding(TextBlock.TextProperty, new Binding(property.Name) { Source = this });
                panel.Children.Add(text);
            }

            // RelativeSource.Self points the tool tip at this same control, so setting
            // TrendTooltip changes the hover text of the whole row.
            SetBinding(ToolTipProperty, new Binding(TrendTooltipProperty.Name) { RelativeSource = RelativeSource.Self });
            Content = panel;
        }

        public object SelectedValue
        {
            get { return GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public object PreviousValue
        {
            get { return GetValue(PreviousValueProperty); }
            set { SetValue(PreviousValueProperty, value); }
        }

        public object TrendEvaluation
        {
            get { return GetValue(TrendEvaluationProperty); }
            set { SetValue(TrendEvaluationProperty, value); }
        }

        public object TrendPercentageVariation
        {
            get { return GetValue(TrendPercentageVariationProperty); }
            set { SetValue(TrendPercentageVariationProperty, value); }
        }

        public object TrendTooltip
        {
            get { return GetValue(TrendTooltipProperty); }
            set { SetValue(TrendTooltipProperty, value); }
        }
    }
}
