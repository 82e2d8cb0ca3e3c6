using System;


namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// Type de modèle :
    /// classe : Classique
    /// wp : Word processing
    /// </summary>
    public enum ReportDesignType
    {
        /// <summary>
        /// Classic is 0 and is the default value.
        /// </summary>
        Classic,
        WordProcessing,
        Report = Classic,
        Form = WordProcessing,
        Design
    }
}
