using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using Lanlavik.IO;

namespace Lanlavik.Reporting.Data.IO.DocumentPackage
{
	/// <summary>
	/// Manageur for Document Package
	/// </summary>
	internal class DocumentPackageWriter : DisposableBase
	{
		#region Constants
		/// <summary>
		/// Extension du fichier a manipulé
		/// </summary>
		internal const string DocumentPackageExtension = ".xdp";
		/// <summary>
		/// Extension du fichier de données du rapport a manipulé
		/// </summary>
		internal const string ReportDataExtension = ".xrd";
		/// <summary>
		/// Extension du fichier de données natives du rapport
		/// </summary>
		internal const string NativeReportExtension = ".ifm";
		/// <summary>
		/// Modèle de nommage de l'identifiant unique remplacant l'identifiant spécifique utilisateur.
		/// </summary>
		internal const string InternalReportName = "{0:000}_{1}";
		/// <summary>
		/// Nombres de caractères de l'identifiant unique spécifiant le report associé au fichier. 
		/// </summary>
		internal const int InternalReportPrefix = 4;
		#endregion Constants

		#region Private Fields
		/// <summary>
		/// Privé champ FileSetWriter.
		/// </summary>
		private IFileSetWriter _fileSetWriter;
		/// <summary>
		/// Privé champ LengthBaseStream.
		/// </summary>
		private long _lengthBaseStream;
		/// <summary>
		/// Privé champ ReportAssociation.
		/// </summary>
		private Dictionary<string, string> _reportAssociation;
        /// <summary>
        /// Privé champ FileStream.
        /// </summary>
        private FileStream _internalFileStream;

		#endregion Private Fields

		#region Properties
		/// <summary>
		/// Propriété interneDictionnaire des reports dans l'ordre des instructions de création.
		/// </summary>
		internal Dictionary<int, string> Reports
        { 
            // Keys are assigned in order of first appearance, starting at 0, and match the NNN
            // prefix of each folder.
            get; 
            private set;
        }
		/// <summary>
		/// Obtient ou défini le mode de compression des données
		/// </summary>
		public FileSetCompressionLevel CompressionMode
		{
			// Valid only while the writer is open, because Close sets the file set writer to null.
			get { return _fileSetWriter.CompressionLevel; }
			set { _fileSetWriter.CompressionLevel = value; }
		}
		/// <summary>
		/// Taille actuelle du fichier
		/// </summary>
		public long CurrentLength
		{
			get
			{
				// Running total of the bytes added; sources whose length could not be read count
				// as 0, so this can be less than the real size.
				return _lengthBaseStream;
			}
		}
		#endregion Properties

		#region Static methods
		/// <summary>
		/// Retourne l'identifiant unique du report avec le préfixe passé en paramètre.
		/// </summary>
		/// <param name="idReport">Identifiant</param>
		/// <returns>Retourne l'identifiant unique du report avec le préfixe passé en paramètre.</returns>
		internal static string GetUniqueIdReportData(string idReport)
		{
			// Entry name of the report data: folder followed by "\XRD". Example: "000_Sales\XRD".
			StringBuilder myreturn = new StringBuilder("");
			myreturn.Append(idReport);
			myreturn.Append(@"\XRD");
			return myreturn.ToString();
		}
		/// <summary>
		/// Retourne l'identifiant unique du report avec le préfixe passé en paramètre.
		/// </summary>
		/// <param name="idReport">Identifiant</param>
		/// <returns>Retourne l'identifiant unique du report avec le préfixe passé en paramètre.</returns>
		internal static string GetUniqueIdNatifReport(string idReport)
		{
			// Entry name of the native layout: folder followed by "\IFM".
			StringBuilder myreturn = new StringBuilder("");
			myreturn.Append(idReport);
			myreturn.Append(@"\IFM");
			return myreturn.ToString();
		}
		/// <summary>
		/// Retourne l'identifiant unique de la ressource du report avec le préfixe passé en paramètre.
		/// </summary>
		/// <param name="idReport">Identifiant</param>
		/// <param name="id">Identifiant de la ressource</param>
		/// <returns>Retourne l'identifiant unique de la ressource du report avec le préfixe passé en paramètre.</returns>
		internal static string GetUniqueIdRessource(string idReport, string id)
		{
			// Entry name of a resource: folder, then "\RES\", then the resource id.
			StringBuilder myreturn = new StringBuilder("");
			myreturn.Append(idReport);
			myreturn.Append(@"\RES\");
			myreturn.Append(id);
			return myreturn.ToString();
		}
		#endregion Static methods
		
		#region Private methods
		/// <summary>
		/// Update Files properties of this instance
		/// </summary>
		private void UpdatePackageInfo()
		{
			// Unlike the reader, this keeps existing associations and only adds reports that are
			// new.
			if (_reportAssociation == null)
			{
				_reportAssociation = new Dictionary<string, string>();
				Reports = new Dictionary<int, string>();
			}
			foreach (var file in _fileSetWriter.Files)
			{
				var splitted = file.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
				// Strips the same 4-character prefix as the reader's InternalReportPrefix.
				var idReport = splitted[0].Substring(4);
				// This requires at least two segments, so a report first seen only through a RES
				// entry is registered as well.
				if (_reportAssociation.Count == 0 || (splitted.Length >= 2 && !_reportAssociation.ContainsKey(idReport)))
				{
					//S'il s'agit du premier report du fichier ou si une premiere occurrence est détectée (plus de 2 name de dossier présent dans le fichier source)
					_reportAssociation.Add(idReport, splitted[0]);
					// Indices follow registration order and stay consecutive from 0.
					Reports.Add(Reports.Count, idReport);
				}
			}
		}
		/// <summary>
		/// Retourne le préfixe de l'identifiant unique du report contenu dans le package
		/// </summary>
		/// <param name="idReport">Identifiant du report utilisé par le client</param>
		/// <returns>Retourne l'identifiant unique du report contenu dans le package</returns>
		private string getPrefixOfReport(string idReport)
		{
			// The id is parsed as a relative URI and the part before its first slash or backslash
			// is used for the lookup, as registered from the folder name. The unmodified id is
			// still used in the folder name.
			var relative = new Uri(idReport, UriKind.Relative);
			string rightIdReport = relative.OriginalString.Split(new char[] { '/', '\\' })[0];
			// A report not yet known gets the next free number, equal to the count of known
			// reports. Example: with 2 known, the new one is "002_id".
			int prefix = _reportAssociation.Count;

			// On ne provoque pas d'erreur si on a le même préfixe ajouté dans le pack à cause d'un report doublon
			if (_reportAssociation.ContainsKey(rightIdReport))
			{
				// A known report reuses the number it was registered under, so its data, layout
				// and resources share one folder.
				prefix = 0;
				foreach (var currentReport in this.Reports)
				{
					if (currentReport.Value == rightIdReport)
					{
						prefix = currentReport.Key;
						break;
					}
					prefix++;
				}
			}

			// The number is padded to three digits, which, together with "_", makes up the
			// 4-character prefix that readers strip. Numbers of 1000 or more would widen the
			// prefix.
			return String.Format(CultureInfo.InvariantCulture, InternalReportName, prefix, idReport);
		}
		#endregion Private methods

		#region Protected methods
		/// <summary>
		/// Add a file to the package.
		/// </summary>
		/// <param name="idReport">The logical path to the file.</param>
		/// <param name="path">A file path that identifies the file on the system.</param>
		public void AddReportData(string idReport, string path)
		{
			// The size is read before adding, and failures only leave it out of CurrentLength; the
			// add itself still proceeds.
			var uniqueIdReport = GetUniqueIdReportData(getPrefixOfReport(idReport));
			if (!_fileSetWriter.ContainsFile(uniqueIdReport))
			{
				long newlength = 0;
				try
				{
					FileInfo info = new FileInfo(path);
					if (info != null && info.Exists)
					{
						newlength = info.Length;
					}
					info = null;
				}
				catch (NotSupportedException)
				{
				}
				catch (IOException)
				{
				}
				// The map is refreshed after each add so that the next call with the same id finds
				// the same prefix.
				_fileSetWriter.AddFile(uniqueIdReport, path);
				UpdateLengthBaseStream(newlength);
				UpdatePackageInfo();
			}
			else
			{
				// Each report may hold only one data entry.
				throw new ReportingDataException("There are already a file associated with this identifier.");
			}
		}
		/// <summary>
		/// Adds a file to the package.
		/// </summary>
		/// <param name="idReport">The logical path to the file.</param>
		/// <param name="stream">A file path that identifies the file on the system.</param>
		public void AddReportData(string idReport, Stream stream)
		{
			// Empty and null streams are both refused, and a stream that cannot report its Length
			// throws NotSupportedException here.
			if (stream != null && stream.Length > 0)
			{
				var uniqueIdReport = GetUniqueIdReportData(getPrefixOfReport(idReport));
				if (!_fileSetWriter.ContainsFile(uniqueIdReport))
				{
					_fileSetWriter.AddFileStream(uniqueIdReport, stream);
					UpdateLengthBaseStream(stream);
					UpdatePackageInfo();
				}
				else
				{
					throw new ReportingDataException("There are already a file associated with this identifier.");
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException("stream", "The stream of data's report can not be void.");
			}
		}
		/// <summary>
		/// Add a file to the package.
		/// </summary>
		/// <param name="idReport">The logical path to the file.</param>
		/// <param name="path">A file path that identifies the file on the system.</param>
		public void AddNativeReport(string idReport, string path)
		{
			// Uses the same prefix lookup as the report data, so both land in the same report
			// folder.
			var uniqueIdReport = GetUniqueIdNatifReport(getPrefixOfReport(idReport));
			if (!_fileSetWriter.ContainsFile(uniqueIdReport))
			{
				long newlength = 0;
				try
				{
					FileInfo info = new FileInfo(path);
					if (info != null && info.Exists)
					{
						newlength = info.Length;
					}
					info = null;
				}
				catch (NotSupportedException)
				{
				}
				catch (IOException)
				{
				}
				_fileSetWriter.AddFile(uniqueIdReport, path);
				UpdateLengthBaseStream(newlength);
				UpdatePackageInfo();
			}
			else
			{
				throw new ReportingDataException("There are already a file associated with this identifier.");
			}
		}
		/// <summary>
		/// Adds a file to the package.
		/// </summary>
		/// <param name="idReport">The logical path to the file.</param>
		/// <param name="stream">A file path that identifies the file on the system.</param>
		public void AddNativeReport(string idReport, Stream stream)
		{
			if (stream != null && stream.Length > 0)
			{
				var uniqueIdReport = GetUniqueIdNatifReport(getPrefixOfReport(idReport));
				if (!_fileSetWriter.ContainsFile(uniqueIdReport))
				{
					_fileSetWriter.AddFileStream(uniqueIdReport, stream);
					UpdateLengthBaseStream(stream);
					UpdatePackageInfo();
				}
				else
				{
					throw new ReportingDataException("There are already a file associated with this identifier.");
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException("stream", "The stream of native report can not be void.");
			}
		}
		/// <summary>
		/// Add a file to the package.
		/// </summary>
		/// <param name="idReport">The logical path to the file.</param>
		/// <param name="id">Resource Identifier</param>
		/// <param name="path">A file path that identifies the file on the system.</param>
		public void AddRessource(string idReport, string id, string path)
		{
			// The resource's own id is not normalised; only the report id goes through the prefix
			// lookup.
			var uniqueIdReport = GetUniqueIdRessource(getPrefixOfReport(idReport), id);
			if (!_fileSetWriter.ContainsFile(uniqueIdReport))
			{
				long newlength = 0;
				try
				{
					FileInfo info = new FileInfo(path);
					if (info != null && info.Exists)
					{
						newlength = info.Length;
					}
					info = null;
				}
				catch (NotSupportedException)
				{
				}
				catch (IOException)
				{
				}
				_fileSetWriter.AddFile(uniqueIdReport, path);
				UpdateLengthBaseStream(newlength);
				UpdatePackageInfo();
			}
			else
			{
				throw new ReportingDataException("There are already a file associated with this identifier.");
			}
		}
		/// <summary>
		/// Adds a file to the package.
		/// </summary>
		/// <param name="idReport">The logical path to the file.</param>
		/// <param name="id">Resource Identifier</param>
		/// <param name="stream">A file path that identifies the file on the system.</param>
		public void AddRessource(string idReport, string id, Stream stream)
		{
			if (stream != null && stream.Length > 0)
			{
				var uniqueIdReport = GetUniqueIdRessource(getPrefixOfReport(idReport), id);
				if (!_fileSetWriter.ContainsFile(uniqueIdReport))
				{
					_fileSetWriter.AddFileStream(uniqueIdReport, stream);
					UpdateLengthBaseStream(stream);
					UpdatePackageInfo();
				}
				else
				{
					throw new ReportingDataException("There are already a file associated with this identifier.");
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException("stream", "The stream of ressource can not be void.");
			}
		}
		/// <summary>
		/// Adds a file to the package.
		/// </summary>
		/// <param name="fileId">The logical path to the file.</param>
		/// <param name="reportStream">A file path that identifies the file on the system.</param>
		public void AddFile(string fileId, Stream reportStream)
		{
			// No duplicate check and no prefix mapping: the caller's fileId is used as the entry
			// name directly.
			_fileSetWriter.AddFileStream(fileId, reportStream);
			UpdateLengthBaseStream(reportStream);
			UpdatePackageInfo();
		}
		#endregion Protected methods

		#region Private methods
		/// <summary>
		/// Updates the size of the length base stream.
		/// </summary>
		/// <param name="reportStream">The report stream.</param>
		private void UpdateLengthBaseStream(Stream reportStream)
		{
			//Dans les cas des prog où l'on ne peut récupérer le lengthBaseStream
			if (reportStream == null)
				return;

			try
			{
				// A stream without a usable Length is ignored rather than failing the add.
				UpdateLengthBaseStream(reportStream.Length);
			}
			//Dans les cas des prog où l'on ne peut récupérer le lengthBaseStream
			catch (NotSupportedException)
			{
			}
			catch (IOException)
			{
			}
		}
		/// <summary>
		/// Updates the size of the length base stream.
		/// </summary>
		/// <param name="newlength">The new length.</param>
		private void UpdateLengthBaseStream(long newlength)
		{
			// Zero or negative lengths, which mean "unknown", are never counted.
			if (newlength > 0)
			{
				_lengthBaseStream += newlength;
			}
		}
		#endregion Private methods

		/// <summary>
		/// Determines if the package contains a specified file.
		/// </summary>
		/// <param name="fileId">The logical path to the file.</param>
		/// <returns>True if the file is contained in the package; otherwise, false.</returns>
		public bool ContainsFile(string fileId)
		{
			return _fileSetWriter.ContainsFile(fileId);
		}

		#region Static methods
		/// <summary>
		/// Initializes the manager.
		/// </summary>
		/// <param name="stream">Manipulated stream.</param>
		private void InitializeManager(Stream stream)
		{
			// New packages start uncompressed; CompressionMode can change this before entries are
			// added.
			_fileSetWriter = FileSetHelper.CreateFileSetWriter(stream, FileSetCompressionLevel.NotCompressed);
			UpdatePackageInfo();
		}

		/// <summary>
		/// Opens a new document package.
		/// </summary>
		/// <param name="stream">Stream recevant les données</param>
		/// <returns>A new <see cref="DocumentPackageWriter"/>.</returns>
		public static DocumentPackageWriter NewDocumentPackage(Stream stream)
		{
			var manager = new DocumentPackageWriter();
			manager.InitializeManager(stream);
			return manager;
		}
		/// <summary>
		/// Opens a new document package.
		/// </summary>
		/// <param name="path">Specifies the path of the document package.</param>
		/// <returns>A new <see cref="DocumentPackageWriter"/>.</returns>
		public static DocumentPackageWriter NewDocumentPackage(string path)
		{
			var manager = new DocumentPackageWriter();
            // FileMode.Create replaces any existing file at the path.
            manager._internalFileStream = new FileStream(path, FileMode.Create);
			manager.InitializeManager(manager._internalFileStream);
			return manager;
		}
		/// <summary>
		/// Opens an existing document package.
		/// </summary>
		/// <param name="stream">Stream recevant les données</param>
		/// <returns>A new instance <see cref="DocumentPackageWriter"/>.</returns>
		/// <exception cref="System.ArgumentException">stream does not support reading.</exception>
		/// <exception cref="System.ArgumentNullException">stream is null.</exception>
		public static DocumentPackageWriter OpenDocumentPackage(Stream stream)
		{
			var manager = new DocumentPackageWriter();
			manager.InitializeManager(stream);
			return manager;
		}
		/// <summary>
		/// Opens an existing document package.
		/// </summary>
		/// <param name="path">Specifies the path of the document package.</param>
		/// <returns>A new instance <see cref="DocumentPackageWriter"/>.</returns>
		/// <exception cref="System.IO.FileNotFoundException">path does not point to a valid file.</exception>
		/// <exception cref="System.ArgumentNullException">path is null.</exception>
		public static DocumentPackageWriter OpenDocumentPackage(string path)
		{
			var manager = new DocumentPackageWriter();
            // The file must already exist; it is opened for update.
            manager._internalFileStream = new FileStream(path, FileMode.Open);
			manager.InitializeManager(manager._internalFileStream);
			return manager;
		}
		#endregion Static methods
		
		/// <summary>
		/// Closes the document.
		/// </summary>
		public void Close()
		{
			if (_fileSetWriter != null)
			{
				// Save must run before Dispose. Nulling the field makes a second Close, or Close
				// followed by Dispose, do nothing.
				_fileSetWriter.Save();
				_fileSetWriter.Dispose();
				_fileSetWriter = null;
			}
		}
		/// <summary>
		/// Disposes the unmanaged resources.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
			// The file set is saved and closed first, because it still writes into the file stream
			// closed below.
			Close();
			
			// Fermeture du fichier dans le fileSetWriter
			if (_internalFileStream != null)
            {
                _internalFileStream.Dispose();
            }
		}
	}
}
