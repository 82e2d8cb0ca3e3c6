/*
 * Keeps press-and-hold off on an ExtendedButton while the touch behavior is attached, and puts the
 * element's earlier setting back when it is detached. Setting the RegisterBehavior attached
 * property to true hands the element to TouchBehaviorFactory.AttachBehavior. The base
 * TouchBehavior then calls OnAttach and OnDetach as the element is attached, unloaded and loaded
 * again. The remembered setting passes from one call to the other through a single field.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch.Behavior
{
    public class ExtendedButtonTouchBehavior : TouchBehavior
    {
        #region Properties

        #region DataGridRowTouchBehavior

        /// <summary>
        /// Only a change to true acts; setting the property back to false leaves any attached
        /// behavior in place.
        /// </summary>
        public static readonly DependencyProperty RegisterBehaviorProperty =
            DependencyProperty.RegisterAttached("RegisterBehavior", typeof (bool), typeof (ExtendedButtonTouchBehavior),
                                                new UIPropertyMetadata(false,
                                                                       OnRegisterBehaviorChanged));

        public static bool GetRegisterBehavior(DependencyObject obj)
        {
            return (bool) obj.GetValue(RegisterBehaviorProperty);
        }

        public static void SetRegisterBehavior(DependencyObject obj, bool value)
        {
            obj.SetValue(RegisterBehaviorProperty, value);
        }

        private static void OnRegisterBehaviorChanged(DependencyObject depObj,
                                                      DependencyPropertyChangedEventArgs e)
        {
            var element = depObj as Controls.ExtendedButton;
            if ((bool) e.NewValue)
            {
                TouchBehaviorFactory.AttachBehavior(element);
            }
        }

        #endregion DataGridRowTouchBehavior

        #endregion Properties

        #region Members

        /// <summary>
        /// Written by OnAttach and read by OnDetach, so a detach restores the value seen at the
        /// latest attach.
        /// </summary>
        private bool _isPressAndHoldEnabledOldValue;

        #endregion Members

        protected override Type InternalGetType()
        {
            return typeof (Controls.ExtendedButton);
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            var etbx = frameworkElement as Controls.ExtendedButton;
            if (etbx != null)
            {
                _isPressAndHoldEnabledOldValue = Stylus.GetIsPressAndHoldEnabled(etbx);
                // Press-and-hold is only switched off when it was on; detaching writes back
                // whatever value was read here.
                if (_isPressAndHoldEnabledOldValue)
                {
                    Stylus.SetIsPressAndHoldEnabled(etbx, false);
                }
            }
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            var etbx = frameworkElement as Controls.ExtendedButton;
            if (etbx != null)
            {
                Stylus.SetIsPressAndHoldEnabled(etbx, _isPressAndHoldEnabledOldValue);
            }
        }
    }
}
