using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Caractérise la fréquence des portées en terme de mise-bas et/ou de sevrage et qui permet le calcul de la date d'une portée en fonction du rang
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.Batches.BatchFarrowing")]
    public enum BatchFarrowing
    {
        /// <summary>
        /// Portée vide
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Empty", "0")]
        Empty,
 
        /// <summary>
        /// Cycle de 3 semaines et 4 jours de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning3At28Days", "A")]
        BatchsWeaning3At28Days ,
 
        /// <summary>
        /// Cycle de 4 semaines et de 3 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning4At21Days", "B")]
        BatchsWeaning4At21Days ,
 
        /// <summary>
        /// Cycle de 4 semaines et de 4 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning4At28Days", "C")]
        BatchsWeaning4At28Days ,
 
        /// <summary>
        /// Cycle de 5 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning5At21Days", "D")]
        BatchsWeaning5At21Days ,
 
        /// <summary>
        /// Cycle de 7 semaines et de 4 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning7At28Days", "E")]
        BatchsWeaning7At28Days ,
 
        /// <summary>
        /// Cycle de 7 semaines et de 3 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning7At21Days", "F")]
        BatchsWeaning7At21Days ,
 
        /// <summary>
        /// Cyle de 10 semaines et de 3 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning10At21Days", "G")]
        BatchsWeaning10At21Days ,
 
        /// <summary>
        /// Cycle de 10 semaines et de 4 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning10At28Days", "H")]
        BatchsWeaning10At28Days ,
 
        /// <summary>
        /// Cycle de 20 semaines et de 3 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning20At21Days", "I")]
        BatchsWeaning20At21Days ,
 
        /// <summary>
        /// Cycle de 21 semaines et de 4 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning21At28Days", "J")]
        BatchsWeaning21At28Days ,
 
        /// <summary>
        /// Cycle de 3 semaines et de 6 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning3At42Days", "K")]
        BatchsWeaning3At42Days ,
 
        /// <summary>
        /// Cycle de 4 semaines et de 6 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning4At42Days", "L")]
        BatchsWeaning4At42Days ,
 
        /// <summary>
        /// Cycle de 7 semaines et de 6 semaines de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("BatchsWeaning7At42Days", "M")]
        BatchsWeaning7At42Days ,
 
        /// <summary>
        /// Autres portées avec des mise-bas ou des sevrages pas à 21 jours
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Others", "N")]
        Other,
        None = Empty,
        Custom = Other,
        DayFarrowing = BatchsWeaning3At28Days,
        DayFarrowings = BatchsWeaning4At21Days,
        DayFarrowingsCorrected = BatchsWeaning4At28Days,
        DayWeeksFarrowings = BatchsWeaning5At21Days,
        DayWeeksPartialFarrowings = BatchsWeaning7At28Days,
        WeeksOfCoverings = BatchsWeaning7At21Days,
        WeeksOfFarrowings = BatchsWeaning10At21Days,
        WeeksPartialFarrowings = BatchsWeaning10At28Days,
        WeeksDayFarrowings = BatchsWeaning20At21Days,
        WeekDayFarrowings = BatchsWeaning21At28Days,
        WeeksPartialFarrowingsCorrected = BatchsWeaning3At42Days,
        WeeksOfFarrowingsCorrected = BatchsWeaning4At42Days,
        WeeksOfCoveringsCorrected = BatchsWeaning7At42Days,
        MixGilts = Other,
    }  
}
