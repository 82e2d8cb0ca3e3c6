/*
 * Hooks the global WPF input pipeline so that, before key or text input reaches a TextBox whose
 * Text is data-bound, the bound source is asked to begin editing, and the input is cancelled if
 * that request fails. IsActive attaches or detaches both static handlers on InputManager.Current.
 * The pre-process handler makes the edit check, and the post-notify handler traces input aimed at
 * a TextBox. All tracing goes through Journalise, whose calls are compiled in only when TRACE is
 * defined.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Lanlavik.Windows.Input
{
    public static class InputManagerOnEditableObject
    {
        private static bool _isActive;

        public static bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                // Comparing first makes repeated sets harmless, so the handlers are never attached
                // twice and never removed when they were not attached.
                if (_isActive != value)
                {
                    // Unsubscribing by the old state before changing it means a switch from true
                    // to false removes exactly the pair added earlier.
                    if (_isActive)
                    {
                        InputManager.Current.PreProcessInput -= Current_PreProcessInput;
                        InputManager.Current.PostNotifyInput -= Current_PostNotifyInput;
                    }
                    _isActive = value;
                    if (_isActive)
                    {
                        InputManager.Current.PreProcessInput += Current_PreProcessInput;
                        InputManager.Current.PostNotifyInput += Current_PostNotifyInput;
                    }
                }
            }
        }

        private static void Current_PostNotifyInput(object sender, NotifyInputEventArgs e)
        {
            var inputDevice = e.StagingItem.Input.Device;

            if (inputDevice != null)
            {
                IInputElement inputElement = e.StagingItem.Input.Device.Target;
                var textBox = inputElement as TextBox;
                if (textBox != null)
                {
                    Journalise("PostNotify>", e.StagingItem.Input);
                    textBox.GetBindingExpression(TextBox.TextProperty);
                }
            }
        }

        [Conditional("TRACE")]
        static void Journalise(string p, InputEventArgs e)
        {
            // Raw InputReportEventArgs are compared by full type name and left out, so the trace
            // shows only the higher-level events such as key and text input.
            if (e.GetType().ToString() != "System.Windows.Input.InputReportEventArgs")
            {
                Trace.WriteLine(p + e.GetType());
            }
        }

        private static void Current_PreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            // Input that another pre-process handler has already cancelled is left alone.
            if (!e.Canceled)
            {
                var inputDevice = e.StagingItem.Input.Device;

                if (inputDevice != null)
                {
                    IInputElement inputElement = e.StagingItem.Input.Device.Target;
                    var textBox = inputElement as TextBox;
                    if (textBox != null)
                    {
                        var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                        if (bindingExpression != null)
                        {
                            Journalise("PreProcess>", e.StagingItem.Input);

                            var keyEventArgs = e.StagingItem.Input as KeyEventArgs;
                            if (keyEventArgs != null)
                            {
                                // Of the raw key presses, only Delete, Space and Back trigger the
                                // edit check; other keys such as arrows or Tab pass through
                                // untouched.
                                if (keyEventArgs.Key == Key.Delete || keyEventArgs.Key == Key.Space || keyEventArgs.Key == Key.Back)
                                {
                                    EditOnBindingExpression(bindingExpression, e);
                                }
                            }

                            var composition = e.StagingItem.Input as TextCompositionEventArgs;
                            if (composition != null)
                            {
                                // Any text composition on a bound TextBox, such as typed
                                // characters, triggers the same edit check.
                                EditOnBindingExpression(bindingExpression, e);
                            }
                        }
                    }
                    // Buttons are traced only; they are never subject to the edit check.
                    var button = inputElement as Button;
                    if (button != null)
                    {
                        Journalise("PreProcess>", e.StagingItem.Input);
                    }
                }
            }
        }

        static void EditOnBindingExpression(BindingExpression bindingExpression, PreProcessInputEventArgs e)
        {
            // The helper receives a one-element array. When it returns false, the whole staged
            // input is cancelled, so the keystroke never reaches the TextBox and its text stays
            // unchanged.
            if (!Data.BindingHelper.EditOnBindingExpression(new[] { bindingExpression }))
            {
                e.Cancel();
            }
        }
    }
}
