using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Chaine qui correspond au types de quantités utilisé pour les bornes des catégories de remarques (Text)
    /// </summary>
    /// <remarks>
    /// Donne le nom du caractère à utiliser pour préfixer un nombre pour identifier le type de contrôle dans la catégorie de remarque
    /// </remarks>
    [EnumDescription("Core.Common.Remarks.RemarksCategoryControlField")]
    public enum RemarksCategoryControlField
    {
        /// <summary>
        /// Nés vivant
        /// </summary>
        [EnumValueDescription("Liveborn", "L")]
        Liveborn = 0,

        /// <summary>
        /// Mortné
        /// </summary>
        [EnumValueDescription("Stillborns", "S")]
        Stillborns = 1,

        /// <summary>
        /// Momifié
        /// </summary>
        [EnumValueDescription("Mummified", "M")]
        Mummified = 2,

        /// <summary>
        /// Mortalité
        /// </summary>
        [EnumValueDescription("Dead", "D")]
        Dead = 3,

        /// <summary>
        /// Adoptés
        /// </summary>
        [EnumValueDescription("Adopted", "A")]
        Adopted = 4,

        /// <summary>
        /// Retirés
        /// </summary>
        [EnumValueDescription("Removed", "R")]
        Removed = 5,

        /// <summary>
        /// Sevrés
        /// </summary>
        [EnumValueDescription("Weaned", "W")]
        Weaned = 6,
        LiveBorn = Liveborn,
        StillBorn = Stillborns,
        Total = Mummified,
        Inseminated = Dead,
        Furrowed = Adopted,
        Reformed = Removed,
        Darking = Weaned,
        PigletFarrowing = Liveborn,
        FarrowingPigletDistribution = Stillborns,
        SowBreedingFarrowingNonProductive = Mummified,
        SowLactation = Dead,
        SowBreedingHeatCheck = Adopted,
        SowBreedingPregnancyCheck = Removed,
        PigletsWeaned = Weaned,
        BornAlive = Liveborn,
        BornDead = Stillborns,
        BornMummy = Mummified,
        PiletsDead = Dead,
        RemovedBorn = Removed,
        Stillborn = Stillborns,
        /// <summary>Date d'entrée.</summary>
        EntryDate = 7,
        /// <summary>Mortalité (mauvaise image, mangé).</summary>
        BadImageEatMortaltity = 8,
        /// <summary>Aliment des porcelets.</summary>
        FeedForPiglets = 9,
        /// <summary>Tué avant 48 heures.</summary>
        KillBefore48Hours = 10,
        /// <summary>Suivi du poids du porc.</summary>
        MonitoringWeightOfPig = 11,
        /// <summary>Castration (truie).</summary>
        SowCastration = 12,
        /// <summary>Commentaire de réforme de la truie.</summary>
        SowReformComment = 13,
        /// <summary>Aucun contrôle.</summary>
        None = 14,
        AdoptedCount = Adopted,
        Borns = Liveborn,
        DeadCount = Dead,
        Deads = Dead,
        LivebornCount = Liveborn,
        MummifiedCount = Mummified,
        NbAdoptedPigletsRemark = Adopted,
        NbDeadPigletsRemark = Dead,
        NbRemovedPigletsRemark = Removed,
        NbWeanedPigletsRemark = Weaned,
        PigSow = None,
        RemovedCount = Removed,
        StillbornCount = Stillborns,
        WeanedByCount = Weaned,
        AdoptedNumber = 15,
        DeadNumber = 16,
        LivebornNumber = 17,
        MummifiedNumber = 18,
        MummuficationNumber = 19,
        RemovedNumber = 20,
        StillbornNumber = 21,
        WeanedByNumber = 22,
    }
}
