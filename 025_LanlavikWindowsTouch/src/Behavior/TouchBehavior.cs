using System;
using System.Windows;

namespace Lanlavik.Windows.Touch.Behavior
{
    /// <summary>
    /// Base class for touch behaviors. The element itself holds an IsTouchBehaviorAttached flag, so
    /// one behavior instance can serve several elements. Unloaded detaches the behavior and the
    /// next Loaded attaches it again, so handlers are present only while the element is in the
    /// tree.
    /// </summary>
    public abstract class TouchBehavior
    {
        #region PROPERTIES

        #region ATTACH

        /// <summary>
        /// This property will effectively attach the touch behavior to a frameworkElement
        /// </summary>
        public static readonly DependencyProperty TouchBehaviorProperty =
           DependencyProperty.RegisterAttached("TouchBehavior", typeof(TouchBehavior), typeof(TouchBehavior),
                                               new FrameworkPropertyMetadata((TouchBehavior)null, OnTouchBehaviorChanged));

        public static TouchBehavior GetTouchBehavior(DependencyObject obj)
        {
            return (TouchBehavior)obj.GetValue(TouchBehaviorProperty);
        }

        public static void SetTouchBehavior(DependencyObject obj, TouchBehavior value)
        {
            obj.SetValue(TouchBehaviorProperty, value);
        }

        private static void OnTouchBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var frameworkElement = sender as FrameworkElement;

            // this method is triggered from XAML when the TouchBehaviorProperty property is added
            // to a control. It only makes sense to add it to a FrameworkElement, hence the cast.
            if (frameworkElement != null)
            {
                // The old behavior, if any, is detached and no longer re-attaches on Loaded
                // before the new value is attached.
                var oldBehavior = (TouchBehavior)e.OldValue;
                if (oldBehavior != null)
                {
                    if (GetIsTouchBehaviorAttached(frameworkElement))
                        oldBehavior.Detach(frameworkElement);
                    frameworkElement.Loaded -= oldBehavior.AttachHandler;
                }
                var behavior = (TouchBehavior)e.NewValue;
                if (behavior != null)
                    behavior.Attach(frameworkElement);
            }
        }

        private void Attach(FrameworkElement frameworkElement)
        {
            // Attach and Detach must alternate on a given element. A second Attach without a
            // Detach in between throws.
            if (GetIsTouchBehaviorAttached(frameworkElement))
                throw new InvalidOperationException("TouchBehavior is already attached.");

            SetIsTouchBehaviorAttached(frameworkElement, true);

            // Removing AttachHandler does nothing on the first attach, because it is only added by
            // Detach. On later Loaded events it stops the behavior being attached twice.
            OnAttach(frameworkElement);
            frameworkElement.Unloaded += DetachHandler;
            frameworkElement.Loaded -= AttachHandler;

        }

        private void Detach(FrameworkElement frameworkElement)
        {
            if (!GetIsTouchBehaviorAttached(frameworkElement))
                throw new InvalidOperationException("TouchBehavior is not attached.");

            SetIsTouchBehaviorAttached(frameworkElement, false);

            OnDetach(frameworkElement);
            // After a detach, the element attaches again on its next Loaded. A control that is
            // removed and re-added therefore gets its handlers back.
            frameworkElement.Loaded += AttachHandler;
            frameworkElement.Unloaded -= DetachHandler;
        }

        private static readonly DependencyProperty IsTouchBehaviorAttachedProperty =
            DependencyProperty.RegisterAttached("IsTouchBehaviorAttached", typeof(bool), typeof(TouchBehavior),
                                                new FrameworkPropertyMetadata(false));

        private static bool GetIsTouchBehaviorAttached(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsTouchBehaviorAttachedProperty);
        }

        private static void SetIsTouchBehaviorAttached(DependencyObject obj, bool value)
        {
            obj.SetValue(IsTouchBehaviorAttachedProperty, value);
        }

        #endregion ATTACH

        public static void RegisterBehavior(TouchBehavior behavior)
        {
            TouchBehaviorFactory.RegisterControlBehavior(behavior);
        }
        #endregion PROPERTIES

        #region Methods

        protected abstract Type InternalGetType();

        /// <summary>
        /// Main attach methode
        /// </summary>
        /// <param name="frameworkElement">Le frameworkElement sur lequel on attache les handlers</param>
        protected abstract void OnAttach(FrameworkElement frameworkElement);

        internal Type TargetType
        {
            get { return InternalGetType(); }
        }

        /// <summary>
        /// Handler de l'event Loaded de notre FrameworkElement pour le cas ou celui n'est pas loade au moment de l'attach
        /// </summary>
        /// <param name="sender">Notre FrameworkElement</param>
        /// <param name="e">RoutedEventArgs</param>
        private void AttachHandler(object sender, RoutedEventArgs e)
        {
            var frameworkElement = sender as FrameworkElement;
            if (frameworkElement == null)
            {
                throw new InvalidOperationException("This Handler should only be on a frameworkElement.");
            }
            Attach(frameworkElement);
        }

        /// <summary>
        /// Handler de l'event Unloaded de notre FrameworkElement pour tout détacher afin d'éviter les fuites
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetachHandler(object sender, RoutedEventArgs e)
        {
            var frameworkElement = sender as FrameworkElement;
            if (frameworkElement == null)
            {
                throw new InvalidOperationException("This Handler should only be on a frameworkElement.");
            }
            Detach(frameworkElement);
        }

        /// <summary>
        /// Main detach methode
        /// </summary>
        /// <param name="frameworkElement">Le frameworkElement sur lequel on dettache les handlers</param>
        protected abstract void OnDetach(FrameworkElement frameworkElement);

        #endregion Methods
    }
}
