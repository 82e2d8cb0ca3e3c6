using System.ComponentModel;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Values start at 1, so default(ObjectScope) is 0 and matches no member. Private and Local are
    /// hidden from IntelliSense but can still be used.
    /// </summary>
    public enum ObjectScope: int
    {
        /// <summary>
        /// Une description de type 'Application' précise que l'objet crée par cette description est partagé par
        /// toute l'application.
        /// </summary>
        Application = 1,
        /// <summary>
        /// Une descritpion de type 'Context' précise que l'objet crée par cette description est partagé
        /// dans un contexte donné
        /// </summary>
        Context     = 2,
        /// <summary>
        /// Une description de type 'Private' précise que l'objet crée par cette description n'a jamais être partagé et donc toujours être
        /// instancié par la description
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Private     = 3,
        /// <summary>
        /// A réserver aux packages d' Infragistics uniquement =)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Local       = 4,
        Transient = Private,
    }
}
