namespace Lanlavik.Data.Expressions
{
    /// <summary>
    /// Parameters of a function that turns a property value read by an expression into the value compared.
    /// </summary>
    public class PropertyExpressionFunctionParameters : ExpressionFunctionParametersBase
    {
        /// <summary>
        /// Gets or sets the property value read.
        /// </summary>
        public object Property { get; set; }
    }
}
