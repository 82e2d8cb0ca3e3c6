using System;
using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Description of field component.
    /// </summary>
    [Serializable]
    public class Field : ReportElement
    {
        /// <summary>
        /// The parent element.
        /// The parent element should be contains in the other.
        /// </summary>
        internal ReportElement Parent
        {
            get { return _parent; }
            set
            {
                // When a field moves to a different parent, Left and Top are rebased so its global
                // position stays the same. Example: old parent global Left 100, new 40, Left 10
                // gives a new Left of 70. The first assignment, or clearing to null, keeps the
                // coordinates as they are.
                if (_parent != null && _parent != value && value != null)
                {
                    int globalParentLeft = Report.GetGlobalLeft(_parent), globalParentTop = Report.GetGlobalTop(_parent);
                    _parent = value;
                    Left = globalParentLeft - Report.GetGlobalLeft(value) + Left;
                    Top = globalParentTop - Report.GetGlobalTop(value) + Top;
                }
                else
                    _parent = value;
            }
        }

        private ReportElement _parent;

        /// <summary>
        /// Name of data column.
        /// If the data column's name is not known (not set), the default result is <see cref="Name"/>.
        /// </summary>
        public string DataColumnName
        {
            get
            {
                // An unset or empty column name falls back to Name.
                if (!String.IsNullOrEmpty(_dataColumnName))
                    return (_dataColumnName);
                return (Name);
            }
            set
            {
                _dataColumnName = value;
            }
        }

        /// <summary>
        /// The name of field.
        /// </summary>
        public string Name
        {
            get
            {
                // Inside an iteration, an "IterationId." prefix is stripped case-insensitively.
                // Example: id "Lines.Amount" under iteration "Lines" gives "Amount".
                Iteration parentIteration = Parent as Iteration;
                if (parentIteration != null)
                {
                    string prefixParent = parentIteration.Id + ".";
                    if (Id.StartsWith(prefixParent, StringComparison.OrdinalIgnoreCase))
                        return (Id.Remove(0, prefixParent.Length));
                }
                return (Id);
            }
        }

        /// <summary>
        /// The field type.
        /// </summary>
        public FieldType FieldType { get; internal set; }

        #region private fields

        string _dataColumnName;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the class <see cref="Field" />.
        /// </summary>
        /// <param name="objName">Name of field.</param>
        internal Field(string objName)
            : base(objName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the class <see cref="Field" />.
        /// </summary>
        /// <param name="objName">Name of field.</param>
        /// <param name="fieldType">Type of field.</param>
        internal Field(string objName, FieldType fieldType) : this(objName)
        {
            this.FieldType = fieldType;
        }

        #endregion
    }
}
