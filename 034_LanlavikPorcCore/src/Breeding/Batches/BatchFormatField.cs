using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Caractérise le type des portées
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.Batches.BatchFormatField")]
    public enum BatchFormatField
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Empty", "0")]
        Empty,
        /// <summary>
        /// Numéro de portée
        /// </summary>        
        [Lanlavik.Data.EnumValueDescription("GroupNo", "A")]
        GroupNo,
        /// <summary>
        /// Année de saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("CoveringYear", "B")]
        CoveringYear,
       
        /// <summary>
        /// Année de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("FarrowingYear", "C")]
        FarrowingYear,

        /// <summary>
        /// Année de sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("WeaningYear", "D")]
        WeaningYear,
        /// <summary>
        /// Numéro de semaine de saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("CoveringWeek", "E")]
        CoveringWeek,
       
        /// <summary>
        /// Numéro de semaine de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("FarrowingWeek", "F")]
        FarrowingWeek,
        /// <summary>
        /// Numéro de semaine de sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("WeaningWeek", "G")]
        WeaningWeek,

        /// <summary>
        /// Nombre de saillies de la semaine
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("NumberOfCovering", "H")]
        NumberOfCovering,
        /// <summary>
        /// Nombre de mise-bas de la semaine
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("NumberOfFarrowing", "I")]
        NumberOfFarrowing,
        /// <summary>
        /// Nombre de sevrage de la semaine
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("NumberOfWeaning", "J")]
        NumberOfWeaning,
        /// <summary>
        /// Incrément sur 2 caractères (99)
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Figure99", "K")]
        Figure99,
      
        /// <summary>
        /// Incrément sur 3 caractères (999)
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Figure999", "L")]
        Figure999,
        /// <summary>
        /// Incrément sur 2 caractères (AA à ZZ)
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Letter", "M")]
        Letter,

        /// <summary>
        /// Caractères libres (0123456789ABC...XYZ)
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Free", "N")]
        Free,
        None = Empty,
        GroupNumber = GroupNo,
        WeekOfCovering = CoveringWeek,
        WeekOfFarrowing = FarrowingWeek,
        WeekOfWeaning = WeaningWeek,
        /// <summary>
        /// Numéro de truie
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("SowNumber", "O")]
        SowNumber = 15,
        NotUsed = Empty,
        Other = Free,
        Radium = Free,
        Separator = Free,
    }
}
