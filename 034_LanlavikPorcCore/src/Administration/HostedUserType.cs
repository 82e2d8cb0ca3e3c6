using System;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Constantes pour types d'utilisateur ouvert dans selnelio
    /// </summary>
    public enum HostedUserType
    {
        /// <summary>
        /// Type indéfini
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("", 0, VisibleInLookup = false)]
        None,

        /// <summary>
        /// Utilisateur intégré dans selnelio
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("//Core.Administration.HostedUserType.Integrated", 1)]
        Integrated,

        /// <summary>
        /// Utilisateur partenaire
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("//Core.Administration.HostedUserType.Partner", 2)]
        Partner,
        Undefined = None,
        Porc = Integrated,
        ExternalUser = Partner,
        PartnerUser = Partner,
    }
}
