namespace Lanlavik.Porc.Core.Common.Tools.DateCalculators
{
    /// <summary>Les opérations possibles avec le calculateur de date.</summary>
    [Data.EnumDescription("Core.Common.Tools.DateCalculators.DateCalculatorForm")]
    public enum DateCalculatorOperationKind
    {
        /// <summary>Ajouter.</summary>
        [Data.EnumValueDescription("Add", "0")]

        Add = 0,

        /// <summary>Retrancher.</summary>
        [Data.EnumValueDescription("Remove", "1")]

        Remove = 1,
        Addition = Add,
    }

    /// <summary>Les types de résultat possibles avec le calculateur de date.</summary>
    [Data.EnumDescription("Core.Common.Tools.DateCalculators.DateCalculatorForm")]
    public enum DateCalculatorResultKind
    {
        /// <summary>Jour.</summary>
        [Data.EnumValueDescription("Day", "0")]
        Day = 0,

        /// <summary>Semaine.</summary>
        [Data.EnumValueDescription("Week", "1")]
        Week = 1,

        /// <summary>Mois.</summary>
        [Data.EnumValueDescription("Month", "2")]
        Month = 2,

        /// <summary>Année.</summary>
        [Data.EnumValueDescription("Year", "3")]
        Year = 3,
        ByMonthWeekDay = 4,
        ByYearMonthDay = 5,
        ByYearWeekDay = 6,
    }
}
