namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Codes d'erreur métier communs du Porc
    /// </summary>
    public sealed class BusinessErrorKindsCommon : Lanlavik.Data.BusinessErrorKinds
    {
        private BusinessErrorKindsCommon()
        {
        }

        /// <summary>
        /// Base d'erreur Common (devant celle du Core)
        /// </summary>
        static int _commonErrorBase = GetNewBaseId(Lanlavik.Progiciel.Data.ApplicationsBusinessErrorKinds.POBase, 0, 2000);

        /// <summary>Version de la base incorrecte.</summary>
        public static readonly int VersionError = GetNewId(_commonErrorBase, 1);
        /// <summary>Erreur de mise à jour de la base.</summary>
        public static readonly int UpdatingDatabaseError = GetNewId(_commonErrorBase, 2);
        /// <summary>Erreur de déplacement de la base.</summary>
        public static readonly int MovingDatabaseError = GetNewId(_commonErrorBase, 3);
        /// <summary>Clé étrangère violée.</summary>
        public static readonly int ForeignKeyError = GetNewId(_commonErrorBase, 4);
        /// <summary>Autre erreur SQL.</summary>
        public static readonly int OtherSqlErrors = GetNewId(_commonErrorBase, 5);
        /// <summary>Élément non supprimé.</summary>
        public static readonly int NotDeleted = GetNewId(_commonErrorBase, 6);
        /// <summary>Erreur d'appel d'un service externe.</summary>
        public static readonly int ExternalServiceCallError = GetNewId(_commonErrorBase, 7);
        /// <summary>Avertissement d'appel d'un service externe.</summary>
        public static readonly int ExternalServiceCallWarning = GetNewId(_commonErrorBase, 8);
        /// <summary>Changement de la première partie.</summary>
        public static readonly int FirstPartChange = GetNewId(_commonErrorBase, 9);
        /// <summary>Changement de la seconde partie.</summary>
        public static readonly int SecondPartChange = GetNewId(_commonErrorBase, 10);
        /// <summary>Changement de toutes les parties.</summary>
        public static readonly int AllPartChange = GetNewId(_commonErrorBase, 11);
    }
}
