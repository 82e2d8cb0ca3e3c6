using System.Windows.Data;

namespace Lanlavik.Windows
{
    /// <summary>
    /// The outcome of writing a control's edited value back to its source through its binding expressions: whether
    /// the value was accepted, whether the refusal is a violation of the edited property itself, and whether the edit
    /// must be reverted.
    /// </summary>
    public class UpdateSourceValidation
    {
        public UpdateSourceValidation(BindingExpression[] bindingExpressions)
        {
            BindingExpressions = bindingExpressions;
        }

        /// <summary>The binding expressions whose source is updated.</summary>
        public BindingExpression[] BindingExpressions { get; private set; }

        /// <summary>Whether the source accepted the value.</summary>
        public bool IsValidated { get; set; }

        /// <summary>Whether the refusal is a violation of the edited property itself.</summary>
        public bool IsLocalError { get; set; }

        /// <summary>Whether the edit is to be reverted to the source value.</summary>
        public bool IsCanceled { get; set; }
    }
}
