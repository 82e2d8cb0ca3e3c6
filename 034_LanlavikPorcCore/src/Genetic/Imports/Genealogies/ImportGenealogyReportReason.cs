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
        WrongAdditionalNo = InvalidAdditionalNo,
        WrongParentBirthDate = InvalidBirthDate,
        /// <summary>Le même animal est présent deux fois avec des attributs différents.</summary>
        TwiceWithDifferentAttributes = 5,
        /// <summary>Parent absent du fichier, non utilisé.</summary>
        MissingParentNotUsed = 6,
        /// <summary>Incompatible avec les animaux de la base.</summary>
        IncompatibleWithDatabase = 7,
        /// <summary>Date de naissance invalide.</summary>
        InvalidBirthdate = InvalidBirthDate,
        /// <summary>Sexe invalide (numéro spécifique d'origine).</summary>
        InvalidSexOrigineSpecific = InvalidSexOriginSpecificNo,
        AdditionalNoInvalid = InvalidAdditionalNo,
        BirthDateInvalid = InvalidBirthDate,
        SexInvalid = InvalidSex,
        SexOriginSpecificInvalid = InvalidSexOriginSpecificNo,
    }
}
