using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Sous-catégories
    /// </summary>
    [EnumDescription("Core.Common.Remarks.RemarkConceptSubConceptKind")]
    public enum RemarkConceptSubConceptKind
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [EnumValueDescription("None", "0")]
        None = 0,
        /// <summary>
        /// Truie
        /// </summary>
        [EnumValueDescription("Sow", "1")]
        Sow = 1,
        /// <summary>
        /// Verrat
        /// </summary>
        [EnumValueDescription("Boar", "2")]
        Boar = 2,
        /// <summary>
        /// Truies et verrats confondues.
        /// </summary>
        [EnumValueDescription("SowOrBoar", "3")]
        SowOrBoar = 3,
        /// <summary>
        /// Entry through Heat carry the same letter codes as RemarkSubConceptKind but different
        /// integer values, so mapping between the two enums has to go through the code, not the
        /// number.
        /// </summary>
        [EnumValueDescription("Entry", "C")]
        Entry = 4,
        /// <summary>
        /// Codes S and E mirror Covering and Ultrason in RemarkSubConceptKind.
        /// </summary>
        [EnumValueDescription("Covering", "S")]
        Covering = 5,
        /// <summary>
        /// Valeur par défaut
        /// </summary>
        [EnumValueDescription("Ultrason", "E")]
        Ultrason = 6,
        [EnumValueDescription("Abortion", "G")]
        Abortion = 7,
        /// <summary>
        /// The description key is spelled "Forrowing", as in RemarkSubConceptKind, while the member
        /// is Farrowing.
        /// </summary>
        [EnumValueDescription("Forrowing", "K")]
        Farrowing = 8,
        [EnumValueDescription("Weaning", "M")]
        Weaning = 9,
        [EnumValueDescription("Culling", "W")]
        Culling = 10,
        /// <summary>
        /// Heat keeps code Q, shared with RemarkSubConceptKind.Heat.
        /// </summary>
        [EnumValueDescription("Heat", "Q")]
        Heat = 11,
        /// <summary>
        /// Sous-catégorie des Remarques pour les notes techniques. Les remarques aux notes techniques sont une partie constituante des remarques aux événements
        /// </summary>
        [EnumValueDescription("Piglets", "P")]
        Piglets = 12
    }
}
