using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Lanlavik.Progiciel.Win32
{
    /// <summary>
    /// Class ApplicationMaster
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ApplicationMaster
    {
        #region Fields

        /// <summary>
        /// Gets or sets the application's nam.e
        /// </summary>
        /// <value>
        /// The name of the appli.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string NomAppli;

        /// <summary>
        /// Gets or sets the lanlavik's copyright.
        /// </summary>
        /// <value>
        /// The copyright lanlavik.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string CopyrightLanlavik;

        /// <summary>
        /// Gets or sets the client's copyright.
        /// </summary>
        /// <value>
        /// The copyright client.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string CopyrightClient;

        /// <summary>
        /// Gets or sets the date version.
        /// </summary>
        /// <value>
        /// The date version.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string DateVersion;

        /// <summary>
        /// Gets or sets the date peremption.
        /// </summary>
        /// <value>
        /// The date peremption.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string DatePeremption;

        /// <summary>
        /// Gets or sets the number tel SAV.
        /// </summary>
        /// <value>
        /// The number tel SAV.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 22)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string NumTelSAV;

        /// <summary>
        /// Gets or sets the maximum number of user.
        /// </summary>
        /// <value>
        /// The maximum number of user.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public short NbUtilisateurMax;

        /// <summary>
        /// Gets or sets the initialize folder.
        /// </summary>
        /// <value>
        /// The initialize folder.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public short InitDossier;

        /// <summary>
        /// Gets or sets the sur niveau.
        /// </summary>
        /// <value>
        /// The sur niveau.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public short SurNiveau;

        /// <summary>
        /// Gets or sets the check sum.
        /// </summary>
        /// <value>
        /// The check sum.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public int CheckSum;

        /// <summary>
        /// Gets or sets the commentaires.
        /// </summary>
        /// <value>
        /// The commentaires.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string Commentaires;

        /// <summary>
        /// Gets or sets the no version.
        /// </summary>
        /// <value>
        /// The no version.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string NoVersion;

        /// <summary>
        /// Gets or sets the type contrat.
        /// </summary>
        /// <value>
        /// The type contrat.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public short TypeContrat;

        /// <summary>
        /// The layout is sequential with one-byte packing, so field order and every SizeConst must
        /// match the native record exactly; the size passed to the native call is taken from
        /// Marshal.SizeOf of this class, so any change here changes what the library is asked to
        /// fill.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public short Tag;

        /// <summary>
        /// Gets or sets the code pays.
        /// </summary>
        /// <value>
        /// The code pays.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string CodePays;

        /// <summary>
        /// Gets or sets the monnaie nationale.
        /// </summary>
        /// <value>
        /// The monnaie nationale.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string MonnaieNationale;

        /// <summary>
        /// Gets or sets the date droit fact euro.
        /// </summary>
        /// <value>
        /// The date droit fact euro.
        /// </value>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public string DateDroitFactEuro;

        /// <summary>
        /// Gets or sets the parite monnaie euro.
        /// </summary>
        /// <value>
        /// The parite monnaie euro.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        public double PariteMonnaieEuro;

        #endregion
    }
}
