/*
 * Code-behind for a WPF user control that lists trace messages as a sequence diagram. Three double
 * dependency properties hold layout sizes. When a cell needs a message as an ISequentialMessage,
 * the converter's request is handled here. A message that already implements the interface is used
 * as is; otherwise the control's own ConvertToSequentialMessage event is raised so that a
 * subscriber can supply one. ScrollToLast selects and shows the newest row.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    /// <summary>
    /// Interaction logic for SequentialDiagramControl.xaml
    /// </summary>
    public partial class SequentialDiagramControl : UserControl
    {
        #region A. Fields, Constructor and loaded

        /// <summary>
        /// Defaults are written as double literals (10.0, 20.0, 40.0) because WPF rejects a default
        /// value whose type differs from the registered double type.
        /// </summary>
        public static readonly DependencyProperty ArrowSizeProperty = DependencyProperty.Register("ArrowSize", typeof(double), typeof(SequentialDiagramControl), new PropertyMetadata(10.0));
        public static readonly DependencyProperty LifeWidthProperty = DependencyProperty.Register("LifeWidth", typeof(double), typeof(SequentialDiagramControl), new PropertyMetadata(20.0));
        public static readonly DependencyProperty LeftWidthProperty = DependencyProperty.Register("LeftWidth", typeof(double), typeof(SequentialDiagramControl), new PropertyMetadata(40.0));

        public SequentialDiagramControl()
        {
            InitializeComponent();
        }

        private void ContentPresenter_Loaded(object sender, EventArgs e)
        {
        }

        #endregion A. Fields, Constructor and loaded

        #region B. Properties

        public double ArrowSize
        {
            get { return (double)GetValue(ArrowSizeProperty); }
            set { SetValue(ArrowSizeProperty, value); }
        }

        public double LifeWidth
        {
            get { return (double)GetValue(LifeWidthProperty); }
            set { SetValue(LifeWidthProperty, value); }
        }

        public double LeftWidth
        {
            get { return (double)GetValue(LeftWidthProperty); }
            set { SetValue(LeftWidthProperty, value); }
        }

        #endregion B. Properties

        #region C. Events
        /// <summary>
        /// Raised only for messages that do not already implement ISequentialMessage; a subscriber
        /// answers by setting SequentialMessage on the event args.
        /// </summary>
        internal event EventHandler<ConvertToSequentialMessageEventArgs> ConvertToSequentialMessage;

        # region Support methods

        /// <summary>
        /// Return a sequential message from the original message,
        /// either a message is already implementing the ISequentialMessage interface,
        /// either we raise the ConvertToSequentialMessage event to convert the original message into a sequential message.
        /// </summary>
        /// <param name="originalMessage">The original message</param>
        /// <returns>the sequantial message</returns>
        private ISequentialMessage GetSequentialMessage(object originalMessage)
        {
            ISequentialMessage sequentialMessage = originalMessage as ISequentialMessage;

            // The result stays null when there is no subscriber or when every subscriber leaves
            // SequentialMessage unset; a null originalMessage also reaches the event, since the
            // cast yields null.
            if (sequentialMessage == null && ConvertToSequentialMessage != null)
            {
                ConvertToSequentialMessageEventArgs convertToSequentialMessageEventArgs = new ConvertToSequentialMessageEventArgs(originalMessage);

                ConvertToSequentialMessage(this, convertToSequentialMessageEventArgs);

                sequentialMessage = convertToSequentialMessageEventArgs.SequentialMessage;
            }

            return sequentialMessage;
        }
        #endregion Support methods

        /// <summary>
        /// Relays the converter's request to the same lookup, so both paths share one conversion
        /// rule.
        /// </summary>
        private void xMessageToSequentialCellConverter_ConvertToSequentialMessage(object sender, ConvertToSequentialMessageEventArgs e)
        {
            e.SequentialMessage = GetSequentialMessage(e.OriginalMessage);
        }

        #endregion C. Events

        #region D. Methods

        internal void ScrollToLast()
        {
            // With 5 items this selects index 4; with no items it sets -1, which clears the
            // selection.
            xListView.SelectedIndex = xListView.Items.Count - 1;
            xListView.ScrollIntoView(xListView.SelectedItem);
        }
        #endregion D. Methods
    }
}
