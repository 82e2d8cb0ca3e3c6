/*
 * Specializes FrameworkElementBindingBehavior by making InternalGetType report FrameworkElement.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    internal class GenericFrameworkElementBindingBehavior: FrameworkElementBindingBehavior
    {
        #region Methods

        protected override Type InternalGetType()
        {
            return typeof(FrameworkElement);
        }

        #endregion
    }
}
