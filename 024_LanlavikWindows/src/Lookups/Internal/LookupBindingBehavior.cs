/*
 * Ties a Lookup control's typed text and selection to its data bindings, on top of the shared
 * control binding behavior. OnAttach hooks key, commit and command events. Pending typed text is
 * committed before a source update or a cancel, and the source is then updated or the cancel
 * finished. Three private flags carry state between the overridden steps: _inOnCommited keeps
 * BeforeUpdateSource from committing again, _inCommitedWithOutUpdateSource keeps OnCommited from
 * updating the source, and _shouldRaisePropertyChangedAfterCommit asks AfterUpdateSource to notify
 * the view. Tab and focus handling change when the lookup's small list or its manager popup is
 * open.
 */
namespace Lanlavik.Windows.Lookups.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Controls.Lookups.Internal;
    using Lanlavik.Data;
    using Lanlavik.Windows.Commands;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups.Managers;

    /// <summary>
    /// LookupBindingBehavior
    /// </summary>
    internal class LookupBindingBehavior : ControlBindingBehavior
    {
        /// <summary>
        /// True only while CommitWithEditModeButWithOutUpdateSource runs the commit command;
        /// OnCommited reads it and then skips UpdateSourceOfBindingExpression.
        /// </summary>
        private bool _inCommitedWithOutUpdateSource;

        /// <summary>
        /// True while OnCommited runs; BeforeUpdateSource reads it so that it does not start a
        /// second commit of the text.
        /// </summary>
        private bool _inOnCommited;

        /// <summary>
        /// Set after a commit without source update ends with no error violations;
        /// AfterUpdateSource reads it and always resets it.
        /// </summary>
        private bool _shouldRaisePropertyChangedAfterCommit;

        /// <inheritdoc/>
        protected override Type InternalGetType()
        {
            // Binds this behavior to the Lookup control type.
            return typeof(Lanlavik.Windows.Controls.Lookup);
        }

        /// <inheritdoc/>
        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            base.OnAttach(frameworkElement);

            Lookup lookup = (Lookup)frameworkElement;
            // Each handler is removed again in OnDetach, so the two methods must stay paired.
            lookup.PreviewKeyDown += new KeyEventHandler(this.OnPreviewKeyDown);
            lookup.Commiting += new EventHandler(this.OnCommiting);
            lookup.Commited += new EventHandler(this.OnCommited);

            // The last argument is true, so the handler also runs for commands another element has
            // already marked handled.
            lookup.AddHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.Lookup_CommandPreviewExecuted), true);
        }

        /// <inheritdoc/>
        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            base.OnDetach(frameworkElement);

            Lookup lookup = (Lookup)frameworkElement;
            // A new delegate instance still removes the handler added in OnAttach, because
            // delegates compare equal by target and method.
            lookup.PreviewKeyDown -= new KeyEventHandler(this.OnPreviewKeyDown);
            lookup.Commiting -= new EventHandler(this.OnCommiting);
            lookup.Commited -= new EventHandler(this.OnCommited);
            lookup.RemoveHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.Lookup_CommandPreviewExecuted));
        }
        /// <inheritdoc/>
        protected override bool AcceptUpdateByLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus loss may update the source only when the base accepts it. Focus must also
            // leave the lookup itself or one of its children for a place outside it.
            bool result = base.AcceptUpdateByLostKeyboardFocus(sender, e);

            if (result)
            {
                Lookup lookup = (Lookup)sender;

                FrameworkElement oldFocus = e.OldFocus as FrameworkElement;
                FrameworkElement newFocus = e.NewFocus as FrameworkElement;

                // Focus moving from outside into the lookup, or between parts of it, never
                // triggers an update.
                if (this.IsChildOf(oldFocus, lookup))
                {
                    if (newFocus == null || !this.IsChildOf(newFocus, lookup))
                    {
                        // A DynamicControl that receives focus while keyboard focus stays within
                        // it vetoes the update.
                        DynamicControl dynamicControl = newFocus as DynamicControl;
                        if (dynamicControl != null && dynamicControl.IsKeyboardFocusWithin)
                        {
                            // cas d'une fenetre flottante du QuickFilter type customizer...
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <inheritdoc/>
        protected override void BeforeCancelOnBindingExpression(object sender)
        {
            // Paired with BeforeCancel_End in the finally block, so the trace closes even when the
            // commit or base cancel throws.
            TraceLookup.BeforeCancel_Begin(this);

            try
            {
                Lookup lookup = sender as Lookup;

                // Pending typed text is first turned into a selection, with the Cancel trigger,
                // before the base cancel runs. The returned success flag is not used here.
                this.CommitWithEditModeButWithOutUpdateSource(lookup, Lookup.PrepareCommitTrigger.Cancel);
                base.BeforeCancelOnBindingExpression(lookup);
            }
            finally
            {
                TraceLookup.BeforeCancel_End(this);
            }
        }

        /// <inheritdoc/>
        protected override void AfterCancelOnBindingExpression(IInputElement target)
        {
            TraceLookup.AfterCancel_Begin(this);
            try
            {
                base.AfterCancelOnBindingExpression(target);
                Lookup lookup = (Lookup)target;

                // When the user typed since the last commit, the text is rebuilt from the selected
                // keys, so the box shows the restored selection.
                if (lookup.SelectedTextChangedSinceLastCommit == true)
                {
                    try
                    {
                        // The manager turns the current SelectedKeys into display text, and
                        // SetSelectedTextByCode writes it.
                        lookup.SetSelectedTextByCode(lookup.Manager.SelectedKeysToText(lookup.SelectedKeys));
                    }
                    finally
                    {
                        // Les données ont bien été annulé on peut donc changer la valeur
                        lookup.SelectedTextChangedSinceLastCommit = false;
                    }
                }

                // Clears the pending-cancel state on the manager once the cancel is done.
                if (lookup.Manager != null)
                {
                    lookup.Manager.IsCancelPending = false;
                }

                if (lookup.InternalTextBox != null)
                {
                    // Selects all the restored text, so the next keystroke replaces it.
                    lookup.InternalTextBox.SelectAll();
                }
            }
            finally
            {
                TraceLookup.AfterCancel_End(this);
            }
        }

        /// <summary>
        /// Marks the Commiting event handled, which blocks the commit, when the binding cannot
        /// enter edit mode. It assumes the event arguments are RoutedEventArgs.
        /// </summary>
        private void OnCommiting(object sender, EventArgs e)
        {
            ((RoutedEventArgs)(e as RoutedEventArgs)).Handled = !this.EditOnBindingExpression(sender as Lookup);
        }

        private void OnCommited(object sender, EventArgs e)
        {
            TraceLookup.OnCommited_Begin(this);

            try
            {
                Lookup lookup = sender as Lookup;

                // Other senders are ignored.
                if (lookup == null)
                {
                    return;
                }

                this._inOnCommited = true;

                try
                {
                    // Work is done only when the lookup has internal binding expressions; with
                    // none, LastItemFound is left unchanged.
                    BindingExpression[] bindingExpressions = this.GetInternalBindingExpressions(lookup);

                    if (bindingExpressions != null && bindingExpressions.Length > 0)
                    {
                        // An invalid selection is first cancelled back to the source value, and
                        // the update below then runs on the restored state.
                        if (!lookup.HasValidSelection)
                        {
                            this.CancelOnBindingExpression(bindingExpressions, lookup);
                        }

                        if (!this._inCommitedWithOutUpdateSource)
                        {
                            this.UpdateSourceOfBindingExpression(bindingExpressions, lookup);
                        }

                        // Clears the manager's last match once the commit has been handled.
                        lookup.Manager.LastItemFound = null;
                    }
                }
                finally
                {
                    this._inOnCommited = false;
                }
            }
            finally
            {
                TraceLookup.OnCommited_End(this);
            }
        }

        /// <summary>
        /// Returns false only when the commit leaves error-level violations, and true when nothing
        /// was typed or the commit succeeded. Example: the user types text that matches no item,
        /// the commit adds an error, and the method returns false.
        /// </summary>
        private bool CommitWithEditModeButWithOutUpdateSource(Lookup lookup, Lookup.PrepareCommitTrigger trigger)
        {
            TraceLookup.CommitWithEditModeButWithoutUpdateSource_Begin(this);

            try
            {
                if (lookup.SelectedTextChangedSinceLastCommit == true)
                {
                    // Old errors are cleared first, so the count below only reflects this commit.
                    this.ClearErrors(lookup);

                    this._inCommitedWithOutUpdateSource = true;
                    try
                    {
                        // The trigger (Cancel or UpdateSource) is handed to the lookup before the
                        // commit command runs.
                        lookup.OnPrepareCommit(trigger);

                        Lookup.CommitSelectionCommand.Execute(lookup);

                        if (lookup.GetViolationsCount(BusinessViolationLevel.Error) > 0)
                        {
                            // The finally block still resets _inCommitedWithOutUpdateSource on
                            // this early return, and _shouldRaisePropertyChangedAfterCommit stays
                            // unset.
                            return false;
                        }

                        this._shouldRaisePropertyChangedAfterCommit = true;
                    }
                    finally
                    {
                        this._inCommitedWithOutUpdateSource = false;
                    }
                }
            }
            finally
            {
                TraceLookup.CommitWithEditModeButWithoutUpdateSource_End(this);
            }

            return true;
        }

        private bool IsChildOf(FrameworkElement child, Lookup parent)
        {
            // True when child is the lookup itself or lies inside it.
            return child == parent || parent.IsParentOf(child);
        }

        /// <inheritdoc/>
        protected override bool BeforeUpdateSource(BindingExpression[] bindingExpressions, object sender)
        {
            TraceLookup.BeforeUpdateSource_Begin(this);

            try
            {
                Lookup lookup = sender as Lookup;

                // A commit is forced only outside OnCommited and outside a selection change.
                // Either of those is already moving the selection, so a second commit would nest.
                if (this._inOnCommited == false && lookup.SelectionChanging == false)
                {
                    // An error from the forced commit stops the update before the base checks run.
                    if (!this.CommitWithEditModeButWithOutUpdateSource(sender as Lookup, Lookup.PrepareCommitTrigger.UpdateSource))
                    {
                        return false;
                    }
                }

                return base.BeforeUpdateSource(bindingExpressions, sender);
            }
            finally
            {
                TraceLookup.BeforeUpdateSource_End(this);
            }
        }

        /// <inheritdoc/>
        protected override bool AllowUpdateSource(BindingExpression[] bindingExpression, object sender)
        {
            TraceLookup.AllowUpdateSource(this);

            Lookup lookup = sender as Lookup;

            // A sender that is not a Lookup is always allowed; a Lookup also needs
            // IsUpdateSourceEnabled and the base approval.
            return lookup == null || (lookup.IsUpdateSourceEnabled && base.AllowUpdateSource(bindingExpression, sender));
        }

        /// <inheritdoc/>
        protected override void AfterUpdateSource(BindingExpression[] bindingExpressions, object sender)
        {

            TraceLookup.AfterUpdateSource(this);
            // The view is told about the selection property after a successful commit without
            // source update. This happens only when no error violation exists and the binding
            // leads to a view and an input property descriptor.
            if (this._shouldRaisePropertyChangedAfterCommit)
            {
                Lookup lookup = sender as Lookup;
                if (lookup != null && lookup.SelectionProperty != null)
                {
                    if (lookup.GetViolationsCount(BusinessViolationLevel.Error) == 0)
                    {
                        BindingExpression lookupBindingExpression = BindingOperations.GetBindingExpression(lookup, lookup.SelectionProperty);
                        if (lookupBindingExpression != null)
                        {
                            IViewBaseInternal view = BindingHelper.FindViewSourceFromBindingExpression(lookupBindingExpression);
                            InputPropertyDescriptor descriptor = BindingHelper.FindInputPropertyDescriptor(lookupBindingExpression, lookup);
                            if (view != null && descriptor != null)
                            {
                                // Raises PropertyChanged with the descriptor's name, so listeners
                                // on the view refresh.
                                view.RaisePropertyChanged(descriptor.Name);
                            }
                        }
                    }
                }
            }

            // Reset on every path, so one commit leads to at most one notification.
            this._shouldRaisePropertyChangedAfterCommit = false;

            base.AfterUpdateSource(bindingExpressions, sender);
        }

        /// <summary>
        /// System keystrokes and Escape pass through untouched; any other key is swallowed when the
        /// binding cannot enter edit mode.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            Lookup lookup = (Lookup)sender;

            // On sort rapidement
            if (KeyHelper.IsSystemKeyStroke(e) ||
                e.Key == Key.Escape)
            {
                return;
            }

            if (!this.EditOnBindingExpression(sender as DependencyObject))
            {
                e.Handled = true;
            }
        }

        /// <inheritdoc/>
        protected internal override void OnPreviewTabKeyDown(FrameworkElement frameworkElement, KeyEventArgs e)
        {
            // Three cases: the filter small list is showing, the manager popup is open with a
            // container, or neither, in which case the base handles Tab.
            Lookup lookup = frameworkElement as Lookup;

            if (FilterPlugin.IsShowingSmallList(lookup))
            {
                // When closing and committing the small list fails, the Tab is handled, so focus
                // stays; on success the focus placement after Tab runs.
                if (!FilterPlugin.CloseAndCommitLookup(lookup))
                {
                    e.Handled = true;
                }
                else
                {
                    this.AfterTabFocusPlacement(e, lookup);
                }

                return;
            }
            else if (lookup.Manager.IsOpened && lookup.Manager.Container != null)
            {
                // Errors are cleared, and the Tab outcome is changed, only when the user typed
                // since the last commit.
                bool needClearErrors = lookup.SelectedTextChangedSinceLastCommit;
                if (needClearErrors)
                {
                    this.ClearErrors(lookup);
                }

                // When closing and committing fails after typing, Tab is handled and the list's
                // selected item is cleared. With no typing, the Tab always proceeds.
                bool cancelRouteEvent = !lookup.Manager.Container.CloseAndCommitLookup();
                if (needClearErrors)
                {
                    e.Handled = cancelRouteEvent;
                    if (cancelRouteEvent)
                    {
                        (lookup.Manager.Container as UILookupContainer).DataItemsControl.SelectedItem = null;
                    }
                }

                this.AfterTabFocusPlacement(e, lookup);

                return;
            }

            base.OnPreviewTabKeyDown(lookup, e);
        }
        /// <inheritdoc/>
        protected override void PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Lookup lookup = sender as Lookup;

            // While the small list or the manager popup is open, losing keyboard focus skips the
            // base focus-loss handling.
            if (!FilterPlugin.IsShowingSmallList(lookup) && !lookup.Manager.IsOpened)
            {
                base.PreviewLostKeyboardFocus(sender, e);
            }
        }

        /// <summary>
        /// Blocks cut, paste, undo and redo on the lookup when its binding cannot enter edit mode.
        /// </summary>
        /// <param name="sender">object sent</param>
        /// <param name="e">Event parameter</param>
        private void Lookup_CommandPreviewExecuted(object sender, RoutedEventArgs e)
        {
            // Only Cut, Paste, Undo and Redo are checked. The lookup is taken from OriginalSource,
            // or from Source when OriginalSource is not a Lookup.
            ExecutedRoutedEventArgs cmdPreviewEventArg = e as ExecutedRoutedEventArgs;
            if (cmdPreviewEventArg != null)
            {
                if (cmdPreviewEventArg.Command == ApplicationCommands.Cut ||
                    cmdPreviewEventArg.Command == ApplicationCommands.Paste ||
                    cmdPreviewEventArg.Command == ApplicationCommands.Undo ||
                    cmdPreviewEventArg.Command == ApplicationCommands.Redo)
                {
                    Lookup lookup = e.OriginalSource as Lookup;
                    if (lookup == null)
                    {
                        lookup = e.Source as Lookup;
                    }

                    if (lookup != null && !this.EditOnBindingExpression(lookup))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override DependencyProperty[] MainBindingProperties
        {
            get
            {
                // A new array is built on each read. It lists the selected key, selected keys and
                // selected text bindings that count as the lookup's main value.
                return new DependencyProperty[] 
                {
                    Lookup.SelectedKeyProperty,
                    Lookup.SelectedKeysProperty,
                    Lookup.SelectedTextProperty
                };
            }
        }

        /// <summary>
        /// Returns true at the first binding expression of the lookup that targets a main property
        /// and has HasError set. Example: bindings on SelectedKey, with no error, and SelectedText,
        /// with an error, give true. Errors on other properties are ignored.
        /// </summary>
        internal bool HasMainBindingInError(Lookup lookup)
        {
            bool hasError = false;
            BindingExpression[] bindingExpressionArray = BindingBehavior.GetBindingExpressions(lookup);

            foreach (BindingExpression bindingExpression in bindingExpressionArray)
            {
                BindingExpression bindingExpressionOfMainProperty = null;
                foreach (DependencyProperty property in this.MainBindingProperties)
                {
                    if (bindingExpression.TargetProperty == property)
                    {
                        bindingExpressionOfMainProperty = bindingExpression;
                        break;
                    }
                }

                if (bindingExpressionOfMainProperty != null && bindingExpressionOfMainProperty.HasError)
                {
                    hasError = true;
                    break;
                }
            }

            return hasError;
        }
    }
}
