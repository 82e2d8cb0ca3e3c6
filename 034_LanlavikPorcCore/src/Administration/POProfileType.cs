using System;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Type des profils d'utilisateurs
    /// </summary>
    public enum POProfileType
    {
        /// <summary>
        /// Représente les profils uniquement utilisés par les notions d'intégration stricte tortalia / selnelio
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("//Core.Administration.UserProfileType.Integrated", 1)]
        Integrated,
        /// <summary>
        /// Représente les profils destinés à la gestion des profils par les administrateurs
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("//Core.Administration.UserProfileType.Others",2)]
        Others,
        /// <summary>
        /// Représente le profil utilisateur de POC
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("//Core.Administration.UserProfileType.AdvancedUser", 3)]
        AdvancedUser,
        Integrator = Integrated,
        Provider = Others,
        Activity = 3,
        DefaultFarmGroup = 4,
    }
}
