/*
 * Loads a file-set package from disk into a tree of elements for the screen and extracts files
 * from it on command. Setting PathFile fires the static Changed handler, which calls LoadPackage;
 * that reads the package's file list through an IFileSetReader and nests each file under folder
 * nodes built by FindContainer and CreateContainer. It then loads the description and reports
 * before assigning CurrentEntity. The command handlers are static and reach the module through the
 * form's Module property. Each extraction opens a new reader on CurrentItem.PathFile, and
 * directory extractions pass every target path through CombineInsideDirectory.
 */
namespace Lanlavik.Zenrolin.Common
{
	using System;
	using System.IO;
	using System.Data;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.IO.Compression;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Data.PropertyDescription;

	using System.Windows.Forms;
	using System.Windows.Input;
	using Lanlavik.IO;
	using DialogResult = System.Windows.Forms.DialogResult;
	using FileDialog = System.Windows.Forms.FileDialog;
	
	/// <summary>
	/// This class provides the 'FileSetViewer' screen with an interface to manage logical operations
	/// which need to be performed in its business context.
	/// </summary>	
	/// <remarks>
	/// <h3>Presentation Model Pattern</h3>
	/// The purpose of the Module class is to completely decouple the logical elements from the 
	/// concrete implementation of the user interface of this screen. 
	/// Therefore, the code of this class (especially the description code) should not directly reference 
	/// any elements like Input/Output devices (such as mouse or keyboard), UI components (such as buttons) or other 
	/// physical presentation elements since the main advantage of this pattern is to entirely separate the logical 
	/// the physical elements by putting all that is related to the logic of the screen and that relates to the
	/// business context in one POCO (Plain Old CLR Object).
	/// </remarks>
	public class FileSetViewerModule : UIItemModule<FileSetPackageInfo, FileSetPackageInfoView>
	{
		/// <summary>
		/// Replaces the current package with the one at pathFile. Pending edits are cancelled and
		/// the current item is unloaded first, so a missing or empty path leaves nothing loaded.
		/// CurrentEntity is assigned only after the tree, description and reports have all been
		/// read. Any exception inside the reader block shows a warning and leaves CurrentEntity
		/// unassigned.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void LoadPackage(string pathFile)
		{
			this.CancelEdit();
			if (this.CurrentItem != null)
			{
				FileSetPackageInfoView.UnLoadPackage(this.CurrentItem);
			}
			if (string.IsNullOrEmpty(pathFile) || !File.Exists(pathFile))
			{
				return;
			}
			long sizeFile = -1;
			Collection<FileSetElementInfo> root = new Collection<FileSetElementInfo>();
			// The file is opened for Read and shared for ReadWrite so that the package can be
			// read while another process has it open.
			using (FileStream stream = new FileStream(pathFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				// The length is read before any reading moves the stream.
				sizeFile = stream.Length;
				try
				{
					// Files get 1-based indexes in the order the reader lists them. Each file is
					// placed either at root or inside its chain of folder nodes.
					using (IFileSetReader fileSetReader = FileSetHelper.CreateFileSetReader(stream))
					{
						// Explore FileList
						int index = 1;
						string[] parentsName;
						int levelFundName;
						FileSetElementInfo content;
						foreach (string filePath in fileSetReader.Files)
						{
							parentsName = FileSetElementInfo.ParentsName(filePath);
							if (parentsName.Length > 0)
							{
								// Search Container
								levelFundName = 0;
								// FindContainer returns the deepest existing folder, and
								// CreateContainer builds the remaining levels below it. When
								// levelFund is -1, FindContainer returns null, so the top folder of
								// the new chain is created and added to root first, and
								// CreateContainer builds the rest of the chain below it.
								content = FindContainer(root, parentsName, 0, out levelFundName);
								// Example with parentsName ["A","B"] and an empty root:
								// FindContainer finds no "A", sets levelFundName to -1 and returns
								// null. "A" is created here, and CreateContainer(A, names, 1) adds
								// "B" under it and returns B.
								if (levelFundName < 0)
								{
									content = new FileSetElementInfo(parentsName, 0);
									root.Add(content);
									levelFundName = 0;
								}
								// Example where root already holds A but A has no B: FindContainer
								// returns A with levelFundName 0, so creation starts at level 1.
								// When the whole chain exists, levelFundName is the last index and
								// CreateContainer returns the found node unchanged.
								content = CreateContainer(content, parentsName, levelFundName + 1);
								content.Content.Add(new FileSetElementInfo(filePath, index));
							}
							else
							{
								root.Add(new FileSetElementInfo(filePath, index));
							}

							index++;
						}

						// The package is built before the next two calls because both fill it in
						// place, reading from the open stream and reader.
						FileSetPackageInfo package = new FileSetPackageInfo
						                             	{
						                             		PathFile = pathFile, 
						                             		SizeFile = sizeFile, 
						                             		PhysicalContent = root
						                             	};
						// Load descripion
						FileSetPackageHelper.LoadBackup(stream, package);

						// Loading Rapports
						FileSetPackageHelper.LoadReport(fileSetReader, package);

						this.CurrentEntity = package;
					}
				}
				catch (Exception exception)
				{
					DialogBox.Warning(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.BadPackageErrorMessage0", exception.Message), MessageBoxButton.OK);
				}
			}
		}

		#region UI

		/// <summary>
		/// Searches depth-first, testing a view before its children, and returns the first match in
		/// document order. It returns null when views is null or nothing matches.
		/// </summary>
		private static FileSetElementInfoView GetElementView(IEnumerable<FileSetElementInfoView> views, Predicate<FileSetElementInfoView> match)
		{
			if (views != null)
			{
				foreach (FileSetElementInfoView view in views)
				{
					if (match(view))
					{
						return view;
					}
					if (view.Content != null)
					{
						FileSetElementInfoView found = GetElementView(view.Content, match);
						if (found != null)
						{
							return found;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds one node for each name from levelStart to the end of parentsName, each added to
		/// the previous one's Content, and returns the deepest node. If levelStart is already past
		/// the last name, it returns containerParent as is.
		/// </summary>
		private FileSetElementInfo CreateContainer(FileSetElementInfo containerParent, string[] parentsName, int levelStart)
		{
			FileSetElementInfo retour;
			if (levelStart < parentsName.Length)
			{
				FileSetElementInfo container = new FileSetElementInfo(parentsName, levelStart);
				if (containerParent != null)
				{
					containerParent.Content.Add(container);
				}
				levelStart++;
				retour = CreateContainer(container, parentsName, levelStart);
				return retour??container;
			}
			return containerParent;
		}

		/// <summary>
		/// Walks down the existing tree along parentsName and returns the deepest matching node.
		/// levelFund receives that node's level, or -1 when even the first name is absent and null
		/// is returned. Names match case-insensitively with the current culture, so "a" and "A"
		/// share one node.
		/// </summary>
		private FileSetElementInfo FindContainer(Collection<FileSetElementInfo> contents, string[] parentsName, int levelStart, out int levelFund)
		{
			FileSetElementInfo retour = null;
			if (levelStart < parentsName.Length)
			{
				FileSetElementInfo content = null;
				try
				{
					// If the lookup throws either caught exception, content stays null and the
					// level is treated as not found.
					content = contents.FirstOrDefault(item => item.Name.Equals(parentsName[levelStart], StringComparison.CurrentCultureIgnoreCase));
				}
				catch(ArgumentNullException)
				{}
				catch(InvalidOperationException)
				{}
				if (content != null)
				{
					levelStart++;
					// If no deeper level matches, this node is the deepest found, and levelFund
					// was already set by the inner call.
					if ((retour = FindContainer(content.Content, parentsName, levelStart, out levelFund)) == null)
					{
						retour = content;
					}
				}
				else
				{
					levelFund = levelStart - 1;
					return null;
				}
			}
			else
			{
				levelFund = levelStart - 1;
			}
			return retour;
		}
		#endregion

		#region Extraction
		/// <summary>
		/// Returns the full path of relativePath under baseDirectory, or null if normalising ".."
		/// or a rooted path carries it outside. Example: base "C:\out" and "..\x" give "C:\x",
		/// which does not start with "C:\out\", so the result is null.
		/// </summary>
		private static string CombineInsideDirectory(string baseDirectory, string relativePath)
		{
			string fullBase = Path.GetFullPath(baseDirectory);
			// The trailing separator stops a sibling such as "C:\out2\f" from passing the prefix
			// test for "C:\out".
			if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				fullBase += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(Path.Combine(fullBase, relativePath));
			return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
		}

		/// <summary>
		/// Writes one element to a file and returns true only when GetFile returns. It returns
		/// false with no loaded package, a null element or a cancelled dialog. Exceptions from the
		/// reader are not caught here. With askForFile false and a name given, no dialog is shown
		/// and fileName is used exactly as passed.
		/// </summary>
		private bool ExtractContentToFile(FileSetElementInfoView content, string fileName, bool askForFile)
		{
			if (this.CurrentItem == null)
			{
				return false;
			}
			// Init Result
			bool result = false;
			// Init Params
			string destinationFileName = fileName;
			// Init Dialog
			DialogResult dialogResult = DialogResult.OK;

			if (content != null)
			{
				if (askForFile || string.IsNullOrEmpty(destinationFileName))
				{
					FileDialog saveFileDialog = new SaveFileDialog
					                            	{
					                            		InitialDirectory = @"C:\",
					                            		AddExtension = true,
					                            		Filter = @"Fichier binaire (*.bin)|*.bin|Tous fichiers (*.*)|*.*"
					                            	};
					// With no name supplied, the element's own name is the suggested file name.
					if (string.IsNullOrEmpty(destinationFileName))
					{
						saveFileDialog.DefaultExt = "*.bin";
						saveFileDialog.FileName = content.Name;
					}
					else
					{
						saveFileDialog.FileName = destinationFileName;
					}
					saveFileDialog.CheckFileExists = false;
					dialogResult = saveFileDialog.ShowDialog();
					if (dialogResult == DialogResult.OK)
					{
						destinationFileName = saveFileDialog.FileName;
					}
				}
				if (!string.IsNullOrEmpty(destinationFileName) && dialogResult == DialogResult.OK)
				{
					using (IFileSetReader fileSetReader = FileSetHelper.CreateFileSetReader(this.CurrentItem.PathFile))
					{
						fileSetReader.GetFile(content.InternalName, destinationFileName);
						result = true;
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Extracts the direct children in elements into one folder; nested Content is not walked.
		/// The result starts true, so a null elements list returns true. A cancelled dialog, a name
		/// that would leave the folder or an IOException on any element makes it false. The loop
		/// goes on with the remaining elements after a failure.
		/// </summary>
		private bool ExtractContentToDir(IEnumerable<FileSetElementInfoView> elements, string dirName, bool askForDir)
		{
			if (this.CurrentItem == null)
			{
				return false;
			}
			// Init Result
			bool result = true;
			// Init Params
			string destinationDirName = dirName;
			// Init Dialog
			DialogResult dialogResult = DialogResult.OK;

			if (elements != null)
			{
				if (askForDir || string.IsNullOrEmpty(destinationDirName))
				{
					FolderBrowserDialog saveFileDialog = new FolderBrowserDialog
					                                     	{
					                                     		SelectedPath = string.IsNullOrEmpty(dirName)?@"C:\":dirName,
					                                     		ShowNewFolderButton = true
					                                     	};
					dialogResult = saveFileDialog.ShowDialog();
					if (dialogResult == DialogResult.OK)
					{
						destinationDirName = saveFileDialog.SelectedPath;
					}
					else
					{
						result = false;
					}
					
				}
				if (!string.IsNullOrEmpty(destinationDirName) && dialogResult == DialogResult.OK)
				{
					// Creation Rep si inexistant
					if (!Directory.Exists(destinationDirName))
					{
						Directory.CreateDirectory(destinationDirName);
					}
					using (IFileSetReader fileSetReader = FileSetHelper.CreateFileSetReader(this.CurrentItem.PathFile))
					{
						foreach (FileSetElementInfoView view in elements)
						{
							try
							{
								// Element names come from the package, so each target path is
								// checked to stay inside the destination folder.
								string targetPath = CombineInsideDirectory(destinationDirName, view.Name);
								if (targetPath == null)
								{
									result = false;
									continue;
								}
								fileSetReader.GetFile(view.InternalName, targetPath);
							}
							catch(IOException)
							{
								// Un problÃ¨me de droit d'accÃ¨s
								result = false;
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Looks only at top-level PhysicalContent with an exact, case-sensitive name match; if
		/// nothing matches, the null element makes the extraction return false. askForFile is
		/// always true, so fileName only pre-fills the save dialog.
		/// </summary>
		private bool ExtractNamedContentToFile(string contentName, string fileName)
		{
			return ExtractContentToFile(this.CurrentItem.PhysicalContent.FirstOrDefault(content => string.Equals(content.Name, contentName)), fileName, true);
		}
		#endregion

		#region Manager
		/// <summary>
		/// Registers the seven extraction commands each time the manager asks for bindings. The
		/// handlers are static and find the module from the routed event's source form.
		/// </summary>
		private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
		{
			e.CommandBindings.Add(new CommandBinding(
			                      	FileSetViewerCommands.ExtractSelectedContentCommand,
			                      	ExtractSelectedContentExecute,
			                      	ExtractSelectedContentCanExecute));
			e.CommandBindings.Add(new CommandBinding(
			                      	FileSetViewerCommands.ExtractSelectedElementCommand,
			                      	ExtractSelectedElementExecute,
			                      	ExtractSelectedElementCanExecute));
			e.CommandBindings.Add(new CommandBinding(
			                      	FileSetViewerCommands.ExtractAllCommand,
			                      	ExtractAllExecute,
			                      	ExtractAllCanExecute));
			e.CommandBindings.Add(new CommandBinding(
			                      	FileSetViewerCommands.ExtractDescriptionCommand,
			                      	ExtractDescriptionCommandExecute,
			                      	ExtractDescriptionCommandCanExecute));
			e.CommandBindings.Add(new CommandBinding(
			                      	FileSetViewerCommands.ExtractReportOnlyCommand,
			                      	ExtractReportOnlyExecute,
			                      	ExtractReportOnlyCanExecute));
			e.CommandBindings.Add(new CommandBinding(
			                      	FileSetViewerCommands.ExtractEntireReportCommand,
			                      	ExtractEntireReportExecute,
			                      	ExtractEntireReportCanExecute));
			e.CommandBindings.Add(new CommandBinding(
			                      	FileSetViewerCommands.ExtractReportResourceCommand,
			                      	ExtractReportResourceExecute,
			                      	ExtractReportResourceCanExecute));
		}
		/// <summary>
		/// Enabled only when the event comes from a FileSetViewerForm whose package has a selected
		/// element. Marking the event handled stops the query from routing further.
		/// </summary>
		private static void ExtractSelectedElementCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				e.CanExecute = (package != null && package.SelectedElement != null);
			}
			else
			{
				e.CanExecute = false;
			}
			e.Handled = true;
		}
		/// <summary>
		/// Acts only in the generic package viewer. The selected element's complement info labelled
		/// with KeyIdData holds, in its Value, the name of the top-level content to extract.
		/// Handled is set only when that extraction succeeds.
		/// </summary>
		private static void ExtractSelectedElementExecute(object sender, ExecutedRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package == null || package.SelectedElement == null)
				{
					return;
				}
				switch (package.TypeViewerControl)
				{
					case TypeViewerControl.GenericPackageViewer:
						ComplementInfoView complement = package.SelectedElement.ComplementInfos.FirstOrDefault(info => string.Equals(info.Label, FileSetPackageHelper.KeyIdData));
						if (complement != null)
						{
							e.Handled = form.Module.ExtractNamedContentToFile(complement.Value, null);
						}
						break;
				}
			}
		}
		/// <summary>
		/// When the form has no package, CanExecute is left as the event carried it.
		/// </summary>
		private static void ExtractSelectedContentCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null)
				{
					e.CanExecute = (package != null && package.SelectedContent != null);
				}
			}
			else
			{
				e.CanExecute = false;
			}
			e.Handled = true;
		}
		/// <summary>
		/// Only the default and generic viewers extract here, and a selected content with an empty
		/// name is skipped; other viewer types leave the event unhandled.
		/// </summary>
		private static void ExtractSelectedContentExecute(object sender, ExecutedRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package == null || package.SelectedContent == null)
				{
					return;
				}

				switch (package.TypeViewerControl)
				{
					case TypeViewerControl.DefaultViewer :
					case TypeViewerControl.GenericPackageViewer :
						if (!string.IsNullOrEmpty( package.SelectedContent.Name))
							e.Handled = form.Module.ExtractContentToFile(package.SelectedContent, null, true);
						break;
				}
			}
		}

		/// <summary>
		/// Needs only a loaded package with a path, not a selection.
		/// </summary>
		private static void ExtractAllCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				e.CanExecute = (package != null && !string.IsNullOrEmpty(package.PathFile));
			}
			else
			{
				e.CanExecute = false;
			}
			e.Handled = true;
		}
		/// <summary>
		/// Extracts every file listed by the package itself rather than the displayed tree. The
		/// confirmation is shown even when entries that would leave the chosen folder were skipped.
		/// </summary>
		private static void ExtractAllExecute(object sender, ExecutedRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null)
				{
					FolderBrowserDialog saveFileDialog = new FolderBrowserDialog
					                                     	{
					                                     		SelectedPath = @"C:\Extract", 
					                                     		ShowNewFolderButton = true
					                                     	};
					DialogResult dialogResult = saveFileDialog.ShowDialog();
					if (dialogResult == DialogResult.OK)
					{
						using (IFileSetReader fileSetReader = FileSetHelper.CreateFileSetReader(package.PathFile))
						{
							foreach (string internalName in fileSetReader.Files)
							{
								// The first character of each internal name is dropped before
								// combining. Path.Combine returns its second argument unchanged
								// when that argument is rooted, and that would make the chosen
								// folder irrelevant.
								string targetPath = CombineInsideDirectory(saveFileDialog.SelectedPath, internalName.Substring(1));
								if (targetPath == null)
								{
									continue;
								}
								fileSetReader.GetFile(internalName, targetPath);
							}
							DialogBox.Confirm(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.CompleteExtractionSucceded"));
							e.Handled = true;
						}
					}
				}
			}
		}
		/// <summary>
		/// Enabled only when a top-level element is named exactly "DescriptionModel"; if the source
		/// is not the form, CanExecute is left as the event carried it.
		/// </summary>
		private static void ExtractDescriptionCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null)
				{
					e.CanExecute = (package.PhysicalContent.FirstOrDefault(content => string.Equals(content.Name, "DescriptionModel", StringComparison.Ordinal)) != null);
				}
			}
			e.Handled = true;
		}
		/// <summary>
		/// "DescriptionModel.xml" only pre-fills the save dialog, because ExtractNamedContentToFile
		/// always asks.
		/// </summary>
		private static void ExtractDescriptionCommandExecute(object sender, ExecutedRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null)
				{
					e.Handled = form.Module.ExtractNamedContentToFile("DescriptionModel", "DescriptionModel.xml");
				}
			}
		}
		/// <summary>
		/// The "IFM" node may sit anywhere below the selected element, because GetElementView
		/// searches the whole subtree. The command also needs the report viewer.
		/// </summary>
		private static void ExtractEntireReportCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null && package.SelectedElement != null)
				{
					FileSetElementInfoView content = GetElementView(package.SelectedElement.Content, item => string.Equals(item.Name, "IFM", StringComparison.Ordinal));
					e.CanExecute = (package.TypeViewerControl == TypeViewerControl.ReportViewer && content != null);
				}
				else
				{
					e.CanExecute = false;
				}
			}
			e.Handled = true;
		}
		/// <summary>
		/// Extracts the report parts found below the selected element into one chosen folder: the
		/// "IFM" file, the "RES" children into a subfolder named after that node, and the "XRD"
		/// file. Parts are extracted in that order, and a part that is not found is skipped.
		/// </summary>
		private static void ExtractEntireReportExecute(object sender, ExecutedRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null && package.SelectedElement != null)
				{
					FolderBrowserDialog saveFileDialog = new FolderBrowserDialog
					                                     	{
					                                     		SelectedPath = @"C:\",
					                                     		ShowNewFolderButton = true
					                                     	};
					DialogResult dialogResult = saveFileDialog.ShowDialog();
					if (dialogResult == DialogResult.OK)
					{
						if (Directory.Exists(saveFileDialog.SelectedPath))
						{
							Directory.CreateDirectory(saveFileDialog.SelectedPath);
						}
						// result gathers every part's outcome with AND. Each failure shows its own
						// message, and one summary message follows if any part failed.
						bool result = true;
						bool succeded = true;
						// ReportDefinition
						FileSetElementInfoView content = GetElementView(package.SelectedElement.Content, item => string.Equals(item.Name, "IFM", StringComparison.Ordinal));
						if (content != null)
						{
							// Passing false with a full path means no further dialog for this
							// part.
							succeded = form.Module.ExtractContentToFile(content, Path.Combine(saveFileDialog.SelectedPath, content.Name), false);
							result &= succeded;
							if (!succeded)
							{
								// Can't write report IFM file
								DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.FileSetViewer.UnableToExtractReportModelMessage"), MessageBoxButton.OK);
							}
						}
						// Resources
						content = GetElementView(package.SelectedElement.Content, item => string.Equals(item.Name, "RES", StringComparison.Ordinal));
						if (content != null)
						{
							// ExtractContentToDir creates the "RES" subfolder if it is missing and
							// extracts only that node's direct children.
							succeded = form.Module.ExtractContentToDir(content.Content, Path.Combine(saveFileDialog.SelectedPath, content.Name), false);
							result &= succeded;
							if (!succeded)
							{
								// Can't write report resource files
								DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.FileSetViewer.UnableToExtractReportResourceMessage"), MessageBoxButton.OK);
							}
						}
						// ReportModel
						content = GetElementView(package.SelectedElement.Content, item => string.Equals(item.Name, "XRD", StringComparison.Ordinal));
						if (content != null)
						{
							succeded = form.Module.ExtractContentToFile(content, Path.Combine(saveFileDialog.SelectedPath, content.Name), false);
							result &= succeded;
							if (!succeded)
							{
								// Can't write report XRD file
								DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.FileSetViewer.UnableToExtractReportModelMessage"), MessageBoxButton.OK);
							}
						}
						// Report result
						if (!result)
						{
							DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.FileSetViewer.UnableToExtractReportMessage"), MessageBoxButton.OK);
						}
					}
					else
					{
						DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.FileSetViewer.ReportExtractionCanceledMessage"), MessageBoxButton.OK);
					}
				}
			}
		}

		/// <summary>
		/// Enabled only when the selected element itself is named "IFM".
		/// </summary>
		private static void ExtractReportOnlyCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null && package.SelectedElement != null)
				{
					e.CanExecute = string.Equals(package.SelectedElement.Name, "IFM", StringComparison.Ordinal);
				}
			}
		}
		/// <summary>
		/// The file name from resources only pre-fills the save dialog, since askForFile is true.
		/// The success notice is also shown through a warning dialog.
		/// </summary>
		private static void ExtractReportOnlyExecute(object sender, ExecutedRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null)
				{
					bool succeded = form.Module.ExtractContentToFile(package.SelectedElement, ApplicationResources.Instance.GetString("Application.FileSetViewerForm.IFMFileName"), true);
					if (!succeded)
					{
						// can't write IFM file
						DialogBox.Warning(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.UnableToExtractReportMessage"));
						return;
					}
					DialogBox.Warning(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.ReportIFMExtractedSuccessfully"));
				}
			}
		}
		/// <summary>
		/// Enabled only in the report viewer when the selected element itself is named "RES".
		/// </summary>
		private static void ExtractReportResourceCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null && package.SelectedElement != null)
				{
					e.CanExecute = (package.TypeViewerControl == TypeViewerControl.ReportViewer 
						&& string.Equals(package.SelectedElement.Name, "RES", StringComparison.Ordinal));
				}
			}
			e.Handled = true;
		}
		private static void ExtractReportResourceExecute(object sender, ExecutedRoutedEventArgs e)
		{
			FileSetViewerForm form = e.Source as FileSetViewerForm;
			if (form != null)
			{
				FileSetPackageInfoView package = form.Module.CurrentItem;
				if (package != null)
				{
					// The element's name is passed as the folder, and askForDir is true, so the
					// folder dialog always opens with that name pre-selected. A cancelled dialog
					// returns false and shows the failure warning.
					bool succeded = form.Module.ExtractContentToDir(package.SelectedElement.Content, package.SelectedElement.Name, true);
					if (!succeded)
					{
						// can't write Resource files
						DialogBox.Warning(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.UnableToExtractReportResourceMessage"));
						return;
					}
					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.ResourceExtractedSuccessfully"), MessageBoxButton.OK);
				}
			}
		}
		#endregion

		#region PathFile
		/// <summary>
		/// Holds the package path on the module. Assigning it runs the Changing check and then the
		/// Changed handler, which reloads or clears the package.
		/// </summary>
		public static readonly ViewValueProperty<ItemOfEntity<FileSetPackageInfo>, FileSetViewerModule, string> PathFileProperty = new ViewValueProperty<ItemOfEntity<FileSetPackageInfo>, FileSetViewerModule, string>("PathFile");
    	public string PathFile
    	{
    		get
    		{
    			return this.GetValue(PathFileProperty);
    		}
    		set
    		{
    			this.SetValue(PathFileProperty, value);
    		}
    	}
		/// <summary>
		/// A non-empty path to a missing file adds an error violation on this property. CancelValue
		/// is false, so the value is still stored and Changed still runs. An empty path adds no
		/// violation.
		/// </summary>
		private static void PathFileProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<FileSetPackageInfo>, FileSetViewerModule, string> e)
		{
			if (!string.IsNullOrEmpty(e.ProposedValue) && !File.Exists(e.ProposedValue))
			{
				ItemOfEntity<FileSetPackageInfo> entity = e.EntityView.Entity;
				e.BusinessResult.EntitiesRef[entity].PropertiesRef[PathFileProperty.Name].Violations.Add(
						BusinessErrorKinds.ApplicationBase, BusinessViolationLevel.Error,
						@"Application.FileSetViewerForm.FileDoesNotExistsErrorMessage");
			}
			e.CancelValue = false;
			e.Handled = true;
		}
    	/// <summary>
    	/// Existence is checked again because Changing never cancels. A missing or empty path
    	/// clears the current entity instead of loading.
    	/// </summary>
    	private static void PathFileProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FileSetPackageInfo>, FileSetViewerModule, string> e)
    	{
			if (!string.IsNullOrEmpty(e.CurrentValue) && File.Exists(e.CurrentValue))
			{
				e.EntityView.LoadPackage(e.CurrentValue);
			}
			else
			{
				e.EntityView.CurrentEntity = null;
			}
			e.Handled = true;
    	}
		#endregion	
		
		#region Module Design Pattern
	
		/// <summary>
		/// The handlers are attached once for the type, since the property descriptor is static and
		/// shared by every module.
		/// </summary>
		static FileSetViewerModule()
    	{
			PathFileProperty.Changing += PathFileProperty_Changing;
			PathFileProperty.Changed += PathFileProperty_Changed;
    	}
		/// <summary>
		/// Each instance registers its command bindings with its own manager.
		/// </summary>
		public FileSetViewerModule()
		{
			this.Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);
		}
    	#endregion		
	}
}
