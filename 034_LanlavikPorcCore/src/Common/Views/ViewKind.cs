namespace Lanlavik.Porc.Core.Common.Views
{
    using Lanlavik.Data;

    /// <summary>
    /// Types de vues.
    /// </summary>
    [EnumDescription("Core.Common.Views.ViewKind")]
    public enum ViewKind
    {
        /// <summary>Usine</summary>
        [EnumValueDescription("Factory")]
        Factory,

        /// <summary>Domaine</summary>
        [EnumValueDescription("Domain")]
        Domain,

        /// <summary>Groupe</summary>
        [EnumValueDescription("FarmGroup")]
        FarmGroup,

        /// <summary>Utilisateurs</summary>
        [EnumValueDescription("User")]
        User,
        /// <summary>Commune.</summary>
        Common = 4,
        /// <summary>Spécification.</summary>
        Specification = 5,
        /// <summary>Vue personnelle (de l'utilisateur).</summary>
        Personal = User,
        /// <summary>Vue protégée (d'usine).</summary>
        Protected = Factory,
        UserView = User,
        CommonView = Common,
        FarmGroupView = FarmGroup,
        /// <summary>Vues des résultats de production (groupe).</summary>
        ProductionResult = 6,
        StandardView = Factory,
        Company = 7,
        /// <summary>Vues des lots.</summary>
        Batch = 8,
        /// <summary>Vues des localisations.</summary>
        Localization = 9,
    }
}
