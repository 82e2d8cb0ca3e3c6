/*
 * Keeps the bound Text of a lookup text block in step with a collection: when TextBindingSource
 * raises CollectionChanged, each change makes the Text binding push its source value to the target
 * again. The handler is attached on Loaded and whenever TextBindingSource changes, and removed on
 * Unloaded. The collection is remembered only through a WeakReference, which is what lets the
 * block find it again and unsubscribe.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    internal class LookupTextBlock : ExtendedTextBlock
    {
        internal static readonly DependencyProperty TextBindingSourceProperty =
            DependencyProperty.Register("TextBindingSource", typeof (object), typeof (LookupTextBlock),
                                        new PropertyMetadata(null, OnTextBindingSourcePropertyChanged));

        internal object TextBindingSource
        {
            get { return GetValue(TextBindingSourceProperty); }
            set { SetValue(TextBindingSourceProperty, value); }
        }

        /// <summary>
        /// Holds the collection currently subscribed to, or null when there is none; comparing its
        /// Target lets a repeated attach to the same collection skip a second subscription.
        /// </summary>
        private WeakReference _collectionRef;

        public LookupTextBlock()
        {
            // Unloaded removes the handler and Loaded attaches it again, so a block that is
            // unloaded and then reloaded listens to its current TextBindingSource.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            AttachCollectionChangedOnTextBindingSourceCollection(TextBindingSource);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            INotifyCollectionChanged oldIncc = (_collectionRef == null)
                ? null
                : _collectionRef.Target as INotifyCollectionChanged;
            if (oldIncc != null)
                oldIncc.CollectionChanged -= TextCollectionChanged;
            _collectionRef = null;
        }

        private static void OnTextBindingSourcePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            LookupTextBlock tb = sender as LookupTextBlock;
            if (tb == null)
            {
                return;
            }
            tb.AttachCollectionChangedOnTextBindingSourceCollection(e.NewValue);
        }

        private void AttachCollectionChangedOnTextBindingSourceCollection(object value)
        {
            INotifyCollectionChanged incc = value as INotifyCollectionChanged;

            // A value that does not raise CollectionChanged, null included, returns here and
            // leaves any earlier subscription as it is.
            if (incc == null)
            {
                return;
            }

            if (incc != null)
            {
                if (_collectionRef == null || _collectionRef.Target != incc)
                {
                    INotifyCollectionChanged oldIncc = (_collectionRef == null)
                        ? null
                        : _collectionRef.Target as
                          INotifyCollectionChanged;
                    // The previous collection's handler is removed before the new one is added, so
                    // switching collections does not leave the old one calling back into this
                    // block.
                    if (oldIncc != null)
                        oldIncc.CollectionChanged -= TextCollectionChanged;
                    incc.CollectionChanged += TextCollectionChanged;
                    _collectionRef = new WeakReference(incc);
                }
            }
        }

        private void TextCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only a Text set through a binding is refreshed; a Text assigned directly has no
            // binding expression and is left alone.
            BindingExpression bindingExpress = this.GetBindingExpression(TextProperty);
            if (bindingExpress != null)
                bindingExpress.UpdateTarget();
        }
    }
}
