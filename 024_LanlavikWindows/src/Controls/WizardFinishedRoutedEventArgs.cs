using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Routed Event Args pour IsFinished
    /// </summary>
    public class WizardFinishedRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public WizardFinishedRoutedEventArgs() : base() { }

        /// <summary>
        /// .ctor
        /// </summary>
        public WizardFinishedRoutedEventArgs(RoutedEvent routedEvent) : base(routedEvent) { }

        /// <summary>
        /// .ctor
        /// </summary>
        public WizardFinishedRoutedEventArgs(RoutedEvent routedEvent, Object source) : base(routedEvent, source) { }

        /// <summary>
        /// IsCanceled
        /// </summary>
        public bool IsCanceled { get; set; }
    }
}
