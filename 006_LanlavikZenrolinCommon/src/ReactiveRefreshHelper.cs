using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// The helper for improved refreshing behavior in UI
    /// </summary>
    public static class ReactiveRefreshHelper
    {
        /// <summary>
        /// Per text box: the owning module, the pending timer (null when none) and the delay in ms.
        /// </summary>
        private static Dictionary<FrameworkElement, Tuple<object, Timer, int>> _componentToRefresh = new Dictionary<FrameworkElement, Tuple<object, Timer, int>>();

        /// <summary>
        /// Add a delay to the refresh action of ClearBusinessResult method
        /// </summary>
        /// <param name="module">the corresponding module instance</param>
        /// <param name="element">the focused element</param>
        /// <param name="delay">the delay in ms</param>
        public static void AddRefreshByDelay(object module,ExtendedTextBox element,int delay = 500)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            element.TextChanged -= Element_TextChanged;
            element.TextChanged += Element_TextChanged;
            // A second registration keeps one handler and the first module and delay.
            if(!_componentToRefresh.Any(entry => entry.Key.Equals(element)))
            {
                _componentToRefresh.Add(element,new Tuple<object, Timer, int>(module,null,delay));
            }
        }

        /// <summary>
        /// Remove the delayed refresh of ClearBusinessResult method
        /// </summary>
        /// <param name="element">the focused element</param>
        public static void RemoveRefreshByDelay(this ExtendedTextBox element)
        {
            if(element == null)
            {
                throw new ArgumentNullException("element");
            }

            element.TextChanged -= Element_TextChanged;
            // Removing an unregistered element is a no-op here, but its next TextChanged, if still
            // hooked, would throw on the missing key.
            _componentToRefresh.Remove(element);
        }

        private static void Element_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Throws KeyNotFoundException if the sender was never registered through
            // AddRefreshByDelay.
            var tuple = _componentToRefresh[(FrameworkElement)sender];
            object module = tuple.Item1;
            Timer timer = tuple.Item2;
            int delay = tuple.Item3;

            // Each keystroke restarts the wait: with a 500 ms delay, typing every 200 ms never
            // fires until the user pauses 500 ms.
            if(timer != null)
            {
                timer.Stop();
                timer.Dispose();
            }
          
            // Looked up by name on the module; if it has no public ClearBusinessResult this is
            // null and Invoke in the tick throws.
            var clearBusinessResultMethod = module.GetType().GetMethod("ClearBusinessResult");
            timer = new Timer
            {
                Interval = delay,
                
            };
            timer.Tick += (s, eA) =>
            {
                // Skips the refresh when focus has moved to another control during the delay.
                if (sender.Equals(BindingHelper.GetFocusComponent()))
                {
                    BindingHelper.UpdateSourceFromFocusedElement();
                    clearBusinessResultMethod.Invoke(module, null);
                }
                timer.Stop();
                timer.Dispose();
                // Clears only the lambda's captured variable; the dictionary entry keeps the
                // disposed timer, which the next keystroke stops and disposes again.
                timer = null;
            };
            _componentToRefresh[(FrameworkElement)sender] = new Tuple<object, Timer, int>(module, timer, delay);
                timer.Start();
            }
    }
}
