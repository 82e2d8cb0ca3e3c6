/*
 * Ties an ExtendedExpander's IsExpanded to its binding and validation. OnAttach subscribes to the
 * mouse-down preview and to Expanded and Collapsed, and OnDetach removes the same three handlers,
 * so the two lists must stay paired. A left click outside the expander content is cancelled when
 * the base class's EditOnBindingExpression returns false. Each expand or collapse pushes the
 * internal binding expressions to their source, and on an unvalidated local error it pulls the
 * source values back. _isExpandingObjects holds the expanders that are mid-update, so events
 * re-raised on them do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    using System.Diagnostics.CodeAnalysis;

    internal class ExtendedExpanderBindingBehavior : ControlBindingBehavior
    {
        /// <summary>
        /// Expanders whose expand or collapse is currently being pushed to source; null whenever
        /// none is in progress.
        /// </summary>
        private HashSet<object> _isExpandingObjects;

        protected override Type InternalGetType()
        {
            return typeof(ExtendedExpander);
        }

        protected override DependencyProperty[] MainBindingProperties
        {
            get { return new DependencyProperty[] { Expander.IsExpandedProperty }; }
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            base.OnAttach(frameworkElement);
            ExtendedExpander x = (ExtendedExpander)frameworkElement;
            x.PreviewMouseLeftButtonDown += expander_PreviewMouseLeftButtonDown;
            x.Collapsed += expander_IsExpandedChanged;
            x.Expanded += expander_IsExpandedChanged;
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            base.OnDetach(frameworkElement);
            ExtendedExpander x = (ExtendedExpander)frameworkElement;
            x.PreviewMouseLeftButtonDown -= expander_PreviewMouseLeftButtonDown;
            x.Collapsed -= expander_IsExpandedChanged;
            x.Expanded -= expander_IsExpandedChanged;
        }

        /// <summary>
        /// Called when expander is clicked on its header.
        /// </summary>
        private void expander_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ExtendedExpander x = (ExtendedExpander)sender;
            // Clicks inside the expanded content are left to the content controls.
            Visual content = x.Content as Visual;
            Visual source = e.OriginalSource as Visual;
            // IsAncestorOf walks the visual tree, so a click on any element nested in the content
            // returns early and is never cancelled; content or a source that is not a Visual falls
            // through to the edit check.
            if (content != null && source != null && content.IsAncestorOf(source))
            {
                return;
            }
            if (!EditOnBindingExpression(x))
            {
                // prevent expand if needed
                e.Handled = true;
            }
        }

        private void expander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            ExtendedExpander x = (ExtendedExpander)sender;
            // Avoid stack overflow in Validate during expanding of the expander
            if (_isExpandingObjects == null || !_isExpandingObjects.Contains(x))
            {
                BindingExpression[] bindingExpressions = GetInternalBindingExpressions(x);
                if (bindingExpressions != null)
                {
                    if (_isExpandingObjects == null)
                    {
                        _isExpandingObjects = new HashSet<object>();
                    }

                    // The expander is registered before the update so that if the update or the
                    // UpdateTarget below re-raises Expanded or Collapsed on it, the nested call
                    // skips the work instead of recursing.
                    _isExpandingObjects.Add(x);
                    try
                    {
                        // update source and validate
                        UpdateSourceValidation uv = UpdateSourceOfBindingExpression(bindingExpressions, x);
                        if (uv.IsLocalError && !uv.IsValidated)
                        {
                            // reset invalid expression
                            foreach (var exp in bindingExpressions)
                            {
                                // UpdateTarget reloads each target from its source and discards
                                // the rejected value, which can flip IsExpanded back and re-enter
                                // this handler.
                                exp.UpdateTarget();
                            }
                        }
                    }
                    finally
                    {
                        // Removal sits in finally so that an exception during the update does not
                        // leave the expander marked with its later events ignored.
                        _isExpandingObjects.Remove(x);
                        if (_isExpandingObjects.Count == 0)
                        {
                            _isExpandingObjects = null;
                        }
                    }
                }
            }
        }
    }
}
