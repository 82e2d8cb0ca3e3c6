/*
 * Binding behavior whose InternalGetType override reports UserControl as the control type it
 * handles.
 */
using System;
using Lanlavik.Windows.Input;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    internal class UserControlBindingBehavior : ControlBindingBehavior
    {
        protected override Type InternalGetType()
        {
            return typeof(UserControl);
        }
    }
}
