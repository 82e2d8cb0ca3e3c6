namespace Lanlavik.Progiciel.Task
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Base de données où s'exécutent des tâches, avec les domaines qu'elle porte.
    /// </summary>
    public class TaskDataBaseInfo
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="TaskDataBaseInfo"/>.
        /// </summary>
        public TaskDataBaseInfo()
        {
            this.DomainIds = new Collection<int>();
        }

        /// <summary>
        /// Identifiant de l'entrée.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Nom de la base de données.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Serveur SQL de la base.
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// Version de la base.
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// Identifiants des domaines stockés dans la base.
        /// </summary>
        public Collection<int> DomainIds { get; private set; }
    }
}
