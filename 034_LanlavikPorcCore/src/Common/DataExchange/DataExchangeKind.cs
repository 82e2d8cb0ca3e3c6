namespace Lanlavik.Porc.Core.Common.DataExchange
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Repository kind for data exchange.
    /// </summary>
    public enum DataExchangeKind
    {
        /// <summary>
        /// None.
        /// </summary>
        None,

        /// <summary>
        /// Temp Herd.
        /// </summary>
        [EnumValueDescription("", "A")]
        TempHerd = 1,

        /// <summary>
        /// Boar AI.
        /// </summary>
        [EnumValueDescription("", "B")]
        BoarAI = 2,

        /// <summary>
        /// Différentes valeurs d'enregistrements du fichier de type Manager Genealogy.
        /// </summary>
        [EnumValueDescription("", "C")]
        Genealogy = 3,

        /// <summary>
        /// Breeding.
        /// </summary>
        [EnumValueDescription("", "D")]
        Breeding = 4,
        Import = BoarAI,
        DataImport = TempHerd,
        TextImport = Breeding,
    }        
}
