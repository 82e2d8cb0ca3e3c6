using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// gestion de la propagation la hiérarchie des référentiels
    /// Niveau du referentiel
    /// </summary>
    [EnumDescription("Core.Common.Partnerships.PartnershipLevel")]
    [Flags]
    public enum PartnershipLevel
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [EnumValueDescription("None", VisibleInLookup = false)]
        None = 0,
        /// <summary>
        /// Domaine
        /// </summary>
        [EnumValueDescription("Domain")]
        Domain = 1,
        /// <summary>
        /// Groupe de la ferme
        /// </summary>
        [EnumValueDescription("FarmGroup")]
        FarmGroup = 2,
        /// <summary>
        /// Ferme
        /// </summary>
        [EnumValueDescription("Farm")]
        Farm = 4,
        /// <summary>
        /// Unité de production
        /// </summary>
        [EnumValueDescription("ProductionUnit")]
        ProductionUnit = 8
    }

    /// <summary>
    /// partie concernant le referentiel à propager dans la hierarchie
    /// </summary>
    [Flags]
    public enum PartnershipPart
    {
        /// <summary>
        /// par défaut
        /// </summary>
        Default = 0,
        /// <summary>
        /// propagation de la fonction du réfrentiel : la propagation existe partout où la fonction existe
        /// </summary>
        Function = 1,
        /// <summary>
        /// propagation du contenu du référentiel : le contenu est partagé  par contre la fonction n'est pas disponible  si le niveau n'est pas le meme
        /// </summary>
        Repository = 2,
        /// <summary>
        /// Vrai seulement si Repository et Function
        /// </summary>
        All = 3,
        /// <summary>Fonctions.</summary>
        Functions = Function,
        /// <summary>Référentiels.</summary>
        Repositories = Repository,
        /// <summary>Aucune partie.</summary>
        None = Default,
        /// <summary>Partie commune.</summary>
        Common = Default,
        /// <summary>Paramètre statique.</summary>
        StaticParameter = 4,
    }
}
