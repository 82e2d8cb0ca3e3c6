using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows
{
    /// <summary>
    /// How the bound values of one kind of element are edited, written back to their source and reverted;
    /// behaviors are registered for the type they handle and attached to the bound elements of that type.
    /// </summary>
    public abstract class BindingBehavior : IUpdatableBindingBehavior
    {
        private static readonly Dictionary<Type, BindingBehavior> _behaviors = new Dictionary<Type, BindingBehavior>();

        private static readonly DependencyProperty AttachedBehaviorProperty =
            DependencyProperty.RegisterAttached("AttachedBindingBehavior", typeof(BindingBehavior), typeof(BindingBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Registers <paramref name="behavior"/> for its element type; a later one for the same type replaces it.
        /// </summary>
        public static void RegisterBehavior(BindingBehavior behavior)
        {
            if (behavior == null)
                throw new ArgumentNullException("behavior");
            lock (_behaviors)
            {
                _behaviors[behavior.InternalGetType()] = behavior;
            }
        }

        /// <summary>
        /// The behavior registered for the type of <paramref name="obj"/> or, failing that, for its nearest base type; null when none.
        /// </summary>
        public static BindingBehavior GetBindingBehavior(DependencyObject obj)
        {
            if (obj == null)
                return null;
            lock (_behaviors)
            {
                for (Type type = obj.GetType(); type != null; type = type.BaseType)
                {
                    BindingBehavior behavior;
                    if (_behaviors.TryGetValue(type, out behavior))
                        return behavior;
                }
            }
            return null;
        }

        /// <summary>
        /// The binding expressions of <paramref name="obj"/> its behavior works on; null when it has no behavior.
        /// </summary>
        public static BindingExpression[] GetBindingExpressions(DependencyObject obj)
        {
            BindingBehavior behavior = GetBindingBehavior(obj);
            return behavior != null ? behavior.GetInternalBindingExpressions(obj) : null;
        }

        /// <summary>
        /// The bindings behind <see cref="GetBindingExpressions"/>; null when the element has no behavior.
        /// </summary>
        public static Binding[] GetBindings(DependencyObject obj)
        {
            BindingExpression[] bindingExpressions = GetBindingExpressions(obj);
            if (bindingExpressions == null)
                return null;
            Binding[] bindings = new Binding[bindingExpressions.Length];
            for (int i = 0; i < bindingExpressions.Length; i++)
            {
                bindings[i] = bindingExpressions[i].ParentBinding;
            }
            return bindings;
        }

        /// <summary>
        /// Attaches the behavior to <paramref name="element"/> once; it is taken off when the element is unloaded
        /// and put back when it is loaded again.
        /// </summary>
        internal void Attach(FrameworkElement element)
        {
            if (element.GetValue(AttachedBehaviorProperty) != null)
                return;
            element.SetValue(AttachedBehaviorProperty, this);
            element.Loaded -= Element_Loaded;
            element.Unloaded += Element_Unloaded;
            OnAttach(element);
        }

        private void Element_Unloaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = (FrameworkElement)sender;
            element.Unloaded -= Element_Unloaded;
            element.ClearValue(AttachedBehaviorProperty);
            OnDetach(element);
            element.Loaded += Element_Loaded;
        }

        private void Element_Loaded(object sender, RoutedEventArgs e)
        {
            Attach((FrameworkElement)sender);
        }

        /// <summary>Whether a binding on <paramref name="property"/> is one of the element's main bindings.</summary>
        public bool IsMainBindingProperty(DependencyProperty property)
        {
            return Array.IndexOf(MainBindingProperties, property) >= 0;
        }

        /// <summary>The properties carrying the element's value; their bindings update the source on each change.</summary>
        protected virtual DependencyProperty[] MainBindingProperties
        {
            get { return new DependencyProperty[0]; }
        }

        /// <summary>
        /// The binding expressions set on <paramref name="target"/>'s own properties.
        /// </summary>
        protected virtual BindingExpression[] GetInternalBindingExpressions(DependencyObject target)
        {
            List<BindingExpression> bindingExpressions = new List<BindingExpression>();
            LocalValueEnumerator localValues = target.GetLocalValueEnumerator();
            while (localValues.MoveNext())
            {
                BindingExpression bindingExpression = BindingOperations.GetBindingExpression(target, localValues.Current.Property);
                if (bindingExpression != null)
                {
                    bindingExpressions.Add(bindingExpression);
                }
            }
            return bindingExpressions.ToArray();
        }

        /// <summary>
        /// Writes the values of <paramref name="bindingExpressions"/> back to their source, unless
        /// <see cref="BeforeUpdateSource"/> refuses or <see cref="AllowUpdateSource"/> skips it.
        /// </summary>
        public UpdateSourceValidation UpdateSourceOfBindingExpression(BindingExpression[] bindingExpressions, IInputElement target)
        {
            UpdateSourceValidation validationResult = new UpdateSourceValidation(bindingExpressions);
            if (!BeforeUpdateSource(bindingExpressions, target))
            {
                return validationResult;
            }
            validationResult.IsValidated = true;
            if (AllowUpdateSource(bindingExpressions, target))
            {
                LaunchUpdateSourceOfBindingExpression(validationResult, target);
            }
            AfterUpdateSource(bindingExpressions, target);
            return validationResult;
        }

        /// <summary>Reverts the bindings of <paramref name="target"/> to their source values; true when done.</summary>
        public bool CancelOnBindingExpression(DependencyObject target)
        {
            return CancelOnBindingExpression(GetInternalBindingExpressions(target), target as IInputElement);
        }

        /// <summary>Puts the source of the bindings of <paramref name="target"/> in edit mode; false when refused.</summary>
        public bool EditOnBindingExpression(DependencyObject target)
        {
            if (target == null)
                return false;
            return EditOnBindingExpression(GetInternalBindingExpressions(target), target as IInputElement);
        }

        /// <summary>
        /// Brings the bound values in line with the control; true when one of <paramref name="bindingExpressions"/>
        /// has a value not yet written to its source.
        /// </summary>
        public virtual bool SynchronizeComponentAndNeedUpdate(BindingExpression[] bindingExpressions, IInputElement target)
        {
            if (bindingExpressions != null)
            {
                foreach (BindingExpression bindingExpression in bindingExpressions)
                {
                    if (bindingExpression.IsDirty)
                        return true;
                }
            }
            return false;
        }

        bool IUpdatableBindingBehavior.CancelOnBindingExpression(BindingExpression[] bindingExpressions, IInputElement target)
        {
            return CancelOnBindingExpression(bindingExpressions, target);
        }

        /// <summary>Checks made before the source is written; false refuses the update.</summary>
        protected virtual bool BeforeUpdateSource(BindingExpression[] bindingExpressions, object sender)
        {
            return true;
        }

        /// <summary>Whether the source is written at all (false skips it without an error).</summary>
        protected virtual bool AllowUpdateSource(BindingExpression[] bindingExpression, object sender)
        {
            return true;
        }

        /// <summary>Called once the source was written (or skipped).</summary>
        protected virtual void AfterUpdateSource(BindingExpression[] bindingExpressions, object sender)
        {
        }

        /// <summary>Called before the bindings are reverted.</summary>
        protected virtual void BeforeCancelOnBindingExpression(object sender)
        {
        }

        /// <summary>Called once the bindings were reverted.</summary>
        protected virtual void AfterCancelOnBindingExpression(IInputElement target)
        {
        }

        /// <summary>Called when the behavior is attached to an element.</summary>
        protected virtual void OnAttach(FrameworkElement frameworkElement)
        {
        }

        /// <summary>Called when the behavior is taken off an element.</summary>
        protected virtual void OnDetach(FrameworkElement frameworkElement)
        {
        }

        /// <summary>Writes the source, filling <paramref name="validationResult"/>.</summary>
        protected abstract void LaunchUpdateSourceOfBindingExpression(UpdateSourceValidation validationResult, IInputElement target);

        /// <summary>Reverts <paramref name="bindingExpression"/> to the source values; true when done.</summary>
        protected abstract bool CancelOnBindingExpression(BindingExpression[] bindingExpression, IInputElement target);

        /// <summary>Puts the source of <paramref name="bindingExpression"/> in edit mode; false when refused.</summary>
        protected abstract bool EditOnBindingExpression(BindingExpression[] bindingExpression, IInputElement target);

        /// <summary>The type of element handled (derived types included).</summary>
        protected abstract Type InternalGetType();
    }
}
