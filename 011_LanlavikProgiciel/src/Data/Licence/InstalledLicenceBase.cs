using System;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence.CheckValidity;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Données d'une licence installée, lues depuis son flux binaire (immuables) et mises à jour
    /// par l'activation, le verrouillage et l'acceptation des CGU (variables).
    /// </summary>
    public class InstalledLicenceBase
    {
        private readonly ActivityCollection _activities = new ActivityCollection();
        private readonly ModuleCollection _modules = new ModuleCollection();
        private readonly VolumeCollection _volumes = new VolumeCollection();

        /// <summary>
        /// Identifiant du client titulaire.
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// Identifiant du client fournisseur (égal à ClientId sans fournisseur).
        /// </summary>
        public string ProviderClientId { get; set; }

        /// <summary>
        /// Numéro de licence.
        /// </summary>
        public string LicenceId { get; set; }

        /// <summary>
        /// Application couverte.
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Produit couvert.
        /// </summary>
        public string Product { get; set; }

        /// <summary>
        /// Type de client.
        /// </summary>
        public ClientKind ClientKind { get; set; }

        /// <summary>
        /// Domaine de la licence.
        /// </summary>
        public DomainDescription Domain { get; set; }

        /// <summary>
        /// Pays et langue de la licence.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Langue de la licence.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Fin de validité (null : sans fin).
        /// </summary>
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// La licence doit être activée sur le poste.
        /// </summary>
        public bool ActivationRequired { get; set; }

        /// <summary>
        /// Licence à usage interne.
        /// </summary>
        public bool IsInternalLicence { get; set; }

        /// <summary>
        /// Licence de démonstration.
        /// </summary>
        public bool IsDemo { get; set; }

        /// <summary>
        /// Licence secondaire.
        /// </summary>
        public bool IsSecondaryLicence { get; set; }

        /// <summary>
        /// Activités couvertes.
        /// </summary>
        public ActivityCollection Activities
        {
            get { return _activities; }
        }

        /// <summary>
        /// Modules couverts.
        /// </summary>
        public ModuleCollection Modules
        {
            get { return _modules; }
        }

        /// <summary>
        /// Volumes accordés.
        /// </summary>
        public VolumeCollection Volumes
        {
            get { return _volumes; }
        }

        /// <summary>
        /// Dernière activation (null : jamais activée).
        /// </summary>
        public Activation LastActivation { get; set; }

        /// <summary>
        /// La licence a été activée.
        /// </summary>
        public bool IsActivated
        {
            get { return LastActivation != null; }
        }

        /// <summary>
        /// Plus haute version autorisée.
        /// </summary>
        public Version MaxAuthorizedVersion { get; set; }

        /// <summary>
        /// Date à partir de laquelle la licence est verrouillée.
        /// </summary>
        public DateTime? LockingDate { get; set; }

        /// <summary>
        /// Raison du verrouillage (voir LockingReason).
        /// </summary>
        public string LockingReason { get; set; }

        /// <summary>
        /// Date limite d'activation.
        /// </summary>
        public DateTime? ActivationExpirationDate { get; set; }

        /// <summary>
        /// Les conditions d'utilisation ont été acceptées.
        /// </summary>
        public bool AcceptedTermsOfUse { get; set; }

        /// <summary>
        /// Date de dernière utilisation enregistrée.
        /// </summary>
        public DateTime DateOfLastUse { get; set; }

        /// <summary>
        /// La licence a été mise à jour par le service.
        /// </summary>
        public bool Updated { get; set; }

        /// <summary>
        /// Volumes utilisés (flux crypté).
        /// </summary>
        public byte[] UsedVolumesData { get; set; }

        /// <summary>
        /// Validité calculée par CheckLicenceValidity.
        /// </summary>
        public LicenceValidity Validity { get; set; }
    }
}
