/*
 * A Slider subclass with no members or behavior of its own beyond a public parameterless
 * constructor.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedSlider : Slider
    {
        public ExtendedSlider()
        {
        }
    }
}
