/*
 * Provides a form and module that find and delete the lock files named in the three constants
 * below, under a chosen search directory. When a module instance is initialized, a static handler
 * sets the search directory to two levels above the current working directory. The search command
 * fills CurrentEntities from FileHelper.DirSearch. After confirmation, the delete command removes
 * each listed file and keeps the entries whose deletion failed. The form binds
 * ApplicationCommands.Open to the module's folder picker.
 */
namespace Lanlavik.Zenrolin.Common {
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.IO;
	using System.Windows;
	using System.Windows.Input;
	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.Diagnostics;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Input;

	/// <summary>
	/// Ecran de gestion de nettoyage temporaire.
	/// </summary>
	public partial class TemporaryCleaningForm {
		/// <summary>
		/// Constructeur.
		/// </summary>
		public TemporaryCleaningForm() {
			this.InitializeComponent();
			// Must run before the binding below, which reads this.Module.
			this.InitializeModule();

			// The binding captures this Module instance's method, so assigning another module
			// later leaves Open tied to the first one.
			CommandBinding commandBinding = new CommandBinding(ApplicationCommands.Open, this.Module.SearchDirectoryExecute);
			this.CommandBindings.Add(commandBinding);
		}

		/// <summary>
		/// Gets or sets the module of the form.
		/// </summary>
		public TemporaryCleaningModule Module {
			// Casts the shared InternalModule, so it throws if another module type was stored
			// there.
			get { return (TemporaryCleaningModule)this.InternalModule; }

			set { this.InternalModule = value; }
		}

		/// <summary>
		/// Gets a value indicating whether The default scrollable value.
		/// </summary>
		public override bool IsScrollableDefault => false;

		private void InitializeModule() {
			this.Module = new TemporaryCleaningModule();
		}
	}

	/// <summary>
	/// Module de gestion du nettoyage temporaire.
	/// </summary>
	public class TemporaryCleaningModule : UIListModule<TemporaryFile, Lanlavik.Zenrolin.Common.TemporaryCleaning.TemporaryFileView> {
		/// <summary>
		/// File names passed together to DirSearch as the set to look for.
		/// </summary>
		private const string LockParadox = "PARADOX.LCK";
		private const string LockParadoxUser = "PDOXUSRS.LCK";
		private const string NetParadox = "PDOXUSRS.NET";

		/// <summary>
		/// Instance of the module.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<TemporaryFile>>.EntityInstanceProperty<TemporaryCleaningModule> TemporaryCleaningModuleInstance = new ViewBase<ListOfEntities<TemporaryFile>>.EntityInstanceProperty<TemporaryCleaningModule>();

		/// <summary>
		/// Property of SearchTemporaryFilesCommand.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<TemporaryFile>>.ViewCommandProperty<TemporaryCleaningModule> SearchTemporaryFilesCommandProperty = new ViewBase<ListOfEntities<TemporaryFile>>.ViewCommandProperty<TemporaryCleaningModule>("SearchTemporaryFilesCommand", SearchTemporaryFilesCommandExecute);

		/// <summary>
		/// Property of DeleteTemporaryFilesCommand.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<TemporaryFile>>.ViewCommandProperty<TemporaryCleaningModule> DeleteTemporaryFilesCommandProperty = new ViewBase<ListOfEntities<TemporaryFile>>.ViewCommandProperty<TemporaryCleaningModule>("DeleteTemporaryFilesCommand", DeleteTemporaryFilesCommandExecute, DeleteTemporaryFilesCommandCanExecute);

		/// <summary>
		/// Property of SearchDirectory.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<TemporaryFile>>.ViewValueProperty<TemporaryCleaningModule, string> SearchDirectoryProperty = new ViewBase<ListOfEntities<TemporaryFile>>.ViewValueProperty<TemporaryCleaningModule, string>("SearchDirectory");

		/// <summary>
		/// Subscribes once per type, so every module instance gets the default search directory
		/// when it is initialized.
		/// </summary>
		static TemporaryCleaningModule() {
			TemporaryCleaningModuleInstance.Initialized += TemporaryCleaningModuleInstance_Initialized;
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		public TemporaryCleaningModule()
			: base() {
		}

		private static void TemporaryCleaningModuleInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<ListOfEntities<TemporaryFile>, TemporaryCleaningModule> e) {
			// Climbs at most two parents. Example: "C:\App\Bin\Run" gives "C:\App". "C:\Bin" stops
			// at the root and gives "C:\".
			int drivesBeforeReachRootDirectory = 2;

			DirectoryInfo searchDirectory = new DirectoryInfo(Directory.GetCurrentDirectory());
			while (searchDirectory.Parent != null && drivesBeforeReachRootDirectory > 0) {
				searchDirectory = searchDirectory.Parent;
				drivesBeforeReachRootDirectory--;
			}

			e.EntityView.SearchDirectory = searchDirectory.FullName;
		}

		private static void SearchTemporaryFilesCommandExecute(object sender, ViewCommandExecutedEventArgs<TemporaryCleaningModule> e) {
			// Pushes any pending edit in the focused control, such as a typed directory, into the
			// source first; the search runs only when this returns true.
			if (BindingHelper.UpdateSourceFromFocusedElement()) {
				// The wait status is always turned off by the finally block, even if the search
				// throws.
				Wait.EnableWaitStatus();
				try {
					// On réalise la rechercher de fichier temporaire
					var files = new List<FileInfo>();
					FileHelper.DirSearch(e.EntityView.SearchDirectory, new Collection<string> { LockParadox, LockParadoxUser, NetParadox }, files);

					// On reinitialise les fichiers dans le module
					e.EntityView.CurrentEntities.Clear();
					// The previous results were cleared just above, so a search replaces the list
					// rather than adding to it. Size is the file length in bytes.
					foreach (FileInfo file in files) {
						e.EntityView.CurrentEntities.Add(new TemporaryFile { Name = file.FullName, Size = file.Length });
					}

					e.EntityView.CurrentItems.Refresh();
					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.TemporaryCleaningForm.SearchFinished"), MessageBoxButton.OK);
				} finally {
					Wait.DisableWaitStatus();
				}
			}
		}

		private static void DeleteTemporaryFilesCommandCanExecute(object sender, ViewCommandCanExecuteEventArgs<TemporaryCleaningModule> e) {
			// Enabled only when the view shows items. This is the same count named by DependOn on
			// DeleteTemporaryFilesCommand.
			e.CanExecute = e.EntityView.CurrentItems.Count > 0;
		}

		private static void DeleteTemporaryFilesCommandExecute(object sender, ViewCommandExecutedEventArgs<TemporaryCleaningModule> e) {
			var result = DialogBox.Confirm(ApplicationResources.Instance.GetString("Application.TemporaryCleaningForm.ConfirmDeleteFilesMessage"));
			// Both Yes and OK count as consent, whatever buttons the confirm dialog shows.
			if (result == MessageBoxResult.Yes || result == MessageBoxResult.OK) {
				Wait.EnableWaitStatus();

				// Counts files that could not be deleted, for the warning shown after the wait
				// status ends.
				int locked = 0;
				try {
					var filesToRemove = new List<TemporaryFile>();
					// Walks the view rather than the entity list. Entities are collected and
					// removed after the loop, so the collection being enumerated is not changed
					// during it.
					foreach (var file in e.EntityView.CurrentItems) {
						try {
							// File.Delete does not throw for a file that no longer exists, so such
							// an entry is removed like a deleted one.
							File.Delete(file.Name);

							filesToRemove.Add(file.Entity);
						} catch (System.Exception exception) when (exception is IOException || exception is System.UnauthorizedAccessException) {
							// Only IO and access errors are counted and traced, and their entries
							// stay listed. Any other exception leaves the command after the
							// finally block.
							locked++;
							Trace.WriteLine(string.Format(CultureInfo.CurrentUICulture, "Unable to delete file {0}", file.Name));
							Trace.Write(exception);
						}
					}

					foreach (var file in filesToRemove) {
						e.EntityView.CurrentEntities.Remove(file);
					}

					e.EntityView.CurrentItems.Refresh();
				} finally {
					Wait.DisableWaitStatus();
				}

				// The failure count is passed to the resource string for the warning.
				if (locked > 0) {
					DialogBox.Warning(ApplicationResources.Instance.GetString("Application.TemporaryCleaningForm.SomeFilesNotDeletedErrorMessage", locked));
				} else {
					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.TemporaryCleaningForm.AllFilesDeletedMessage"), MessageBoxButton.OK);
				}
			}
		}

		/// <summary>
		/// Gets SearchTemporaryFilesCommand.
		/// </summary>
		public ViewCommand SearchTemporaryFilesCommand 
			=> this.GetValue(SearchTemporaryFilesCommandProperty);

		/// <summary>
		/// Gets DeleteTemporaryFilesCommand.
		/// </summary>
		[DependOn("CurrentItems.Count")]
		public ViewCommand DeleteTemporaryFilesCommand 
			=> this.GetValue(DeleteTemporaryFilesCommandProperty);

		/// <summary>
		/// Gets or sets Directory of search.
		/// </summary>
		public string SearchDirectory {
			get { return this.GetValue(SearchDirectoryProperty); }

			set { this.SetValue(SearchDirectoryProperty, value); }
		}

		/// <summary>
		/// Executed Search Directory command.
		/// </summary>
		/// <param name="sender">Objet appelant.</param>
		/// <param name="e">Evenement d'action.</param>
		internal void SearchDirectoryExecute(object sender, ExecutedRoutedEventArgs e) {
			// Uses the Windows Forms folder dialog. Cancelling leaves SearchDirectory unchanged.
			var sfd = new System.Windows.Forms.FolderBrowserDialog();
			if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				// BeginEdit runs before the assignment, so the new directory is set while the
				// module is in edit mode.
				this.BeginEdit();
				this.SearchDirectory = sfd.SelectedPath;
			}
		}
	}
}
