/*
 * Range control carrying an alert threshold: bounds, current value, a step size and a unit label,
 * all set through the constructor.
 */
using System.Windows.Controls.Primitives;
using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
    public class SeuilAlerte : RangeBase
    {
        /// <summary>
        /// Defaults to 1 and is separate from RangeBase's SmallChange and LargeChange.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("Step",
                                                                                             typeof(double),
                                                                                             typeof(SeuilAlerte),
                                                                                             new PropertyMetadata(1D));

        private string _libUnite;

        public SeuilAlerte(double min, double max, double value, double step, string libUnite)
        {
            // Minimum and Maximum are set before Value so RangeBase coerces the value against the
            // final bounds; for min 0, max 100 and value 150, Value reads 100.
            SetValue(MinimumProperty, min);
            SetValue(MaximumProperty, max);
            SetValue(ValueProperty, value);
            SetValue(StepProperty, step);
            LibUnite = libUnite;
        }

        /// <summary>
        /// A plain field, not a dependency property, so bindings are not notified when a subclass
        /// changes it.
        /// </summary>
        public string LibUnite
        {
            get { return _libUnite; }
            protected set { _libUnite = value; }
        }

        public double Step
        {
            get { return (double)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }
    }

}
