using System;
using System.Linq;
using System.Windows;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Reads and gives back the format state of a form: the size and state of the window of a form shown as a
    /// dialog, and the display mode (its position among the form's allowed modes).
    /// </summary>
    public class UIFormFormatStateBehavior : FormatStateBehaviorBase
    {
        /// <summary>
        /// The forms.
        /// </summary>
        protected override Type InternalGetType()
        {
            return typeof(UIFormBase);
        }

        /// <summary>
        /// The state of <paramref name="obj"/>; the size stays unset (NaN) for a form not shown as a dialog.
        /// </summary>
        public override FormatStateElementBase GetFormatState(DependencyObject obj)
        {
            UIFormBase form = (UIFormBase)obj;
            UIFormFormatState state = new UIFormFormatState { Name = form.Name };
            Window window = Window.GetWindow(form);
            if (window != null && form.IsDialogShowing)
            {
                // A maximized or minimized window keeps its normal size, so that size is saved.
                Size size = window.WindowState == WindowState.Normal || window.RestoreBounds.IsEmpty
                    ? new Size(window.ActualWidth, window.ActualHeight)
                    : window.RestoreBounds.Size;
                state.Width = size.Width;
                state.Height = size.Height;
                state.WindowState = (UIFormFormatState.WindowStateEnum)window.WindowState;
            }
            DisplayDataModeCollection modes = form.AllowedDisplayDataModes;
            state.CurrentDisplayDataMode = modes != null && modes.Contains(form.CurrentDisplayDataMode) ? form.CurrentDisplayDataMode.Id : null;
            return state;
        }

        /// <summary>
        /// Gives <paramref name="format"/> back to <paramref name="obj"/>: unset or zero sizes are left as they are,
        /// and a display mode outside the allowed ones is ignored.
        /// </summary>
        public override void SetFormatState(DependencyObject obj, FormatStateElementBase format)
        {
            UIFormBase form = (UIFormBase)obj;
            UIFormFormatState state = format as UIFormFormatState;
            if (state == null)
            {
                return;
            }
            Window window = Window.GetWindow(form);
            if (window != null && form.IsDialogShowing)
            {
                if (!double.IsNaN(state.Width) && state.Width > 0)
                {
                    window.Width = state.Width;
                }
                if (!double.IsNaN(state.Height) && state.Height > 0)
                {
                    window.Height = state.Height;
                }
                window.WindowState = (WindowState)state.WindowState;
            }
            DisplayDataModeCollection modes = form.AllowedDisplayDataModes;
            DisplayDataMode mode = modes != null ? modes.FirstOrDefault(item => item.Id == state.CurrentDisplayDataMode) : null;
            if (mode != null)
            {
                form.CurrentDisplayDataMode = mode;
            }
        }
    }
}
