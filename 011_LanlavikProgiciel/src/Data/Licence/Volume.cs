namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Gestion des volumes des activités. Il y a un à de-multiple volumes par activité.
    /// </summary>
    /// <remarks>
    /// Ces volumes sont initialisés par le serveur à partir des 4 clés présentes dans la
    /// licence clients.
    /// Ils sont ensuite envoyés au client où une vérification est faite à chaque fois qu'un volume est utilisé.
    /// </remarks>
    public class Volume : NamedValue
    {
        /// <summary>
        /// Activité possédant ce volume
        /// </summary>
        public Activity Activity { get; internal set; }

        /// <summary>
        /// Valeur du volume
        /// </summary>
        public double Value { get; set; }
    }
}
