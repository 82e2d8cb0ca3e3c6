/*
 * A total field naming the principal field to sum and optionally a secondary one. The two-argument
 * constructor stores an empty string rather than null as the secondary name, so that overload
 * never leaves it null.
 */
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    using System;

    [Serializable]
    internal class FieldTotal : Field
    {
        public string PrincipalFieldNameToTotalize
        {
            get;
            private set;
        }

        public string SecondaryFieldNameToTotalize
        {
            get;
            private set;
        }

        public FieldTotal(string name, string principalFieldNameToTotalize)
            : this(name, principalFieldNameToTotalize, string.Empty)
        {
        }

        public FieldTotal(string name, string principalFieldNameToTotalize, string secondaryFieldNameToTotalize)
            : base(name)
        {
            this.PrincipalFieldNameToTotalize = principalFieldNameToTotalize;
            this.SecondaryFieldNameToTotalize = secondaryFieldNameToTotalize;
        }
    }
}
