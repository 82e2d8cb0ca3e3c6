using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

using Lanlavik.IO;

namespace Lanlavik.Reporting.Data.IO.DocumentPackage
{
	/// <summary>
	/// DataManager whichs is manage all ReportData of Document Package
	/// </summary>
	public class DocumentPackageReader : DisposableBase
	{
		#region Constants
		/// <summary>
		/// Message d'érreur para défaut en cas l'identifiant spécifié n'est pas trouvé dans le fichier package
		/// </summary>
		private const string IDReportDoesNotExist = "The specified idReport is not in the package.";
		/// <summary>
		/// Message d'érreur para défaut en cas de problème pour afficher le fichier de rapport
		/// </summary>
		private const string IDReportNotReceived = "The specified idReport can't be received.";
		#endregion Constants

		#region Private Fields
		/// <summary>
		/// Privé champ FileSetReader.
		/// </summary>
		private IFileSetReader _fileSetReader;
		/// <summary>
		/// Privé champ BaseStream.
		/// Utilisé uniquement lors de l'intérogation du package si on a utilisé un constructeur sans passer par un nouveau stream.
		/// </summary>
		private Stream _internalStream;
		/// <summary>
		/// Privé champ ReportAssociation.
		/// </summary>
		private Dictionary<string, string> _reportAssociation;
		/// <summary>
		/// Privé champ ReportIndex.
		/// </summary>
		private int _reportIndex;
		#endregion Private Fields

		#region Properties
		/// <summary>
		/// Liste des fichiers présent dans le package
		/// </summary>
		internal Collection<string> Files { get; private set; }

        /// <summary>
        /// Liste des reports dans l'ordre attendu
        /// </summary>
        internal Dictionary<int, string> Reports { get; private set; }

        /// <summary>
        /// Resource names per report id, in package order; filled only from entries whose second
        /// folder is "RES".
        /// </summary>
        internal Dictionary<string, Collection<string>> Ressources { get; private set; }

        /// <summary>
        /// Indique l'idReport du report en cours d'utilisation
        /// </summary>
        public string ReportName
		{
			// Empty when nothing has been selected yet (index -1) or the index has moved past the
			// last report.
			get
			{
				if (_reportIndex > - 1 && Reports.ContainsKey(_reportIndex))
					return Reports[_reportIndex];
				return string.Empty;
			}
		}
		/// <summary>
		/// Indique l'index du report en cours d'utilisation
		/// </summary>

		public int ReportIndex
		{
			// Returns -1 rather than a stale value when the current index has no report behind it.
			get
			{
				if (_reportIndex > - 1 && Reports.ContainsKey(_reportIndex))
					return _reportIndex;
				return -1;
			}
		}
		/// <summary>
		/// Defini le report suivant à traiter et met à jour l'index ReportIndex
		/// </summary>
		/// <returns>Indique le report suivant à traiter</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public string GetNextReportName()
		{
			// si on n'a jamais traité de report
			if (_reportIndex == -1)
			{
				// The first key is the index the constructor started numbering from, which need
				// not be 0 when firstReportIndex was passed. Throws when the package holds no
				// report.
				_reportIndex = Reports.Keys.First();
				return Reports[_reportIndex];
			}
			// Keys are consecutive because UpdatePackageInfo increments by one per report, so the
			// next report is always at index + 1.
			if (Reports.ContainsKey(_reportIndex + 1))
			{
				_reportIndex++;
				return Reports[_reportIndex];
			}
			// At the end the index is left unchanged, so repeated calls keep returning empty.
			return string.Empty;
		}

		/// <summary>
		/// Selects a report by index and makes it current. A negative index advances to the next
		/// report instead.
		/// </summary>
		public string SpecificReportName(int reportIndexNeed)
		{
			// A negative index means "no specific report wanted" and behaves like
			// GetNextReportName.
			if (reportIndexNeed < 0)
			{
				return GetNextReportName();
			}
			if (Reports.ContainsKey(reportIndexNeed))
			{
				_reportIndex = reportIndexNeed;
				return Reports[_reportIndex];
			}
			// An unknown index leaves the current index unchanged.
			return string.Empty;
		}

		/// <summary>
		/// Indique si l'on a plusieurs rapports présent dans le package
		/// </summary>
		public bool HasNextReport
		{
			get
			{
				// si on n'a pas encore traité de report
				if (_reportIndex == -1)
                    return Reports.Count > 1;

                // Before any report is read, this is true only when at least two reports exist,
                // because the first read consumes one.
                return Reports.ContainsKey(_reportIndex + 1);
			}
		}
		#endregion Properties

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentPackageReader"/> class.
		/// </summary>
		/// <param name="path">Path of file to manipulate</param>
		public DocumentPackageReader(string path)
		{
			// If File doesn't exist, nothing to do ass file is not present
			if (!File.Exists(path))
				throw new ArgumentException("The DocumentPackage's file was not found.");

			// Open FileSetManager useful to dealing with file
			_fileSetReader = FileSetHelper.CreateFileSetReader(path);
			// Reports are numbered from 0 here, with no previous-report adjustment.
			UpdatePackageInfo();
		}

        /// <summary>
        /// This overload always disposes the stream with the reader.
        /// </summary>
        public DocumentPackageReader(Stream stream, int firstReportIndex = 0, string previousReportName = "")
            : this(stream, true, firstReportIndex, previousReportName)
        {}

		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentPackageReader"/> class from an existing stream.
		/// </summary>
		/// <param name="stream">Stream to manipulate</param>
        /// <param name="doDisposeStream">Dispose stream when disposed</param>
        /// <param name="firstReportIndex">If present, indicates the first index for report in stream</param>
        /// <param name="previousReportName">If present, indicates the name of the previous report</param>
        public DocumentPackageReader(Stream stream, bool doDisposeStream, int firstReportIndex = 0, string previousReportName = "")
		{
			// If Stream is empty, impossible to manipulate package
			if (stream == null)
				throw new ArgumentNullException("stream");

            //si on souhaite dipose du stream
		    if (doDisposeStream)
		        _internalStream = stream;
			// Open FileSetManager useful to dealing with file
			_fileSetReader = FileSetHelper.CreateFileSetReader(stream);
			// firstReportIndex lets a package that continues an earlier one keep the numbering
			// where the last package ended.
			UpdatePackageInfo(firstReportIndex, previousReportName);
		}
		#endregion Constructors

		#region Private methods
		/// <summary>
		/// Open all resources existing in the Package
		/// </summary>
        private void UpdatePackageInfo(int firstReportIndex = 0, string previousReportName = "")
		{
		    // Any earlier iteration position is reset, so a rebuild restarts at "no report read".
		    InitialiseReportIndex();

			// List of present file in the package
			Files = _fileSetReader.Files;
			// Associations and lists are rebuilt from scratch on every call rather than merged.
			_reportAssociation = new Dictionary<string, string>();
            Reports = new Dictionary<int, string>();
            Ressources = new Dictionary<string, Collection<string>>();

			foreach (var file in Files)
			{
				// Entries may use either slash. Empty segments are dropped, so a leading separator
				// does not shift the folder positions.
				var splitted = file.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
				// The folder name is "NNN_id" (see InternalReportName); removing the 4-character
				// prefix gives the user id. Example: "002_Sales" gives "Sales". A folder shorter
				// than 4 characters throws.
				var idReport = splitted[0].Substring(DocumentPackageWriter.InternalReportPrefix);

				// A report is registered from its first entry that has a subfolder or file. The
				// very first entry is always registered, even without one.
				if (Reports.Count == 0 || (splitted.Length >= 2 && !_reportAssociation.ContainsKey(idReport)))
				{
					//S'il s'agit du premier report du fichier ou si une premiere occurrence est détectée (plus de 2 name de dossier présent dans le fichier source)
					_reportAssociation.Add(idReport, splitted[0]);

					// When the first report here has the same name as the last report of the
					// previous package, it continues that report. It takes the previous index, so
					// the numbering does not advance. Example: firstReportIndex 5 with a matching
					// name registers it at 4.
					if (!string.IsNullOrEmpty(previousReportName) && idReport.Equals(previousReportName) && Reports.Count == 0)
                    {
                        firstReportIndex--;
                    }

					// Two reports with the same id would throw here, but the ContainsKey check
					// above prevents that after the first entry.
					Reports.Add(firstReportIndex, idReport);
					firstReportIndex++;
				}
                //On s'assure qu'on a au minimum 3 noms de dossier (et s'il on a les dosiers 2 à 2 (cas ou il n'y a pas de ressources
				if (splitted.Length > 2 && splitted[1] == "RES")
				{
					Collection<string> res = null;
					if (!Ressources.ContainsKey(idReport))
					{ 
						res = new Collection<string>();
						Ressources.Add(idReport, res);
					}
					else
						res = Ressources[idReport];
					// Only the first segment after RES is kept, so nested resource paths lose
					// their deeper parts.
					res.Add(splitted[2]);
				}
			}
		}
		#endregion Private methods

		#region Protected methods
		/// <summary>
		/// Saves the data report in the specified path.
		/// </summary>
		/// <param name="idReport">Report's Identifier witch is to seek in the package</param>
		/// <param name="path">The path to which to save the report.</param>
		public void GetReportData(string idReport, string path)
		{
			// An unknown idReport is reported with the same ArgumentNullException as an empty one.
			if (!string.IsNullOrEmpty(idReport) && !string.IsNullOrEmpty(path) && _reportAssociation.ContainsKey(idReport))
			{
				// The map turns the user id back into its prefixed folder, for example "Sales"
				// into "002_Sales\XRD".
				var uniqueIdReport = DocumentPackageWriter.GetUniqueIdReportData(_reportAssociation[idReport]);
				// Is the report is there
				if (_fileSetReader.ContainsFile(uniqueIdReport))
				{
					// Opening the report
					try
					{
						// Retrieving report and save it locally on user computer
						_fileSetReader.GetFile(uniqueIdReport, path);
					}
					catch (NotSupportedException ex)
					{
						// The I/O, security and format failures of the copy are all wrapped in one
						// InvalidOperationException, and the original is kept as the inner
						// exception.
						throw new InvalidOperationException(DocumentPackageReader.IDReportNotReceived, ex);
					}
					catch (IOException ex)
					{
						throw new InvalidOperationException(DocumentPackageReader.IDReportNotReceived, ex);
					}
					catch (System.Security.SecurityException ex)
					{
						throw new InvalidOperationException(DocumentPackageReader.IDReportNotReceived, ex);
					}
					catch (UnauthorizedAccessException ex)
					{
						throw new InvalidOperationException(DocumentPackageReader.IDReportNotReceived, ex);
					}
				}
				else
				{
					throw new InvalidOperationException(IDReportDoesNotExist);
				}
			}
			else
			{
				// Thrown for an empty id, an empty path or an id not in the package, not only a
				// missing path.
				throw new ArgumentNullException("path");
			}
		}

		/// <summary>
		/// Retourne les données du report dans un flux.
		/// </summary>
		/// <param name="idReport">Report's Identifier witch is to seek in the package</param>
		/// <param name="stream">Le flux recevant les données du report.</param>
		public void GetReportData(string idReport, Stream stream)
		{
			// Check properties informations
			if (!string.IsNullOrEmpty(idReport) && stream != null && _reportAssociation.ContainsKey(idReport))
			{
				var uniqueIdReport = DocumentPackageWriter.GetUniqueIdReportData(_reportAssociation[idReport]);
				// Is the report is there
				if (_fileSetReader.ContainsFile(uniqueIdReport))
				{
					// Retrieving report and save it locally on user computer
					_fileSetReader.GetFileStream(uniqueIdReport, stream);
				}
				else
				{
					throw new InvalidOperationException(IDReportDoesNotExist);
				}
			}
			else
			{
				// Also thrown for an empty or unknown idReport, not only a null stream.
				throw new ArgumentNullException("stream");
			}
		}
		
		/// <summary>
		/// Retourne les données natives du report dans le chemin passé en paramètre.
        /// Les données natives sont le flux du report généré par l'IfastFormEngine modifié
        /// conformément aux besoins de l'utilisateur (modification des zones...).
		/// </summary>
		/// <param name="idReport">Report's Identifier witch is to seek in the package</param>
		/// <param name="path">The path to which to save the report.</param>
		public void GetNativeReport(string idReport, string path)
		{
			// Check properties informations
			if (!string.IsNullOrEmpty(idReport) && !string.IsNullOrEmpty(path) && _reportAssociation.ContainsKey(idReport))
			{
				// The native layout is stored as the entry "NNN_id\IFM".
				var uniqueIdReport = DocumentPackageWriter.GetUniqueIdNatifReport(_reportAssociation[idReport]);
				// Is the report is there
				if (_fileSetReader.ContainsFile(uniqueIdReport))
				{
					// Retrieving report and save it locally on user computer
					_fileSetReader.GetFile(uniqueIdReport, path);
				}
				else
				{
					throw new InvalidOperationException(IDReportDoesNotExist);
				}
			}
			else
			{
				// Also thrown for an empty or unknown idReport.
				throw new ArgumentNullException("path");
			}
		}

        /// <summary>
        /// Retourne si les données natives du report existent pour l'index spécifié 
        /// </summary>
        /// <param name="idReport"></param>
        /// <returns></returns>
        private bool IsNativeReportExists(string idReport)
        {
            // Returns false for an empty or unknown id instead of throwing.
            bool result = false;
            // Check properties informations
            if (!string.IsNullOrEmpty(idReport) && _reportAssociation.ContainsKey(idReport))
            {
                string uniqueIdReport = DocumentPackageWriter.GetUniqueIdNatifReport(_reportAssociation[idReport]);
                // Is the report is there
                if (_fileSetReader.ContainsFile(uniqueIdReport))
                {
                   result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// This moves the current report index as a side effect, through SpecificReportName. If the
        /// index is unknown, the name is empty and the result is false.
        /// </summary>
        public bool IsNativeReportExists(int reportIndexNeeded)
        {
            return IsNativeReportExists(SpecificReportName(reportIndexNeeded));
        }

        /// <summary>
		/// Retourne les données natives du report dans un flux.
		/// </summary>
		/// <param name="idReport">Report's Identifier witch is to seek in the package</param>
		/// <param name="stream">Le flux recevant les données du report.</param>
		public void GetNativeReport(string idReport, Stream stream)
		{
			// Check properties informations
			if (!string.IsNullOrEmpty(idReport) && stream != null && _reportAssociation.ContainsKey(idReport))
			{
				var uniqueIdReport = DocumentPackageWriter.GetUniqueIdNatifReport(_reportAssociation[idReport]);
				// Is the report is there
				if (_fileSetReader.ContainsFile(uniqueIdReport))
				{
					// Retrieving report and save it locally on user computer
					_fileSetReader.GetFileStream(uniqueIdReport, stream);
				}
				else
				{
					throw new InvalidOperationException(IDReportDoesNotExist);
				}
			}
			else
			{
				throw new ArgumentNullException("stream");
			}
		}

		/// <summary>
		/// Indique si les données du report existent.
		/// </summary>
		/// <param name="idReport">Report's Identifier witch is to seek in the package</param>
		public bool IsReportDataExisting(string idReport)
		{
            //On vérifie bien un existe un fichier ayant le même nom de dossier que idReport
            if (_reportAssociation.ContainsKey(idReport))
            {
                // Retrieving report and save it locally on user computer
                var uniqueid = DocumentPackageWriter.GetUniqueIdReportData(_reportAssociation[idReport]);
                // Never throws for an unknown id, but a null id makes ContainsKey throw.
                return _fileSetReader.ContainsFile(uniqueid);
            }
            return false;
		}

		/// <summary>
		/// Saves the resource data in the specified path.
		/// </summary>
		/// <param name="idReport">Report's Identifier witch is to seek in the package</param>
		/// <param name="id">Resource Identifier</param>
		/// <param name="path">The path to which to save the report.</param>
		public void GetResource(string idReport, string id, string path)
		{
			// An empty resource id is not rejected; it yields the entry "NNN_id\RES\", which is
			// then reported as missing.
			if (!string.IsNullOrEmpty(idReport) && !string.IsNullOrEmpty(path) && _reportAssociation.ContainsKey(idReport))
			{
				// The path has the form "NNN_id\RES\" followed by the resource id.
				var uniqueIdReport = DocumentPackageWriter.GetUniqueIdRessource(_reportAssociation[idReport], id);
				// Is the report is there
				if (_fileSetReader.ContainsFile(uniqueIdReport))
				{
					// Retrieving report and save it locally on user computer
					_fileSetReader.GetFile(uniqueIdReport, path);
				}
				else
				{
					throw new InvalidOperationException(IDReportDoesNotExist);
				}
			}
			else
			{
				// Also thrown for an empty or unknown idReport.
				throw new ArgumentNullException("path");
			}
		}

		/// <summary>
		/// Retourne les données de la ressource dans un flux.
		/// </summary>
		/// <param name="idReport">Report's Identifier witch is to seek in the package</param>
		/// <param name="id">Resource Identifier</param>
		/// <param name="stream">Le flux recevant les données du report.</param>
		public void GetResource(string idReport, string id, Stream stream)
		{
			// Check properties informations
			if (!string.IsNullOrEmpty(idReport) && stream != null && _reportAssociation.ContainsKey(idReport))
			{
				// Same entry layout as the path overload.
				var uniqueIdReport = DocumentPackageWriter.GetUniqueIdRessource(_reportAssociation[idReport], id);
				// Is the report is there
				if (_fileSetReader.ContainsFile(uniqueIdReport))
				{
					// Retrieving report and save it locally on user computer
					_fileSetReader.GetFileStream(uniqueIdReport, stream);
				}
				else
				{
					throw new InvalidOperationException(IDReportDoesNotExist);
				}
			}
			else
			{
				// Also thrown for an empty or unknown idReport.
				throw new ArgumentNullException("stream");
			}
		}

		/// <summary>
		/// Retourne un flux du fichier déjà ouvert.
		/// </summary>
		/// <param name="fileId">Identifiant unique du fichier dans le package.</param>
		/// <param name="reportStream">Le flux recevant les données du report.</param>
		public void GetFileStream(string fileId, Stream reportStream)
		{
			// The raw entry name is passed straight through, with no report-id mapping and no
			// existence check.
			_fileSetReader.GetFileStream(fileId, reportStream);
		}
		#endregion Protected methods

		#region Internal methodes

        /// <summary>
        /// Initialise le pointeur sur le rapport à exporter.
        /// </summary>
        internal void InitialiseReportIndex()
        {
            // -1 means "no report read yet"; the next GetNextReportName returns the first key.
            _reportIndex = -1;
        }

		#endregion Internal methodes

		/// <summary>
		/// Disposes the unmanaged resources.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			// The file set is closed before the stream it reads from. The stream is disposed only
			// when the reader was told to own it.
			base.DisposeManagedResources();
			// Ferme le FileSetReader
			_fileSetReader.Dispose();

			if (_internalStream != null)
				_internalStream.Dispose();
		}
	}
}
