/*
 * A fixed-text field whose Text is set once at construction and cannot be changed afterwards from
 * outside the class.
 */
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    using System;

    [Serializable]
    internal class FieldText : Field
    {
        public string Text
        {
            get;
            private set;
        }

        public FieldText(string objName, string value)
            : base(objName)
        {
            this.Text = value;
        }
    }
}
