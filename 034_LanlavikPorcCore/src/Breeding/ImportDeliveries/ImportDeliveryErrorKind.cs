using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
   /// <summary>
    /// Conditions d'import des animaux se fonction de l'existence ou non de l'animal dans BATTIMPORT
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.ImportDeliveries.ImportDeliveryErrorKind")]
    public enum ImportDeliveryErrorKind
    {
        /// <summary>
        /// Aucune erreur détectée. Tout est Ok
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Ok", "0")]
        Valid,

        /// <summary>
        /// Sexe inconnu
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("SexUnknow", "1")]
        SexUnknow,

        /// <summary>
        /// Complément de numéro inexistant
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("AdditionNoInvalid", "2")]
        AdditionNoInvalid,

        /// <summary>
        /// Animal déjà existant
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("AlreadyExist", "3")]
        AlreadyExist,

        /// <summary>
        /// Autre erreur
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Others", "4")]
        Others,
        ErrDeliveryAdditionalNo = AdditionNoInvalid,
        ErrDeliveryExist = AlreadyExist,
        ErrDeliveryOther = Others,
        NoError = Valid,
        None = Valid,
        RefusedBreederAdditionalNo = AdditionNoInvalid,
        MixedSex = SexUnknow,
    }

}
