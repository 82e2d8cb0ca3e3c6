/*
 * Holds the outcome of a binding-driven property change: whether the change is cancelled, and the
 * ValidationViewResult produced for it. Both values are set once in the constructor and are
 * read-only afterwards.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Résultat du Binding suite à une modification de propriété associée à une IUIViewBinding
    /// </summary>
    internal class PropertyChangingResult
    {
        private readonly bool _cancelChanging;
        private readonly ValidationViewResult _validationViewResult;

        public PropertyChangingResult(ValidationViewResult validationViewResult, bool cancelChanging)
        {
            this._validationViewResult = validationViewResult;
            this._cancelChanging = cancelChanging;
        }

        /// <summary>
        /// True means the proposed change is cancelled.
        /// </summary>
        public Boolean Cancel
        {
            get { return _cancelChanging; }
        }

        public ValidationViewResult ValidationViewResult
        {
            get { return _validationViewResult; }
        }
    }
}
