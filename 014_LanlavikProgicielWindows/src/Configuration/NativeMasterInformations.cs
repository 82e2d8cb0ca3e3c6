/*
 * Reads an application's master file through a native utility wrapper and exposes its licensing
 * and configuration values as read-only properties. Both constructors end in LoadMasterFile, which
 * checks that the file exists, creates the BellatroUtil wrapper, reads the two year values and
 * copies every field of the ApplicationMaster record into private fields once. User code, user
 * name and client id are not read at load time: they are fetched from the same wrapper on the
 * first read and kept. The wrapper is the only live resource held, and Dispose releases it, after
 * which only the values already copied or cached remain available.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Win32;

namespace Lanlavik.Progiciel.Windows.Configuration
{
    internal class NativeMasterInformations : IDisposable
    {
        /// <summary>
        /// Created by LoadMasterFile, used afterwards only by the UserCode, UserName and IdClient
        /// getters, and released and set to null by Dispose.
        /// </summary>
        private BellatroUtil _bellatroUtil;

        /// <summary>
        /// Assigned only by the constructor that builds the path from the interop library; the
        /// constructor taking a direct path leaves it empty.
        /// </summary>
        private readonly String _masterFilePath = String.Empty;
        private int _millesime;
        private int _millesimeVersion;
        private String _userCode = String.Empty;
        private String _userName = String.Empty;
        private String _idClient = String.Empty;
        private String _applicationName = String.Empty;
        private String _lanlavikCopyright = String.Empty;
        private String _customerCopyright = String.Empty;
        private String _releaseDate = String.Empty;
        private String _expiryDate = String.Empty;
        private String _supportPhoneNumber = String.Empty;
        private short _maximumNumberUser;
        private short _maximumFolderLevel;
        private short _contractFolderLevel;
        private int _checkSum;
        private String _commentary = String.Empty;
        private String _releaseNumber = String.Empty;
        private short _contractType;
        private short _tag;
        private String _countryCode = String.Empty;
        private String _nationalCurrency = String.Empty;
        private String _euroBillingDate = String.Empty;
        private double _parityCurrencyEuro;

        /// <summary>
        /// Loads the given path as is; it is not stored in _masterFilePath.
        /// </summary>
        internal NativeMasterInformations(string masterFilePath)
        {
            LoadMasterFile(masterFilePath);
        }

        internal NativeMasterInformations(string interopDllPath, RadicalApplication radicalAppli)
        {
            // An empty path is rejected here with ArgumentNullException as well, not only a null
            // one.
            if (string.IsNullOrEmpty(interopDllPath))
			{
				throw new ArgumentNullException("interopDllPath");
			}
            // The file name is the RadicalApplication value formatted in invariant culture
            // followed by "W.BELLATRO", placed in the same folder as the interop library; a path with
            // no directory part makes GetDirectoryName return an empty string, so the file is
            // looked up relative to the current directory.
            _masterFilePath = Path.Combine(Path.GetDirectoryName(interopDllPath), string.Format(CultureInfo.InvariantCulture, "{0}W.BELLATRO", radicalAppli));
            LoadMasterFile(_masterFilePath);
        }

        /// <summary>
        /// A missing file raises FileNotFoundException before any native object is created;
        /// otherwise the wrapper is created and every value below is read in one pass, so a failure
        /// in any native call ends the constructor with an exception.
        /// </summary>
        private void LoadMasterFile(string masterFilePath)
        {
            if (!File.Exists(masterFilePath))
				throw new FileNotFoundException("Master File not found", masterFilePath);

            _bellatroUtil = new BellatroUtil();
            // Millesime
            _bellatroUtil.GetMillesime(masterFilePath, out _millesime);
            // Millesime version
            _bellatroUtil.GetMillesimeVersion(masterFilePath, out _millesimeVersion);
            // Infos maîtresse
            var originApplicationMaster = new ApplicationMaster();
            // Get struct
            _bellatroUtil.GetApplicationMaster(masterFilePath, originApplicationMaster);
            _applicationName = originApplicationMaster.NomAppli;
            _lanlavikCopyright = originApplicationMaster.CopyrightLanlavik;
            _customerCopyright = originApplicationMaster.CopyrightClient;
            _releaseDate = originApplicationMaster.DateVersion;
            _expiryDate = originApplicationMaster.DatePeremption;
            _supportPhoneNumber = originApplicationMaster.NumTelSAV;
            _maximumNumberUser = originApplicationMaster.NbUtilisateurMax;
            _maximumFolderLevel = originApplicationMaster.InitDossier;
            _contractFolderLevel = originApplicationMaster.SurNiveau;
            _checkSum = originApplicationMaster.CheckSum;
            _commentary = originApplicationMaster.Commentaires;
            _releaseNumber = originApplicationMaster.NoVersion;
            _contractType = originApplicationMaster.TypeContrat;
            _tag = originApplicationMaster.Tag;
            _countryCode = originApplicationMaster.CodePays;
            _nationalCurrency = originApplicationMaster.MonnaieNationale;
            _euroBillingDate = originApplicationMaster.DateDroitFactEuro;
            _parityCurrencyEuro = originApplicationMaster.PariteMonnaieEuro;
        }

        #region Accesseurs
        public int Millesime
        {
            get { return _millesime; }
        }

        public int MillesimeVersion
        {
            get { return _millesimeVersion; }
        }
        
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public String UserCode
        {
            get
            {
                // Reading this after Dispose hits a null _bellatroUtil; the resulting exception is
                // caught below, so a disposed instance returns the cached value or an empty or
                // null string.
                if (String.IsNullOrEmpty(_userCode))
                {
                    // A null or empty value is not kept, so every read that got nothing calls the
                    // native library again, while a non-empty value is fetched only once.
                    try
                    {
                        // The native call returns a pointer to an unmanaged string, read as ANSI
                        // text up to its terminating null; a null pointer gives a null string,
                        // which stays uncached by the test above.
                        var ptrUserCode = _bellatroUtil.GetUserCode(".");
                        _userCode = Marshal.PtrToStringAnsi(ptrUserCode);
                    }
                    catch (Exception ex)
                    {
                        // Any failure is traced and swallowed, so the getter returns the previous
                        // value of the field, which starts as an empty string.
                        Trace.Write(ex, TraceLevel.None);
                    }
                }
                return _userCode;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public String UserName
        {
            get
            {
                // Same lazy pattern as UserCode: fetched on demand and kept only when the result
                // is non-empty.
                if (String.IsNullOrEmpty(_userName))
                {
                    try
                    {
                        // Like UserCode, the text comes back as an unmanaged ANSI pointer; a
                        // failure leaves _userName unchanged and the empty or null value triggers
                        // a new attempt on the next read.
                        var ptrUserName = _bellatroUtil.GetUserName(".", "");
                        _userName = Marshal.PtrToStringAnsi(ptrUserName);
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(ex, TraceLevel.None);
                    }
                }
                return _userName;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public String IdClient
        {
            get
            {
                // Same lazy pattern, using the single-argument native call; a failed or empty read
                // is retried on later reads.
                if (String.IsNullOrEmpty(_idClient))
                {
                    try
                    {
                        var ptrIdClient = _bellatroUtil.GetIdClient("");
                        _idClient = Marshal.PtrToStringAnsi(ptrIdClient);
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(ex, TraceLevel.None);
                    }
                }
                return _idClient;
            }
        }

        /// <summary>
        /// This property and the ones after it only return the copies made in LoadMasterFile;
        /// Dispose does not clear them, so they stay readable after disposal.
        /// </summary>
        public String ApplicationName
        {
            get { return _applicationName; }
        }

        public String LanlavikCopyright
        {
            get { return _lanlavikCopyright; }
        }

        public String CustomerCopyright
        {
            get { return _customerCopyright; }
        }

        public String ReleaseDate
        {
            get { return _releaseDate; }
        }

        public String ExpiryDate
        {
            get { return _expiryDate; }
        }

        public String SupportPhoneNumber
        {
            get { return _supportPhoneNumber; }
        }

        public short MaximumNumberUser
        {
            get { return _maximumNumberUser; }
        }

        public short MaximumFolderLevel
        {
            get { return _maximumFolderLevel; }
        }

        public short ContractFolderLevel
        {
            get { return _contractFolderLevel; }
        }

        public int CheckSum
        {
            get { return _checkSum; }
        }

        public String Commentary
        {
            get { return _commentary; }
        }

        public String ReleaseNumber
        {
            get { return _releaseNumber; }
        }

        public short ContractType
        {
            get { return _contractType; }
        }

        public short Tag
        {
            get { return _tag; }
        }

        public String CountryCode
        {
            get { return _countryCode; }
        }

        public String NationalCurrency
        {
            get { return _nationalCurrency; }
        }

        public String EuroBillingDate
        {
            get { return _euroBillingDate; }
        }

        /// <summary>
        /// Returned exactly as the native record stored it, with no rounding or conversion.
        /// </summary>
        public double ParityCurrencyEuro
        {
            get { return _parityCurrencyEuro; }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// (void)
        /// Implementation of the method that every class implementing IDisposable must expose.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after the managed cleanup tells the runtime this instance
            // needs no finalizer pass.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// (void)
        /// Implementation of the method that every class implementing IDisposable must expose.
        /// </summary>
        /// <param name="disposing">indicates whether the instance is disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the call with disposing set to true releases the wrapper; a call with false
            // does nothing.
            if (disposing && _bellatroUtil != null)
            {
                _bellatroUtil.Dispose();
                // Setting the field to null makes a second Dispose call a no-op and makes the lazy
                // getters fail into their catch blocks instead of using a released object.
                _bellatroUtil = null;
            }
        }
        #endregion
    }
}
