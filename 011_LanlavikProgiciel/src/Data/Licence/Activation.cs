using System;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Holds the last activation read from a licence; both versions are normalised through
    /// VersionUtils.GetCompleteVersion when set, so callers always see the complete form.
    /// </summary>
    [Serializable]
    public class Activation
    {
        // Version de l'activation est toujours exprimé en version complete
        private Version _version;
        private Version _maxAuthorizedVersion;

        /// <summary>
        /// Date d'activation de la licence
        /// </summary>
        public DateTime Date { get; internal set; }
        /// <summary>
        /// Application pour laquelle la licence a été activé
        /// </summary>
        public String Application { get; internal set; }
        /// <summary>
        /// Version active de l'application
        /// </summary>
        public Version Version
        {
            get
            {
                return _version;
            }
            internal set
            {
                // Normalising here keeps comparisons between Version and MaxAuthorizedVersion on
                // the same shape whatever the stored string held.
                _version = Lanlavik.VersionUtils.GetCompleteVersion(value);
            }
        }

        /// <summary>
        /// Version maximum autorisée de l'application
        /// </summary>
        public Version MaxAuthorizedVersion
        {
            get
            {
                return _maxAuthorizedVersion;
            }
            internal set
            {
                _maxAuthorizedVersion = Lanlavik.VersionUtils.GetCompleteVersion(value);
            }
        }
        /// <summary>
        /// Identifiant de la Machine sur laquelle la licence a été activée
        /// </summary>
        public Guid MachineId { get; internal set; }
    }
}
