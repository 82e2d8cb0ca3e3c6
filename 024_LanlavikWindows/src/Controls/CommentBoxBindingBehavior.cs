/*
 * Links CommentBox to the binding-behavior framework, using Comment as its main bound property.
 * Through CommentBox's changing event it asks the base class whether the binding may be edited and
 * vetoes the change if not. Through the changed event it pushes the new value to the binding
 * source. It also refuses edits on elements marked read-only.
 */
using System.Windows;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Controls
{
    internal class CommentBoxBindingBehavior : FrameworkElementBindingBehavior
    {
        protected override System.Type InternalGetType()
        {
            return typeof(CommentBox);
        }

        protected override DependencyProperty[] MainBindingProperties
        {
            get
            {
                // A new array is created on each read, holding only Comment.
                return new DependencyProperty[] { CommentBox.CommentProperty };
            }
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            CommentBox commentBox = (CommentBox)frameworkElement;

            // The veto handler is subscribed before the changed handler; ShowComment raises them
            // in that order.
            commentBox.CommentChangingEvent += new CommentBox.CommentChangingEventHandler(CommentBox_CommentChanging);
            commentBox.CommentChangedEvent += new System.EventHandler(CommentBox_CommentChanged);
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            CommentBox commentBox = (CommentBox)frameworkElement;

            // New delegates of the same target and method compare equal, so these lines remove the
            // handlers added in OnAttach.
            commentBox.CommentChangedEvent -= new System.EventHandler(CommentBox_CommentChanged);
            commentBox.CommentChangingEvent -= new CommentBox.CommentChangingEventHandler(CommentBox_CommentChanging);
        }

        protected override bool EditOnBindingExpression(BindingExpression[] bindingExpression, IInputElement target)
        {
            var targetUiElement = target as UIElement;

            // la seule chose en plus par rapport à la méthode de base
            if (targetUiElement != null && UIElementUtils.GetReadOnlyState(targetUiElement))
            {
                return false;
            }

            return base.EditOnBindingExpression(bindingExpression, target);
        }

        private void CommentBox_CommentChanged(object sender, System.EventArgs e)
        {
            CommentBox commentBox = (CommentBox)sender;
            BindingExpression[] bindingExpressions =
                GetInternalBindingExpressions(commentBox);

            if (bindingExpressions != null)
            {
                // Nothing is written back when the box has no internal binding expressions.
                UpdateSourceOfBindingExpression(bindingExpressions, commentBox);
            }
        }

        private void CommentBox_CommentChanging(object sender, WeakEventArgs e)
        {
            // Handled is set when the base refuses the edit, and that makes OnCommentChanging
            // return false.
            e.Handled = !base.EditOnBindingExpression((CommentBox)sender);
        }
    }
}
