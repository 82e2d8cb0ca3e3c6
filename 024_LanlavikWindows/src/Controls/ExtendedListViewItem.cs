/*
 * Selects a list view row on left button press, but first lets its ancestors veto the press.
 * Unless the press is already handled, the row raises the bubbling MouseDownCanExecute event. If
 * no handler marks that event handled, the row selects itself, except when it sits inside a
 * DisplayDataItemsControl. RaiseMouseLeftDownEvent lets other code run the row's left button down
 * handling directly.
 */
namespace Lanlavik.Windows.Controls {
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Lanlavik.Windows.Media;

    public class ExtendedListViewItem : ListViewItem {

        /// <summary>
        /// Bubbles from the row up through its ancestors. Any handler that sets Handled stops the
        /// row from selecting itself.
        /// </summary>
        public static readonly RoutedEvent MouseDownCanExecuteEvent =
            EventManager.RegisterRoutedEvent("MouseDownCanExecute", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExtendedListViewItem));

        public event RoutedEventHandler MouseDownCanExecute {
            add {
                AddHandler(MouseDownCanExecuteEvent, value);
            }
            remove {
                RemoveHandler(MouseDownCanExecuteEvent, value);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void RaiseMouseLeftDownEvent(MouseButtonEventArgs e) {
            // Forwards the caller's arguments to the protected OnMouseLeftButtonDown.
            OnMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e) {
            base.OnPreviewMouseLeftButtonDown(e);
            if (!e.Handled) {
                // évènement custom afin de permettre le dernier mot (est ce que l'élément peut est sélectionné, ...)
                RoutedEventArgs e2 = new RoutedEventArgs(MouseDownCanExecuteEvent);
                RaiseEvent(e2);
                if (!e2.Handled) {
                    // DisplayData ?
                    DependencyObject o = ExtendedVisualTreeHelper.GetParentByType(typeof(DisplayDataItemsControl), this);
                    if (o == null) {
                        IsSelected = true;
                    }
                }
            }
        }
    }
}
