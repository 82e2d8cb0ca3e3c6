namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Code indiquant la raison d'un rejet d'une naissance lors de l'import de la généalogie animal.
    /// </summary>
    public enum ImportGenealogyReportReason
    {
        /// <summary>
        /// No member has an explicit value, so these are 0 to 4 in order; inserting or reordering
        /// shifts every code.
        /// </summary>
        InvalidSex,

        InvalidAdditionalNo,

        InvalidBirthDate,

        ChildTattooed,

        InvalidSexOriginSpecificNo,
    }
}
