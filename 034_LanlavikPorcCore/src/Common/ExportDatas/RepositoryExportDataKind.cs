namespace Lanlavik.Porc.Core.Common.ExportDatas
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Repository kind for data export.
    /// </summary>
    public enum RepositoryExportDataKind
    {
        /// <summary>
        /// DefaultBreeding.
        /// </summary>
        [EnumValueDescription("", "A")]
        DefaultBreeding,

        /// <summary>
        /// Health.
        /// </summary>
        [EnumValueDescription("", "B")]
        Health,

        /// <summary>
        /// DefaultDelivery.
        /// </summary>
        [EnumValueDescription("", "C")]
        DefaultDelivery,

        /// <summary>
        /// DefaultBoarAI.
        /// </summary>
        [EnumValueDescription("", "D")]
        DefaultBoarAI,

        /// <summary>
        /// Spécifique élevage (sortie chronologique).
        /// </summary>
        [EnumValueDescription("", "E")]
        SpecificBreeding,
        Boar = DefaultBoarAI,
        Delivery = DefaultDelivery,
        ByLivestockType = 5,
        Fabrication = 6,
    }
}
