/*
 * Wraps the iwuti380 native library and manages a per-application lock file that records which
 * workstation holds which folder. LoadFunctions binds the native exports to private delegate
 * fields, and the getters expose them; GetApplicationMaster fills an ApplicationMaster structure
 * through one of them. The lock file is named from the first three characters of the application
 * radical. It starts with a four-byte little-endian record count, followed by fixed 78-byte
 * PosteInfos records. LockDossier and UnlockDossier open it exclusively and read every record
 * through GetRadPostes. They then append through AddRadPoste or rewrite through SetRadPostes on
 * the same stream, so the check and the update happen under one open handle.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using Lanlavik.Win32;

namespace Lanlavik.Progiciel.Win32
{
    /// <summary>
    /// Class BellatroUtil
    /// </summary>
    public class BellatroUtil : UnmanagedLibrary
    {
        #region Constants

        /// <summary>
        /// Defines Lanlavik.Win32.BellatroUtil.RequiredMinimalVersion.
        /// </summary>
        public const string IsautilRequiredMinimalVersion = "3.70.32";

        #endregion

        #region Variables

        /// <summary>
        /// Delegates bound to the native exports. Each stays null until LoadFunctions runs and goes
        /// back to null in FreeFunctions, so the getters below return null outside that window.
        /// </summary>
        private GetMillesime _getMillesime;
        private GetMillesimeVersion _getMillesimeVersion;
        private GetUserCode _getUserCode;
        private GetUserName _getUserName;
        private GetIdClient _getIdClient;
        /// <summary>
        /// Not exposed directly; GetApplicationMaster wraps it and supplies the type code and
        /// structure size.
        /// </summary>
        private GetApplicationMasterDelegate _getApplicationMaster;

        /// <summary>
        /// Shared by every instance; the parameterless constructor reads it at construction time,
        /// so setting BellatroUtilFileName only affects instances created afterwards.
        /// </summary>
        private static string _fileName = "iwuti380.dll";

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name of the iwuti380 file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public static string BellatroUtilFileName
        {
            get { return _fileName; }
            set
            {
                // Only the empty string is ignored; null passes this check and replaces the stored
                // name.
                if (value != string.Empty)
                {
                    _fileName = value;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BellatroUtil" /> class.
        /// </summary>
        public BellatroUtil()
            : this(_fileName, new Version(IsautilRequiredMinimalVersion))
        {
        }

#pragma warning disable 1591

        /// <summary>
        /// The first three characters of the application radical fill the placeholder, so "ABC"
        /// gives "ABCPOSTE.BELLATRO".
        /// </summary>
        readonly string FormatConfigFileName = "{0}POSTE.BELLATRO";
        /// <summary>
        /// Pads a number to at least three digits: 4 gives "004", while 1234 stays "1234", which
        /// LockDossier then cuts to four characters.
        /// </summary>
        readonly string FormatExtension = "{0:D3}";
#pragma warning restore 1591

        /// <summary>
        /// Initializes a new instance of the <see cref="BellatroUtil" /> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="requiredMinimalVersion">The required minimal version.</param>
        public BellatroUtil(string fileName, Version requiredMinimalVersion)
        {
            // Both values are stored on the UnmanagedLibrary base. The parameterless overload
            // passes the static file name as it is at construction time, and version 3.70.32.
            RequiredMinimalVersion = requiredMinimalVersion;
            FileName = fileName;
        }

        #endregion

        /// <summary>
        /// Gets the get millesime.
        /// </summary>
        public GetMillesime GetMillesime
        {
            // Returns the field as is, so the result is null whenever the library functions are
            // not loaded; the other getters below behave the same way.
            get { return _getMillesime; }
        }

        /// <summary>
        /// Gets the get millesime version.
        /// </summary>
        public GetMillesimeVersion GetMillesimeVersion
        {
            get { return _getMillesimeVersion; }
        }

        /// <summary>
        /// Gets the get user code.
        /// </summary>
        public GetUserCode GetUserCode
        {
            get { return _getUserCode; }
        }

        /// <summary>
        /// Gets the get user name.
        /// </summary>
        public GetUserName GetUserName
        {
            get { return _getUserName; }
        }

        /// <summary>
        /// Gets the get id client.
        /// </summary>
        public GetIdClient GetIdClient
        {
            get { return _getIdClient; }
        }

        /// <summary>
        /// Gets the application master.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="master">The master.</param>
        /// <returns></returns>
        public int GetApplicationMaster(string filePath, [In, Out] ApplicationMaster master)
        {
            // Calls the utGetMaitre binding with type code 1 (Application). Marshal.SizeOf gives
            // the unmanaged size of the sequential, one-byte-packed layout, so the native side
            // gets the buffer length, and [In, Out] copies the filled fields back into master. If
            // the delegate is still null, this call throws NullReferenceException.
            return _getApplicationMaster((string)filePath, (int)MasterType.Application, master, Marshal.SizeOf(master));
        }

        /// <summary>
        /// Creates an empty radical postes file in the given location.
        /// </summary>
        /// <param name="radAppli">The application's radical.</param>
        /// <param name="foldersPath">The path of the folder of radical "BellatroService".</param>
        /// <returns>The value 0 if the file already exists or was created, -2 if 10 attempts have failed, -3 if a write error occured.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public int CreateEmptyRadPoste(string radAppli, string foldersPath)
        {
            // Empty strings are rejected with ArgumentNullException just like null, for both
            // arguments.
            if (string.IsNullOrEmpty(radAppli))
            {
                throw new ArgumentNullException("radAppli", "Any config file can be created without the application's radical must be given.");
            }

            if (string.IsNullOrEmpty(foldersPath))
            {
                throw new ArgumentNullException("foldersPath", "The path of folders must be given.");
            }

            // A two-character radical is padded with "W" so a three-character prefix exists: "AB"
            // becomes "ABW" and the file "ABWPOSTE.BELLATRO". A one-character radical is not
            // padded, so Substring(0, 3) throws ArgumentOutOfRangeException.
            if (radAppli.Length == 2)
            {
                radAppli += "W";
            }

            int val = -1;

            // Longer radicals are cut to three characters: "ABCDE" under folder "Data" gives
            // "Data\ABCPOSTE.BELLATRO".
            string configFilePath = Path.Combine(foldersPath, string.Format(CultureInfo.InvariantCulture, FormatConfigFileName, radAppli.Substring(0, 3)));

            // An existing file is left untouched even if it holds records. Otherwise SetRadPostes,
            // which opens with OpenOrCreate, writes a four-byte header with a count of zero and no
            // records.
            if (!File.Exists(configFilePath))
            {
                Collection<PosteInfos> postes = new Collection<PosteInfos>();
                val = SetRadPostes(configFilePath, postes);
            }
            else
            {
                val = 0;
            }

            return val;
        }

        /// <summary>
        /// Locks the dossier.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="radAppli">The application's radical.</param>
        /// <param name="foldersPath">The path of the folder of radical "BellatroService".</param>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="posteLocker">The poste locker.</param>
        /// <returns>The value 1 if file not found, -2 if 10 attempts have failed, -3 if a read error occured, 0 if the folder was locked, 2 if the folder is locked by another machine, 3 if the folder is already locked by this machine, 4 if this machine locks another folder.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public int LockDossier(string userName, string radAppli, string foldersPath, string folderName, out PosteInfos posteLocker)
        {
            // Set before the argument checks so posteLocker is null on every early return.
            posteLocker = null;

            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException("userName", "The name of user that willbe lock a folder must be given.");
            }

            if (string.IsNullOrEmpty(radAppli))
            {
                throw new ArgumentNullException("radAppli", "Any folder can be locked without the application's radical must be given.");
            }

            if (string.IsNullOrEmpty(foldersPath))
            {
                throw new ArgumentNullException("foldersPath", "The path of folders must be given.");
            }

            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName", "Any folder can be locked without be given.");
            }

            if (radAppli.Length == 2)
            {
                radAppli += "W";
            }

            // Same radical padding and file naming as CreateEmptyRadPoste, so both methods address
            // the same file.
            string configFilePath = Path.Combine(foldersPath, string.Format(CultureInfo.InvariantCulture, FormatConfigFileName, radAppli.Substring(0, 3)));

            // LockDossier never creates the lock file; CreateEmptyRadPoste has to have run first,
            // otherwise the result is 1.
            if (!File.Exists(configFilePath))
            {
                return 1;
            }

            Collection<PosteInfos> postes = new Collection<PosteInfos>();
            // val stays -2 unless a record is appended.
            int val = -2;
            int i = 0;
            // Up to ten attempts, without delay, to open the file with FileShare.None. readed is
            // set right after the open succeeds, so only failures to open are retried; an
            // exception caught after that ends the loop with val still -2.
            for (bool readed = false; i < 10 && !readed; i++)
            {
                try
                {
                    // Keeping one exclusive handle across both the read and the append stops
                    // another process from adding a record between the check and the write.
                    using (FileStream fsConfigFile = new FileStream(configFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        readed = true;
                        // GetRadPostes returns 0 or -3; -3 comes back at once without writing
                        // anything.
                        int ret = GetRadPostes(fsConfigFile, postes);
                        if (ret != 0)
                        {
                            return ret;
                        }

                        int interm = 0;
                        // Records are scanned in file order and the first match decides. A record
                        // for the requested folder gives 3 on this machine and 2 on another; a
                        // record of this machine for a different folder gives 4. Example: records
                        // (PC1, DOSA), (PC2, DOSB), running on PC2 and asking for DOSA, returns 2
                        // from the first record.
                        foreach (PosteInfos machine in postes)
                        {
                            // Only the first 10 characters of the folder name are compared, that
                            // being the width of the stored field, and case is ignored.
                            string param = folderName;
                            if (param.Length > 10)
                            {
                                param = param.Substring(0, 10);
                            }

                            if (machine.FolderName.Equals(param, StringComparison.InvariantCultureIgnoreCase))
                            {
                                posteLocker = machine;

                                // The machine name is cut to the 32-byte field width before the
                                // case-insensitive comparison, so it can equal the stored,
                                // truncated value.
                                param = Environment.MachineName;
                                if (param.Length > 32)
                                {
                                    param = param.Substring(0, 32);
                                }

                                if (machine.MachineNumber.Equals(param, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    interm = 3;
                                    break;
                                }
                                else
                                {
                                    interm = 2;
                                    break;
                                }
                            }
                            else
                            {
                                param = Environment.MachineName;
                                if (param.Length > 32)
                                {
                                    param = param.Substring(0, 32);
                                }

                                if (machine.MachineNumber.Equals(param, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    posteLocker = machine;
                                    interm = 4;
                                    break;
                                }
                            }
                        }

                        // posteLocker is set exactly when one of the three cases matched, so a
                        // non-null value returns that case's code without writing.
                        if (posteLocker != null)
                        {
                            return interm;
                        }

                        // Neither this folder nor this machine appears in any record, so a new
                        // record is built, with each value cut to its field width.
                        string machineNumberParam = Environment.MachineName;
                        if (machineNumberParam.Length > 32)
                        {
                            machineNumberParam = Environment.MachineName.Substring(0, 32);
                        }

                        string userNameParam = userName;
                        if (userNameParam.Length > 32)
                        {
                            userNameParam = userNameParam.Substring(0, 32);
                        }

                        // The extension is the record count plus one in three digits, so two
                        // existing records give "003"; the four-character cut only matters once
                        // the count reaches 9999.
                        string extension = string.Format(CultureInfo.InvariantCulture, FormatExtension, postes.Count + 1);
                        if (extension.Length > 4)
                        {
                            extension = extension.Substring(0, 4);
                        }

                        string folderNameParam = folderName;
                        if (folderNameParam.Length > 10)
                        {
                            folderNameParam = folderNameParam.Substring(0, 10);
                        }

                        // AddRadPoste works on the already open stream and returns 0 after
                        // appending; that becomes the method's result.
                        val = AddRadPoste(fsConfigFile, new PosteInfos
                        {
                            MachineNumber = machineNumberParam,
                            UserName = userNameParam,
                            Extension = extension,
                            FolderName = folderNameParam,
                        });
                    }
                }
                catch (IOException)
                {
                    // Covers sharing violations while the file is held elsewhere; the loop
                    // condition decides whether another attempt follows.
                    continue;
                }
                catch (SecurityException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
            }

            // 0 means the record was appended; -2 means all ten opens failed or an exception was
            // caught after the open.
            return val;
        }

        /// <summary>
        /// Unlocks the dossier.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="radAppli">The application's radical.</param>
        /// <param name="foldersPath">The path of the folder of radical "BellatroService".</param>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="posteLocker">The poste locker.</param>
        /// <returns>The value 1 if file not found, -2 if 10 attempts have failed, -3 if a read or write error occured, 0 if the folder was unlocked, 2 if the folder is locked by another machine, 3 if the folder is not locked, 4 if this machine locks another folder.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public int UnlockDossier(string userName, string radAppli, string foldersPath, string folderName, out PosteInfos posteLocker)
        {
            // Set before the argument checks so posteLocker is null on every early return.
            posteLocker = null;

            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException("userName", "The name of user that willbe lock a folder must be given.");
            }

            if (string.IsNullOrEmpty(radAppli))
            {
                throw new ArgumentNullException("radAppli", "Any folder can be unlocked without the application's radical must be given.");
            }

            if (string.IsNullOrEmpty(foldersPath))
            {
                throw new ArgumentNullException("foldersPath", "The path of folders must be given.");
            }

            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName", "Any folder can be unlocked without be given.");
            }

            if (radAppli.Length == 2)
            {
                radAppli += "W";
            }

            string configFilePath = Path.Combine(foldersPath, string.Format(CultureInfo.InvariantCulture, FormatConfigFileName, radAppli.Substring(0, 3)));

            // As in LockDossier, a missing file returns 1 and is not created.
            if (!File.Exists(configFilePath))
            {
                return 1;
            }

            Collection<PosteInfos> postes = new Collection<PosteInfos>();
            int val = -2;
            int i = 0;
            // Same ten-attempt exclusive-open loop as LockDossier, and -2 has the same meaning.
            for (bool readed = false; i < 10 && !readed; i++)
            {
                try
                {
                    using (FileStream fsConfigFile = new FileStream(configFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        readed = true;
                        int ret = GetRadPostes(fsConfigFile, postes);
                        if (ret != 0)
                        {
                            return ret;
                        }

                        // interm starts at 3, so finding neither the folder nor this machine
                        // reports the folder as not locked. The scan mirrors LockDossier, except
                        // that this machine holding the requested folder gives 0 instead of 3.
                        int interm = 3;
                        foreach (PosteInfos machine in postes)
                        {
                            string param = folderName;
                            if (param.Length > 10)
                            {
                                param = param.Substring(0, 10);
                            }

                            if (machine.FolderName.Equals(param, StringComparison.InvariantCultureIgnoreCase))
                            {
                                posteLocker = machine;

                                param = Environment.MachineName;
                                if (param.Length > 32)
                                {
                                    param = param.Substring(0, 32);
                                }

                                if (machine.MachineNumber.Equals(param, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    interm = 0;
                                    break;
                                }
                                else
                                {
                                    interm = 2;
                                    break;
                                }
                            }
                            else
                            {
                                param = Environment.MachineName;
                                if (param.Length > 32)
                                {
                                    param = param.Substring(0, 32);
                                }

                                if (machine.MachineNumber.Equals(param, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    posteLocker = machine;
                                    interm = 4;
                                    break;
                                }
                            }
                        }

                        // Only the 0 case goes on to write. Codes 2 and 4 return with posteLocker
                        // set to the matching record; 3 returns with it null.
                        if (interm != 0)
                        {
                            return interm;
                        }

                        // The matching record is dropped and the whole list is rewritten from
                        // offset 0 on the open stream. The remaining records keep their stored
                        // extensions; nothing is renumbered. val takes SetRadPostes's result, 0 or
                        // -3.
                        postes.Remove(posteLocker);
                        val = SetRadPostes(fsConfigFile, postes);
                    }
                }
                catch (IOException)
                {
                    continue;
                }
                catch (SecurityException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
            }

            return val;
        }

        /// <summary>
        /// Gets the list of radical that can be attributed to an application.
        /// </summary>
        /// <param name="configFilePath">Name of the config file.</param>
        /// <param name="postes">The postes.</param>
        /// <returns>The value -1 if file not found, -2 if 10 attemptes have occured, -3 if widram erreur occured, 0 if is correct.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public int GetRadPostes(string configFilePath, Collection<PosteInfos> postes)
        {
            // Null and empty paths both raise ArgumentNullException, and so does a null
            // collection.
            if (string.IsNullOrEmpty(configFilePath))
            {
                throw new ArgumentNullException("configFilePath", "The name of configuration's machine must be given.");
            }

            if (postes == null)
            {
                throw new ArgumentNullException("postes", "No retour without list initialized.");
            }

            // Here a missing file returns -1, whereas LockDossier and UnlockDossier return 1.
            if (!File.Exists(configFilePath))
            {
                return -1;
            }

            int ret = 0;
            // The caller's collection is cleared before any open, so it never mixes old and new
            // records, even when every attempt fails.
            postes.Clear();

            int compt = 0;
            for (bool readed = false; compt < 10 && !readed; compt++)
            {
                try
                {
                    // Read-only but still FileShare.None, so the open fails while any other handle
                    // is open and falls into the retry path.
                    using (FileStream fsConfigFile = new FileStream(configFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        readed = true;
                        ret = GetRadPostes(fsConfigFile, postes);
                    }
                }
                catch (IOException)
                {
                    continue;
                }
                catch (SecurityException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }

                // Reached only after a successful read; it leaves the loop before compt is
                // incremented.
                break;
            }

            // compt reaches 10 only when the loop ran all ten passes without the break. In that
            // case the cleared list is empty and -2 replaces ret.
            if (postes.Count == 0 && compt >= 10)
            {
                // can not store
                ret = -2;
            }

            return ret;
        }

        /// <summary>
        /// Reads from offset 0 whatever the stream position was: a four-byte little-endian count,
        /// then records while full 78-byte blocks keep coming.
        /// </summary>
        private static int GetRadPostes(Stream fsConfigFile, Collection<PosteInfos> postes)
        {
            if (fsConfigFile == null)
            {
                throw new ArgumentNullException("fsConfigFile", "The stream of configuration's machine must be given.");
            }

            int ret = 0;
            int nbMachines = -1;
            byte byLu = 0;
            PosteInfos machine = null;

            fsConfigFile.Seek(0, SeekOrigin.Begin);

            // The count is built low byte first: bytes 03 00 00 00 give 3, and 2C 01 00 00 give
            // 300. On an empty file each ReadByte returns -1, which the cast turns into 255. The
            // four bytes then add up to -1, so no record is read and 0 is returned.
            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines = byLu & 255;

            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines += ((int)byLu & 255) << 8;

            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines += ((int)byLu & 255) << 16;

            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines += ((int)byLu & 255) << 24;

            // One buffer reused for every record and cleared after each one.
            byte[] lu = new byte[PosteInfos.TotalBytesPosteInfos];

            try
            {
                // Stops at whichever comes first: the header count is reached, or a read returns
                // fewer than 78 bytes. A truncated trailing record is ignored, and blocks beyond
                // the count are never read.
                while (nbMachines > postes.Count && fsConfigFile.Read(lu, 0, PosteInfos.TotalBytesPosteInfos) == PosteInfos.TotalBytesPosteInfos)
                {
                    // LoadPosteInfos returns null only for a buffer of the wrong length, which
                    // this fixed 78-byte buffer never is.
                    machine = LoadPosteInfos(lu);
                    if (machine != null)
                    {
                        postes.Add(machine);
                    }

                    machine = null;
                    Array.Clear(lu, 0, PosteInfos.TotalBytesPosteInfos);
                }
            }
            catch (IOException)
            {
                // Only read failures inside the loop become -3. An IOException while reading the
                // header propagates to the caller's catch.
                ret = -3;
            }

            return ret;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private static int AddRadPoste(string configFilePath, PosteInfos poste)
        {
            if (string.IsNullOrEmpty(configFilePath))
            {
                throw new ArgumentNullException("configFilePath", "The name of configuration's machine must be given.");
            }

            if (poste == null)
            {
                throw new ArgumentNullException("poste", "For adding, 'poste' must be given.");
            }

            if (!File.Exists(configFilePath))
            {
                return -1;
            }

            int ret = 0;
            int compt = 0;
            for (bool written = false; compt < 10 && !written; compt++)
            {
                try
                {
                    using (FileStream fsConfigFile = new FileStream(configFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        written = true;
                        ret = AddRadPoste(fsConfigFile, poste);
                    }
                }
                catch (IOException)
                {
                    continue;
                }
                catch (SecurityException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
            }

            // compt is 10 when the loop ran all ten passes, and ret is then replaced by -2.
            if (compt >= 10)
            {
                // can not store
                ret = -2;
            }

            return ret;
        }

        /// <summary>
        /// Appends one record in place. It reads the header count n, writes at offset 4 + n × 78,
        /// sets the length to 4 + (n + 1) × 78 and rewrites the header. With n = 2 the record goes
        /// at offset 160 and the file becomes 238 bytes.
        /// </summary>
        private static int AddRadPoste(Stream fsConfigFile, PosteInfos poste)
        {
            if (fsConfigFile == null)
            {
                throw new ArgumentNullException("fsConfigFile", "The stream of configuration's machine must be given.");
            }

            int nbMachines = -1;
            byte byLu = 0;

            fsConfigFile.Seek(0, SeekOrigin.Begin);

            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines = byLu & 255;

            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines += ((int)byLu & 255) << 8;

            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines += ((int)byLu & 255) << 16;

            byLu = (byte)fsConfigFile.ReadByte();
            nbMachines += ((int)byLu & 255) << 24;

            // Seeking by the header count, not to the end, overwrites any bytes past the counted
            // records; SetLength below then drops whatever remains past the new record.
            fsConfigFile.Seek(4 + (nbMachines * PosteInfos.TotalBytesPosteInfos), SeekOrigin.Begin);

            byte[] ecrire = GetArrayFromPosteInfos(poste);
            if (ecrire != null)
            {
                fsConfigFile.Write(ecrire, 0, ecrire.Length);
            }

            nbMachines++;

            fsConfigFile.SetLength(4 + (nbMachines * PosteInfos.TotalBytesPosteInfos));

            fsConfigFile.Seek(0, SeekOrigin.Begin);

            // The new count goes back low byte first, in the order GetRadPostes reads the header.
            fsConfigFile.WriteByte((byte)(nbMachines & 255));

            fsConfigFile.WriteByte((byte)((nbMachines & 65280) >> 8));

            fsConfigFile.WriteByte((byte)((nbMachines & 16711680) >> 16));

            fsConfigFile.WriteByte((byte)((nbMachines & 4278190080) >> 32));

            return 0;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private static int SetRadPostes(string configFilePath, Collection<PosteInfos> postes)
        {
            if (string.IsNullOrEmpty(configFilePath))
            {
                throw new ArgumentNullException("configFilePath", "The name of configuration's machine must be given.");
            }

            if (postes == null)
            {
                throw new ArgumentNullException("postes", "No retour without list initialized.");
            }

            int ret = 0;
            int compt = 0;
            for (bool written = false; compt < 10 && !written; compt++)
            {
                try
                {
                    using (FileStream fsConfigFile = new FileStream(configFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        written = true;
                        ret = SetRadPostes(fsConfigFile, postes);
                    }
                }
                catch (IOException)
                {
                    continue;
                }
                catch (SecurityException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
            }

            // compt is 10 when the loop ran all ten passes; -2 is then returned instead of the
            // stream overload's result.
            if (compt >= 10)
            {
                // can not store
                return -2;
            }

            return ret;
        }

        private static int SetRadPostes(Stream fsConfigFile, Collection<PosteInfos> postes)
        {
            if (fsConfigFile == null)
            {
                throw new ArgumentNullException("fsConfigFile", "The stream of configuration's machine must be given.");
            }

            int ret = 0;

            // Truncating to zero before writing makes the file exactly 4 + Count × 78 bytes, so a
            // shorter list leaves no old records behind.
            fsConfigFile.Seek(0, SeekOrigin.Begin);
            fsConfigFile.SetLength(0);

            fsConfigFile.WriteByte((byte)(postes.Count & 255));

            fsConfigFile.WriteByte((byte)((postes.Count & 65280) >> 8));

            fsConfigFile.WriteByte((byte)((postes.Count & 16711680) >> 16));

            fsConfigFile.WriteByte((byte)((postes.Count & 4278190080) >> 32));

            try
            {
                // Records are written in collection order, which is the order LockDossier and
                // UnlockDossier scan them on the next read.
                foreach (PosteInfos machine in postes)
                {
                    byte[] ecrire = GetArrayFromPosteInfos(machine);
                    if (ecrire != null)
                    {
                        fsConfigFile.Write(ecrire, 0, ecrire.Length);
                    }

                    ecrire = null;
                }
            }
            catch (IOException)
            {
                // A write failure part-way leaves the new header with only the records written so
                // far, and -3 is returned.
                ret = -3;
            }

            return ret;
        }

        /// <summary>
        /// Splits a 78-byte record by fixed offsets: machine name 0–31, user name 32–63, extension
        /// 64–67, folder 68–77.
        /// </summary>
        private static PosteInfos LoadPosteInfos(byte[] oneMachine)
        {
            int length = oneMachine.Length;
            if (length != PosteInfos.TotalBytesPosteInfos)
            {
                return null;
            }

            PosteInfos ret = new PosteInfos();

            for (int i = 0; i < length; i++)
            {
                byte by = oneMachine[i];
                // Zero bytes are skipped rather than ending the field, and each other byte becomes
                // one char. A field of all zeros still ends as an empty string, never null. For
                // example, bytes 'P', 'C', 0, 0… give "PC".
                if (by == 0)
                {
                    ret.MachineNumber = ret.MachineNumber ?? "";
                }
                else
                {
                    ret.MachineNumber += (char)by;
                }

                // Stops after index 31, the last byte of the machine field.
                if (i >= PosteInfos.TotalBytesMachineNumber - 1)
                {
                    break;
                }
            }

            for (int i = PosteInfos.TotalBytesMachineNumber; i < length; i++)
            {
                byte by = oneMachine[i];
                if (by == 0)
                {
                    ret.UserName = ret.UserName ?? "";
                }
                else
                {
                    ret.UserName += (char)by;
                }

                // The user field ends at index 63; doubling the machine width gives that because
                // both widths are 32.
                if (i >= (PosteInfos.TotalBytesMachineNumber * 2) - 1)
                {
                    break;
                }
            }

            for (int i = (PosteInfos.TotalBytesMachineNumber * 2); i < length; i++)
            {
                byte by = oneMachine[i];
                if (by == 0)
                {
                    ret.Extension = ret.Extension ?? "";
                }
                else
                {
                    ret.Extension += (char)by;
                }

                // Stops after index 67, the last extension byte.
                if (i >= ((PosteInfos.TotalBytesMachineNumber * 2) + PosteInfos.TotalBytesExtension) - 1)
                {
                    break;
                }
            }

            for (int i = (PosteInfos.TotalBytesMachineNumber * 2) + PosteInfos.TotalBytesExtension; i < length; i++)
            {
                byte by = oneMachine[i];
                if (by == 0)
                {
                    ret.FolderName = ret.FolderName ?? "";
                }
                else
                {
                    ret.FolderName += (char)by;
                }

                // Stops after index 77, the last byte of the record.
                if (i >= (((PosteInfos.TotalBytesMachineNumber * 2) + PosteInfos.TotalBytesExtension + PosteInfos.TotalBytesFolderName) - 1))
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Inverse of LoadPosteInfos. Each char is cast to one byte, keeping only its low 8 bits,
        /// and unused bytes stay zero. A null record gives null, which both writers skip.
        /// </summary>
        private static byte[] GetArrayFromPosteInfos(PosteInfos poste)
        {
            if (poste == null)
            {
                return null;
            }

            byte[] ret = new byte[PosteInfos.TotalBytesPosteInfos];
            Array.Clear(ret, 0, PosteInfos.TotalBytesPosteInfos);

            int i = 0;
            // A null property makes this foreach throw NullReferenceException. Records built by
            // LockDossier or read by LoadPosteInfos have all four properties set.
            foreach (char ch in poste.MachineNumber)
            {
                ret[i] = (byte)ch;
                i++;
                if (i >= PosteInfos.TotalBytesMachineNumber)
                {
                    break;
                }
            }

            // After a shorter name the rest of the field stays zero, and i jumps to 32, the start
            // of the user field.
            if (i < PosteInfos.TotalBytesMachineNumber)
            {
                i = PosteInfos.TotalBytesMachineNumber;
            }

            foreach (char ch in poste.UserName)
            {
                ret[i] = (byte)ch;
                i++;
                if (i >= (PosteInfos.TotalBytesMachineNumber * 2))
                {
                    break;
                }
            }

            // As above, i jumps to 64, the start of the extension field.
            if (i < (PosteInfos.TotalBytesMachineNumber * 2))
            {
                i = (PosteInfos.TotalBytesMachineNumber * 2);
            }

            foreach (char ch in poste.Extension)
            {
                ret[i] = (byte)ch;
                i++;
                // The break fires one byte before the field end, so at most three extension
                // characters are stored and byte 67 stays zero; "003" fits exactly.
                if (i >= ((PosteInfos.TotalBytesMachineNumber * 2) + PosteInfos.TotalBytesExtension) - 1)
                {
                    break;
                }
            }

            if (i < ((PosteInfos.TotalBytesMachineNumber * 2) + PosteInfos.TotalBytesExtension))
            {
                // i moves to 68, the start of the folder field.
                i = (PosteInfos.TotalBytesMachineNumber * 2) + PosteInfos.TotalBytesExtension;
            }

            foreach (char ch in poste.FolderName)
            {
                ret[i] = (byte)ch;
                i++;
                // The folder stops at the end of the record, so longer names are cut to 10
                // characters.
                if (i >= (((PosteInfos.TotalBytesMachineNumber * 2) + PosteInfos.TotalBytesExtension) + PosteInfos.TotalBytesFolderName))
                {
                    break;
                }
            }

            return ret;
        }

        #region Fonctions implementation

        /// <summary>
        /// Frees the functions.
        /// </summary>
        protected override void FreeFunctions()
        {
            // Clears all six delegates; the getters and GetApplicationMaster see null afterwards.
            _getMillesime = null;
            _getMillesimeVersion = null;
            _getUserCode = null;
            _getUserName = null;
            _getIdClient = null;
            _getApplicationMaster = null;
        }

        /// <summary>
        /// Loads the functions.
        /// </summary>
        protected override void LoadFunctions()
        {
            // Each field is paired with the export name it is bound to. GetApplicationMaster
            // depends on the utGetMaitre binding made in the last call.
            SetDelegateForFunction(out _getMillesime, GetMillesimeName);
            SetDelegateForFunction(out _getMillesimeVersion, GetMillesimeVersionName);
            SetDelegateForFunction(out _getUserCode, GetUserCodeName);
            SetDelegateForFunction(out _getUserName, GetUserNameName);
            SetDelegateForFunction(out _getIdClient, GetIdClientName);
            SetDelegateForFunction(out _getApplicationMaster, GetMasterName);
        }

        /// <summary>
        /// Définit les fonctions importées des DLL.
        /// </summary>
        private const string GetMillesimeName = "utGetMillesime";
        private const string GetMillesimeVersionName = "utGetMillesimeVersion";
        private const string GetUserCodeName = "utGetUserCode";
        private const string GetUserNameName = "utGetUserName";
        private const string GetIdClientName = "utGetIdClient";
        private const string GetMasterName = "utGetMaitre";

        /// <summary>
        /// LPStr marshals filePath as a single-byte ANSI string, and size receives the
        /// Marshal.SizeOf value of the structure.
        /// </summary>
        private delegate int GetApplicationMasterDelegate([MarshalAs(UnmanagedType.LPStr)] string filePath, int type, [In, Out] ApplicationMaster master, int size);

        #endregion

        #region MasterType enumerator

        #region Enumerateurs

        /// <summary>
        /// Définit le type d'objet à charger : application ou dossier.
        /// </summary>
        private enum MasterType
        {
            /// <summary>
            /// Numeric codes passed as the type argument of the master export; GetApplicationMaster
            /// sends Application.
            /// </summary>
            Application = 1,
            Folder = 2
        }

        #endregion

        #endregion
    }
}
