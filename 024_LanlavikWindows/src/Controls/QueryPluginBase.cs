/*
 * Serves as the base for a plugin part that works on one kind of control, TControl. Attaching adds
 * the control to a list, runs the subclass hook and then registers the part on a control that
 * holds plugins. Detaching unregisters first, runs the hook and removes the control last. The
 * non-generic interface calls cast the UIElement to TControl and forward it, and GetRealPlugin
 * returns the part itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A plugin working on one kind of control; it keeps the controls it is attached to and registers
    /// itself on those that hold plugins.
    /// </summary>
    public abstract class QueryPluginBase<TControl> : DispatcherObject, IQueryPlugin<TControl> where TControl : UIElement
    {
        /// <summary>
        /// The list allows duplicates. Attaching the same control twice adds it twice, and each
        /// detach removes one entry.
        /// </summary>
        private readonly List<TControl> _controls = new List<TControl>();

        /// <summary>The controls the plugin is attached to.</summary>
        protected IEnumerable<TControl> Controls
        {
            get { return _controls; }
        }

        protected abstract void AttachControl(TControl control);

        protected abstract void DetachControl(TControl control);

        /// <summary>
        /// Subclasses may override this to change how the part registers on the control.
        /// </summary>
        protected virtual void RegisterPugin(IControlWithPlugins control)
        {
            control.RegisterPlugin(this);
        }

        protected virtual void UnregisterPugin(IControlWithPlugins control)
        {
            control.UnregisterPlugin(this);
        }

        void IQueryPlugin<TControl>.AttachControl(TControl control)
        {
            // The control is added before the hook, so Controls already includes it while
            // AttachControl runs.
            _controls.Add(control);
            AttachControl(control);
            IControlWithPlugins owner = control as IControlWithPlugins;
            if (owner != null)
            {
                RegisterPugin(owner);
            }
        }

        void IQueryPlugin<TControl>.DetachControl(TControl control)
        {
            IControlWithPlugins owner = control as IControlWithPlugins;
            if (owner != null)
            {
                UnregisterPugin(owner);
            }
            DetachControl(control);
            // The control is removed last, so Controls still includes it while DetachControl runs.
            _controls.Remove(control);
        }

        /// <summary>
        /// The cast throws InvalidCastException for a control that is not a TControl, which
        /// CanAttachControl lets callers check first.
        /// </summary>
        void IQueryPlugin.AttachControl(UIElement control)
        {
            ((IQueryPlugin<TControl>)this).AttachControl((TControl)control);
        }

        void IQueryPlugin.DetachControl(UIElement control)
        {
            ((IQueryPlugin<TControl>)this).DetachControl((TControl)control);
        }

        bool IQueryPlugin.CanAttachControl(Type controlType)
        {
            return typeof(TControl).IsAssignableFrom(controlType);
        }

        IQueryPlugin IQueryPlugin.GetRealPlugin(UIElement control)
        {
            // A part is already specific to its control kind, so it stands for itself.
            return this;
        }
    }
}
