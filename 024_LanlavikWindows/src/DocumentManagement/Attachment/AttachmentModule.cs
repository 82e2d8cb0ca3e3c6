/*
 * Drives a list of file attachments. A caller assigns an AttachmentContext: its Changing handler
 * refuses the new context while edits are pending or when a listed file is missing, and its
 * Changed handler reloads the title, the paths and the entity list. Users add entries by picking
 * files to copy or move into OutputPath, or by scanning, and each file becomes an entity tagged
 * with its AttachmentMode. Saving renames entities whose safe name changed, deletes the originals
 * of moved files, resets modes to Browse and publishes an AttachmentResult through the
 * application-scoped AttachmentNotifier. Cancelling deletes files added in Copy, Move or Scan mode
 * before the base rollback runs, and DisableViewerDisplay is held true around bulk list changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.IO;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

using Core = Lanlavik.FrameworkResources;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
	public class AttachmentModule : UIListModule<AttachmentEntity, AttachmentEntityView>
	{

		#region Constructors

		/// <summary>
		/// Hooks the context property's validation and change handlers once for the type; each
		/// handler reaches the affected module through e.EntityView.
		/// </summary>
		static AttachmentModule()
		{
			AttachmentContextProperty.Changed += AttachmentContextProperty_Changed;
			AttachmentContextProperty.Changing += AttachmentContextProperty_Changing;
		}

		internal AttachmentModule() :
			base()
		{
			// The Manager raises SaveExecuted with the module as e.Parameter, which
			// Manager_SaveExecuted casts back to run the save.
			Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
			Manager.LoadFormatState += new EventHandler<FormatStateEventArgs>(Manager_LoadFormatState);
		}

		#endregion Constructors

		#region Events

		public AttachmentContext AttachmentContext
		{
			get
			{
				return GetValue<AttachmentContext>(AttachmentContextProperty);
			}
			set
			{
				SetValue<AttachmentContext>(AttachmentContextProperty, value);
			}
		}
		/// <summary>
		/// Assigning AttachmentContext goes first through AttachmentContextProperty_Changing, which
		/// may cancel it, and then through AttachmentContextProperty_Changed.
		/// </summary>
		private static UIContextValueProperty<ListOfEntities<AttachmentEntity>, AttachmentModule, AttachmentContext> AttachmentContextProperty = new UIContextValueProperty<ListOfEntities<AttachmentEntity>, AttachmentModule, AttachmentContext>("AttachmentContext");

		public bool DisableViewerDisplay
		{
			get
			{
				return GetValue<bool>(DisableViewerDisplayProperty);
			}
			set
			{
				SetValue<bool>(DisableViewerDisplayProperty, value);
			}
		}
		/// <summary>
		/// Defaults to false; it is set to true around bulk list changes and reset in a finally
		/// block each time.
		/// </summary>
		private static readonly ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, bool> DisableViewerDisplayProperty =
			new ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, bool>("DisableViewerDisplay", false);

		public string FormTitle
		{
			get
			{
				return GetValue<string>(FormTitleProperty);
			}
			set
			{
				SetValue<string>(FormTitleProperty, value);
			}
		}
		private static readonly ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, string> FormTitleProperty =
			new ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, string>("FormTitle");

		public string OutputPath
		{
			get
			{
				return GetValue<string>(OutputPathProperty);
			}
			set
			{
				SetValue<string>(OutputPathProperty, value);
			}
		}
		private static readonly ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, string> OutputPathProperty =
			new ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, string>("OutputPath");

		public string WorkingDirectory
		{
			get
			{
				return GetValue<string>(WorkingDirectoryProperty);
			}
			set
			{
				SetValue<string>(WorkingDirectoryProperty, value);
			}
		}
		private static readonly ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, string> WorkingDirectoryProperty =
			new ViewBase<ListOfEntities<AttachmentEntity>>.ViewValueProperty<AttachmentModule, string>("WorkingDirectory");

		/// <summary>
		/// Holds the outcome of the last successful save, assigned in OnNotifyAttachment; it stays
		/// null until such a save.
		/// </summary>
		internal AttachmentResult AttachmentResult
		{
			get;
			private set;
		}

		public ViewCommand CopyFileCommand
		{
			get
			{
				return GetValue<ViewCommand>(CopyFileCommandProperty);
			}
		}
		public static readonly ViewBase<ListOfEntities<AttachmentEntity>>.ViewCommandProperty<AttachmentModule> CopyFileCommandProperty =
			new ViewBase<ListOfEntities<AttachmentEntity>>.ViewCommandProperty<AttachmentModule>("CopyFileCommand", CopyFileCommandProperty_Executed);

		public ViewCommand MoveFileCommand
		{
			get
			{
				return GetValue<ViewCommand>(MoveFileCommandProperty);
			}
		}
		public static readonly ViewBase<ListOfEntities<AttachmentEntity>>.ViewCommandProperty<AttachmentModule> MoveFileCommandProperty =
			new ViewBase<ListOfEntities<AttachmentEntity>>.ViewCommandProperty<AttachmentModule>("MoveFileCommand", MoveFileCommandProperty_Executed);

		public ViewCommand ScanCommand
		{
			get
			{
				return GetValue<ViewCommand>(ScanCommandProperty);
			}
		}
		public static readonly ViewBase<ListOfEntities<AttachmentEntity>>.ViewCommandProperty<AttachmentModule> ScanCommandProperty =
			new ViewBase<ListOfEntities<AttachmentEntity>>.ViewCommandProperty<AttachmentModule>("ScanCommand", ScanCommandProperty_Executed);

		/// <summary>
		/// The static command handlers forward to the instance method of the module that owns the
		/// command and mark the event handled.
		/// </summary>
		static void CopyFileCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<AttachmentModule> e)
		{
			e.EntityView.CopyFile();
			e.Handled = true;
		}

		static void MoveFileCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<AttachmentModule> e)
		{
			e.EntityView.MoveFile();
			e.Handled = true;
		}

		static void ScanCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<AttachmentModule> e)
		{
			e.EntityView.Scan();
			e.Handled = true;
		}

		static void AttachmentContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<AttachmentEntity>, AttachmentModule, AttachmentContext> e)
		{
			// Stores the Clone() result of the new value, then InitializeContext rebuilds the
			// title, the paths and the list from it.
			e.EntityView.AttachmentContext = e.CurrentValue.Clone();
			e.EntityView.InitializeContext();
			e.Handled = true;
		}

		static void AttachmentContextProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ListOfEntities<AttachmentEntity>, AttachmentModule, AttachmentContext> e)
		{
			// A new context is refused while the module holds unsaved changes, and the file check
			// below runs only when this test passes.
			if (e.EntityView.IsRecordable == true)
			{
				e.BusinessResult.AddError(BusinessErrorKinds.DocumentManagementRef.OnGoingChanges, ResourceTypes.UserMessage, "DocumentManagement.Attachment.AttachmentForm.OnGoingChangesError");
			}
			if (e.BusinessResult.IsSuccess)
			{
				// Control si les fichiers existent réellement
				var result = FileInfoHelper.GetFileInfo(e.CurrentValue.FileNameList, false);
				// Errors from checking FileNameList join the result, so a context that names a
				// missing file is rejected.
				e.BusinessResult.Merge(result);
			}

			e.EntityView.ThrowBusinessResult(e.BusinessResult);
			// Any error cancels the assignment, so the Changed handler does not run for it.
			e.CancelValue = !e.BusinessResult.IsSuccess;
		}

		#endregion Events

		#region Private Members

		private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
		{
			// The sender has to be the form whose format state is loading; any other sender throws
			// InvalidCastException.
			if (!(sender is UIFormBase))
			{
				throw new InvalidCastException("sender must implement a UIFormBase");
			}
			var form = (UIFormBase)sender;
			// Only when the form is shown as a dialog is every UIFormFormatState forced to
			// Maximized, overriding the saved window state.
			if (form.IsDialogShowing == true)
			{
				foreach (var state in e.MainFormatState.FormatStates)
				{
					var uiFormFormatState = state as Lanlavik.Data.FormatState.UIFormFormatState;
					if (uiFormFormatState != null)
					{
						uiFormFormatState.WindowState = Lanlavik.Data.FormatState.UIFormFormatState.WindowStateEnum.Maximized;
					}
				}
			}
		}

		private static void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// e.Parameter must be an AttachmentModule, and the save's success is passed back to
			// the Manager as e.Success.
			var module = (AttachmentModule)e.Parameter;
			var businessResult = module.RaiseSaveExecuted();
			e.Success = businessResult.IsSuccess;
		}

		private void CopyFile()
		{
			SelectFile(AttachmentMode.Copy);
		}

		private void MoveFile()
		{
			SelectFile(AttachmentMode.Move);
		}

		private void Scan()
		{
			var businessResult = new BusinessResult();

			// Starts from CloneDefault() and points its output at OutputPath when that is set; an
			// empty OutputPath keeps the configured output path.
			var configurationScanner = Scanner.ScannerConfiguration.CloneDefault();
			if (!string.IsNullOrEmpty(OutputPath) == true)
			{
				configurationScanner.Output.Path = OutputPath;
			}

			var returnedValue = DocumentManager.Scan(configurationScanner);
			businessResult.Merge(returnedValue);
			if (returnedValue.IsSuccess == true && returnedValue.Value != null)
			{
				// Crée la liste des FileInfo pour chaque fichier scanné
				var fileInfos = new Dictionary<FileInfo, FileInfo>();
				// Each scanned path maps to one FileInfo used as both source and destination;
				// CreateEntity still keeps Scan mode for it, so a cancel deletes the scanned file.
				foreach (var fileName in returnedValue.Value)
				{
					var fileInfo = new FileInfo(fileName);
					fileInfos.Add(fileInfo, fileInfo);
				}

				// Créé une pièce jointe par fichier scanné
				var returnedValueEntity = CreateEntity(fileInfos, AttachmentMode.Scan);
				businessResult.Merge(returnedValueEntity);
				if (returnedValueEntity.IsSuccess == true && returnedValueEntity.Value != null)
				{
					try
					{
						// Ajoute les entités aux entités déjà créées
						DisableViewerDisplay = true;
						CurrentItems.AddRangeEntityWithoutMove(returnedValueEntity.Value);
						// New entries are appended and the last one becomes current, and errors
						// from every step are reported together by CheckBusinessResult.
						CurrentItems.MoveCurrentToLast();
					}
					finally
					{
						DisableViewerDisplay = false;
					}
				}
			}

			CheckBusinessResult(businessResult);
		}

		private static BusinessResult<AttachmentEntity> CreateEntity(KeyValuePair<FileInfo, FileInfo> keyValuePair, AttachmentMode mode = AttachmentMode.Browse)
		{
			var businessResult = new BusinessResult<AttachmentEntity>();
			var fileInfoSource = keyValuePair.Key;
			var fileInfoDest = keyValuePair.Value;
			// A destination equal to its source means nothing was copied or moved, so Copy or Move
			// falls back to Browse and a cancel won't delete the file. Scan is exempt, because
			// scanned files map to themselves yet are deleted on cancel.
			if (InternalFileSystemInfoHelper<FileInfo, IFileInfoService, FileInfoService>.CheckEquals(fileInfoSource, fileInfoDest).IsSuccess == true && object.Equals(mode, AttachmentMode.Scan) == false)
			{
				mode = AttachmentMode.Browse;
			}
			// An entity is built only from a successful safe name. Example: source C:\In\a.pdf
			// copied to D:\Out\a.pdf gives FullName D:\Out\a.pdf, OriginalFullName C:\In\a.pdf and
			// OutputPath D:\Out.
			var returnedValue = FileInfoHelper.GetSafeFileName(fileInfoDest);
			businessResult.Merge(returnedValue);
			if (returnedValue.IsSuccess == true && returnedValue.Value != null)
			{
				businessResult.Value = new AttachmentEntity
				{
					Extension = fileInfoDest.Extension,
					FullName = fileInfoDest.FullName,
					Mode = mode,
					OriginalFullName = fileInfoSource.FullName,
					OutputPath = fileInfoDest.DirectoryName,
					SafeFileName = returnedValue.Value,
				};
			}
			return businessResult;
		}

		private static BusinessResult<IList<AttachmentEntity>> CreateEntity(IDictionary<FileInfo, FileInfo> dictFileInfo, AttachmentMode mode = AttachmentMode.Browse)
		{
			var businessResult = new BusinessResult<IList<AttachmentEntity>>();
			if (dictFileInfo != null)
			{
				// All-or-nothing: the first failing pair discards the list and stops the loop,
				// leaving Value null. A null or empty dictionary also yields a successful result
				// whose Value is null.
				List<AttachmentEntity> listAttachment = null;
				foreach (var keyValuePair in dictFileInfo)
				{

					var returnedValue = CreateEntity(keyValuePair, mode);
					businessResult.Merge(returnedValue);
					if (returnedValue.IsSuccess == true && returnedValue.Value != null)
					{
						if (listAttachment == null)
						{
							listAttachment = new List<AttachmentEntity>();
						}
						listAttachment.Add(returnedValue.Value);
					}
					else
					{
						listAttachment = null;
						break;
					}
				}
				if (businessResult.IsSuccess == true && listAttachment != null)
				{
					businessResult.Value = listAttachment;
				}
			}
			return businessResult;
		}

		private static BusinessResult DeleteFile(IEnumerable<string> fileNameList)
		{
			var businessResult = new BusinessResult();

			var returnedValue = InternalFileSystemInfoHelper<FileInfo, IFileInfoService, FileInfoService>.Delete(fileNameList);
			// A missing directory or an IO error during deletion is cleared rather than reported,
			// so those cases don't fail a save or a cancel; other delete errors still pass
			// through.
			if (returnedValue.HasViolations(BusinessErrorKinds.IORef.DeleteDirectoryNotFoundError) == true || returnedValue.HasViolations(BusinessErrorKinds.IORef.DeleteIOError) == true)
			{
				returnedValue.Clear(BusinessErrorKinds.IORef.DeleteDirectoryNotFoundError);
				returnedValue.Clear(BusinessErrorKinds.IORef.DeleteIOError);
			}
			businessResult.Merge(returnedValue);

			return businessResult;
		}

		internal void InitializeContext()
		{
			var businessResult = new BusinessResult();

			if (businessResult.IsSuccess == true)
			{
				// The title comes from the framework resource unless the context supplies a
				// non-empty one; OutputPath and WorkingDirectory are taken straight from the
				// context.
				FormTitle = Core.Instance.GetString("DocumentManagement.Attachment.AttachmentForm.FormTitle");
				if (!string.IsNullOrEmpty(AttachmentContext.FormTitle) == true)
				{
					FormTitle = AttachmentContext.FormTitle;
				}

				OutputPath = AttachmentContext.OutputPath;
				WorkingDirectory = AttachmentContext.WorkingDirectory;
			}

			if (businessResult.IsSuccess == true)
			{
				// Errors from reading FileNameList merge into the result, yet a non-null list is
				// still turned into entities.
				var returnedValue = FileInfoHelper.GetFileInfo(AttachmentContext.FileNameList, false);
				businessResult.Merge(returnedValue);
				if (returnedValue.Value != null)
				{
					var listSource = returnedValue.Value;
					var listDest = returnedValue.Value;

					// Zipping the list with itself maps every FileInfo to itself, so CreateEntity
					// sees source equal to destination and builds Browse entities for files
					// already attached.
					Dictionary<FileInfo, FileInfo> dictionary = listSource.Zip(listDest, (source, dest) => new { source, dest }).ToDictionary(dict => dict.source, dict => dict.dest);

					var returnedValueEntity = CreateEntity(dictionary, AttachmentMode.Browse);
					businessResult.Merge(returnedValueEntity);
					if (returnedValueEntity.IsSuccess == true && returnedValueEntity.Value != null)
					{
						// Replaces the whole entity list and selects the first item.
						CurrentEntities.LoadFrom(returnedValueEntity.Value);
						CurrentItems.MoveCurrentToFirst();
					}
				}
			}

			CheckBusinessResult(businessResult);
		}

		private BusinessResult RaiseSaveExecuted()
		{
			var businessResult = new BusinessResult();

			try
			{
				DisableViewerDisplay = true;

				var attachmentSaved = new List<string>();
				var attachmentModified = new Dictionary<string, string>();
				var attachmentDeleted = new List<string>();

				// Added items are renamed and, in Move mode, their original path is queued for
				// deletion. Modified items are renamed and record the original-to-new path. Every
				// item's FullName enters attachmentSaved once, and the first failed rename stops
				// the loop.
				foreach (AttachmentEntityView entityView in CurrentItems)
				{
					if (entityView.IsAdded == true)
					{
						var updatedEntity = (AttachmentEntity)entityView.UpdatedEntity;

						var returnedValue = RenameFile(updatedEntity);
						businessResult.Merge(returnedValue);
						if (businessResult.IsSuccess == false)
						{
							break;
						}

						switch (entityView.Mode)
						{
							case AttachmentMode.Browse:
							case AttachmentMode.Copy:
							case AttachmentMode.Scan:
								break;
							case AttachmentMode.Move:
								attachmentDeleted.Add(entityView.OriginalFullName);
								break;
							default:
								// Any mode beyond the four known values throws.
								throw new InvalidEnumArgumentException("Mode", (int)entityView.Mode, typeof(AttachmentMode));
						}
					}
					else if (entityView.IsModified == true)
					{
						var updatedEntity = (AttachmentEntity)entityView.UpdatedEntity;

						var returnedValue = RenameFile(updatedEntity);
						businessResult.Merge(returnedValue);
						if (businessResult.IsSuccess == false)
						{
							break;
						}
						if (returnedValue.IsSuccess == true && returnedValue.Value != null)
						{
							// Only an actual rename returns a path, so items whose safe name is
							// unchanged add nothing here.
							attachmentModified.Add(entityView.OriginalFullName, returnedValue.Value);
						}
					}
					if (attachmentSaved.Contains(entityView.FullName) == false)
					{
						attachmentSaved.Add(entityView.FullName);
					}
				}

				if (businessResult.IsSuccess == true)
				{
					// Supprime les fichiers d'origine des fichiers déplacés
					var returnedDeletedValue = DeleteFile(attachmentDeleted);
					// Originals of moved files are removed only after every rename succeeded, so a
					// failed save keeps the source files.
					businessResult.Merge(returnedDeletedValue);
				}

				if (businessResult.IsSuccess == true)
				{
					foreach (AttachmentEntityView entityView in CurrentItems)
					{
						// Once Mode is reset to Browse after a save, a later cancel no longer
						// deletes these saved files.
						if (entityView.Mode != AttachmentMode.Browse)
						{
							((AttachmentEntity)entityView.UpdatedEntity).Mode = AttachmentMode.Browse;
						}
					}

					//	Evènement au module appelant
					OnNotifyAttachment(attachmentModified, attachmentSaved);
				}
				// The list refreshes whether or not the save succeeded, and DisableViewerDisplay
				// is restored even when an exception escapes.
				CurrentItems.Refresh();
			}
			finally
			{
				DisableViewerDisplay = false;
			}

			CheckBusinessResult(businessResult);
			return businessResult;
		}

		private void OnNotifyAttachment(IDictionary<string, string> modifiedItems, IList<string> savedItems)
		{
			// Stores the result for later reading and broadcasts it through the application-scoped
			// AttachmentNotifier instance.
			AttachmentResult = new AttachmentResult(modifiedItems, savedItems, WorkingDirectory);
			var eventArgs = new AttachmentEventArgs(AttachmentResult);
			InstanceFor<AttachmentNotifier>(AttachmentNotifier.AutoDescription).Notify(eventArgs);
		}

		private BusinessResult<string> RenameFile(AttachmentEntity entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}

			var businessResult = new BusinessResult<string>();

			// Renames only when an original safe name exists and differs ignoring case; "Invoice"
			// changed to "invoice" is skipped, and Value then stays null.
			if (entity.OriginalSafeFileName != null && string.Compare(entity.OriginalSafeFileName, entity.SafeFileName, StringComparison.OrdinalIgnoreCase) != 0)
			{
				string fileNameDest = null;
				try
				{
					var safeFileName = entity.SafeFileName + entity.Extension;
					// Path.Combine throws when OutputPath is null or holds invalid characters, and
					// both cases become errors rather than escaping exceptions.
					fileNameDest = Path.Combine(OutputPath, safeFileName);
				}
				catch (ArgumentNullException ex)
				{
					businessResult.AddError(BusinessErrorKinds.IORef.ArgumentNullError, ex.Message);
				}
				catch (ArgumentException ex)
				{
					businessResult.AddError(BusinessErrorKinds.IORef.ArgumentError, ex.Message);
				}

				if (businessResult.IsSuccess == true && string.IsNullOrEmpty(fileNameDest) == false)
				{
					// Example: OutputPath D:\Out, SafeFileName "Report" and Extension ".pdf" move
					// FullName to D:\Out\Report.pdf, which becomes the entity's new FullName and
					// the returned value.
					var returnedValue = FileInfoHelper.Move(entity.FullName, fileNameDest);
					businessResult.Merge(returnedValue);
					if (returnedValue.IsSuccess == true && returnedValue.Value != null)
					{
						var fileInfoDest = returnedValue.Value;

						var returnedValueSafeFilename = FileInfoHelper.GetSafeFileName(fileInfoDest);
						businessResult.Merge(returnedValueSafeFilename);
						if (returnedValueSafeFilename.IsSuccess == true && returnedValueSafeFilename.Value != null)
						{
							entity.SafeFileName = returnedValueSafeFilename.Value;
							entity.FullName = fileInfoDest.FullName; // On met à jour le chemin car il débouche sur un autre fichier
							entity.OriginalSafeFileName = null;
							businessResult.Value = fileInfoDest.FullName;
						}
					}
					// On any failure the entity's SafeFileName reverts to its value before the
					// edit and the pending rename is dropped.
					if (businessResult.IsSuccess == false)
					{
						entity.SafeFileName = entity.OriginalSafeFileName;
						entity.OriginalSafeFileName = null;
					}
					// A canceled rename is cleared after the revert, so it does not fail the save.
					if (businessResult.HasViolations(BusinessErrorKinds.IORef.RenameCanceled) == true)
					{
						businessResult.Clear(BusinessErrorKinds.IORef.RenameCanceled);
					}
				}
			}

			return businessResult;
		}

		private void SelectFile(AttachmentMode mode)
		{
			var businessResult = new BusinessResult();

			// The dialog receives OutputPath and WorkingDirectory and returns
			// source-to-destination FileInfo pairs; a null Value adds nothing.
			var returnedValue = FileDialog.SelectAndCopyFile(OutputPath, WorkingDirectory, true, "IO.FileDialog.SelectFileTitle");
			businessResult.Merge(returnedValue);
			if (returnedValue.Value != null)
			{
				var returnedValueEntity = CreateEntity(returnedValue.Value, mode);
				businessResult.Merge(returnedValueEntity);
				if (returnedValueEntity.IsSuccess == true && returnedValueEntity.Value != null)
				{
					try
					{
						// Ajoute les entités aux entités déjà créées
						DisableViewerDisplay = true;
						CurrentItems.AddRangeEntityWithoutMove(returnedValueEntity.Value);
						CurrentItems.MoveCurrentToLast();
					}
					finally
					{
						DisableViewerDisplay = false;
					}

					// WorkingDirectory follows the picked files only when all sources share one
					// folder, compared case-insensitively, and the stored value is the upper-cased
					// key. Example: C:\Docs\a.pdf and c:\docs\b.pdf form one group, so
					// WorkingDirectory becomes C:\DOCS; files from two folders leave it unchanged.
					var directoryNames = returnedValue.Value.Keys.GroupBy(fileInfo => fileInfo.DirectoryName.ToUpperInvariant()).Select(g => g.Key).ToList();
					switch (directoryNames.Count)
					{
						case 1:
							WorkingDirectory = directoryNames.Single();
							break;
					}
				}
			}

			CheckBusinessResult(businessResult);
		}

		protected override void CancelEditInternal()
		{
			var businessResult = new BusinessResult();

			try
			{
				DisableViewerDisplay = true;

				var listRollback = new List<string>();
				// Files brought in by Copy, Move or Scan are deleted, while Browse entries stay.
				// For Move the original is still in place, because originals are deleted only on
				// save.
				foreach (AttachmentEntityView entityView in CurrentItems)
				{
					switch (entityView.Mode)
					{
						case AttachmentMode.Copy:
						case AttachmentMode.Move:
						case AttachmentMode.Scan:
							// On supprime les fichiers physiques ajoutés
							listRollback.Add(entityView.FullName);
							break;
						case AttachmentMode.Browse:
							break;
						default:
							throw new InvalidEnumArgumentException("mode", (int)entityView.Mode, typeof(AttachmentMode));
					}
				}
				if (businessResult.IsSuccess == true)
				{
					var returnedDeletedValue = DeleteFile(listRollback);
					businessResult.Merge(returnedDeletedValue);
				}
			}
			finally
			{
				DisableViewerDisplay = false;
			}

			CheckBusinessResult(businessResult);
			// The base rollback of the list runs only after the files were deleted; a delete error
			// keeps the edit open.
			if (businessResult.IsSuccess == true)
			{
				base.CancelEditInternal();
			}
		}

		#endregion Private Members

	}

}
