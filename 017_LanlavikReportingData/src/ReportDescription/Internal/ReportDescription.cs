/*
 * Defines three serializable field kinds that extend Field with a settable WordingDataColumnName,
 * the member of IListBox each implements. FieldArray and FieldDetail differ only by type.
 * FieldIterate also carries an iteration id, given through its second constructor.
 */
using System;
using System.Data;
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Reporting.Data.ReportDescription.Internal;


namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    #region FieldArray
    /// <summary>
    /// Passes name and field type unchanged to the base constructor and adds no state.
    /// </summary>
    [Serializable]
    internal class FieldArray : Lanlavik.Reporting.Data.ReportDescription.Field, IListBox
    {
        #region Constructors

        internal FieldArray(string objName, Lanlavik.Reporting.ReportDescription.FieldType fieldType)
            : base(objName, fieldType)
        {
        }

        #endregion

        #region IListBox implementation

        /// <summary>
        /// Auto-property with no default, so it stays null until a caller assigns it after
        /// construction.
        /// </summary>
        public string WordingDataColumnName { get; set; }
       
        #endregion

    }
    #endregion

    #region FieldDetail
    [Serializable]
    internal class FieldDetail : Lanlavik.Reporting.Data.ReportDescription.Field, IListBox
    {
        #region Constructors

        internal FieldDetail(string objName, Lanlavik.Reporting.ReportDescription.FieldType fieldType)
            : base(objName, fieldType)
        {
        }

        #endregion

        #region IListBox implementation

        public string WordingDataColumnName { get; set; }

        #endregion

    } 
    #endregion

    #region FieldIterate
    [Serializable]
    internal class FieldIterate : Lanlavik.Reporting.Data.ReportDescription.Field, IListBox
    {
        #region Public Properties

        /// <summary>
        /// The private setter means only the constructors can assign it; the field-type constructor
        /// leaves it null.
        /// </summary>
        public string IterationId { get; private set; }

        #endregion

        #region Constructors

        internal FieldIterate(string objName, Lanlavik.Reporting.ReportDescription.FieldType fieldType)
            : base(objName, fieldType)
        {
        }

        /// <summary>
        /// Calls the base constructor that takes only a name, so no field type is passed here.
        /// </summary>
        internal FieldIterate(string name, string iterationId)
            :base(name)
        {
            IterationId = iterationId;
        }
        #endregion

        #region IListBox implementation

        /// <summary>
        /// Like the other two classes, this is a separate auto-property with no shared storage.
        /// </summary>
        public string WordingDataColumnName { get; set; }
       
        
        #endregion

    } 
    #endregion
}
