/*
 * Reads and writes the XML manifest for one deployment layer (Client or Services), including its
 * ordered patches and the files each patch targets. Reading always goes through
 * GetLayerDescriptionFromStream, which the file, package and write-verification paths all reuse.
 * Attributes are pulled by the GetAttributeValue extension, which raises an XmlException through
 * ThrowXmlError when a value is missing, blank or unparsable, depending on the
 * AttributeRequirement given. Writing goes to a temporary file, reads it back to check key
 * attributes, then copies it over the destination and places a stylesheet beside it. A patch
 * package is a zip whose inner zip entries may each carry one manifest, and it may hold at most
 * one Client and one Services manifest.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace Lanlavik.Progiciel.Deployment.Patch
{
	#region LayerDescription

	/// <summary>
	/// Description d'une couche (Client ou Services) lue depuis ou écrite dans son manifeste XML.
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals")]
	[SuppressMessage("Préconisations", "IN3002:String / Guid comparison.", Justification = "Hors Lanlavik")]
	public sealed partial class LayerDescription
	{
		#region Xml Constants
		/// <summary>
		/// Element and attribute names shared by the reader and the writer; RevisionAttribute and
		/// LastCompatibilityBreakingServicesRevisionAttribute are used both on the root element and
		/// on each Patch element.
		/// </summary>
		private const string LayerDescriptionNode = "LayerDescription";
		public const string RevisionAttribute = "Revision";
		private const string ModeleIdAttribute = "ModeleId";
		private const string LayerAttribute = "Layer";
		private const string VersionAttribute = "Version";
		private const string ApplicationAttribute = "Application";
		private const string PatchesNode = "Patches";
		private const string PatchNode = "Patch";
		private const string ApplicationDateAttribute = "ApplicationDate";
		private const string RequiredModeleIdAttribute = "RequiredModeleId";
		public const string LastCompatibilityBreakingServicesRevisionAttribute = "LastCompatibilityBreakingServicesRevision";
		private const string MinimumRevisionAttribute = "MinRevision";
		private const string PatchDescriptionNode = "Description";
		private const string TargetedFilesNode = "TargetedFiles";
		private const string FileNode = "File";
		private const string TargetPathAttribute = "TargetPath";
		private const string SourcePathAttribute = "SourcePath";
		private const string NameAttribute = "Name";
		#endregion

		#region Localized Constants

		private const string ErrorReadingManifest = "An error occurred while reading the LayerManifest : {0}";

		/// <summary>
		/// Matched with EndsWith and no leading dot, so any outer entry whose name ends in these
		/// three letters, in any case, is opened as an inner archive.
		/// </summary>
		private const string ArchiveZipExtension = "zip";
		/// <summary>
		/// The two Layer values recognized in a package, compared case-insensitively; a manifest
		/// with any other Layer is read but then skipped.
		/// </summary>
		private const string ClientLayer = "Client";
		private const string ServicesLayer = "Services";
		private const string DuplicateClientError = "There is more than one Client package in patch : {0}.";
		private const string DuplicateServicesError = "There is more than one Services package in patch : {0}.";
		/// <summary>
		/// Exact entry name looked up at the root of each inner archive, so a manifest placed in a
		/// subfolder of that archive is not found.
		/// </summary>
		public static readonly string PatchManifestName = "LayerDescription.xml";

		#endregion

		#region Fields

		/// <summary>
		/// Created once and never replaced, so Patches is never null and callers add to it in
		/// place; its order is the order in which patches are written and compared.
		/// </summary>
		private readonly Collection<LayerPatchDescription> _patches = new Collection<LayerPatchDescription>();
		private string _layer;
		private int _lastCompatibilityBreakingServicesRevision;
		private int _revision;
		private Guid _modeleID;
		private Version _version;
		private string _application;

		#endregion

		#region Properties
		/// <summary>
		/// Obtient ou définit la couche.
		/// </summary>
		public string Layer
		{
			get { return _layer; }
			set { _layer = value; }
		}

		/// <summary>
		/// Obtient ou définit la révision la plus ancienne supporté par les règles de cohérence mutuelle.
		/// </summary>
		public int LastCompatibilityBreakingServicesRevision
		{
			get
			{
				return _lastCompatibilityBreakingServicesRevision;
			}
			set
			{
				_lastCompatibilityBreakingServicesRevision = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la révision actuelle.
		/// </summary>
		public int Revision
		{
			get { return _revision; }
			set { _revision = value; }
		}

		/// <summary>
		/// Obtient ou définit l'identifiant du modèle.
		/// </summary>
		public Guid ModeleId
		{
			get { return _modeleID; }
			set { _modeleID = value; }
		}

		/// <summary>
		/// Obtient ou définit la version principale.
		/// </summary>
		public Version Version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// Obtient la liste des patches.
		/// </summary>
		public Collection<LayerPatchDescription> Patches { get { return _patches; } }

		/// <summary>
		/// Obtient ou définit le nom de l'application.
		/// </summary>
		/// <value>
		/// The application.
		/// </value>
		public string Application
		{
			get { return _application; }
			set { _application = value; }
		}

		/// <summary>
		/// Obtient le nom de l'application sans son suffixe W ni son préfixe IS- et doit être utilisé pour garantir une comparaison valide.
		/// </summary>
		/// <value>
		/// The application.
		/// </value>
		public string RadicalApplication
		{
			// Computed on each read, not stored; Equals compares this value rather than
			// Application.
			get { return GetRadicalApp(_application); }
		}

		#endregion

		/// <summary>
		/// Gets the radical.
		/// </summary>
		/// <param name="app">The app.</param>
		/// <returns></returns>
		public static string GetRadicalApp(string app)
		{
			// Null or empty input yields null rather than an empty string.
			if (string.IsNullOrEmpty(app))
				return null;

			// Only one rule applies, and the W suffix is tested first, both ignoring case:
			// "IS-ABCW" gives "IS-ABC", "IS-ABC" gives "ABC", "abcw" gives "abc", and "ABC" is
			// returned unchanged.
			if (app.EndsWith("W", StringComparison.OrdinalIgnoreCase))
				return app.Remove(app.Length - 1);
			else if (app.StartsWith("IS-", StringComparison.OrdinalIgnoreCase))
				return app.Remove(0, 3);
			else
				return app;
		}

		#region Public Methodes

		/// <summary>
		/// Initialise une instance à partir du fichier XML.
		/// </summary>
		/// <param name="layerDescriptionFile"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Lanlavik.Data.Deployment.LayerDescription.ThrowXmlError(System.String,System.Exception)")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static LayerDescription GetLayerDescriptionFromManifest(FileSystemInfo layerDescriptionFile)
		{
			// A null argument or a file that does not exist yields null rather than an error.
			if (null != layerDescriptionFile)
			{
				// Refresh clears the cached file state so Exists reflects the disk now; this
				// matters when the same FileInfo was just written, as the writer does with its
				// temporary manifest.
				layerDescriptionFile.Refresh();
				if (layerDescriptionFile.Exists)
				{
					// Opening the stream sits outside the try, so an IO failure here reaches the
					// caller unwrapped; only parsing and attribute failures are wrapped.
					using (var reader = new FileStream(layerDescriptionFile.FullName, FileMode.Open, FileAccess.Read))
					{
						try
						{
							return GetLayerDescriptionFromStream(reader);
						}
						catch (Exception e)
						{
							// Any parse or attribute error is rethrown as an XmlException that
							// keeps the original as inner exception; ThrowXmlError always throws,
							// so the return null below is reached only on the null or missing-file
							// paths.
							ThrowXmlError(ResourceHelper.GetString("ErrorReadingDescription"), e);
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the description from package.
		/// </summary>
		/// <param name="patchPackageFileName">Name of the patch package file.</param>
		/// <param name="clientDescription">The client description.</param>
		/// <param name="serviceDescription">The service description.</param>
		public static void GetLayerDescriptionsFromPackage(string patchPackageFileName, out LayerDescription clientDescription, out LayerDescription serviceDescription)
		{
			// Both outputs start null, and each stays null when the package holds no manifest for
			// that layer.
			clientDescription = null;
			serviceDescription = null;

			// Used only for the file name shown in the duplicate-layer messages.
			var info = new FileInfo(patchPackageFileName);

			using (var archive = System.IO.Compression.ZipFile.OpenRead(patchPackageFileName))
			{
				foreach (var archiveEntry in archive.Entries)
				{
					if (archiveEntry.FullName.EndsWith(ArchiveZipExtension, StringComparison.OrdinalIgnoreCase))
					{
						// Each matching entry is opened as a nested zip straight from the outer
						// entry's stream, without extracting it to disk.
						using (var subArchive = new System.IO.Compression.ZipArchive(archiveEntry.Open()))
						{
							var subEntry = subArchive.GetEntry(PatchManifestName);
							if (subEntry != null)
							{
								using (var stream = subEntry.Open())
								{
									var currentDescription = GetLayerDescriptionFromStream(stream);

									// Layer is read with ValueRequired, so it is non-empty here
									// and the comparisons cannot meet null.
									if (currentDescription.Layer.Equals(ClientLayer, StringComparison.OrdinalIgnoreCase))
									{
										if (clientDescription != null)
										{
											// A second Client manifest anywhere in the package
											// aborts the whole read; the same rule holds for
											// Services below.
											throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, DuplicateClientError, info.Name));
										}
										else
										{
											clientDescription = currentDescription;
										}
									}
									else if (currentDescription.Layer.Equals(ServicesLayer, StringComparison.OrdinalIgnoreCase))
									{
										if (serviceDescription != null)
										{
											throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, DuplicateServicesError, info.Name));
										}
										else
										{
											serviceDescription = currentDescription;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool TryGetLayerDescriptionsFromPackage(string packageFileName, out LayerDescription clientDescription, out LayerDescription serviceDescription)
		{
			clientDescription = null;
			serviceDescription = null;

			try
			{
				// The outputs are passed straight through, so a description found before a failure
				// can remain set even when false is returned.
				GetLayerDescriptionsFromPackage(packageFileName, out clientDescription, out serviceDescription);
			}
			catch
			{
				// Any exception becomes false: a missing file, a bad zip, a malformed manifest or
				// a duplicate layer.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Le ModeleId requis par les patchs des deux couches (une couche absente est ignorée, Guid.Empty si aucun patch
		/// n'en requiert) ; faux quand les patchs en requièrent plusieurs différents.
		/// </summary>
		public static bool TryGetRequiredModeleId(LayerDescription clientDescription, LayerDescription serviceDescription, out Guid requiredModeleId)
		{
			// Example: client patches require A, A and Empty, and services patches require B;
			// dropping Empty and duplicates leaves A, B, so the output is A and the result is
			// false. With no requirement at all, the list is empty, the output is Guid.Empty and
			// the result is true.
			var modeleIds = new[] { clientDescription, serviceDescription }.Where(description => description != null)
				.SelectMany(description => description.Patches).Select(patch => patch.RequiredModeleId).Where(id => id != Guid.Empty).Distinct().ToList();
			requiredModeleId = modeleIds.FirstOrDefault();
			return modeleIds.Count <= 1;
		}

		/// <summary>
		/// Initialise une instance à partir du flux connecté en lecteur du fichier XML.
		/// </summary>
		/// <param name="reader">Flux de l'objet à charger.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static LayerDescription GetLayerDescriptionFromStream(Stream reader)
		{
			var xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the document are not
			// fetched.
			xmlDoc.XmlResolver = null;

			xmlDoc.Load(reader);
			// The root is found by tag name anywhere in the document, and only the first match is
			// used.
			var rootNodeList = xmlDoc.GetElementsByTagName(LayerDescriptionNode);

			LayerDescription description;

			var current = rootNodeList[0] as XmlElement;
			// Layer, Version and Application must be present and non-blank; ModeleId, Revision and
			// the compatibility revision may be absent and then default to Guid.Empty and 0.
			description = new LayerDescription
				{
					ModeleId = current.GetAttributeValue<Guid>(ModeleIdAttribute, AttributeRequirement.AttributeCanBeIgnored),
					Revision = current.GetAttributeValue<int>(RevisionAttribute, AttributeRequirement.AttributeCanBeIgnored),
					LastCompatibilityBreakingServicesRevision = current.GetAttributeValue<int>(LastCompatibilityBreakingServicesRevisionAttribute, AttributeRequirement.AttributeCanBeIgnored),
					Layer = current.GetAttributeValue<string>(LayerAttribute, AttributeRequirement.ValueRequired),
					Version = current.GetAttributeValue<Version>(VersionAttribute, AttributeRequirement.ValueRequired),
					Application = current.GetAttributeValue<string>(ApplicationAttribute, AttributeRequirement.ValueRequired)
				};
			// The first child element of the root, whatever its name, is taken as the patch list,
			// and each of its child elements is read as a Patch.
			var nodeDescendants = current.ChildNodes.OfType<XmlElement>().FirstOrDefault();

			// Patches
			if (null != nodeDescendants)
			{
				var listPatches = nodeDescendants.ChildNodes.OfType<XmlElement>();
				foreach (var patch in listPatches)
				{
					// Revision and MinRevision are required on every patch; the other attributes
					// fall back to defaults when absent.
					var newItem = new LayerPatchDescription
					{
						ApplicationDate = patch.GetAttributeValue<string>(ApplicationDateAttribute, AttributeRequirement.AttributeCanBeIgnored),
						RequiredModeleId = patch.GetAttributeValue<Guid>(RequiredModeleIdAttribute, AttributeRequirement.AttributeCanBeIgnored),
						LastCompatibilityBreakingServicesRevision = patch.GetAttributeValue<int>(LastCompatibilityBreakingServicesRevisionAttribute, AttributeRequirement.AttributeCanBeIgnored),
						MinRevision = patch.GetAttributeValue<int>(MinimumRevisionAttribute, AttributeRequirement.ValueRequired),
						Revision = patch.GetAttributeValue<int>(RevisionAttribute, AttributeRequirement.ValueRequired)
					};
					// The Description child is matched by exact, case-sensitive name, and its text
					// content becomes the patch description.
					var patchDescription = patch.ChildNodes.OfType<XmlElement>().FirstOrDefault(N => string.Equals(N.Name, PatchDescriptionNode, StringComparison.Ordinal));
					newItem.Description = patchDescription.InnerText;
					var targetedFiles = patch.ChildNodes.OfType<XmlElement>().FirstOrDefault(N => string.Equals(N.Name, TargetedFilesNode, StringComparison.Ordinal));
					if (null != targetedFiles)
					{
						// Every child element of TargetedFiles is read as a file entry, whatever
						// its name.
						var files = targetedFiles.ChildNodes.OfType<XmlElement>();
						foreach (var file in files)
						{
							// Paths are trimmed and then stripped of leading slashes and
							// backslashes so they stay relative, for example " \bin/app.dll"
							// becomes "bin/app.dll"; Name is kept exactly as written.
							var child = new TargetedFileDescription
							{
								TargetPath = file.GetAttributeValue<string>(TargetPathAttribute, AttributeRequirement.ValueRequired).Trim().TrimStart('\\', '/'),
								SourcePath = file.GetAttributeValue<string>(SourcePathAttribute, AttributeRequirement.ValueRequired).Trim().TrimStart('\\', '/'),
								Name = file.GetAttributeValue<string>(NameAttribute, AttributeRequirement.ValueRequired)
							};
							newItem.TargetedFiles.Add(child);
						}
					}

					description.Patches.Add(newItem);
				}
			}
			return description;
		}

		/// <summary>
		/// Throws the XML error.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="e">The e.</param>
		/// <exception cref="System.Xml.XmlException">Throws the Xml exception</exception>
		public static void ThrowXmlError(string message, Exception e = null)
		{
			// Always throws; callers still need a return or break after the call because the
			// compiler cannot see that it never returns.
			throw new XmlException(message, e);
		}

		/// <summary>
		/// Writes the layer description to manifest.
		/// </summary>
		/// <param name="layerDescription">The layer description.</param>
		/// <param name="patchForManifest">Name of the patch for manifest.</param>
		/// <exception cref="System.Xml.XmlException">Throws the Xml exception</exception>
		/// <exception cref="System.ArgumentNullException"></exception>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public static void WriteLayerDescriptionToManifest(LayerDescription layerDescription, string patchForManifest)
		{
			if (null == patchForManifest)
			{
				throw new ArgumentNullException("patchForManifest");
			}
			if (null == layerDescription)
			{
				throw new ArgumentNullException("layerDescription");
			}

			// Output goes first to a .tmp file beside the destination. The stylesheet path
			// replaces the last three characters of the destination path, so LayerDescription.xml
			// becomes LayerDescription.xsl.
			var manifestDestination = new FileInfo(patchForManifest);
			var tempManifest = new FileInfo(manifestDestination.FullName + ".tmp");
			var xsl = new FileInfo(manifestDestination.FullName.Remove(manifestDestination.FullName.Length - 3) + "xsl");

			try
			{
				using (var fileStream = new FileStream(tempManifest.FullName, FileMode.OpenOrCreate))
				{
					XmlWriterSettings settings = new XmlWriterSettings()
					{
						Indent = true,
						IndentChars = "\t",
						NewLineOnAttributes = true
					};
					using (var xmlWriter = XmlWriter.Create(fileStream, settings))
					{
						xmlWriter.WriteStartDocument();
						// Links the manifest to the stylesheet that is copied beside it at the end
						// of this method.
						xmlWriter.WriteProcessingInstruction("xml-stylesheet", "href=\"LayerDescription.xsl\" type=\"text/xsl\"");
						xmlWriter.WriteStartElement(LayerDescriptionNode);

						// Optional values are written only when set, mirroring the reader, where
						// an omitted Revision, compatibility revision or ModeleId reads back as 0
						// or Guid.Empty. A negative Revision is also omitted, reads back as 0 and
						// then fails the Revision check below.
						if (layerDescription.Revision > 0)
							xmlWriter.WriteAttributeString(RevisionAttribute, layerDescription.Revision.ToString(CultureInfo.InvariantCulture));
						if (layerDescription.LastCompatibilityBreakingServicesRevision > 0)
							xmlWriter.WriteAttributeString(LastCompatibilityBreakingServicesRevisionAttribute, layerDescription.LastCompatibilityBreakingServicesRevision.ToString(CultureInfo.InvariantCulture));
						if (layerDescription.ModeleId != Guid.Empty)
							xmlWriter.WriteAttributeString(ModeleIdAttribute, layerDescription.ModeleId.ToString());
						// Layer and Application are written as empty when null, but the reader
						// requires them non-blank, so a null or blank value makes the read-back
						// throw and the whole write fail. Version must be non-null for ToString to
						// succeed.
						xmlWriter.WriteAttributeString(LayerAttribute, layerDescription.Layer ?? string.Empty);
						xmlWriter.WriteAttributeString(VersionAttribute, layerDescription.Version.ToString());
						xmlWriter.WriteAttributeString(ApplicationAttribute, layerDescription.Application ?? string.Empty);

						// The Patches element is written only when there is at least one patch;
						// the reader accepts a root with no child element.
						if (layerDescription.Patches.Count > 0)
						{
							xmlWriter.WriteStartElement(PatchesNode);
							foreach (var patch in layerDescription.Patches)
							{
								xmlWriter.WriteStartElement(PatchNode);
								// Revision and MinRevision are always written because the reader
								// requires both on each Patch.
								xmlWriter.WriteAttributeString(RevisionAttribute, patch.Revision.ToString(CultureInfo.InvariantCulture));
								if (null != patch.ApplicationDate)
									xmlWriter.WriteAttributeString(ApplicationDateAttribute, patch.ApplicationDate);
								if (patch.RequiredModeleId != Guid.Empty)
									xmlWriter.WriteAttributeString(RequiredModeleIdAttribute, patch.RequiredModeleId.ToString());
								xmlWriter.WriteAttributeString(MinimumRevisionAttribute, patch.MinRevision.ToString(CultureInfo.InvariantCulture));
								if (patch.LastCompatibilityBreakingServicesRevision > 0)
									xmlWriter.WriteAttributeString(LastCompatibilityBreakingServicesRevisionAttribute, patch.LastCompatibilityBreakingServicesRevision.ToString(CultureInfo.InvariantCulture));
								// Written even when Description is null, as an empty element, so
								// the reader always finds a Description child and reads back an
								// empty string.
								xmlWriter.WriteElementString(PatchDescriptionNode, patch.Description);
								if (patch.TargetedFiles.Count > 0)
								{
									xmlWriter.WriteStartElement(TargetedFilesNode);
									foreach (var file in patch.TargetedFiles)
									{
										xmlWriter.WriteStartElement(FileNode);
										xmlWriter.WriteAttributeString(NameAttribute, file.Name);
										xmlWriter.WriteAttributeString(SourcePathAttribute, file.SourcePath);
										xmlWriter.WriteAttributeString(TargetPathAttribute, file.TargetPath);
										xmlWriter.WriteEndElement();
									}
									xmlWriter.WriteEndElement();
								}
								xmlWriter.WriteEndElement();
							}
							xmlWriter.WriteEndElement();
						}
						xmlWriter.WriteEndElement();
						xmlWriter.WriteEndDocument();
					}
				}

				// The temporary file is parsed by the same reader, which confirms the output is
				// readable; then Application, Layer, ModeleId and Revision are compared with the
				// input. Any mismatch throws before the destination is touched.
				var newDescription = GetLayerDescriptionFromManifest(tempManifest);
				if (!string.Equals(newDescription.Application, layerDescription.Application, StringComparison.Ordinal))
				{
					ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("ErrorWritingAttributeInDescription"), ApplicationAttribute));
				}
				if (!string.Equals(newDescription.Layer, layerDescription.Layer, StringComparison.Ordinal))
				{
					ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("ErrorWritingAttributeInDescription"), LayerAttribute));
				}
				if (newDescription.ModeleId != layerDescription.ModeleId)
				{
					ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("ErrorWritingAttributeInDescription"), ModeleIdAttribute));
				}
				if (newDescription.Revision != layerDescription.Revision)
				{
					ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("ErrorWritingAttributeInDescription"), RevisionAttribute));
				}

				// The destination is overwritten only after verification passes.
				File.Copy(tempManifest.FullName, manifestDestination.FullName, true);

				// Copy the xsl file from the embedded resources.
				using (var xslStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Lanlavik.Progiciel.Deployment.Patch.LayerDescription.xsl"))
				using (var fileStream = xsl.OpenWrite())
				{
					// Rewinds the embedded resource stream before copying it into the stylesheet
					// file.
					xslStream.Seek(0, SeekOrigin.Begin);
					xslStream.CopyTo(fileStream);
				}
			}
			catch (Exception e)
			{
				// Everything raised in the try, including the verification errors above, is
				// wrapped again under the generic writing message.
				ThrowXmlError(ResourceHelper.GetString("ErrorWritingDescription"), e);
			}
			finally
			{
				// Runs on success and on failure alike, so the .tmp file is removed either way.
				tempManifest.Delete();
			}
		}

		#endregion

		#region Functionnal Methodes

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override bool Equals(object obj)
		{
			// Compares the layer fields first, then the patches and their files position by
			// position, so the same patches in a different order are unequal.
			var left = this;
			var right = obj as LayerDescription;

			if (left == null && right == null)
				return true;
			else if (left == null || right == null)
				return false;

			// Application is compared through RadicalApplication, so "ABCW" equals "ABC". The
			// layer's own compatibility revision is not compared, while each patch's is; Version
			// uses value equality.
			var areEqual =
				string.Equals(left.Layer, right.Layer, StringComparison.Ordinal)
				&& string.Equals(left.RadicalApplication, right.RadicalApplication, StringComparison.Ordinal)
				&& left.ModeleId == right.ModeleId
				&& left.Version == right.Version
				&& left.Revision == right.Revision
				&& left.Patches.Count == right.Patches.Count;

			// The patch lists are walked only when their counts already match, so indexing both
			// sides stays in range.
			if (!areEqual)
				return false;

			for (var index = 0; index < left.Patches.Count; index++)
			{
				var patchLeft = left.Patches[index];
				var patchRight = right.Patches[index];
				// Within patches and files, a null string counts as equal to an empty one, unlike
				// Layer and Application above.
				if (areEqual
					&& ((patchLeft.ApplicationDate ?? string.Empty) == (patchRight.ApplicationDate ?? string.Empty))
					&& ((patchLeft.Description ?? string.Empty) == (patchRight.Description ?? string.Empty))
					&& (patchLeft.LastCompatibilityBreakingServicesRevision == patchRight.LastCompatibilityBreakingServicesRevision)
					&& (patchLeft.MinRevision == patchRight.MinRevision)
					&& (patchLeft.RequiredModeleId == patchRight.RequiredModeleId)
					&& (patchLeft.Revision == patchRight.Revision)
					&& patchLeft.TargetedFiles.Count == patchRight.TargetedFiles.Count)
				{
					for (var descrIndex = 0; descrIndex < patchLeft.TargetedFiles.Count; descrIndex++)
					{
						var targetedLeft = patchLeft.TargetedFiles[descrIndex];
						var targetedRight = patchRight.TargetedFiles[descrIndex];
						if (areEqual
							&& ((targetedLeft.Name ?? string.Empty) == (targetedRight.Name ?? string.Empty))
							&& ((targetedLeft.SourcePath ?? string.Empty) == (targetedRight.SourcePath ?? string.Empty))
							&& ((targetedLeft.TargetPath ?? string.Empty) == (targetedRight.TargetPath ?? string.Empty))) { }
						else
							return false;
					}
				}
				else
					return false;
			}
			return areEqual;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion
	}
	#endregion

	#region LayerPatchDescription

	/// <summary>
	/// One patch entry of a layer manifest: its revision, the minimum layer revision it applies on,
	/// an optional required model id, an optional date string and the files it targets.
	/// </summary>
	public sealed class LayerPatchDescription
	{
		#region Fields
		/// <summary>
		/// Guid.Empty means the patch requires no particular model; the writer omits it and
		/// TryGetRequiredModeleId ignores it.
		/// </summary>
		private Guid _requiredModeleId = Guid.Empty;
		private int _revision;
		private string _applicationDate;
		private int _minRevision;
		private string _description;
		private int _lastCompatibilityBreakingServicesRevision;
		#endregion

		/// <summary>
		/// Obtient ou définit la révision du patch.
		/// </summary>
		public int Revision
		{
			get { return _revision; }
			set { _revision = value; }
		}

		/// <summary>
		/// Obtient ou définit la date d'application du patch.
		/// </summary>
		public string ApplicationDate
		{
			get { return _applicationDate; }
			set { _applicationDate = value; }
		}

		/// <summary>
		/// Obtient ou définit la minimum de révision sur lequel le patch peut s'appliquer.
		/// </summary>
		public int MinRevision
		{
			get { return _minRevision; }
			set { _minRevision = value; }
		}

		/// <summary>
		/// Obtient ou définit la description des informations du patch.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public Guid RequiredModeleId
		{
			get { return _requiredModeleId; }
			set { _requiredModeleId = value; }
		}

		/// <summary> Obtient la révision la plus ancienne supporté par les règles de cohérence mutuelle.</summary>
		public int LastCompatibilityBreakingServicesRevision
		{
			get
			{
				return _lastCompatibilityBreakingServicesRevision;
			}
			set
			{
				_lastCompatibilityBreakingServicesRevision = value;
			}
		}

		/// <summary>
		/// Read-only reference filled in place by the reader; its order is the order used for
		/// writing and comparing.
		/// </summary>
		private readonly Collection<TargetedFileDescription> _targetedFiles = new Collection<TargetedFileDescription>();
		public Collection<TargetedFileDescription> TargetedFiles { get { return _targetedFiles; } }
	}
	#endregion

	#region class PackageDescription

	/// <summary>
	/// Groups a package archive with its layer description and a file list; the description starts
	/// as an empty instance, not null.
	/// </summary>
	public sealed class PackageDescription
	{
		private readonly List<TargetedFileDescription> _files = new List<TargetedFileDescription>();
		private LayerDescription _description = new LayerDescription();
		private FileInfo _packageArchive;

		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		public List<TargetedFileDescription> Files
		{
			get { return _files; }
		}

		public LayerDescription LayerDescription
		{
			get { return _description; }
			set { _description = value; }
		}

		public FileInfo PackageArchive
		{
			get { return _packageArchive; }
			set { _packageArchive = value; }
		}
	}
	#endregion

	#region class TargetedFileDescription

	/// <summary>
	/// One file targeted by a patch; the reader stores SourcePath and TargetPath already trimmed
	/// and without leading separators.
	/// </summary>
	public sealed class TargetedFileDescription
	{
		private string _name;
		private string _sourcePath;
		private string _targetPath;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string SourcePath
		{
			get { return _sourcePath; }
			set { _sourcePath = value; }
		}

		public string TargetPath
		{
			get { return _targetPath; }
			set { _targetPath = value; }
		}
	}
	#endregion

	#region class SerializeHelper
	public static class SerializeHelper
	{
		/// <summary>
		/// Looks up the attribute by exact, case-sensitive name and converts it to TType. A missing
		/// attribute throws under ValueRequired or ValueCanBeEmpty and gives the default otherwise.
		/// A blank value throws only under ValueRequired. Otherwise Guid, int, int?, Version and
		/// string are handled, a parse failure throws, and any other type throws
		/// NotImplementedException.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static TType GetAttributeValue<TType>(this XmlElement element, string attributeName, AttributeRequirement requirements = AttributeRequirement.ValueRequired)
		{
			if (null == element)
				throw new ArgumentNullException("element");

			var currentAttribute = element.Attributes.OfType<XmlAttribute>().FirstOrDefault(A => string.Equals(A.Name, attributeName, StringComparison.Ordinal));

			if (null == currentAttribute)
			{
				if (requirements == AttributeRequirement.ValueRequired || requirements == AttributeRequirement.ValueCanBeEmpty)
				{
					LayerDescription.ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("MissingAttribute"), attributeName));
				}
			}
			else
			{
				var value = currentAttribute.Value;

				// Blankness is tested on the trimmed value, but the untrimmed value is what gets
				// parsed, or returned for strings.
				if (string.IsNullOrEmpty(value.Trim()))
				{
					switch (requirements)
					{
						case AttributeRequirement.ValueRequired:
							LayerDescription.ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("MissingValue"), attributeName));
							break;

						case AttributeRequirement.ValueCanBeEmpty:
							return default(TType);
					}
				}
				else
				{
					if (typeof(TType) == typeof(Guid))
					{
						Guid guid;
						if (Guid.TryParse(value, out guid))
							return (TType)(object)guid;
						else
							LayerDescription.ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("WrongValue"), attributeName));
					}
					else if (typeof(TType) == typeof(int))
					{
						int integer;
						if (Int32.TryParse(value, out integer))
							return (TType)(object)integer;
						else
							LayerDescription.ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("WrongValue"), attributeName));
					}
					else if (typeof(TType) == typeof(int?))
					{
						// For int?, a valid number is returned as a boxed int, which unboxes to
						// int?; a missing or blank attribute gives null instead.
						int integer;
						if (Int32.TryParse(value, out integer))
							return (TType)(object)integer;
						else
							LayerDescription.ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("WrongValue"), attributeName));
					}
					else if (typeof(TType) == typeof(Version))
					{
						Version version;
						if (Version.TryParse(value, out version))
							return (TType)(object)version;
						else
							LayerDescription.ThrowXmlError(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("WrongValue"), attributeName));
					}
					else if (typeof(TType) == typeof(string))
					{
						return (TType)(object)value;
					}
					else
						throw new NotImplementedException(ResourceHelper.GetString("TypeNotSupported"));
				}
			}

			// Reached for a missing attribute that may be ignored, or for a blank one under a
			// requirement other than ValueRequired.
			return default(TType);
		}
	}
	#endregion

	#region FileSystemHelper

	internal static class FileSystemHelper
	{
        /// <summary>
        /// Keys are extensions without a leading dot. The dictionary uses the default
        /// case-sensitive comparer, so "DLL" and "dll" are different keys, and the field is public,
        /// mutable and shared by every caller.
        /// </summary>
        public static Dictionary<String,Boolean> AllowedExtensions = new Dictionary<String, Boolean>()
        {
            {"exe",false },
            {"dll",false },
            {"config",false },
            {"cab",true },
            {"xsl",true },
            {"json",false },
            {"txt",false },
            {"html",false },
            {"svg",false },
            {"ico",false },
            {"xml",false },
            {"js",true },
            {"css",true }
        };
        /// <summary>
        /// When the first delete throws, waits 250 ms and tries once more; a second failure
        /// propagates to the caller.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static void DeleteDirectorySafe(string directory, bool recursive = true)
		{
			try
			{
				Directory.Delete(directory, recursive);
			}
			catch
			{
				System.Threading.Thread.Sleep(250);
				Directory.Delete(directory, recursive);
			}
		}
	}
	#endregion
}
