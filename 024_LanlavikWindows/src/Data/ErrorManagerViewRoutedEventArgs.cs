/*
 * Carries an optional validation error action, a source object and a technical-error flag with a
 * routed event. All three are fixed at construction and exposed read-only.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Data
{
    class ErrorManagerViewRoutedEventArgs : RoutedEventArgs
    {
        private readonly object _originalSource;

        private readonly ValidationErrorEventAction? _action;

        private readonly bool _isTechnicalError;

        public ErrorManagerViewRoutedEventArgs(ValidationErrorEventAction? action, object originalSource, bool isTechnicalError)
        {
            _action = action;
            _originalSource = originalSource;
            _isTechnicalError = isTechnicalError;
        }


        /// <summary>
        /// Hides the base property, so code typed to this class reads the constructor's value
        /// rather than the one set during routing.
        /// </summary>
        public new object OriginalSource
        {
            get { return _originalSource; }
        }

        public ValidationErrorEventAction? Action
        {
            get
            {
                return _action;
            }
        }

        public bool IsTechnicalError
        {
            get { return _isTechnicalError; }
        }
    }
} 
