/*
 * Extends the framework-element binding behavior to Control targets by hooking keyboard focus and
 * key events. Gaining focus saves the current binding data and opens the error tooltip. Tab and
 * losing focus push the edited value to the source, and focus stays on the control when that
 * update fails. Escape, Ctrl+Tab and a focus move into another validation scope cancel the pending
 * edit instead. After an allowed Tab, AfterTabFocusPlacement lets UIFocusManager listeners cancel
 * the move or pick the target. ClearErrors and PutBindingExpressionInError remove or add
 * violations on the bound view and in the WPF validation state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Définit un BindingBehavior sur des éléments de type Control
    /// </summary>
    public abstract class ControlBindingBehavior : FrameworkElementBindingBehavior
    {
        /// <summary>
        /// Attached flag that is true on a control only while ClearErrors runs. It is reset in a
        /// finally block, so code that reads it can tell that errors are being cleared.
        /// </summary>
        internal static readonly DependencyProperty IsClearingErrorProperty = DependencyProperty.RegisterAttached(
            "IsClearingError", typeof(bool), typeof(ControlBindingBehavior), new PropertyMetadata(false));

        /// <summary>
        /// Reports Control as the target type, and the casts to Control in the handlers below
        /// depend on the behavior being attached only to controls.
        /// </summary>
        protected override Type InternalGetType()
        {
            return typeof(Control);
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            if (frameworkElement == null)
            {
                throw new ArgumentNullException("frameworkElement");
            }
            base.OnAttach(frameworkElement);
            frameworkElement.PreviewGotKeyboardFocus += FrameworkElement_PreviewGotKeyboardFocus;
            frameworkElement.IsKeyboardFocusWithinChanged += FrameworkElement_IsKeyboardFocusWithinChanged;
            frameworkElement.PreviewLostKeyboardFocus += PreviewLostKeyboardFocus;
            frameworkElement.KeyDown += KeyDown;
            frameworkElement.PreviewKeyDown += PreviewKeyDown;
            // When focus is already inside the control at attach time, the focus events that would
            // save data and open the tooltip have already passed, so both steps are done here
            // directly.
            if (frameworkElement.IsKeyboardFocusWithin)
            {
                Control control = (Control)frameworkElement;
                SaveDataOnBindingExpression(control);
                ErrorToolTip.OpenToolTip(frameworkElement);
            }
        }

        /// <summary>
        /// Opens the error tooltip when keyboard focus enters the element or one of its
        /// descendants. Closes it when focus leaves that whole subtree.
        /// </summary>
        private static void FrameworkElement_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ErrorToolTip.OpenToolTip((UIElement)sender);
            }
            else
            {
                ErrorToolTip.CloseToolTip();
            }
        }

        private void FrameworkElement_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Control control = (Control)sender;
            // Preview focus events also arrive when a descendant receives focus, so only focus
            // aimed at the control itself is considered.
            if (!Object.ReferenceEquals(control, e.OriginalSource))
            {
                return;
            }
            // Focus on UserControl without focus on child
            bool saveData = control.IsFocused || control.IsKeyboardFocusWithin;
            // The flag becomes true when the control already holds focus, or when GetRealComponent
            // maps it to a different element. Data is saved only when neither holds, so the
            // snapshot is taken as focus first lands directly on the control.
            if (!saveData && ExtendedVisualTreeHelper.GetRealComponent(control) != control)
            {
                saveData = true;
            }
            if (!saveData)
            {
                this.SaveDataOnBindingExpression(control);
            }
        }

        /// <summary>
        /// Does nothing when no binding expressions are returned; otherwise BindingHelper saves
        /// their current data.
        /// </summary>
        private void SaveDataOnBindingExpression(Control source)
        {
            BindingExpression[] bindingExpression = GetInternalBindingExpressions(source);
            if (bindingExpression != null)
            {
                BindingHelper.SaveDataOnBindingExpression(bindingExpression);
            }
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            base.OnDetach(frameworkElement);
            frameworkElement.PreviewGotKeyboardFocus -= FrameworkElement_PreviewGotKeyboardFocus;
            frameworkElement.IsKeyboardFocusWithinChanged -= FrameworkElement_IsKeyboardFocusWithinChanged;
            frameworkElement.PreviewLostKeyboardFocus -= PreviewLostKeyboardFocus;
            frameworkElement.KeyDown -= KeyDown;
            frameworkElement.PreviewKeyDown -= PreviewKeyDown;
        }

        private void PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Tab is handled in the preview phase. The trace end sits in finally, so it is
            // logged even when OnPreviewTabKeyDown throws.
            if (e.Key == Key.Tab)
            {
                TraceLookup.OnPreviewKeyDown_Begin(this, e.Key);
                try
                {
                    FrameworkElement frameworkElement = (FrameworkElement)sender;
                    this.OnPreviewTabKeyDown(frameworkElement, e);
                }
                finally
                {
                    TraceLookup.OnPreviewKeyDown_End(this, e.Key);
                }
            }
        }

        protected internal virtual void KeyDown(object sender, KeyEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // Escape cancels the pending edit. Handled mirrors the cancel result, so when nothing
            // could be cancelled the key keeps routing to other handlers.
            if (e.Key == Key.Escape)
            {
                TraceLookup.OnKeyDown_Begin(this, e.Key);
                try
                {
                    bool r = this.CancelOnBindingExpression((DependencyObject)sender);
                    e.Handled = r;
                }
                finally
                {
                    TraceLookup.OnKeyDown_End(this, e.Key);
                }
            }
        }

        protected internal virtual void OnPreviewTabKeyDown(FrameworkElement frameworkElement, KeyEventArgs e)
        {
            TraceLookup.OnPreviewTabKeyDown_Begin(this);
            try
            {
                Control source = (Control)frameworkElement;
                // With an invalid value, plain Tab or Shift+Tab sets Handled to true and focus
                // stays. Ctrl+Tab or Ctrl+Shift+Tab cancels the edit and lets the key pass. The
                // modifiers must match those combinations exactly, so Ctrl+Alt+Tab is blocked like
                // plain Tab.
                if (this.UpdateSourceOfFrameworkElement(source) == false)
                {
                    // Tab pressé mais on ne fait pas le focus, on sort de la bidouille
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control || e.KeyboardDevice.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        this.CancelOnBindingExpression(source);
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = false;
                }
                // Focus placement listeners run only when Tab is allowed to move focus.
                if (e.Handled == false)
                {
                    this.AfterTabFocusPlacement(e, source);
                }
            }
            finally
            {
                TraceLookup.OnPreviewTabKeyDown_End(this);
            }
        }

        /// <summary>
        /// Builds the event arguments and raises the after-tab event on the source, where listeners
        /// can cancel the move or name a target control. Their answer is then applied to the key
        /// event.
        /// </summary>
        protected void AfterTabFocusPlacement(KeyboardEventArgs e, Control source)
        {
            FocusChangingEventArgs args = CreateFocusChangingEventArgs(e, source);
            UIFocusManager.RaiseAfterTabFocusChangingEvent(source, args);
            ManageFocusChangingEventArgsResult(args, e);
        }

        /// <summary>
        /// Only the control's first binding expression supplies the view and property name; with
        /// none, Context stays null and Property stays empty. IsShiftKeyPressed tests the Shift
        /// bit, so it is also true for Ctrl+Shift.
        /// </summary>
        protected virtual FocusChangingEventArgs CreateFocusChangingEventArgs(KeyboardEventArgs e, Control source)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            FocusChangingEventArgs args = new FocusChangingEventArgs();
            BindingExpression[] bindingExpressions = BindingHelper.GetBindingExpressions(source);
            IViewBaseInternal view = null;
            string propertyName = string.Empty;
            if (bindingExpressions != null && bindingExpressions.Length > 0)
            {
                BindingHelper.GetViewAndPropertyNameOnBindingExpression(bindingExpressions[0], out view, out propertyName);
            }
            args.SourceControlDescription = new SourceControlDescription { Control = source, Context = view, Property = propertyName };
            args.IsShiftKeyPressed = ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) ? true : false;
            return args;
        }

        /// <summary>
        /// A cancelled change marks the key handled, so focus does not move. A named target is
        /// focused through SetFocus with the source description, and the key is handled so the
        /// default Tab navigation does not move focus again. With neither, the key stays unhandled
        /// and normal navigation proceeds.
        /// </summary>
        private static void ManageFocusChangingEventArgsResult(FocusChangingEventArgs focusChangingEventArgs, KeyboardEventArgs e)
        {
            if (focusChangingEventArgs.Cancel)
            {
                e.Handled = true;
                return;
            }
            if (focusChangingEventArgs.TargetControlDescription != null)
            {
                focusChangingEventArgs.TargetControlDescription.SetFocus(focusChangingEventArgs.SourceControlDescription);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns true when the control has no binding expressions to push. Otherwise it returns
        /// true only when UpdateSourceOfBindingExpression reports the value validated with no local
        /// error.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected bool UpdateSourceOfFrameworkElement(FrameworkElement source)
        {
            TraceLookup.UpdateSourceOfFrameworkElement_Begin(this);
            try
            {
                BindingExpression[] bindingExpression = GetInternalBindingExpressions(source);
                if (bindingExpression != null && bindingExpression.Length > 0)
                {
                    UpdateSourceValidation result = UpdateSourceOfBindingExpression(bindingExpression, source);
                    // UpdateSource false si :
                    // - erreur locale passée par validateur
                    // - UpdateSourceExceptionFilterCallback levée sur un BindingExpression (erreur sur un setter d'une propriété de vue ou d'un IDataTransformerHandler)
                    return !result.IsLocalError && result.IsValidated;
                }
                return true;
            }
            finally
            {
                TraceLookup.UpdateSourceOfFrameworkElement_End(this);
            }
        }

        /// <summary>
        /// An event already handled by an earlier handler normally blocks the update. When focus
        /// moves to an ExtendedButton that allows clicking on error, or whose command is a cancel
        /// command, Handled is cleared so the focus change goes ahead. The method changes e.Handled
        /// itself and returns its negation.
        /// </summary>
        protected virtual bool AcceptUpdateByLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.Handled)
            {
                ICommandSource commandSource = e.NewFocus as ICommandSource;
                if (commandSource != null)
                {
                    ExtendedButton extendedButton = e.NewFocus as ExtendedButton;
                    if (extendedButton != null)
                    {
                        if (extendedButton.CanClickOnError || Commands.CommandSourceHelper.IsCancelCommand(commandSource))
                        {
                            e.Handled = false;
                        }
                    }
                }
            }
            return !e.Handled;
        }

        protected virtual void PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TraceLookup.OnPreviewLostKeyboardFocus_Begin(this);
            try
            {
                Control source = (Control)sender;
                if (this.AcceptUpdateByLostKeyboardFocus(sender, e) && !e.Handled)
                {
                    if (!this.UpdateSourceOfFrameworkElement(source))
                    {
                        // After a failed update, focus is kept only if the old and new focus share
                        // a validation scope. A move into another scope cancels the edit and lets
                        // focus leave.
                        if (ValidationScopeManager.CompareValidationScope(e.OldFocus as DependencyObject, e.NewFocus as DependencyObject))
                        {
                            // la nouvelle cible est dans la même scope de validation, donc evitement (voir problème des clicks sur espaces intercontrôle ou lookup menant à un onglet)
                            e.Handled = true;
                        }
                        else
                        {
                            this.CancelOnBindingExpression(source);
                            e.Handled = false;
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            finally
            {
                TraceLookup.OnPreviewLostKeyboardFocus_End(this);
            }
        }

        internal static bool GetIsClearingError(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsClearingErrorProperty);
        }

        internal static void SetIsClearingError(DependencyObject obj, bool value)
        {
            obj.SetValue(IsClearingErrorProperty, value);
        }

        /// <summary>
        /// Works on each binding whose view is not an OwnedEditableObjectBase in the middle of
        /// canceling an edit. For each one it empties and removes the violation collection of the
        /// bound property, cleans technical violations and resets CurrentBusinessResult. The reset
        /// happens even when that property had no violations.
        /// </summary>
        internal void ClearErrors(Control control)
        {
            try
            {
                SetIsClearingError(control, true);
                BindingExpression[] bindingExpressions = GetInternalBindingExpressions(control);
                foreach (BindingExpression bindingExpression in bindingExpressions)
                {
                    IViewBaseInternal parentView = BindingHelper.FindViewSourceFromBindingExpression(bindingExpression);
                    if (parentView != null)
                    {
                        OwnedEditableObjectBase ownedEditable = parentView as OwnedEditableObjectBase;
                        if (ownedEditable == null || !ownedEditable.IsCancelingEdit)
                        {
                            if (parentView.PropertiesViolations != null && parentView.PropertiesViolations.Count > 0)
                            {
                                string propertyName = BindingHelper.GetSourcePropertyName(bindingExpression);
                                BusinessViolationCollection violations = parentView.PropertiesViolations[propertyName];
                                if (violations != null)
                                {
                                    violations.Clear();
                                    bool isRemoved = parentView.PropertiesViolations.Remove(violations);
                                    ValidationManager.CleanTechnicalViolationIfNecesssary(parentView, true);
                                    // The WPF invalid mark is cleared only when the collection was
                                    // actually removed from PropertiesViolations.
                                    if (isRemoved)
                                    {
                                        Validation.ClearInvalid(bindingExpression);
                                    }
                                }
                            }
                            parentView.CurrentBusinessResult = null;
                        }
                    }
                }
            }
            finally
            {
                // Runs even if clearing throws, so the control is never left flagged as clearing.
                SetIsClearingError(control, false);
            }
        }

        /// <summary>
        /// Replaces at most one earlier violation for the bound property. It then marks the binding
        /// invalid with exceptionMessage wrapped in a NotSupportedException under a
        /// DataErrorValidationRule and flags the binding as needing an update. Example: with
        /// violations [Warning, Error], only the Warning is removed.
        /// </summary>
        protected void PutBindingExpressionInError(string exceptionMessage, BindingExpression bindingInError)
        {
            IViewBaseInternal parentEntityView = BindingHelper.GetSourceItemView(bindingInError);
            if (parentEntityView != null)
            {
                string propertyName = BindingHelper.GetSourcePropertyName(bindingInError);
                if (parentEntityView.PropertiesViolations.Contains(propertyName))
                {
                    foreach (BusinessViolation violation in parentEntityView.PropertiesViolations[propertyName])
                    {
                        // Only the first violation is inspected, and if it is an error the current
                        // data is saved before it is removed. Both branches break, so the
                        // enumeration ends right after the collection changes.
                        if (violation.Level == BusinessViolationLevel.Error)
                        {
                            BindingHelper.SaveDataOnBindingExpression(new BindingExpression[] { bindingInError });
                            // On supprime le précédent technical error
                            parentEntityView.PropertiesViolations[propertyName].Remove(violation);
                            Validation.ClearInvalid(bindingInError);
                            break;
                        }
                        else
                        {
                            parentEntityView.PropertiesViolations[propertyName].Remove(violation);
                            Validation.ClearInvalid(bindingInError);
                            break;
                        }
                    }
                }
            }
            ValidationError validationError = new ValidationError(new DataErrorValidationRule(), bindingInError);
            validationError.Exception = new NotSupportedException(exceptionMessage);
            Validation.MarkInvalid(bindingInError, validationError);
            BindingHelper.SetNeedUpdateTrue(bindingInError);
        }
    }
}
