using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Caractérise le mode d'incrémentation du numéro de portée lors de la saisie d'une date prévisionnelle de saillie ou de mise-bas
    /// </summary>
    [Lanlavik.Data.EnumDescription("Core.Breeding.Batches.BatchScheduleIncrement")]
    public enum BatchScheduleIncrement
    {
        /// <summary>
        /// Incrémentation à la portée
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Batch", "A")]
        Batch,
 
        /// <summary>
        /// Incrémentation à la séquence
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Sequence", "B")]
        Sequence, 

        /// <summary>
        /// Incrémentation à l'année
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("Year", "C")]
        Year,
        EveryWeaning = Batch,
        Weekly = Sequence,
        Yearly = Year,
        SlidingWeek = Sequence,
    }
}
