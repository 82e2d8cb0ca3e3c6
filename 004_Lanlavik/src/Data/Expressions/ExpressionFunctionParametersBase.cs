namespace Lanlavik.Data.Expressions
{
    /// <summary>
    /// The parameters handed to a function an expression calls while it runs.
    /// </summary>
    public abstract class ExpressionFunctionParametersBase
    {
    }
}
