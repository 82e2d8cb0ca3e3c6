/*
 * Lists the UI levels where navigation starts; the first four members carry a letter code, with
 * None hidden from lookups, and the From names are aliases.
 */
namespace Lanlavik.Porc.Core.Company
{
    using Lanlavik.Data;

    /// <summary>
    /// Niveaux auxquels commence la navigation dans l'IHM.
    /// </summary>
    [EnumDescription("Core.Company.Navigations.NavigationSelectionView")]
    public enum NavigationSelectionView
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", "0", VisibleInLookup = false)]
        None = 0,

        /// <summary>Groupe d'exploitations.</summary>
        [EnumValueDescription("FarmGroup", "A")]
        FarmGroup = 1,

        /// <summary>Domaine.</summary>
        [EnumValueDescription("Farm", "B")]
        Farm = 2,

        /// <summary>Bâtiment.</summary>
        [EnumValueDescription("ProductionUnit", "C")]
        ProductionUnit = 3,
        /// <summary>Arborescence.</summary>
        Tree = 4,
        /// <summary>
        /// These three hold 1, 2 and 3, so they compare equal to FarmGroup, Farm and
        /// ProductionUnit.
        /// </summary>
        FromFarmGroup = FarmGroup,
        FromFarm = Farm,
        FromProductionUnit = ProductionUnit,
    }
}
