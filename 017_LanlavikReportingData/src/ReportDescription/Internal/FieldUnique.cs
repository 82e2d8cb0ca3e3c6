namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    #region USING DIRECTIVES

    using System;
    using Lanlavik.Reporting.ReportDescription;

    #endregion USING DIRECTIVES

    /// <summary>
    /// Field unique
    /// </summary>
    [Serializable]
    class FieldUnique
        : Field
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldUnique"/> class.
        /// </summary>
        /// <param name="objName">Nom du champ.</param>
        /// <param name="fieldType">FieldType de la structure.</param>
        internal FieldUnique(string objName, FieldType fieldType)
            : base(objName, fieldType)
        { }

        #endregion CONSTRUCTORS
    }
}
