using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Permet de gérer l'utilisateur 
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None signifie rien. Hors on retourne forcément quelque chose. D'où le Default.")]
    [Flags]
    public enum POUserPart
    {
        /// <summary>
        /// Valeur par défaut
        /// </summary>
        Default = 0,

        /// <summary>
        /// Utilisateur annuaire
        /// </summary>
        Directory = 1,

        /// <summary>
        /// Tous les objets
        /// </summary>
        All = Directory,
        /// <summary>Aucune partie.</summary>
        None = Default,
        /// <summary>Annuaire.</summary>
        UserDirectory = Directory,
        /// <summary>Utilisateur du socle.</summary>
        IWUser = 1 << 1,
    }
}

namespace Lanlavik.Porc.Core
{
    /// <summary>
    /// Niveau des applications porc
    /// </summary>
    public enum AppLevel
    {
        /// <summary>
        /// The integer values run from 0 to 3, from the widest level to the narrowest. Code that
        /// compares levels by number depends on this order.
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("", "Domain")]
        Domain = 0,
        [Lanlavik.Data.EnumValueDescription("", "FarmGroup")]
        FarmGroup = 1,
        [Lanlavik.Data.EnumValueDescription("", "Farm")]
        Farm = 2,
        [Lanlavik.Data.EnumValueDescription("", "ProductionUnit")]
        ProductionUnit = 3,
        Row = Domain,
        Unique = Farm,
        /// <summary>
        /// Fonction en consultation, acceptée aussi au niveau exploitation unique
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("", "ReadOnly")]
        ReadOnly = 4,
        Exploitation = Farm,
        Site = ProductionUnit,
        Group = FarmGroup,
        Organization = Domain,
        /// <summary>Agence : sans établissement, le niveau le plus large (le changement de niveau efface l'établissement).</summary>
        Agency = Domain,
        /// <summary>Etablissement : le groupe de fermes de l'utilisateur.</summary>
        Establishment = FarmGroup,
    }

    /// <summary>
    /// Niveau d'enregistrement des données
    /// </summary>
    public enum SaveLevel
    {
        /// <summary>
        /// SaveLevel is shifted by one from AppLevel, for example SaveLevel.Farm = 3 while
        /// AppLevel.Farm = 2. Casting one enum directly to the other gives the wrong level.
        /// </summary>
        OutsideDomain = 0,
        Domain = 1,
        FarmGroup = 2,
        Farm = 3,
        ProductionUnit = 4,
        Dossier = Farm,
        User = ProductionUnit,
        Site = ProductionUnit,
        Multisite = FarmGroup,
        /// <summary>Par défaut (hors domaine).</summary>
        Default = OutsideDomain,
        /// <summary>Niveau de la spécification (hors domaine).</summary>
        Specification = OutsideDomain,
        /// <summary>Tout le domaine.</summary>
        ApplyToAll = Domain,
        /// <summary>Entreprise (le domaine).</summary>
        Company = Domain,
        /// <summary>Groupe d'exploitations.</summary>
        Group = FarmGroup,
        /// <summary>Exploitation.</summary>
        Exploitation = Farm,
        /// <summary>Unité de production.</summary>
        ProductionUnit2 = ProductionUnit,
        /// <summary>Unité de production.</summary>
        PO_ProductionUnit = ProductionUnit,
        /// <summary>Utilisateur ou unité de production.</summary>
        UserOrProductionUnit = ProductionUnit,
        /// <summary>Utilisateur, au niveau du domaine.</summary>
        AppDomainUser = Domain,
    }
}
