/*
 * Raises TemplateApplying before a template takes effect and TemplateApplied after it has been
 * applied, giving format behaviours a point to save state and a point to restore it. The
 * before-hook is a coerce callback on the Template property, which runs while the old value is
 * still in force, and it returns the value unchanged. The after-hook is raised at the end of
 * OnApplyTemplate. Both events keep their handlers in private fields that are updated with a
 * lock-free compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// ContentControl étendu fournissant les événements TemplateApplied et TemplateApplying à utiliser pour l'implémentation des Behaviors qui gèrent le FormatState.
    /// </summary>
    public class ExtendedContentControl : ContentControl
    {
        /// <summary>
        /// Enregistre un <see cref="PropertyMetadata"/> pour le <see cref="DependencyProperty"/> <see cref="Control.TemplateProperty"/>, permetant de déclencher l'événement <see cref="TemplateApplying"/>.
        /// </summary>
        static ExtendedContentControl()
        {
            // The default value stays null; the metadata override exists only to attach the coerce
            // callback for this type.
            PropertyMetadata metadata = new FrameworkPropertyMetadata();
            metadata.DefaultValue = null;
            metadata.CoerceValueCallback = new CoerceValueCallback(OnTemplateCoerce);
            Control.TemplateProperty.OverrideMetadata(typeof(ExtendedContentControl), metadata);
        }

        private static object OnTemplateCoerce(DependencyObject component, object value)
        {
            ExtendedContentControl control = component as ExtendedContentControl;
            if (control != null)
            {
                // Copying to a local first means a concurrent removal cannot leave the field null
                // between the check and the call.
                EventHandler handler = control.templateApplyingHandler;
                if (handler != null)
                    handler(component, EventArgs.Empty);
            }

            return value;
        }

        private EventHandler templateApplyingHandler;
        /// <summary>
        /// Événement déclenché avant la génération et l'application du template
        /// </summary>
        public event EventHandler TemplateApplying
        {
            add
            {
                // Compare-and-swap loop: the combined delegate is stored only if the field still
                // holds the snapshot. If another thread changed it meanwhile, CompareExchange
                // returns the newer value and the loop retries from that.
                EventHandler handler;
                EventHandler current = this.templateApplyingHandler;
                do
                {
                    handler = current;
                    EventHandler combined = System.Delegate.Combine(handler, value) as EventHandler;
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.templateApplyingHandler, combined, handler);
                }
                while (current != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler current = this.templateApplyingHandler;
                do
                {
                    handler = current;
                    // Removing the only remaining handler yields null, which leaves the event with
                    // no subscribers.
                    EventHandler remaining = System.Delegate.Remove(handler, value) as EventHandler;
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.templateApplyingHandler, remaining, handler);
                }
                while (current != handler);
            }
        }

        private EventHandler templateAppliedHandler;
        /// <summary>
        /// Événement déclenché à la fin de l'application du template
        /// </summary>
        public event EventHandler TemplateApplied
        {
            add
            {
                EventHandler handler;
                EventHandler current = this.templateAppliedHandler;
                do
                {
                    handler = current;
                    EventHandler combined = System.Delegate.Combine(handler, value) as EventHandler;
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.templateAppliedHandler, combined, handler);
                }
                while (current != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler current = this.templateAppliedHandler;
                do
                {
                    handler = current;
                    EventHandler remaining = System.Delegate.Remove(handler, value) as EventHandler;
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.templateAppliedHandler, remaining, handler);
                }
                while (current != handler);
            }
        }
        
        /// <summary>
        /// Redéfinition de <see cref="Control.OnApplyTemplate"/>, qui lève l'événement  <see cref="TemplateApplied"/> après application du template
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base runs first, so handlers see the control with its new template already
            // applied.
            base.OnApplyTemplate();

            EventHandler handler = this.templateAppliedHandler;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
