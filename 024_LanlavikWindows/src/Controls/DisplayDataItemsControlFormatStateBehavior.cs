/*
 * Adapts the extended-grid format-state behavior to DisplayDataItemsControl by converting between
 * DisplayDataItemsControlFormatState and ExtendedDataGridFormatState. On set, it copies column
 * states and group descriptions into an ExtendedDataGridFormatState kept in _currentFormat and
 * passes it to the base behavior. A Loaded handler can reapply that stored state once and then
 * unsubscribes. On get, it reads the base grid state and rewraps it with the control's name.
 */
using System;
using Lanlavik.Data.FormatState;
using System.Windows;


namespace Lanlavik.Windows.Controls
{
    public class DisplayDataItemsControlFormatStateBehavior : ExtendedDataGridFormatStateBehavior
    {
        /// <summary>
        /// Last state built by SetFormatStateOverride and read by control_Loaded; each set replaces
        /// it, so a handler still waiting for Loaded applies the newest state.
        /// </summary>
        private ExtendedDataGridFormatState _currentFormat;

        /// <summary>
        /// Does not call base.OnElementAttached, so only the columns-settings visibility is set
        /// when the control is attached.
        /// </summary>
        protected override void OnElementAttached(FrameworkElement frameworkElement)
        {
            ((DisplayDataItemsControl) frameworkElement).ColumnsSettingsVisibility = System.Windows.Visibility.Visible;
        }

        protected override void SetFormatStateOverride(DependencyObject obj, FormatStateElementBase format)
        {
            DisplayDataItemsControl control = obj as DisplayDataItemsControl;
            DisplayDataItemsControlFormatState displayfChoiceFormatListOrSearchFormat = format as DisplayDataItemsControlFormatState;

            // Only column states and group descriptions carry over; the incoming Name is not
            // copied into the grid state.
            _currentFormat = new ExtendedDataGridFormatState
                                 {
                                     ColumnFormatStates = displayfChoiceFormatListOrSearchFormat.ColumnFormatStates,
                                     GroupDescriptions = displayfChoiceFormatListOrSearchFormat.GroupDescriptions
                                 };

            if (control != null)
            {
                base.SetFormatStateOverride(control, _currentFormat);
            }
            else
            {
                control.Loaded += control_Loaded;
            }
        }

        private void control_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            DisplayDataItemsControl dataGrid = sender as DisplayDataItemsControl;
            if (dataGrid != null)
            {
                // Goes through SetFormatState rather than the override, then detaches so the state
                // is applied only once per control.
                SetFormatState(dataGrid, _currentFormat);
                (sender as DisplayDataItemsControl).Loaded -= control_Loaded;
            }
        }

        protected override Lanlavik.Data.FormatState.FormatStateElementBase GetFormatStateOverride(DependencyObject obj)
        {
            DisplayDataItemsControl control = obj as DisplayDataItemsControl;

            if (control != null)
            {
                // The direct cast requires the base to return an ExtendedDataGridFormatState. A
                // null result, such as when a column has a negative DisplayIndex, is passed on
                // unchanged.
                ExtendedDataGridFormatState extendedDataGridFormatState = (ExtendedDataGridFormatState)base.GetFormatStateOverride(control);
                if (extendedDataGridFormatState == null)
                    return null;

                // Wraps the grid state in the control-specific type and stamps it with the
                // control's Name so it can be matched to this control later.
                DisplayDataItemsControlFormatState displayDataItemsControlFormatState = new DisplayDataItemsControlFormatState
                {
                    ColumnFormatStates = extendedDataGridFormatState.ColumnFormatStates,
                    GroupDescriptions = extendedDataGridFormatState.GroupDescriptions,
                    Name = control.Name
                };

                return displayDataItemsControlFormatState;
            }

            DisplayDataItemsControlFormatState displayChoiceFormatListFormatState = new DisplayDataItemsControlFormatState
                                                                                        {
                                                                                            ColumnFormatStates = new System.Collections.Generic.List<ExtendedDataGridColumnFormatState>(),
                                                                                            GroupDescriptions = new System.Collections.Generic.List<string>(),
                                                                                            Name = control.Name
                                                                                        };

            return displayChoiceFormatListFormatState;
        }

        protected override Type InternalGetType()
        {
            // Reports the control type this behavior targets.
            return typeof(DisplayDataItemsControl);
        }
    }
}
