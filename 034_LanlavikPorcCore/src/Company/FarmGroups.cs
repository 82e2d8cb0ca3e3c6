/*
 * Declares two enums for farms and farm groups: FarmActivity and FarmGroupType. Members that carry
 * EnumValueDescription pair a label key with a code. In FarmActivity the code equals the member's
 * number, while in FarmGroupType the code is one more than the number, so Integrated = 0 has code
 * 1 and NotEquipped = 3 has code 4. The later members are either aliases that share an earlier
 * number or new numbers with no description attribute.
 */
namespace Lanlavik.Porc.Core.Company
{
    using Lanlavik.Data;

    /// <summary>
    /// Activité de l'exploitation.
    /// </summary>
    [EnumDescription("Core.Company.FarmActivity")]
    public enum FarmActivity
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", 0, VisibleInLookup = false)]
        None = 0,

        /// <summary>"Naisseur engraisseur".</summary>
        [EnumValueDescription("FarrowToFeederUnit", 1)]
        FarrowToFeederUnit = 1,

        /// <summary>"Engraisseur".</summary>
        [EnumValueDescription("FatteningUnit", 2)]
        FatteningUnit = 2,

        /// <summary>"Poste naisseur engraisseur déporté".</summary>
        [EnumValueDescription("FarrowToFinishUnit", 3)]
        FarrowToFinishUnit = 3,

        /// <summary>"Post-Sevrage".</summary>
        [EnumValueDescription("PostWeaningUnit", 4)]
        PostWeaningUnit = 4,

        /// <summary>"Poste sevrage engraissement déporté".</summary>
        [EnumValueDescription("WeaningToFinishUnit", 5)]
        WeaningToFinishUnit = 5,

        /// <summary>"Naisseur".</summary>
        [EnumValueDescription("FarrowToWeanUnit", 6)]
        FarrowToWeanUnit = 6,

        /// <summary>"Naisseur Polyvalent".</summary>
        [EnumValueDescription("MixedFarrowUnit", 7)]
        MixedFarrowUnit = 7,

        /// <summary>"Engraisseur Polyvalent".</summary>
        [EnumValueDescription("MixedFatteningUnit", 8)]
        MixedFatteningUnit = 8,
        /// <summary>
        /// Both names equal FarrowToFeederUnit (1), so they compare equal to it, and turning 1 back
        /// into a name may give any of the three.
        /// </summary>
        Breeding = FarrowToFeederUnit,
        BreedingPigProduction = FarrowToFeederUnit,
        /// <summary>
        /// Untyped is 0, the same value as None.
        /// </summary>
        Untyped = None,
    }

    /// <summary>Les types possibles pour les "Groupes d'animaux".</summary>
    public enum FarmGroupType
    {
        /// <summary>Intégré</summary>
        [EnumValueDescription("//Core.Company.FarmGroupType.Integrated", 1)]
        Integrated = 0,

        /// <summary>Associé</summary>
        [EnumValueDescription("//Core.Company.FarmGroupType.Partner", 2)]
        Partner = 1,

        /// <summary>Individuelle</summary>
        [EnumValueDescription("//Core.Company.FarmGroupType.Individual", 3)]
        Individual = 2,

        /// <summary>Non équippé</summary>
        [EnumValueDescription("//Core.Company.FarmGroupType.NotEquipped", 4)]
        NotEquipped = 3,
        /// <summary>
        /// Domain is 0, equal to Integrated; each alias below likewise shares a number from 0 to 2.
        /// </summary>
        Domain = Integrated,
        /// <summary>Individuel.</summary>
        Solo = Individual,
        /// <summary>Exploitation.</summary>
        Farm = Individual,
        /// <summary>Coopérative.</summary>
        Cooperative = Integrated,
        /// <summary>Commun.</summary>
        Common = Partner,
        /// <summary>Producteur.</summary>
        Producer = Partner,
        /// <summary>Administration.</summary>
        Administration = 4,
        /// <summary>Intégré et associé (écarté du portefeuille).</summary>
        Both = 5,
        /// <summary>Non défini (écarté du portefeuille).</summary>
        Unknown = 6,
        Husbandry = Individual,
        Primary = Integrated,
        /// <summary>
        /// Field through Specific continue the distinct numbers after Unknown = 6, up to 12, with
        /// Advisor and Specific placed after the aliases; a new distinct member needs 13, or it
        /// becomes an alias of an existing value.
        /// </summary>
        Field = 7,
        POStandard = 8,
        CustomerGroup = 9,
        Group = 10,
        Internal = Integrated,
        External = Partner,
        Establishment = Individual,
        Unit = Individual,
        FarmGroup = Integrated,
        BreedingGroup = Partner,
        Advisor = 11,
        Specific = 12,
    }
}
