/*
 * Specializes ControlBindingBehavior by returning typeof(ItemsControl) from InternalGetType, its
 * only override.
 */
using System;
using System.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    internal class ItemsControlBindingBehavior : ControlBindingBehavior
    {
        protected override Type InternalGetType() { return typeof(ItemsControl); }
    }
}
