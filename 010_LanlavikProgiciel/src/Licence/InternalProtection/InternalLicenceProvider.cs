/*
 * Decides whether the local computer is a registered employee machine holding a usable internal
 * licence. IsEmployeeMachine runs the whole path. First the registry must mark the machine and
 * give an assembly version; that assembly is then loaded by reflection to supply a signing public
 * key. Next the internal licence stored in the database is loaded, and it is either kept or
 * replaced by one freshly produced by the assembly. Finally its expiration and locking dates are
 * checked against the database server clock, and a new or changed licence is written back through
 * the installed-licence service. Problems are reported as BusinessResult violations with a false
 * return.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.ServiceModel;

using Microsoft.Win32;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.InternalProtection;
using Lanlavik.Progiciel.Licence;
using Lanlavik.Progiciel.ServiceModel;
using InternalLicenceRef = Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.ProtectionRef.InternalLicenceRef;

namespace Lanlavik.Progiciel.Licence.InternalProtection
{
    /// <summary>
    /// Gestionnaire de la licence interne.
    /// </summary>
    public static class InternalLicenceProvider
    {
        /// <summary>
        /// Full name of the type looked up in the loaded assembly. CreateInstance and GetType both
        /// use it, so the instance and the type always refer to the same name.
        /// </summary>
        private const string InternalLicenceTypeName = "JetonInterne2013.JetonInterne";

        /// <summary>
        /// Détermine si le poste local est un poste poste de développement Lanlavik.
        /// </summary>
        /// <param name="assemblyVersion">Version d'assembly à utiliser pour la licence interne.</param>
        /// <returns>
        /// <c>true</c> s'il s'agit d'un poste Lanlavik; sinon <c>false</c>
        /// </returns>
        private static bool IsRegisteredEmployeeMachine(out string assemblyVersion)
        {
            // assemblyVersion stays empty on every false return. It is set only once both registry
            // values are present with the expected kinds.
            assemblyVersion = string.Empty;
            try
            {
                // A missing key gives false directly. GetValueKind throws IOException for an
                // absent value, which the catch below also turns into false.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Lanlavik\Tools\IMW");
                if (key != null)
                {
                    RegistryValueKind valueKind = key.GetValueKind("EmployeeMachine");
                    if (valueKind == RegistryValueKind.DWord)
                    {
                        int isEmployeeMachine = (int)key.GetValue("EmployeeMachine");
                        // Only the DWORD value 1 marks an employee machine; any other number gives
                        // false.
                        if (isEmployeeMachine == 1)
                        {
                            valueKind = key.GetValueKind("InternalProtectionAssemblyVersion");
                            if (valueKind == RegistryValueKind.String)
                            {
                                assemblyVersion = key.GetValue("InternalProtectionAssemblyVersion").ToString();
                                return true;
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (SecurityException)
            {
            }

            return false;
        }

        /// <summary>
        /// Récupère le type et l'instance de jeton interne.
        /// </summary>
        /// <param name="assemblyVersion">Version d'assembly à utiliser pour la licence interne.</param>
        /// <param name="instance">Instance extraite.</param>
        /// <returns>
        /// Le type du jeton, sinon <c>null</c>.
        /// </returns>
        private static Type GetInternalLicenceTypeAndInstance(string assemblyVersion, out object instance)
        {
            try
            {
                // The registry version is inserted into a full strong name with a fixed culture
                // and public key token, so only an assembly matching all of them loads. Any load
                // failure is traced, and the method then returns null for both the type and the
                // instance.
                Assembly assembly = Assembly.Load("JetonInterne2013, Version=" + assemblyVersion + ", Culture=neutral, PublicKeyToken=42633f417e0047ed");
                // The instance is created before the type is returned. When the type is absent
                // both come back null, and callers test the two together.
                instance = assembly.CreateInstance(InternalLicenceTypeName);
                return assembly.GetType(InternalLicenceTypeName);
            }
            catch (Exception ex)
            {
                Trace.Write(ex);
            }

            instance = null;
            return null;
        }

        /// <summary>
        /// Récupère la clé publique de signature.
        /// </summary>
        /// <param name="assemblyVersion">Version d'assembly à utiliser pour la licence interne.</param>
        /// <param name="errorKind">Kind d'erreur.</param>
        /// <param name="errorMsg">Message d'erreur.</param>
        /// <returns>
        /// La clé publique de signature, sinon <c>null</c>.
        /// </returns>
        private static byte[] GetSigningPublicKey(string assemblyVersion, out int errorKind, out string errorMsg)
        {
            // These defaults mean "no error reported". They stay that way when the assembly, type
            // or method cannot be used, which IsEmployeeMachine turns into an Error-level
            // violation instead of an Information one.
            errorKind = 0;
            errorMsg = null;
            try
            {
                object instance;
                Type type = GetInternalLicenceTypeAndInstance(assemblyVersion, out instance);
                if (type == null || instance == null)
                {
                    return null;
                }

                // Found by name only. If several public methods share the name, GetMethod throws
                // an ambiguity exception, which the catch below traces before returning null.
                MethodInfo mi = type.GetMethod("GetPublicKey");
                if (mi == null)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Can't find method {0} in {1}.", "GetPublicKey", InternalLicenceTypeName));
                    return null;
                }

                // The client context is cloned and only its language is passed on.
                ClientContextBase clientContext = ServiceProvider.Instance.ClientContext.Clone<ClientContextBase>();
                // Slot 0 carries the language in. After Invoke, reflection has written the
                // method's out arguments back into slots 1 and 2, which hold the error kind and
                // the message.
                object[] inOut = new object[3];
                inOut[0] = clientContext.Language;
                byte[] ret = (byte[])mi.Invoke(instance, inOut);
                errorKind = (int)inOut[1];
                errorMsg = (string)inOut[2];
                // An empty key returned while no error is reported becomes errorKind -1. Callers
                // then treat it as a reported failure (Information level) rather than an
                // unexpected one (Error level).
                if (errorKind == 0 && EnumerableHelper.IsNullOrEmpty(ret))
                {
                    errorKind = -1;
                }

                return ret;
            }
            catch (Exception ex)
            {
                // Any exception is traced and yields null. This includes a failing cast of the
                // returned slots, and errorKind and errorMsg keep whatever they had already been
                // set to.
                Trace.Write(ex);
                return null;
            }
        }

        /// <summary>
        /// Récupère la licence interne.
        /// </summary>
        /// <param name="assemblyVersion">Version d'assembly à utiliser pour la licence interne.</param>
        /// <param name="cryptingKeys">Les clés de chiffrement.</param>
        /// <param name="machineId">L'identifiant de la machine du provider.</param>
        /// <param name="isUnattended">Indique si la session est attendue.</param>
        /// <param name="errorKind">Kind d'erreur.</param>
        /// <param name="errorMsg">Message d'erreur.</param>
        /// <returns>
        /// Les données de la licence interne, sinon <c>null</c>.
        /// </returns>
        private static Stream GetInternalLicence(string assemblyVersion, Collection<KeyEntry> cryptingKeys, Guid machineId, bool isUnattended, out int errorKind, out string errorMsg)
        {
            errorKind = 0;
            errorMsg = null;
            try
            {
                object instance;
                Type type = GetInternalLicenceTypeAndInstance(assemblyVersion, out instance);
                if (type == null || instance == null)
                {
                    return null;
                }

                MethodInfo mi = type.GetMethod("GetInternalLicence");
                if (mi == null)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Can't find method {0} in {1}.", "GetInternalLicence", InternalLicenceTypeName));
                    return null;
                }

                ClientContextBase clientContext = ServiceProvider.Instance.ClientContext.Clone<ClientContextBase>();
                // Six slots: the crypting key, the machine identifier, the language and the
                // unattended flag go in. The last two slots come back as the error kind and
                // message, read by position from the end of the array.
                object[] inOut = new object[6];
                // Only the first crypting key is used, and its GetKey delegate is invoked here, so
                // the key bytes are produced at call time.
                inOut[0] = cryptingKeys[0].GetKey();
                inOut[1] = machineId;
                inOut[2] = clientContext.Language;
                inOut[3] = isUnattended;
                Stream ret = (Stream)mi.Invoke(instance, inOut);
                errorKind = (int)inOut[inOut.Length - 2];
                errorMsg = (string)inOut[inOut.Length - 1];
                // As with the signing key, success with a null or zero-length stream becomes
                // errorKind -1.
                if (errorKind == 0)
                {
                    if (ret == null || ret.Length <= 0)
                    {
                        errorKind = -1;
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                // Any exception is traced and yields null, with errorKind and errorMsg left as
                // already set.
                Trace.Write(ex);
                return null;
            }
        }

        /// <summary>
        /// Récupère la clé de chiffrement interne.
        /// </summary>
        /// <returns>
        /// La clé de chiffrement de la licence interne.
        /// </returns>
        private static byte[] GetInternalLicenceCryptingKey()
        {
            // Valeur de substitution de la clé de chiffrement (16 octets).
            byte[] key = new byte[16];
            return key;
        }

        /// <summary>
        /// Crée un résultat de métier.
        /// </summary>
        /// <param name="level">Le niveau de criticité.</param>
        /// <param name="errorKind">Le kind d'erreur.</param>
        /// <param name="messageId">L'identifiant du message.</param>
        /// <param name="messageArgs">Les arguments du message.</param>
        /// <returns>
        /// Un résultat de métier.
        /// </returns>
        private static BusinessResult CreateBusinessResult(BusinessViolationLevel level, int errorKind, string messageId, params object[] messageArgs)
        {
            // The result holds exactly one violation of the given kind and level, referring to the
            // message resource messageId with messageArgs as its arguments.
            BusinessResult br = new BusinessResult();
            br.Violations.Add(errorKind, level, Lanlavik.Data.Internal.ResourceTypes.Message, messageId, messageArgs);
            return br;
        }

        /// <summary>
        /// Merge un résultat métier.
        /// </summary>
        /// <param name="br1">Le premier résultat métier.</param>
        /// <param name="br2">Le second résultat métier.</param>
        /// <returns>
        /// Le résultat de métier.
        /// </returns>
        private static BusinessResult MergeBusinessResult(BusinessResult br1, BusinessResult br2)
        {
            // A null first result is replaced by the second, so a chain of merges can start from
            // null. If both are null, null is returned.
            if (br1 != null)
            {
                br1.Merge(br2);
            }
            else
            {
                br1 = br2;
            }

            return br1;
        }

        /// <summary>
        /// Détermine si le poste est un poste collaborateur sans tenir compte de la session.
        /// </summary>
        /// <param name="isInteractiveSession">
        /// <c>true</c> si la session est interactive ; sinon <c>false</c>.
        /// </param>
        /// <returns>
        /// <c>true</c> si le poste est un poste poste collaborateur ;  sinon <c>false</c>.
        /// </returns>
        public static BusinessResult<bool> IsEmployeeMachine(bool isInteractiveSession = true)
        {
            // Runs the core check without forcing a new internal licence. The boolean and all
            // violations come back in one result, and the machine identifier is discarded.
            BusinessResult<bool> result = new BusinessResult<bool>();
            Guid machineId;
            BusinessResult br;
            result.Value = IsEmployeeMachine(false, isInteractiveSession, out machineId, out br);
            result.Merge(br);
            return result;
        }

        /// <summary>
        /// Détermine si le poste est un poste collaborateur.
        /// </summary>
        /// <param name="isInteractiveSession">
        /// <c>true</c> si la session est interactive ; sinon <c>false</c>.
        /// </param>
        /// <param name="machineId">L'identifiant unique de la machine.</param>
        /// <param name="br">Résultat métier.</param>
        /// <returns>
        /// <c>true</c> si le poste est un poste poste collaborateur ;  sinon <c>false</c>.
        /// </returns>
        internal static bool IsEmployeeMachine(bool isInteractiveSession, out Guid machineId, out BusinessResult br)
        {
            // The session flag is inverted: a non-interactive session is treated as unattended.
            // The download of a new internal licence is never forced from here.
            return IsEmployeeMachine(false, !isInteractiveSession, out machineId, out br);
        }

        /// <summary>
        /// Détermine si le poste est un poste collaborateur.
        /// </summary>
        /// <param name="doForceGetInternalLicence">
        /// <c>true</c> indique que la licence interne doit être téléchargée lors du traitement; sinon <c>false</c>.
        /// </param>
        /// <param name="isUnattended">
        /// <c>true</c> si la session est simplifiée ; sinon <c>false</c>.
        /// </param>
        /// <param name="machineId">L'identifiant unique de la machine.</param>
        /// <param name="br">Résultat métier.</param>
        /// <returns>
        /// <c>true</c> si le poste est un poste poste collaborateur ;  sinon <c>false</c>.
        /// </returns>
        internal static bool IsEmployeeMachine(bool doForceGetInternalLicence, bool isUnattended, out Guid machineId, out BusinessResult br)
        {
            // machineId stays Guid.Empty on every return that happens before GetMachineId is
            // reached.
            machineId = Guid.Empty;
            string assemblyVersion;
            // Step 1: without the registry marking, the answer is false with an Information-level
            // violation.
            if (!IsRegisteredEmployeeMachine(out assemblyVersion))
            {
                br = CreateBusinessResult(BusinessViolationLevel.Information, InternalLicenceRef.NotRegisteredEmployeeComputer, "Licence.InternalProtection.InternalLicence.NotRegisteredEmployeeMachineError");
                return false;
            }

            int errorKind;
            string errorMsg;
            byte[] signingPublicKey = GetSigningPublicKey(assemblyVersion, out errorKind, out errorMsg);
            // Step 2: no signing key means false. A reported error kind, including the -1 for an
            // empty answer, gives an Information warning carrying the code and message. errorKind
            // 0 means the assembly, type or method could not be used, and gives an Error.
            if (EnumerableHelper.IsNullOrEmpty(signingPublicKey))
            {
                if (errorKind != 0)
                {
                    br = CreateBusinessResult(BusinessViolationLevel.Information, InternalLicenceRef.GetSigningPublicKeyError, "Licence.InternalProtection.InternalLicence.GetSigningPublicKeyWarning", errorKind, errorMsg);
                }
                else
                {
                    br = CreateBusinessResult(BusinessViolationLevel.Error, InternalLicenceRef.GetSigningPublicKeyError, "Licence.InternalProtection.InternalLicence.GetSigningPublicKeyError");
                }

                return false;
            }

            // The keys are wrapped in KeyEntry delegates because LoadFromStream and
            // SaveMutableDataToStream take them that way. The lambda returns the signing key
            // already fetched above.
            Collection<KeyEntry> signingPublicKeys = new Collection<KeyEntry>();
            signingPublicKeys.Add(new KeyEntry { GetKey = () => { return signingPublicKey; } });
            Collection<KeyEntry> cryptingKeys = new Collection<KeyEntry>();
            cryptingKeys.Add(new KeyEntry { GetKey = GetInternalLicenceCryptingKey });
            if (cryptingKeys[0].GetKey == null)
            {
                br = CreateBusinessResult(BusinessViolationLevel.Error, InternalLicenceRef.GetCryptingKeyError, "Licence.InternalProtection.InternalLicence.GetCryptingKeyError");
                return false;
            }

            // Step 3: br becomes the service's result here, so every later violation is merged
            // onto it rather than replacing it. A failure returns false.
            machineId = GetMachineId(out br);
            if (br != null && !br.IsSuccess)
            {
                return false;
            }

            // Step 4: the stored licence comes with the database server's current time. All date
            // checks below use that time instead of the local clock.
            GetInternalLicenceResponse dataBaseLicence = ServiceProviderHelper<IInstalledLicenceService>.Instance.GetInternalLicence();
            if (!dataBaseLicence.Br.IsSuccess)
            {
                // On this failure path the whole response is disposed. On the other paths only its
                // stream is released, inside the block below.
                br = MergeBusinessResult(br, dataBaseLicence.Br);
                dataBaseLicence.Dispose();
                return false;
            }

            bool mustSetInternalLicence = true;
            InternalLicenceBase licence = null;
            Stream isStream = null;
            long isStreamReadStart = 0;
            try
            {
                // The stored stream is copied into a memory stream and released at once. The
                // licence can then be read, and later re-read, from a seekable stream whose length
                // is known.
                if (dataBaseLicence.Stream != null)
                {
                    isStream = new MemoryStream();
                    StreamHelper.CopyStream(dataBaseLicence.Stream, isStream);
                    dataBaseLicence.Stream.Dispose();
                    dataBaseLicence.Stream = null;
                    if (isStream.Length > 0)
                    {
                        licence = new InternalLicenceBase();
                        isStream.Position = 0;
                        licence.LoadFromStream(isStream, signingPublicKeys, cryptingKeys);
                        // The stored licence is kept only when the download is not forced and it
                        // does not expire before 30 days from today's server date. Otherwise its
                        // stream is dropped and a new licence is produced below.
                        mustSetInternalLicence = ShouldUpdateInternalLicence(doForceGetInternalLicence, dataBaseLicence, licence);
                        if (mustSetInternalLicence)
                        {
                            isStream.Dispose();
                            isStream = null;
                        }
                        else
                        {
                            // A kept licence must have been issued for this machine. A mismatch
                            // returns false with an Information violation, and no new licence is
                            // produced.
                            if (!GuidHelper.IsEqual(licence.MachineId, machineId))
                            {
                                br = MergeBusinessResult(br, CreateBusinessResult(BusinessViolationLevel.Information, InternalLicenceRef.MismatchComputerId, "Licence.InternalProtection.InternalLicence.NoInternalLicenceWarning"));
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // An empty stored stream counts as no licence, so mustSetInternalLicence
                        // stays true and a new licence is fetched. A null stored stream leads to
                        // the same outcome.
                        isStream.Dispose();
                        isStream = null;
                    }
                }

                if (mustSetInternalLicence)
                {
                    // Step 5: the internal licence assembly produces a new licence for this
                    // machine. Its errors are reported the same way as the signing key's:
                    // Information with code and message, or Error when nothing was reported.
                    isStream = GetInternalLicence(assemblyVersion, cryptingKeys, machineId, isUnattended, out errorKind, out errorMsg);
                    if (isStream == null || isStream.Length <= 0)
                    {
                        if (errorKind != 0)
                        {
                            br = MergeBusinessResult(br, CreateBusinessResult(BusinessViolationLevel.Information, InternalLicenceRef.GetInternalLicenceError, "Licence.InternalProtection.InternalLicence.GetInternalLicenceWarning", errorKind, errorMsg));
                        }
                        else
                        {
                            br = MergeBusinessResult(br, CreateBusinessResult(BusinessViolationLevel.Error, InternalLicenceRef.GetInternalLicenceError, "Licence.InternalProtection.InternalLicence.GetInternalLicenceError"));
                        }

                        return false;
                    }

                    // The start position is remembered because SaveMutableDataToStream re-reads
                    // the same licence bytes from there.
                    isStreamReadStart = isStream.Position;
                    licence = new InternalLicenceBase();
                    licence.LoadFromStream(isStream, signingPublicKeys, cryptingKeys);
                }

                // A freshly produced licence is always written back. A kept one is written only if
                // a locking date is added below.
                bool mustWriteLicence = mustSetInternalLicence;

                // Step 6: if expiration falls before today plus the licence's warning delay, a
                // missing locking date is set to the server time plus that delay, and the licence
                // must be saved. Example: delay 15 days, today 1 March, expiration 10 March; 10
                // March is before 16 March, so the locking date becomes 16 March.
                if (licence.ExpirationDate.Date < dataBaseLicence.SqlServerDateTimeNow.Date.AddDays(licence.WarningDelayInDay))
                {
                    if (licence.LockingDate == null)
                    {
                        licence.LockingDate = dataBaseLicence.SqlServerDateTimeNow.AddDays(licence.WarningDelayInDay);
                        mustWriteLicence = true;
                    }
                }
                else
                {
                    // On efface la date de blocage que l'on pourrait trouver dans la licence, sans réécrire la licence.
                    // Idéalement, il faudrait, si on trouvait une date de blocage dans la licence, réécrire la licence
                    // écrite en bdd, mais comme la licence renvoyait par GetInternalLicence peut être un jeton interne,
                    // cela pose un problème de sécurité
                    licence.LockingDate = null;
                }

                // Avertir l'utilisateur de la date de blocage du jeton arrivant
                if (licence.LockingDate != null)
                {
                    // The comparison is on dates only. Past the locking date the check fails with
                    // an Information violation; on the locking date or before it, the check goes
                    // on with a warning that the date is near. Example: locking date 16 March
                    // gives false on 17 March and the warning on 16 March.
                    DateTime now = dataBaseLicence.SqlServerDateTimeNow;
                    if (now.Date > licence.LockingDate.Value.Date)
                    {
                        br = MergeBusinessResult(br, CreateBusinessResult(BusinessViolationLevel.Information, InternalLicenceRef.BlockingDateExceeded, "Licence.InternalProtection.InternalLicence.BlockingDateExceededWarning"));
                        return false;
                    }

                    br = MergeBusinessResult(br, CreateBusinessResult(BusinessViolationLevel.Information, InternalLicenceRef.BlockingDateIsNear, "Licence.InternalProtection.InternalLicence.BlockingDateIsNearWarning"));
                }

                if (mustWriteLicence)
                {
                    // The input length is only the initial capacity of the output buffer; the
                    // buffer grows if the saved data is larger.
                    using (MemoryStream os = new MemoryStream((int)isStream.Length))
                    {
                        // Rewinds to where the licence was read from, because loading advanced the
                        // position. For a kept stored licence this is 0, matching the rewind
                        // before its load.
                        isStream.Position = isStreamReadStart;
                        licence.SaveMutableDataToStream(isStream, os, cryptingKeys);
                        os.Position = 0;

                        // Écrire les nouvelles informations de la licence dans la bdd
                        StreamParameters sp = new StreamParameters();
                        sp.InStream = os;
                        // The outcome of this write becomes the return value, so a licence that
                        // passed every check but cannot be saved still yields false.
                        ResponseBase sliResponse = ServiceProviderHelper<IInstalledLicenceService>.Instance.SetInternalLicence(sp);
                        br = MergeBusinessResult(br, sliResponse.Br);
                        return sliResponse.Br.IsSuccess;
                    }
                }
            }
            finally
            {
                // Disposes whichever licence stream is still open on every exit path, including
                // the early returns inside the try.
                if (isStream != null)
                {
                    isStream.Dispose();
                }
            }

            // Reached only when nothing had to be written: a kept, matching stored licence that
            // did not gain a locking date and is not past one.
            return true;
        }

        /// <summary>
        /// Récupère l'identifiant unique de la machine.
        /// </summary>
        /// <param name="br">Résultat métier.</param>
        /// <returns>
        /// L'identifiant unique de la machine.
        /// </returns>
        private static Guid GetMachineId(out BusinessResult br)
        {
            // Guid.Empty is returned when the call fails.
            Guid machineId = Guid.Empty;
            try
            {
                machineId = ServiceProviderHelper<IInstalledLicenceService>.Instance.GetMachineId(out br);
            }
            catch (Exception ex)
            {
                // Only an exception whose inner exception is EndpointNotFoundException becomes an
                // Error violation. Any other exception propagates to the caller of
                // IsEmployeeMachine.
                if (ex.InnerException is EndpointNotFoundException)
                {
                    br = CreateBusinessResult(BusinessViolationLevel.Error, InternalLicenceRef.MismatchComputerId, "Licence.InternalProtection.InternalLicence.NoInternalLicenceWarning");
                }
                else
                {
                    throw;
                }
            }

            return machineId;
        }

        /// <summary>
        /// Détermine si la licence interne doit être mise à jour.
        /// </summary>
        /// <param name="doForceGetInternalLicence">
        /// <c>true</c> indique que la licence interne doit être téléchargée lors du traitement; sinon <c>false</c>.
        /// </param>
        /// <param name="dataBaseLicence">Licence interne en bdd.</param>
        /// <param name="licence">Licence interne du poste.</param>
        /// <returns>
        /// <c>true</c> si la licence interne doit être actualisée ; sinon <c>false</c>.
        /// </returns>
        private static bool ShouldUpdateInternalLicence(bool doForceGetInternalLicence, GetInternalLicenceResponse dataBaseLicence, InternalLicenceBase licence)
        {
            // Without forcing, true means expiration falls before 30 days from today's server
            // date. Example: today 1 March and expiration 20 March give 31 March > 20 March, so
            // true. With forcing, the answer is always true.
            if (!doForceGetInternalLicence)
            {
                return dataBaseLicence.SqlServerDateTimeNow.Date.AddDays(30) > licence.ExpirationDate;
            }

            return true;
        }
    }
}
