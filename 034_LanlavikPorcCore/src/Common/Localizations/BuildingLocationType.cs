namespace Lanlavik.Porc.Core.Common.Localizations
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Kind of building location.
    /// </summary>
    public enum BuildingLocationType
    {
        /// <summary>
        /// None.
        /// </summary>
        [EnumValueDescription("", "0")]
        None,

        /// <summary>
        /// Stage.
        /// </summary>
        [EnumValueDescription("", "A")]
        Stage,

        /// <summary>
        /// Barn.
        /// </summary>
        [EnumValueDescription("", "B")]
        Barn,

        /// <summary>
        /// Room.
        /// </summary>
        [EnumValueDescription("", "C")]
        Room,

        /// <summary>
        /// Pen.
        /// </summary>
        [EnumValueDescription("", "D")]
        Pen,
        Unknown = None,
        Unit = Stage,
        SubStage = Stage,
        Penning = Pen,
        Parquet = Barn,
        LineCage = Room,
        MaleCageRow = Pen,
        /// <summary>Localisation non définie.</summary>
        UndefinedLocation = None,
        /// <summary>
        /// Exploitation (niveau bâtiment sous un stade).
        /// </summary>
        Farm = 5,
        Agency = Farm,
        Cage = Pen,
        Place = Pen,
    }
}
