using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace Lanlavik.Windows.Markup
{
    /// <summary>
    /// Markup extension that remembers the objects and the property it gave a value to, so the value can be
    /// computed again later (<see cref="Update"/> for every live extension of the type).
    /// </summary>
    public abstract class ExtendedMarkupExtension<T> : MarkupExtension where T : ExtendedMarkupExtension<T>
    {
        private static readonly List<ExtendedMarkupExtension<T>> _extensions = new List<ExtendedMarkupExtension<T>>();

        /// <summary>The objects the value was given to (weakly held).</summary>
        internal List<WeakReference> _objects;

        /// <summary>The property the value was given to.</summary>
        internal DependencyProperty _property;

        /// <summary>The extensions of this type that gave a value to a dependency property.</summary>
        public static IEnumerable<ExtendedMarkupExtension<T>> ExtendedMarkupExtensionCollection
        {
            get
            {
                lock (_extensions)
                {
                    return _extensions.ToArray();
                }
            }
        }

        /// <summary>Computes the value again on every object of every live extension of this type.</summary>
        public static void Update()
        {
            foreach (ExtendedMarkupExtension<T> extension in ExtendedMarkupExtensionCollection)
            {
                extension.InternalUpdate();
            }
        }

        /// <summary>Gives the value of the extension for the target object.</summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            IProvideValueTarget target = serviceProvider == null ? null : serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            DependencyObject targetObject = target == null ? null : target.TargetObject as DependencyObject;
            DependencyProperty targetProperty = target == null ? null : target.TargetProperty as DependencyProperty;
            if (targetObject == null || targetProperty == null)
            {
                // Inside a template (shared target) the extension itself is handed back, to be applied per instance.
                if (target != null && target.TargetObject != null && target.TargetObject.GetType().FullName == "System.Windows.SharedDp")
                {
                    return this;
                }
                return GetValue(targetObject);
            }
            Attach(targetObject, targetProperty);
            return GetValue(targetObject);
        }

        /// <summary>Records the object and property the value is given to.</summary>
        internal void Attach(DependencyObject targetObject, DependencyProperty targetProperty)
        {
            _property = targetProperty;
            if (_objects == null)
            {
                _objects = new List<WeakReference>();
                lock (_extensions)
                {
                    _extensions.Add(this);
                }
            }
            _objects.Add(new WeakReference(targetObject));
        }

        /// <summary>Computes the value again on every live object; an extension with no object left is forgotten.</summary>
        public void InternalUpdate()
        {
            if (_objects == null || _property == null)
            {
                return;
            }
            _objects.RemoveAll(wr => !wr.IsAlive);
            foreach (WeakReference wr in _objects.ToArray())
            {
                DependencyObject obj = wr.Target as DependencyObject;
                if (obj != null)
                {
                    obj.SetValue(_property, GetValue(obj));
                }
            }
            if (_objects.Count == 0)
            {
                lock (_extensions)
                {
                    _extensions.Remove(this);
                }
            }
        }

        /// <summary>The value of the extension for the given object.</summary>
        protected abstract object GetValue(DependencyObject obj);
    }
}
