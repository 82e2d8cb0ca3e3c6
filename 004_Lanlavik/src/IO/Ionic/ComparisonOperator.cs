using System.ComponentModel;

namespace Lanlavik.IO.Ionic
{
    /// <summary>
    /// The comparison a size or type criterion applies; its description is the operator as written in a selection.
    /// </summary>
    internal enum ComparisonOperator
    {
        [Description(">")]
        GreaterThan,
        [Description(">=")]
        GreaterThanOrEqualTo,
        [Description("<")]
        LesserThan,
        [Description("<=")]
        LesserThanOrEqualTo,
        [Description("=")]
        EqualTo,
        [Description("!=")]
        NotEqualTo
    }
}
