using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows
{
    /// <summary>
    /// What a binding behavior offers to code outside the control: writing the edited value back to the source,
    /// reverting it, entering edit mode and bringing the control's bound values up to date.
    /// </summary>
    public interface IUpdatableBindingBehavior
    {
        /// <summary>Writes the values of <paramref name="bindingExpressions"/> back to their source.</summary>
        UpdateSourceValidation UpdateSourceOfBindingExpression(BindingExpression[] bindingExpressions, IInputElement target);

        /// <summary>Reverts <paramref name="bindingExpressions"/> to their source values; true when done.</summary>
        bool CancelOnBindingExpression(BindingExpression[] bindingExpressions, IInputElement target);

        /// <summary>Puts the source of the bindings of <paramref name="target"/> in edit mode; false when refused.</summary>
        bool EditOnBindingExpression(DependencyObject target);

        /// <summary>Brings the bound values in line with what the control shows; true when the source needs an update.</summary>
        bool SynchronizeComponentAndNeedUpdate(BindingExpression[] bindingExpressions, IInputElement target);
    }
}
