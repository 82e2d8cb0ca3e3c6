/*
 * Defines three groups of scanner settings (quality, PDF metadata and output location) as
 * freezable bindable objects. Each property keeps a nullable backing field in which null means
 * unset, so the getter returns a built-in, resource or environment default, and ToString lists
 * only the values set explicitly. Every setter compares the new value with the effective value,
 * and only if it differs does it call CheckIsNotFrozen, store the value and raise a change
 * notification. String setters first turn blank input into null, which reverts the property to its
 * default. ScannerOutput.EvaluateFullFileName turns the output settings into a new file path,
 * creating the directory on the way.
 */
using System;
using System.Globalization;
using System.IO;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.DocumentManagement.Scanner;
using Lanlavik.Data.IO;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// Scan quality settings; unset values read as duplex on, Gray pixels and a resolution of 150.
	/// </summary>
	public class ScannerQuality : FreezableBindableObjectBase<ScannerQuality>
	{
		private bool? _enableDuplex;
		private ScannerPixelType? _pixelType;
		private int? _resolution;

		public ScannerQuality()
		{
		}

		public bool EnableDuplex
		{
			get
			{
				return _enableDuplex != null ? _enableDuplex.Value : true;
			}
			set
			{
				if (!object.Equals(EnableDuplex, value))
				{
					CheckIsNotFrozen();
					_enableDuplex = value;
					RaisePropertyChanged("EnableDuplex");
				}
			}
		}

		public ScannerPixelType PixelType
		{
			get
			{
				return _pixelType != null ? _pixelType.Value : ScannerPixelType.Gray;
			}
			set
			{
				if (!object.Equals(PixelType, value))
				{
					CheckIsNotFrozen();
					_pixelType = value;
					RaisePropertyChanged("PixelType");
				}
			}
		}

		public int Resolution
		{
			get
			{
				return _resolution != null ? _resolution.Value : 150;
			}
			set
			{
				// The comparison is against the effective value, so assigning 150 while
				// _resolution is null stores nothing and raises no event; the property stays unset
				// and keeps following the default.
				if (!object.Equals(Resolution, value))
				{
					CheckIsNotFrozen();
					_resolution = value;
					RaisePropertyChanged("Resolution");
				}
			}
		}

		/// <summary>
		/// Copies through the setters, so each value is checked against the frozen state and stored
		/// only when it differs from this object's effective value; a differing source default
		/// becomes an explicit value here.
		/// </summary>
		protected override void Assign(ScannerQuality source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			base.Assign(source);

			EnableDuplex = source.EnableDuplex;
			PixelType = source.PixelType;
			Resolution = source.Resolution;
		}

		public override string ToString()
		{
			// Only explicitly stored fields are listed, each as Name=value| with invariant
			// formatting, so an all-default object prints just the label.
			string result = "Quality: ";
			if (_enableDuplex != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "EnableDuplex={0}|", _enableDuplex.Value);
			}
			if (_pixelType != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "PixelType={0}|", _pixelType.Value);
			}
			if (_resolution != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Resolution={0}|", _resolution.Value);
			}
			return result;
		}
	}

	/// <summary>
	/// PDF document metadata and format; the string defaults come from resources, except Author,
	/// which falls back to the process user name and is read again on every access.
	/// </summary>
	public class ScannerPDF : FreezableBindableObjectBase<ScannerPDF>
	{
		private string _author;
		private string _creator;
		/// <summary>
		/// These resource lookups run once per instance, during construction.
		/// </summary>
		private readonly string DefaultCreator = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.PDF_DefaultCreator");
		private readonly string DefaultKeywords = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.PDF_DefaultKeywords");
		private readonly string DefaultMetadata = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.PDF_DefaultMetadata");
		private readonly string DefaultProducer = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.PDF_DefaultProducer");
		private readonly string DefaultSubject = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.PDF_DefaultSubject");
		private readonly string DefaultTitle = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.PDF_DefaultTitle");
		private ScannerPDFFormatType? _formatType;
		private string _keywords;
		private string _metadata;
		private string _producer;
		private string _subject;
		private string _title;

		public ScannerPDF()
		{
		}

		public string Author
		{
			get
			{
				return _author != null ? _author : Environment.UserName;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				// Blank input has already been turned into null, which reverts to the default; the
				// second comparison also ignores a value equal to the current default, so setting
				// Author to the current user name while it is unset stores nothing.
				if (!object.Equals(_author, value) && !object.Equals(Author, value))
				{
					CheckIsNotFrozen();
					_author = value;
					RaisePropertyChanged("Author");
				}
			}
		}

		public string Creator
		{
			get
			{
				return _creator != null ? _creator : DefaultCreator;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				if (!object.Equals(_creator, value) && !object.Equals(Creator, value))
				{
					CheckIsNotFrozen();
					_creator = value;
					RaisePropertyChanged("Creator");
				}
			}
		}

		/// <summary>
		/// Only PDF and PDFA are handled; any other FormatType value, such as an undefined enum
		/// value cast in, throws ScannerUnmanagedPDFFormatTypeException.
		/// </summary>
		public bool IsFormatTypePDFA
		{
			get
			{
				bool isFormatTypePDFA = false;

				switch (FormatType)
				{
					case ScannerPDFFormatType.PDFA:
						isFormatTypePDFA = true;
						break;
					case ScannerPDFFormatType.PDF:
						break;
					default:
						throw new ScannerUnmanagedPDFFormatTypeException(FormatType);
				}

				return isFormatTypePDFA;
			}
		}

		public ScannerPDFFormatType FormatType
		{
			get
			{
				return _formatType != null ? _formatType.Value : ScannerPDFFormatType.PDF;
			}
			set
			{
				if (!object.Equals(FormatType, value))
				{
					CheckIsNotFrozen();
					_formatType = value;
					RaisePropertyChanged("FormatType");
				}
			}
		}

		public string Keywords
		{
			get
			{
				return _keywords != null ? _keywords : DefaultKeywords;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				if (!object.Equals(_keywords, value) && !object.Equals(Keywords, value))
				{
					CheckIsNotFrozen();
					_keywords = value;
					RaisePropertyChanged("Keywords");
				}
			}
		}

		public string Metadata
		{
			get
			{
				return _metadata != null ? _metadata : DefaultMetadata;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				if (!object.Equals(_metadata, value) && !object.Equals(Metadata, value))
				{
					CheckIsNotFrozen();
					_metadata = value;
					RaisePropertyChanged("Metadata");
				}
			}
		}

		public string Producer
		{
			get
			{
				return _producer != null ? _producer : DefaultProducer;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				if (!object.Equals(_producer, value) && !object.Equals(Producer, value))
				{
					CheckIsNotFrozen();
					_producer = value;
					RaisePropertyChanged("Producer");
				}
			}
		}

		public string Subject
		{
			get
			{
				return _subject != null ? _subject : DefaultSubject;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				if (!object.Equals(_subject, value) && !object.Equals(Subject, value))
				{
					CheckIsNotFrozen();
					_subject = value;
					RaisePropertyChanged("Subject");
				}
			}
		}

		public string Title
		{
			get
			{
				return _title != null ? _title : DefaultTitle;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				if (!object.Equals(_title, value) && !object.Equals(Title, value))
				{
					CheckIsNotFrozen();
					_title = value;
					RaisePropertyChanged("Title");
				}
			}
		}

		/// <summary>
		/// Follows the same copy rule as ScannerQuality.Assign: source defaults are read through
		/// its getters, so an unset source Author supplies the user name as read at this moment.
		/// </summary>
		protected override void Assign(ScannerPDF source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			base.Assign(source);

			Author = source.Author;
			Creator = source.Creator;
			FormatType = source.FormatType;
			Keywords = source.Keywords;
			Metadata = source.Metadata;
			Producer = source.Producer;
			Subject = source.Subject;
			Title = source.Title;
		}

		public override string ToString()
		{
			string result = "PDF: ";
			if (_author != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Author={0}|", _author);
			}
			if (_creator != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Creator={0}|", _creator);
			}
			if (_formatType != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "FormatType={0}|", _formatType.Value);
			}
			if (_keywords != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Keywords={0}|", _keywords);
			}
			if (_metadata != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Metadata={0}|", _metadata);
			}
			if (_producer != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Producer={0}|", _producer);
			}
			if (_subject != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Subject={0}|", _subject);
			}
			if (_title != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Title={0}|", _title);
			}
			return result;
		}
	}

	/// <summary>
	/// Where scan output is written and in which format; FileFormat defaults to PDF and FilePrefix
	/// to a resource value.
	/// </summary>
	public class ScannerOutput : FreezableBindableObjectBase<ScannerOutput>
	{
		public static readonly string DefaultFilePrefix = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.Output_DefaultFilePrefix");
		/// <summary>
		/// Resource format string that EvaluateFullFileName fills with path, prefix, current time
		/// and extension as arguments 0 to 3.
		/// </summary>
		private readonly string FormatFullFileName = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.Output_FormatFullFileName");
		private ScannerFileFormat? _fileFormat;
		private string _filePrefix;
		private string _path;
		/// <summary>
		/// Cached default output directory, computed once on the first read of Path.
		/// </summary>
		private string _pathScannedDocuments;
		private readonly string ScannedDocumentsSubdirectory = FrameworkResources.Instance.GetString("DocumentManagement.Scanner.Output_ScannedDocumentsSubdirectory");

		public ScannerOutput()
		{
		}

		public ScannerFileFormat FileFormat
		{
			get
			{
				return _fileFormat != null ? _fileFormat.Value : ScannerFileFormat.PDF;
			}
			set
			{
				if (!object.Equals(FileFormat, value))
				{
					CheckIsNotFrozen();
					_fileFormat = value;
					RaisePropertyChanged("FileFormat");
				}
			}
		}

		public string FilePrefix
		{
			get
			{
				return _filePrefix != null ? _filePrefix : DefaultFilePrefix;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				if (!object.Equals(_filePrefix, value) && !object.Equals(FilePrefix, value))
				{
					CheckIsNotFrozen();
					_filePrefix = value;
					RaisePropertyChanged("FilePrefix");
				}
			}
		}

		public string Path
		{
			get
			{
				// Runs on the first read of Path even when _path is set, so reading Path can
				// create a subdirectory of the Personal folder. If creating it fails, the Personal
				// folder itself is used; if that folder cannot be obtained, an
				// InvalidOperationException is thrown.
				if (_pathScannedDocuments == null)
				{
					// Default configuration in application isn't initialized
					// In this case, we want to use a specific default value : SpecialFolder.Personal is preferred instead of the value SpecialFolder.MyDocuments
					BusinessResult<DirectoryInfo> resultDirectoryInfo = DirectoryInfoHelper.GetDirectoryInfo(Environment.SpecialFolder.Personal);
					if (resultDirectoryInfo.IsSuccess)
					{
						BusinessResult<DirectoryInfo> resultSubDirectory = DirectoryInfoHelper.CreateSubDirectory(resultDirectoryInfo.Value, ScannedDocumentsSubdirectory);
						if (resultSubDirectory.IsSuccess)
						{
							_pathScannedDocuments = resultSubDirectory.Value.FullName;
						}
						else
						{
							_pathScannedDocuments = resultDirectoryInfo.Value.FullName;
						}
					}
					else
					{
						throw new InvalidOperationException("Problem during obtaining the special folder 'MyDocuments'");
					}
				}

				return _path != null ? _path : _pathScannedDocuments;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = null;
				}
				// As with the other strings, a value equal to the default directory leaves _path
				// unset, and the comparison itself can trigger the default computation above.
				if (!object.Equals(_path, value) && !object.Equals(Path, value))
				{
					CheckIsNotFrozen();
					_path = value;
					RaisePropertyChanged("Path");
				}
			}
		}

		protected override void Assign(ScannerOutput source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			base.Assign(source);

			FileFormat = source.FileFormat;
			FilePrefix = source.FilePrefix;
			// Reading source.Path computes the source's default directory if it has none yet.
			Path = source.Path;
		}

		public override string ToString()
		{
			string result = "Output: ";
			if (_fileFormat != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "FileFormat={0}|", _fileFormat.Value);
			}
			if (_filePrefix != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "FilePrefix={0}|", _filePrefix);
			}
			if (_path != null)
			{
				result += string.Format(CultureInfo.InvariantCulture, "Path={0}|", _path);
			}
			return result;
		}

		/// <summary>
		/// Builds the path for a new scan file. The format selects the extension (TIF gives .tif),
		/// the output directory is created, and then the resource pattern is filled with Path,
		/// FilePrefix, the local current time and the extension. Any other FileFormat throws
		/// ScannerUnmanagedFileFormatException before anything is created.
		/// </summary>
		public BusinessResult<string> EvaluateFullFileName()
		{
			string fileFormat = null;
			switch (FileFormat)
			{
				case Lanlavik.Data.DocumentManagement.Scanner.ScannerFileFormat.PDF:
					fileFormat = ".pdf";
					break;
				case Lanlavik.Data.DocumentManagement.Scanner.ScannerFileFormat.TIF:
					fileFormat = ".tif";
					break;
				default:
					throw new ScannerUnmanagedFileFormatException(FileFormat);
			}

			BusinessResult<string> result = new BusinessResult<string>();
			BusinessResult resultCreateDirectory = DirectoryInfoHelper.CreateDirectory(Path);
			result.Merge(resultCreateDirectory);
			// If the directory could not be created, the failure is carried in the result and
			// Value stays unset.
			if (result.IsSuccess)
			{
				result.Value = string.Format(CultureInfo.InvariantCulture, FormatFullFileName, Path, FilePrefix, DateTime.Now, fileFormat);
			}
			return result;
		}
	}
}
