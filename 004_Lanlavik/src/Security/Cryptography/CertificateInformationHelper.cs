#region Namespaces
using Lanlavik.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
#endregion

namespace Lanlavik.Security.Cryptography
{

    #region CertificateInformationHelper
    /// <summary>
    /// Gère le chargement des informations du certificat
    /// </summary>
    public static class CertificateInformationHelper
    {
        #region CreateInformation
        /// <summary>
        /// Initialise une instance de type CertificateInformation à l'aide d'informations d'un certificat
        /// </summary>
        /// <param name="certificateIdentity">identité du titulaire du certificat</param>
        /// <param name="certificate">certificat du titulaire</param>
        /// <returns>
        /// Une instance de type <see cref="CertificateInformation"/> correspondant aux certificats trouvés
        /// </returns>
        internal static CertificateInformation CreateInformation(CertificateIdentity certificateIdentity, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            // Only certificate is checked here; a null certificateIdentity fails with
            // NullReferenceException on the next line.
            if (certificate == null)
                throw new ArgumentNullException("certificate", CertificateException.GetMessage("IO.Security.Certificate.NoInfosReturnedWithoutCertificate"));

            // The identity is overwritten in place with the certificate's values and the local
            // machine name before Control runs, so Control then judges the filled-in identity.
            certificateIdentity.Issuer = certificate.Issuer;
            certificateIdentity.SerialNumber = certificate.SerialNumber;
            certificateIdentity.MachineName = Environment.MachineName;
            certificateIdentity.Thumbprint = certificate.Thumbprint;

            //Contrôle des informations du titulaire du certificat pour créer le certificatInformation
            string errorReason = string.Empty;
            // Control still applies the store checks, so a HardDrive identity whose file is gone
            // or whose password is empty fails here even with a valid certificate.
            if (!CertificateIdentityHelper.Control(certificateIdentity, out errorReason))
                throw new CertificateException(CertificateException.GetMessage("IO.Security.Certificate.CertificateIdentityNotComplet", errorReason));

            var certificateInformation = new CertificateInformation(certificateIdentity)
            {
                CertificateInstance = certificate,
                AsymmetricAlgorithmName = certificate.SignatureAlgorithm.Value,
                FriendlyName = certificate.FriendlyName,
                HasPrivateKey = certificate.HasPrivateKey,
            };

            DateTime currentDateTime = DateTime.Now;
            // Validity uses local time with strict bounds: a certificate is reported invalid at
            // the exact NotBefore or NotAfter instant.
            certificateInformation.IsValid = certificate.NotBefore < currentDateTime && currentDateTime < certificate.NotAfter;

            // Verify builds the trust chain and may take time; its result is stored and never
            // recomputed.
            certificateInformation.IsValidTreeAC = certificate.Verify();

            certificateInformation.Roles = CertificateExtensionHelper.GetRoles(certificate);
            certificateInformation.NotValidBefore = certificate.NotBefore;
            certificateInformation.NotValidAfter = certificate.NotAfter;
            certificateInformation.Subject = certificate.Subject;
            certificateInformation.SubjectKeyIdentifier = CertificateExtensionHelper.GetSubjectKeyIdentifier(certificate);
            
            return certificateInformation;
        }

        /// <summary>
        /// Initialise une collection d'instances de type CertificateInformation à l'aide de collection infos du certificat
        /// </summary>
        /// <param name="certificateIdentity">identité du titulaire du certificat</param>
        /// <param name="certificates">infos du certificat du titulaire</param>
        /// <returns>
        /// Une collection d'instance de type <see cref="CertificateInformation"/> correspondant aux certificats trouvés
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection CreateInformation(CertificateIdentity certificateIdentity, X509Certificate2Collection certificates)
        {
            return CreateInformation(certificateIdentity, certificates, false);
        }

        /// <summary>
        /// Initialise une collection d'instances de type CertificateInformation à l'aide de collection infos du certificat
        /// </summary>
        /// <param name="certificateIdentity">identité du titulaire du certificat</param>
        /// <param name="certificates">infos du certificat du titulaire</param>
        /// <returns>
        /// Une collection d'instance de type <see cref="CertificateInformation"/> correspondant aux certificats trouvés
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection CreateInformation(CertificateIdentity certificateIdentity, X509Certificate2Collection certificates,bool ignoreError)
        {
            if (certificateIdentity == null)
                throw new ArgumentNullException("certificateIdentity", CertificateException.GetMessage("IO.Security.Certificate.NoInfosReturnedWithoutCertificate"));

            if (certificates == null)
                throw new ArgumentNullException("certificates", CertificateException.GetMessage("IO.Security.Certificate.NoInfosReturnedWithoutCertificate"));
            var certificateInformations = new CertificateInformationCollection();
            foreach (X509Certificate2 certificate in certificates)
            {
                if (certificate != null)
                {
                    try
                    {
                        // Each certificate gets its own clone because CreateInformation writes the
                        // certificate's issuer, serial number and thumbprint into the identity it
                        // receives.
                        var certificateInformation = CreateInformation(CertificateIdentityHelper.Clone(certificateIdentity), certificate);
                        if (certificateInformation != null)
                            certificateInformations.Add(certificateInformation);
                    }
                    catch (ArgumentException argExp)
                    {
                        // With ignoreError, a failing certificate is traced and skipped, so the
                        // result may hold fewer entries than the input; other exception types
                        // always propagate.
                        if (!ignoreError)
                            throw;
                        Trace.Write(argExp, TraceLevel.Error);
                    }
                    catch(CertificateException certExcep)
                    {
                        if (!ignoreError)
                            throw;
                        Trace.Write(certExcep, TraceLevel.Error);
                    }
                }
            }

            return certificateInformations;

        }

        #endregion

        #region LoadCertificate

        /// <summary>
        /// Charge le certificat d'un titulaire
        /// </summary>
        /// <param name="certificateIdentity">Identité du titulaire du certificat</param>
        /// <returns>
        /// <para>Une instance CertificateInformations contenant le certificat trouvé</para>
        /// <para>null si aucun correspondance n'a été trouvé</para>
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Parameter <paramref name="certificateIdentity"/> is null.
        /// </exception>
        /// <exception cref="CertificateException">
        /// Aucun certificat trouvé ou exception du système
        /// </exception>
        public static CertificateInformation LoadCertificate(CertificateIdentity certificateIdentity)
        {
            if (certificateIdentity == null)
                throw new ArgumentNullException("certificateIdentity", CertificateException.GetMessage("IO.Security.Certificate.NoInfosReturnedWithoutCertificate"));

            string errorReason = string.Empty;
            if (!CertificateIdentityHelper.ControlMask(certificateIdentity, out errorReason))
                throw new CertificateException(CertificateException.GetMessage("IO.Security.Certificate.CertificateIdentityNotComplet", errorReason));

            var informations = LoadCertificates(certificateIdentity);
            // Zero matches and several matches both raise the same not-found error; only a unique
            // match is returned.
            if (informations == null || informations.Count != 1)
                throw new CertificateException("IO.Security.Certificate.CertificateNotFoundError");

            return informations[0];
        } 

        /// <summary>
        /// Charge les informations du/des certificats d'un titulaire
        /// </summary>
        /// <param name="certificateIdentity">Identité du titulaire du certificat</param>
        /// <returns>
        /// <para>Une collection d'instances CertificateInformations contenant les informations du/des certificats trouvé(s)</para>
        /// <para>null si aucun correspondance n'a été trouvé</para>
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Parameter <paramref name="certificateIdentity"/> is null.
        /// </exception>
        /// <exception cref="CertificateException">
        /// Exception du système
        /// </exception>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection LoadCertificates(CertificateIdentity certificateIdentity)
        {
            if (certificateIdentity == null)
                throw new ArgumentNullException("certificateIdentity", CertificateException.GetMessage("IO.Security.Certificate.NoInfosReturnedWithoutCertificate"));

            string errorReason = string.Empty;
            if (!CertificateIdentityHelper.ControlMask(certificateIdentity, out errorReason))
                throw new CertificateException(CertificateException.GetMessage("IO.Security.Certificate.CertificateIdentityNotComplet", errorReason));

            // It stays null when nothing matches the serial number plus issuer lookup; the other
            // branches give an empty collection instead.
            CertificateInformationCollection firstSelectCertificates = null;  
            try
            {
                CertificateInformationCollection informations = null;
                // The Creating store type loads nothing, so informations stays null and is
                // returned as is.
                if (certificateIdentity.TypeStore == CertificateTypeStore.HardDrive)
                    informations = CertificateHelper.LoadCertificate(certificateIdentity.CertificateFilePath, certificateIdentity.CertificateFilePassword);
                else if (certificateIdentity.TypeStore == CertificateTypeStore.OS)
                    informations = CertificateHelper.SelectCertificates(certificateIdentity.StoreLocation);              

                // Criteria are tried in this priority: serial number with issuer, then issuer
                // alone, then serial number alone, then thumbprint; only the first criterion
                // present is applied, and the others are ignored.
                if (informations != null && informations.Count > 0)
                {
                    //Localiser le certificat qui correspond exactement à l'identité du signataire
                    if (!string.IsNullOrEmpty(certificateIdentity.SerialNumber) && !string.IsNullOrEmpty(certificateIdentity.Issuer))
                    {
                        CertificateInformation information = CertificateHelper.LocateCertificate(informations, certificateIdentity);
                        if (information != null)
                        {
                            firstSelectCertificates = new CertificateInformationCollection();
                            firstSelectCertificates.Add(information);
                        }
                    }
                    //Pre-selection de certificat par l'emetteur du certificat du signataire
                    else if (!string.IsNullOrEmpty(certificateIdentity.Issuer))
                    {
                        CertificateInformationCollection certInfosFounds = CertificateHelper.SelectCertificates(informations, X509FindType.FindByIssuerDistinguishedName, certificateIdentity.Issuer);
                        if (certInfosFounds != null)
                        {
                            firstSelectCertificates = new CertificateInformationCollection();
                            if (certInfosFounds.Count > 0)                            
                                firstSelectCertificates.AddRange(certInfosFounds);                            
                        }
                    }

                    //Pre-selection de certificat par le Serial Number du certificat du signataire
                    else if (!string.IsNullOrEmpty(certificateIdentity.SerialNumber))
                    {
                        CertificateInformationCollection certInfosFounds = CertificateHelper.SelectCertificates(informations, X509FindType.FindBySerialNumber, certificateIdentity.SerialNumber); 
                        if (certInfosFounds != null)
                        {
                            firstSelectCertificates = new CertificateInformationCollection();
                            if (certInfosFounds.Count > 0)                            
                                firstSelectCertificates.AddRange(certInfosFounds);                            
                        }
                    }
                    //Pre-selection de certificat par le thumprint du certificat du signataire
                    else if (!string.IsNullOrEmpty(certificateIdentity.Thumbprint)) 
                    {
                        CertificateInformationCollection certInfosFounds = CertificateHelper.SelectCertificates(informations, X509FindType.FindByThumbprint, certificateIdentity.Thumbprint);
                        if (certInfosFounds != null)
                        {
                            firstSelectCertificates = new CertificateInformationCollection();
                            if (certInfosFounds.Count > 0)                            
                                firstSelectCertificates.AddRange(certInfosFounds);
                        }
                    }
                    else
                        firstSelectCertificates = informations;
                }
                else
                    firstSelectCertificates = informations;

                //Un certificat " minimum " est obligatoire. Il ne peut pas y avoir  > 1
                if ((firstSelectCertificates == null || firstSelectCertificates.Count > 1) 
                    && (!string.IsNullOrEmpty(certificateIdentity.SerialNumber) && !string.IsNullOrEmpty(certificateIdentity.Issuer) && !string.IsNullOrEmpty(certificateIdentity.Thumbprint)))                
                    throw new CertificateException("IO.Security.Certificate.CertificateNotFoundError");
                
            }
            catch (CertificateException)
            {
                // CertificateException passes through unchanged so it is not wrapped twice by the
                // general handler below.
                throw;
            }
            catch (Exception exp)
            {
                // Any other failure, such as from file or store access, is wrapped so callers only
                // need to catch CertificateException.
                throw new CertificateException("IO.Security.Certificate.LoadCertificateError", exp);
            }

            return firstSelectCertificates;

        }

        /// <summary>
        /// Charge les informations du/des certificats d'une d'identité de titulaire de certificat
        /// </summary>
        /// <param name="certificateIdentities">collection d'identité du titulaire du certificat</param>
        /// <returns>
        /// <para>Une collection d'instances CertificateInformations contenant les informations du/des certificats trouvé(s)</para>
        /// <para>null si aucun correspondance n'a été trouvé</para>
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection LoadCertificates(IList<CertificateIdentity> certificateIdentities)
        {
            return LoadCertificates(certificateIdentities,false);
        }

        /// <summary>
        /// Charge les informations du/des certificats d'une d'identité de titulaire de certificat
        /// </summary>
        /// <param name="certificateIdentities">collection d'identité du titulaire du certificat</param>
        /// <returns>
        /// <para>Une collection d'instances CertificateInformations contenant les informations du/des certificats trouvé(s)</para>
        /// <para>null si aucun correspondance n'a été trouvé</para>
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection LoadCertificates(IList<CertificateIdentity> certificateIdentities,bool ignoreError)
        {
            // A null or empty list returns null, not an empty collection.
            if(certificateIdentities == null || certificateIdentities.Count <= 0)
                return null;

            var certInformation = new CertificateInformationCollection();
            foreach (CertificateIdentity identity in certificateIdentities)
            {
                if (identity != null)
                {
                    try
                    {
                        // Results of all identities are concatenated without removing duplicates,
                        // so a certificate matched by two identities appears twice.
                        CertificateInformationCollection certInformations = LoadCertificates(identity);
                        if (certInformations != null && certInformations.Count > 0)
                            certInformation.AddRange(certInformations);
                    }
                    catch (ArgumentException argExp)
                    {
                        if (!ignoreError)
                            throw;
                        Trace.Write(argExp, TraceLevel.Error);
                    }
                    catch (CertificateException certExcep)
                    {
                        if (!ignoreError)
                            throw;
                        Trace.Write(certExcep, TraceLevel.Error);
                    }
                }
            }
            return certInformation;
        }
        #endregion

        #region Filter

        /// <summary>
        /// Filtre sur une collection de CertificateInformation
        /// </summary>
        /// <param name="certificates">PArametre à filtrer</param>
        /// <param name="typeMatch">Type de filtrage <see cref="System.Security.Cryptography.X509Certificates.X509FindType"/> </param>
        /// <param name="valueMatch">Valeur du filtrage</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection Filter(CertificateInformationCollection certificates, X509FindType typeMatch, object valueMatch)
        {
            var filterCertificates = new CertificateInformationCollection();

            // Find is called with validOnly set to false, so expired or untrusted certificates
            // still match.
            if (certificates != null && certificates.Count > 0)
            {
                X509Certificate2Collection selectCertificates = certificates.ToCertificates().Find(typeMatch, valueMatch, false);

                if (selectCertificates != null && selectCertificates.Count > 0)
                {
                    // Matching is by Contains on the certificate instance, and the original order
                    // of this collection is kept.
                    foreach (var certificateInformation in certificates)
                        if (selectCertificates.Contains(certificateInformation.CertificateInstance))
                            filterCertificates.Add(certificateInformation);
                }
            }

            return filterCertificates;
        }
        #endregion
    }
    #endregion
}
