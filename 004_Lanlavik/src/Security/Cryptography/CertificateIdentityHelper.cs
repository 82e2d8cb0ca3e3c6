#region Namespaces
using System;
#endregion

namespace Lanlavik.Security.Cryptography
{

    #region CertificateIdentityHelper
    /// <summary>
    /// Gère la validation de l'identité du titulaire du certificat 
    /// </summary>
    internal static class CertificateIdentityHelper
    {
        #region Control
        /// <summary>
        /// Contrôle les information du signataire soit valide
        /// </summary>
        /// <param name="certificateIdentity">Identité du titulaire du certificat</param>
        /// <param name="reasonError">output : Raison de l'erreur survenu</param>
        ///<exception cref="ArgumentNullException">
        /// Parameter <paramref name="certificateIdentity"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <para>Le numéro de série du titulaire du certificat ne doit pas être null ou un chaine vide.</para>
        /// <para>L'émetteur du titulaire du certificat ne doit pas être null ou un chaine vide.</para>
        /// <para>L'empreinte digitale du titulaire du certificat ne doit pas être null ou un chaine vide.</para>
        /// </exception>
        ///<exception cref="Lanlavik.Security.Cryptography.CertificateException">
        ///Le nom du poste qui détient le certificat ne doit pas être null ou chaîne vide
        ///Le nom du poste du titulaire du certificat est identique à celui du poste local
        ///Le chemin du certificat est null ou chaîne vide
        ///Le fichier du certificat à l'emplacement indiqué n'existe pas
        ///Emplacement du certificat du titulaire est null
        ///Mot de passe du certificat est null vide
        /// </exception>
        public static bool Control(CertificateIdentity certificateIdentity, out string reasonError)
        {
            // A null identity is a caller error and throws, while an incomplete identity only
            // yields false with a reason.
            if (certificateIdentity == null)
                throw new ArgumentNullException("certificateIdentity", CertificateException.GetMessage("IO.Security.Certificate.NoControlWithoutIdentity"));

            // The out parameter must be assigned on every path, including when ControlMask fails
            // before any check here runs.
            reasonError = string.Empty;

            // The serial number, issuer and thumbprint are checked only once the machine and store
            // checks pass, so reasonError reports only the first failure found.
            if (ControlMask(certificateIdentity, out reasonError))
            {
                if (string.IsNullOrEmpty(certificateIdentity.SerialNumber))
                    reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlInvalidSerialNumber");
                else if (string.IsNullOrEmpty(certificateIdentity.Issuer))
                    reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlInvalidIssuer");
                else if (string.IsNullOrEmpty(certificateIdentity.Thumbprint))
                    reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlInvalidThumbprint");
            }

           
            // Success is defined solely by an empty reason; a message resource resolving to an
            // empty string would read as success.
            return string.IsNullOrEmpty(reasonError);
        }

        /// <summary>
        /// Contrôle les informations minimal du signataire pour pouvoir récupérer le certificat du signataire
        /// </summary>
        /// <param name="certificateIdentity">Identité du titulaire du certificat</param>
        /// <param name="reasonError">Raison de l'erreur survenu</param>
        ///<exception cref="ArgumentNullException">
        /// Parameter <paramref name="certificateIdentity"/> is null.
        /// </exception>
        ///<exception cref="Lanlavik.Security.Cryptography.CertificateException">
        ///Le nom du poste qui détient le certificat ne doit pas être null ou chaîne vide
        ///Le nom du poste du titulaire du certificat est identique à celui du poste local
        ///Le chemin du certificat est null ou chaîne vide
        ///Le fichier du certificat à l'emplacement indiqué n'existe pas
        ///Emplacement du certificat du titulaire est null
        ///Mot de passe du certificat est null vide
        /// </exception>
        public static bool ControlMask(CertificateIdentity certificateIdentity, out string reasonError)
        {
            if (certificateIdentity == null)
                throw new ArgumentNullException("certificateIdentity", CertificateException.GetMessage("IO.Security.Certificate.NoControlWithoutIdentity"));

            reasonError = string.Empty;

            // The machine name must be the real local name; "." and "local" are rejected
            // explicitly even though they denote the local host, so an identity always names its
            // machine by Environment.MachineName.
            if (string.IsNullOrEmpty(certificateIdentity.MachineName))
                reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlVoidMachineName");

            else if (certificateIdentity.MachineName.Equals(".") || certificateIdentity.MachineName.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlInvalidLocalMachineName");

            else if (!certificateIdentity.MachineName.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase))
                reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlNotSameMachineName");

            // Store checks are skipped once the machine check has failed, so the first reason is
            // kept.
            if (!string.IsNullOrEmpty(reasonError))
                return false;

            // HardDrive needs an existing file and a non-empty password, OS needs a store
            // location, and Creating needs nothing more; any other TypeStore value throws instead
            // of returning false.
            if (certificateIdentity.TypeStore == CertificateTypeStore.HardDrive)
            {
                // File.Exists is evaluated at control time only; the file can still vanish before
                // it is loaded.
                if (string.IsNullOrEmpty(certificateIdentity.CertificateFilePath))
                    reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlInvalidCertificateFilePath");

                else if (!System.IO.File.Exists(certificateIdentity.CertificateFilePath))
                    reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlCertificateFilePathNotExist");

                else if (certificateIdentity.CertificateFilePassword == null || certificateIdentity.CertificateFilePassword.Length <= 0)
                    reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlVoidCertificateFilePassword");
            }
            else if (certificateIdentity.TypeStore == CertificateTypeStore.OS)
            {
                if (certificateIdentity.StoreLocation == null)
                    reasonError = CertificateException.GetMessage("IO.Security.Certificate.IncorrectControlInvalidStoreLocation");
            }
            else if (certificateIdentity.TypeStore != CertificateTypeStore.Creating)
                throw new NotImplementedException();

            return string.IsNullOrEmpty(reasonError);
        }
        #endregion

        #region Clone
        /// <summary>
        /// Clone l'identité du certificat
        /// </summary>
        /// <param name="certificateIdentity">Identité du titulaire du certificat</param>
        /// <exception cref="ArgumentNullException">
        /// Parameter <paramref name="certificateIdentity"/> is null.
        /// </exception>
        public static CertificateIdentity Clone(CertificateIdentity certificateIdentity)
        {
            // Every copy is made so that CreateInformation can fill in one copy per certificate
            // without overwriting the caller's identity or another certificate's identity.
            if (certificateIdentity == null)
                throw new ArgumentNullException("certificateIdentity");

            CertificateStoreLocation certificateStroreLocation = null;
            // The store location is copied into a new instance marked Froozen, so the copy does
            // not share the caller's location object.
            if (certificateIdentity.StoreLocation != null)
                certificateStroreLocation = new CertificateStoreLocation() { Location = certificateIdentity.StoreLocation.Location, Name = certificateIdentity.StoreLocation.Name, Froozen = true };

            System.Security.SecureString certificateFilePassword = null;
            // The password SecureString is copied; the clone owns its copy, independent of the
            // caller's.
            if (certificateIdentity.CertificateFilePassword != null)
                certificateFilePassword = certificateIdentity.CertificateFilePassword.Copy();

            return new CertificateIdentity()
            {
                CertificateFilePassword = certificateFilePassword,
                CertificateFilePath = certificateIdentity.CertificateFilePath,
                Issuer = certificateIdentity.Issuer,
                StoreLocation = certificateStroreLocation,
                MachineName = certificateIdentity.MachineName,
                SerialNumber = certificateIdentity.SerialNumber,
                TypeStore = certificateIdentity.TypeStore,
                Thumbprint = certificateIdentity.Thumbprint
            };
        }
        #endregion

    }
    #endregion
}
