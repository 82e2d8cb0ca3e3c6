/*
 * Keeps an inherited attached flag that says whether an element may animate, and forces its
 * effective value to false whenever the application-wide render mode is not Normal. Register adds
 * an element to a shared list of weak references once and coerces it straight away. Update
 * recomputes the global switch from VisualModeExtension.Mode and re-coerces every live registered
 * element. Both paths walk the list through CleanRefsAndDoSomething, which drops references whose
 * targets have been collected.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace Lanlavik.Windows
{
    internal static class AnimationsHelper
    {
        /// <summary>
        /// Global switch read by the coercion callback. It starts true, so elements keep their own
        /// base value until Update runs.
        /// </summary>
        private static bool _applicationHasAnimations = true;
        /// <summary>
        /// Weak references keep registration from holding elements alive. Dead entries are removed
        /// on every walk of the list.
        /// </summary>
        private static IList<WeakReference> _targetRefs = new List<WeakReference>();
        /// <summary>
        /// The default is true, and Inherits lets descendants take the value from their parent.
        /// Every effective value passes through HasAnimationsPropertyCoerce, which applies the
        /// global switch.
        /// </summary>
        internal static readonly DependencyProperty HasAnimationsProperty = DependencyProperty.RegisterAttached("HasAnimations",
            typeof(bool),
            typeof(AnimationsHelper),
            new FrameworkPropertyMetadata(true,
                FrameworkPropertyMetadataOptions.Inherits,
                null,
                HasAnimationsPropertyCoerce
        ));

        internal static bool GetHasAnimations(DependencyObject obj)
        {
           return (bool)obj.GetValue(HasAnimationsProperty);
        }

        internal static void SetHasAnimations(DependencyObject obj, bool value)
        {
           obj.SetValue(HasAnimationsProperty, value);
        }

        /// <summary>
        /// Example: with the global switch false, a base value of true becomes false. With the
        /// switch true, the base value passes through unchanged. A base value of false stays false
        /// in both cases.
        /// </summary>
        private static object HasAnimationsPropertyCoerce(DependencyObject d, object baseValue)
        {
            bool applicationHasAnim = (bool)baseValue;

            return _applicationHasAnimations ? applicationHasAnim : false;
        }

        internal static void Register(DependencyObject objectToRegister)
        {
            // The scan compares by reference, so registering the same element twice adds only one
            // entry. The scan also prunes dead references.
            bool found = false;
            CleanRefsAndDoSomething(item =>
                {
                    if(item == objectToRegister)
                    {
                        found = true;
                    }
                }
            );

            if(!found)
            {
                _targetRefs.Add(new WeakReference(objectToRegister));
                // Coercing now applies the current global switch without waiting for the next
                // Update.
                objectToRegister.CoerceValue(HasAnimationsProperty);
            }
        }

        internal static void Update()
        {
            // Every mode other than Normal turns animations off for all registered elements.
            _applicationHasAnimations = VisualModeExtension.Mode == VisualRenderMode.Normal;

            UpdateTargetAndCleanRefs();
        }

        private static void UpdateTargetAndCleanRefs()
        {
            CleanRefsAndDoSomething(item =>
                {
                    DependencyObject dep = item as DependencyObject; 
                    
                    if (dep != null)
                    {
                        dep.CoerceValue(HasAnimationsProperty);
                    }
                }
            );
        }

        private static void CleanRefsAndDoSomething(Action<object> something)
        {
            // Walking backwards lets RemoveAt(i) run without shifting entries that have not been
            // visited yet.
            for (int i = (_targetRefs.Count - 1); i >= 0; i--)
            {
                WeakReference reference = _targetRefs[i];
                if (!reference.IsAlive)
                {
                    _targetRefs.RemoveAt(i);
                }
                else
                {
                    // A target collected between the IsAlive check and this read arrives as null.
                    // Register's comparison and the as-cast in UpdateTargetAndCleanRefs both
                    // tolerate that.
                    something(reference.Target);
                }
            }
        }
    }
}
