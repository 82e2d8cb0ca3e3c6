using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Lanlavik.Diagnostics;

namespace Lanlavik.IO.Imapi {
	/// <summary>
	/// Provides the ability to write files to CD-R[W] and DVD-R[W] media.
	/// </summary>
	/// <remarks>
	/// <para>This class uses the IMAPI v2 (Image Mastering API) object library.  Currently, CD-ROM and DVD-ROM (single-layer and dual-layer)
	/// are supported.  While Windows Vista or above includes IMAPI v2, you must download IMAPI v2 from
	/// Microsoft's web site for Windows XP computers.</para>
	/// <para>Keep in mind that COMExceptions thrown from this class may warrant a restart of the machine.  For more specific information about
	/// the return values, see Microsoft's, "Developing Applications that Use IMAPI v2" document.</para>
	/// </remarks>
	public class BurningImapiV2 : BurningBase {
		#region Members
		private readonly Hashtable discRecorderList = new Hashtable();
		private MsftDiscRecorder2 _discRecorder;
		private BackgroundWorker _backgroundActionWorker;
		private BurnData _burnData;
		private bool _isBurning;
		private bool _isErasing;
		/// <summary>
		/// BurnOn always overwrites this level with FULL or NONE before each burn.
		/// </summary>
		private IMAPI_BURN_VERIFICATION_LEVEL _verificationLevel = IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_QUICK;
		/// <summary>
		/// Both the data and the erase format objects use this client name.
		/// </summary>
		private const string ClientName = "DiscBurn";
		#endregion

		#region Constructors

		/// <summary>
		/// Creates and initializes an instance of the IMAPI v2 library.
		/// </summary>
		/// <exception cref="COMException">There was a problem intializing the IMAPI v2 MsftDiscMaster2DiscMasterObject class.  This could mean that
		/// IMAPI v2 is not installed or if it is installed not recognized.</exception>
		public BurningImapiV2() {
			Trace.WriteLine("Avant new BurnData", TraceLevel.Verbose);
			_burnData = new BurnData();
			Trace.WriteLine("Après new BurnData", TraceLevel.Verbose);
			// DoWork runs on a thread-pool thread. ProgressChanged and RunWorkerCompleted are
			// raised through the SynchronizationContext current when the job starts, usually the
			// UI thread.
			_backgroundActionWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
			_backgroundActionWorker.DoWork += backgroundActionWorker_DoWork;
			_backgroundActionWorker.RunWorkerCompleted += backgroundActionWorker_RunWorkerCompleted;
			_backgroundActionWorker.ProgressChanged += backgroundActionWorker_ProgressChanged;

			MsftDiscMaster2 discMaster = null;
			try {
				Trace.WriteLine("Avant new MsftDiscMaster2", TraceLevel.Verbose);
				discMaster =new MsftDiscMaster2Class();
				Trace.WriteLine("Après new MsftDiscMaster2", TraceLevel.Verbose);

				if (discMaster == null) {
					Trace.WriteLine("discMaster null!", TraceLevel.Verbose);
				}				
				else {
					Trace.WriteLine("discMaster OK!", TraceLevel.Verbose);
				}
				// check to see if there is support for disc recording
				Trace.WriteLine("Avant IsSupportedEnvironment", TraceLevel.Verbose);
				// In an unsupported environment the constructor returns with no recorders
				// registered. Every device method then finds no key and returns early.
				if (!discMaster.IsSupportedEnvironment) {
					Trace.WriteLine("Après IsSupportedEnvironment KO", TraceLevel.Verbose);
					return;
				}
				Trace.WriteLine("Après IsSupportedEnvironment", TraceLevel.Verbose);
				// wrap the available disc recorders in a class that implements IDiscRecorder2,
				// add them to the discRecorderList hashtable keyed by their VolumePathNames[0],
				// and add their VolumePathNames[0] to the DriverList

				Trace.WriteLine("Avant Count", TraceLevel.Verbose);
				try {
					if (discMaster.Count > 0) {
						//je peux initialiser
						Trace.WriteLine(discMaster[0], TraceLevel.Verbose);
						Trace.WriteLine("Avant foreach", TraceLevel.Verbose);
						foreach (string uniqueRecorderId in discMaster) {
							var discRecorder = new MsftDiscRecorder2Class();
							discRecorder.InitializeDiscRecorder(uniqueRecorderId);

							// Recorders are keyed by their first volume path, for example "E:\",
							// the same form that Path.GetPathRoot plus ToUpperInvariant produces.
							discRecorderList.Add(discRecorder.VolumePathNames[0], discRecorder);
							DriverList.Add(discRecorder.VolumePathNames[0].ToString());

							//by default, initialize the recorder to the first one - I didn't like the
							// InitializeDiscRecorder(uniqueRecorderId) code above, but
							// setting _discRecorder here seems to work
							if (_discRecorder == null) {
								// The first enumerated recorder is the default until a device
								// method selects another.
								_discRecorder = discRecorder;
							}
						}
						Trace.WriteLine("Après foreach", TraceLevel.Verbose);
					}
					else {
						//je peux pas initialiser : je ne renvoie pas d'exception brute
						Trace.WriteLine("pas de foreach car vide !", TraceLevel.Verbose);
					}
				}
				catch(IndexOutOfRangeException) {
					// An index failure ends enumeration. Recorders added before it stay
					// registered.
					Trace.WriteLine("IndexOutOfRangeException !", TraceLevel.Verbose);
				}
			}
			catch (COMException e) {
				Trace.Write(e, TraceLevel.Error);
				// The HRESULT is kept in CurrentError and in the rethrown exception's message.
				CurrentError = string.Format(CultureInfo.InvariantCulture, "Error:{0} - Please install IMAPI2", e.ErrorCode);
				DoError(this, e);
				throw new COMException(CurrentError);
			}
			finally {
				if (discMaster != null) {
					// Only the enumerator is released. The recorders stay referenced through
					// discRecorderList and _discRecorder.
					Marshal.ReleaseComObject(discMaster);
				}
			}
		}

		#endregion

		public override string SupportedMedias(string device) {
			// Any path on the drive maps to its root, so "e:\folder" becomes "E:\" and matches the
			// VolumePathNames[0] keys. A null or relative path gives no root, so nothing is
			// selected.
			string deviceKey = (device != null) ? Path.GetPathRoot(device) : null;
			if (!string.IsNullOrEmpty(deviceKey)) {
				deviceKey = deviceKey.ToUpperInvariant();
				if (discRecorderList.ContainsKey(deviceKey)) {
					// Selecting a drive here also changes the recorder that a later BurnOn or
					// CleanDrive uses.
					_discRecorder = discRecorderList[deviceKey] as MsftDiscRecorder2;
				}
				else {
					return string.Empty;
				}

				IDiscFormat2Data discFormatData = null;
				try {
					discFormatData = new MsftDiscFormat2DataClass();

					if (!discFormatData.IsRecorderSupported(_discRecorder))
						return "Recorder not supported";

					var sb = new StringBuilder();
					// Profiles that GetProfileTypeString has no label for are skipped, so the
					// result looks like "CD-R, CD-RW, DVD+R" with no empty entries.
					foreach (IMAPI_PROFILE_TYPE profile in _discRecorder.SupportedProfiles) {

						string mediaType = GetProfileTypeString(profile);
						if (!string.IsNullOrEmpty(mediaType)) {
							if (sb.Length > 0)
								sb.Append(", ");
							sb.Append(mediaType);
						}
					}
					return sb.ToString();

				}
				catch (COMException) {
					return "Error getting supported types";
				}
				finally {
					if (discFormatData != null) {
						Marshal.ReleaseComObject(discFormatData);
					}
				}
			}

			// A null or rootless device returns null, an unknown drive returns an empty string,
			// and a COM failure returns a message. Callers must tell these three cases apart.
			return null;
		}

		/// <summary>
		/// Unlisted physical types fall back to the same text as IMAPI_MEDIA_TYPE_UNKNOWN.
		/// </summary>
		private static string GetMediaTypeString(IMAPI_MEDIA_PHYSICAL_TYPE mediaType) {
			switch (mediaType) {
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN: { return "Unknown Media Type"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDROM: { return "CD-ROM"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDR: { return "CD-R"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_CDRW: { return "CD-RW"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDROM: { return "DVD ROM"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDRAM: { return "DVD-RAM"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR: { return "DVD+R"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW: { return "DVD+RW"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR_DUALLAYER: { return "DVD+R Dual Layer"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR: { return "DVD-R"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHRW: { return "DVD-RW"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDDASHR_DUALLAYER: { return "DVD-R Dual Layer"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DISK: { return "random-access writes"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSRW_DUALLAYER: { return "DVD+RW DL"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDROM: { return "HD DVD-ROM"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDR: { return "HD DVD-R"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDRAM: { return "HD DVD-RAM"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDROM: { return "Blu-ray DVD (BD-ROM)"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDR: { return "Blu-ray media"; }
				case IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDRE: { return "Blu-ray Rewritable media"; }
			}
			return "Unknown Media Type";
		}

		///<summary>
		/// Obtient la taille du media présent dans le device
		/// </summary>
		///<param name="device"></param>
		///<returns>Retourne la taille du media : 0 si pas de media ou media non lisible/inexistant </returns>
		public override long GetMediaSize(string device) {
			// The result is 0 for an unknown drive, unsupported media, an unknown media type or a
			// COM failure while sizing.
			long freeMediaBytes = 0;
			//une taille à 0 ne sera pas acceptée donc cela explique l'intialisation
			IMAPI_MEDIA_PHYSICAL_TYPE discType = IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN;

			string deviceKey = (device != null) ? Path.GetPathRoot(device) : null;
			if (!string.IsNullOrEmpty(deviceKey)) {
				deviceKey = deviceKey.ToUpperInvariant();
				if (discRecorderList.ContainsKey(deviceKey)) {
					_discRecorder = discRecorderList[deviceKey] as MsftDiscRecorder2;
				}
				else {
					return freeMediaBytes;
				}

				MsftFileSystemImage fileSystemImage = null;
				MsftDiscFormat2Data discFormatData = null;

				// reset anything that might have already been learned about the media
				// in the drive
				try {
					freeMediaBytes = 0;
					discFormatData = new MsftDiscFormat2DataClass();

					// Verify that current media is supported
					if (discFormatData.IsCurrentMediaSupported(_discRecorder)) {

						// Check the media type
						try {
							discFormatData.Recorder = _discRecorder;
							discType = discFormatData.CurrentPhysicalMediaType;
							GetMediaTypeString(CurrentMedia);
						}
						catch (COMException ex) {
							discType = IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN;
							string.Concat(ex.Message, ": Detect Media Type Error");
						}

						// If media is appendable, we must import existing data.
						if (discType != IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN) {

							// Create a new blank file system
							try {
								fileSystemImage = new MsftFileSystemImageClass();
								// I guess we should reset the ChooseImageDefaults for the currently connected media
								// since we don't know what it was connected to when we created the MsftDiscMaster2 object
								fileSystemImage.ChooseImageDefaultsForMediaType(discType);
								// On a disc that already holds sessions, the existing file system
								// is imported first so FreeMediaBlocks counts only the space left
								// after them.
								if (discFormatData.MediaHeuristicallyBlank == false) {
									fileSystemImage.MultisessionInterfaces = discFormatData.MultisessionInterfaces;
									// ImportFileSystem() believed to throw ERROR_CALL_NOT_IMPLEMENTED under
									// Vista if some certain registry key is set or if some other third party
									// software has been installed
									fileSystemImage.ImportFileSystem();
								}

								long totalFreeSectors;
								// Determine size of current media in 2048 byte sectors
								totalFreeSectors = fileSystemImage.FreeMediaBlocks;

								// IMAPI counts free space in 2048-byte blocks, so 359,844 free
								// blocks give 359,844 × 2048 = 736,960,512 bytes.
								freeMediaBytes = 2048 * totalFreeSectors;
							}
							catch (COMException) {
								// It's perfectly valid for UDF, even for non-re-writeable discs!
							}
						}

					}
				}
				finally {
					if (discFormatData != null) {
						Marshal.ReleaseComObject(discFormatData);
					}
					if (fileSystemImage != null) {
						Marshal.ReleaseComObject(fileSystemImage);
					}
				}
			}
			return freeMediaBytes;
		}

		/// <summary>
		/// Detects the media type, and sets the _discRecorder if needed.
		/// </summary>
		/// <param name="device">The drive to detect media on.</param>
		public override void DetectMedia(string device) {

			string deviceKey = (device != null) ? Path.GetPathRoot(device) : null;
			if (!string.IsNullOrEmpty(deviceKey)) {
				deviceKey = deviceKey.ToUpperInvariant();
				if (discRecorderList.ContainsKey(deviceKey)) {
					_discRecorder = discRecorderList[deviceKey] as MsftDiscRecorder2;
				}
				else {
					return;
				}

				MsftFileSystemImage fileSystemImage = null;
				MsftDiscFormat2Data discFormatData = null;

				// reset anything that might have already been learned about the media
				// in the drive
				try {
					// The size is reset before probing so a figure from an earlier disc does not
					// survive a failed detection.
					CurrentTotalDiscSize = 0;
					discFormatData = new MsftDiscFormat2DataClass();
					// Verify that current media is supported
					if (!discFormatData.IsCurrentMediaSupported(_discRecorder)) {
						// Returning from inside try still runs the finally block, so
						// discFormatData is released.
						CurrentMedia = IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN;
						CurrentMediaType = "Media not supported!";
						CurrentTotalDiscSize = 0;
						return;
					}

					// Check the media type
					try {
						discFormatData.Recorder = _discRecorder;
						CurrentMedia = discFormatData.CurrentPhysicalMediaType;
						CurrentMediaType = GetMediaTypeString(CurrentMedia);
					}
					catch (COMException ex) {
						CurrentMedia = IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN;
						CurrentMediaType = ex.Message + ": Detect Media Type Error";
					}

					// If media is appendable, we must import existing data.
					if (CurrentMedia != IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN) {

						// Create a new blank file system
						try {
							fileSystemImage = new MsftFileSystemImageClass();
							fileSystemImage.ChooseImageDefaultsForMediaType(CurrentMedia);
							// I guess we should reset the ChooseImageDefaults for the currently connected media
							// since we don't know what it was connected to when we created the MsftDiscMaster2 object
							if (discFormatData.MediaHeuristicallyBlank == false) {
								fileSystemImage.MultisessionInterfaces = discFormatData.MultisessionInterfaces;
								fileSystemImage.ImportFileSystem();
							}

							// Determine size of current media in 2048 byte sectors
							long totalFreeSectors = fileSystemImage.FreeMediaBlocks;

							CurrentTotalDiscSize = 2048 * totalFreeSectors;
						}
						catch (COMException) {
							// It's perfectly valid for UDF, even for non-re-writeable discs!
						}
					}
					return;
				}
				catch (COMException ex) {
					CurrentMedia = IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN;
					CurrentMediaType = ex.Message + ": Detect Media Error";
					return;
				}
				finally {
					if (discFormatData != null) {
						Marshal.ReleaseComObject(discFormatData);
					}
					if (fileSystemImage != null) {
						Marshal.ReleaseComObject(fileSystemImage);
					}
				}
			}

			return;
		}





		/// <summary>
		/// Unlisted profiles map to an empty string so SupportedMedias leaves them out.
		/// </summary>
		private static string GetProfileTypeString(IMAPI_PROFILE_TYPE profileType) {
			switch (profileType) {
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CD_RECORDABLE: return "CD-R";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_CD_REWRITABLE: return "CD-RW";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVDROM: return "DVD ROM";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_RECORDABLE: return "DVD-R";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_RAM: return "DVD-RAM";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_R: return "DVD+R";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_RW: return "DVD+RW";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_R_DUAL: return "DVD+R Dual Layer";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_REWRITABLE: return "DVD-RW";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_RW_SEQUENTIAL: return "DVD-RW Sequential";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_R_DUAL_SEQUENTIAL: return "DVD-R DL Sequential";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_DASH_R_DUAL_LAYER_JUMP: return "DVD-R Dual Layer";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DVD_PLUS_RW_DUAL: return "DVD+RW DL";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_HD_DVD_ROM: return "HD DVD-ROM";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_HD_DVD_RECORDABLE: return "HD DVD-R";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_HD_DVD_RAM: return "HD DVD-RAM";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_ROM: return "Blu-ray DVD (BD-ROM)";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_R_SEQUENTIAL: return "Blu-ray media Sequential";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_R_RANDOM_RECORDING: return "Blu-ray media";
				case IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_REWRITABLE: return "Blu-ray Rewritable media";
			}
			return string.Empty;
		}

		#region BackgroundWorker Events

		private void backgroundActionWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			BurnData burnData = (BurnData)e.UserState;

			// All three tasks share one BurnData. The erase check is a separate if, but the task
			// can only match one branch.
			if (burnData.task == BURN_MEDIA_TASK.BURN_MEDIA_TASK_FILE_SYSTEM) {
				CurrentStatus = burnData.statusMessage;
				DoBurning(sender);
				DoBurningProgress(sender, e);
			}
			else if (burnData.task == BURN_MEDIA_TASK.BURN_MEDIA_TASK_WRITING) {
				switch (burnData.currentAction) {
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_VALIDATING_MEDIA: {
						CurrentStatus = "Validating current media...";
						break;
					}
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FORMATTING_MEDIA: {
						CurrentStatus = "Formatting media...";
						break;
					}
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_INITIALIZING_HARDWARE: {
						CurrentStatus = "Initializing hardware...";
						break;
					}
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_CALIBRATING_POWER: {
						CurrentStatus = "Optimizing laser intensity...";
						break;
					}
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA: {
						// CurrentPercent changes only during the data-writing action. Other
						// actions keep the last value.
						CurrentPercent = e.ProgressPercentage;
						if (CurrentPercent > 0) {
							CurrentStatus = string.Format(CultureInfo.InvariantCulture, "Progress: {0}%", CurrentPercent);
						}
						else {
							CurrentStatus = "Progress 0%";
						}
						break;
					}
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION: {
						CurrentStatus = "Finalizing writing...";
						break;
					}
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_COMPLETED: {
						CurrentStatus = "Completed!";
						break;
					}
					case IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_VERIFYING: {
						CurrentStatus = "Verifying";
						break;
					}
				}

				DoBurning(sender);
				DoBurningProgress(sender, e);
			}
			if (burnData.task == BURN_MEDIA_TASK.BURN_MEDIA_TASK_ERASE) {
				if ((burnData.elapsedTime > 0) && (burnData.totalTime > 0)) {
					// Erase progress comes from seconds, so 30 elapsed of 120 total shows 25%.
					var percent = (int)((100 * burnData.elapsedTime) / burnData.totalTime);
					CurrentStatus = string.Format(CultureInfo.InvariantCulture, "Progress: {0}%", percent);
					CurrentPercent = percent;
				}
				else {
					CurrentStatus = "Progress 0%";
					CurrentPercent = 0;
				}
				DoErasing(sender);
				DoErasingProgress(sender, e);
			}
		}

		#endregion

		/// <summary>
		/// Both flags and the item list are cleared so the next BurnOn or CleanDrive starts a new
		/// job rather than cancelling.
		/// </summary>
		private void backgroundActionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			if (_isBurning) {
				DoBurned(sender, e);
			}
			else if (_isErasing) {
				DoErased(sender, e);
			}
			_isBurning = false;
			_isErasing = false;
			DoWorkArgs = null;
			IsBeginning = false;
			// ListItems is emptied after every job, successful or not, so items must be added
			// again before the next burn.
			ListItems.Clear();
		}

		private void backgroundActionWorker_DoWork(object sender, DoWorkEventArgs e) {
			if (e.Cancel) {
				DoError(sender, new WarningException("User has canceled."));
				return;
			}

			// DoWorkArgs is exposed only while IsBeginning is set by BurnOn or CleanDrive.
			if (IsBeginning) {
				DoWorkArgs = e;
			}
			else {
				DoWorkArgs = null;
			}

			MsftDiscFormat2Data discFormatData = null;
			MsftDiscFormat2Erase discFormatErase = null;

			try {
				// Exactly one of the two flags is set by BurnOn or CleanDrive. If both were set,
				// neither branch would run.
				if (_isBurning && !_isErasing) {
					// new discFormatData to be used if burning of a CD is required
					discFormatData = new MsftDiscFormat2DataClass {
						Recorder = _discRecorder,
						ClientName = ClientName,
						ForceMediaToBeClosed = CloseMedia
					};

					// Set the verificationLevel.
					((IBurnVerification)discFormatData).BurnVerificationLevel = _verificationLevel;

					object[] multisessionInterfaces = null;
					// MultisessionInterfaces is read only when the disc is not blank. A null value
					// tells CreateMediaFileSystem to start a fresh image instead of appending a
					// session.
					if (discFormatData.MediaHeuristicallyBlank == false) {
						multisessionInterfaces = discFormatData.MultisessionInterfaces;
					}

					IStream fileSystem;
					// False means either cancellation or a failure that CreateMediaFileSystem has
					// already reported through DoError. Result -1 marks both cases.
					if (CreateMediaFileSystem(_discRecorder, multisessionInterfaces, out fileSystem) == false) {
						// The create media file system method will return false if the background thread
						// cancellation is pending.
						e.Result = -1;
						return;
					}
					// The handler is attached only around Write, so write progress is reported
					// only while the disc is being written.
					discFormatData.Update += discFormatData_Update;
					// IDiscFormat2Data.Write() may throw an exception
					try {
						discFormatData.Write(fileSystem);
						e.Result = 0;
					}
					catch (COMException ex) {
						CurrentError = "IDiscFormat2Data.Write failed";
						e.Result = ex.ErrorCode;
						DoError(sender, ex);
					}
					finally {
						if (fileSystem != null) {
							// FinalReleaseComObject drops every runtime reference to the image
							// stream, whether or not Write succeeded.
							Marshal.FinalReleaseComObject(fileSystem);
						}
					}
					discFormatData.Update -= discFormatData_Update;
				}
				else if (!_isBurning && _isErasing) {
					// new discFormatData to be used if erase of a CDRW is required
					discFormatErase = new MsftDiscFormat2EraseClass {
						Recorder = _discRecorder,
						ClientName = ClientName,
						FullErase = FullErase
					};

					discFormatErase.Update += discFormatErase_Update;
					// IDiscFormat2Erase.EraseMedia() may throw an exception
					try {
						discFormatErase.EraseMedia();
						e.Result = 0;
					}
					catch (COMException ex) {
						CurrentError = "IDiscFormat2Data.Erase failed";
						e.Result = ex.ErrorCode;
						DoError(sender, ex);
					}
					discFormatErase.Update -= discFormatErase_Update;
				}

				// The disc is ejected after a burn or erase whether it succeeded or failed, but
				// not when a COM failure occurs earlier in the outer try.
				if (EjectMedia) {
					_discRecorder.EjectMedia();
				}
			}
			catch (COMException ex) {
				// This catch covers COM failures while creating or configuring the format objects,
				// outside the inner Write and EraseMedia handlers.
				CurrentError = "";
				e.Result = ex.ErrorCode;
				DoError(sender, ex);
			}
			finally {
				if (discFormatData != null) {
					Marshal.ReleaseComObject(discFormatData);
				}
				if (discFormatErase != null) {
					Marshal.ReleaseComObject(discFormatErase);
				}
			}
		}

		private void discFormatData_Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender,
										   [In, MarshalAs(UnmanagedType.IDispatch)] object progress) {
			// Cancellation is honoured from inside the write callback. CancelWrite stops the write
			// and this update is not reported.
			if (_backgroundActionWorker.CancellationPending) {
				((IDiscFormat2Data)sender).CancelWrite();
				return;
			}

			var prog = (IDiscFormat2DataEventArgs)progress;

			_burnData.task = BURN_MEDIA_TASK.BURN_MEDIA_TASK_WRITING;

			_burnData.elapsedTime = prog.ElapsedTime;
			_burnData.remainingTime = prog.RemainingTime;
			_burnData.totalTime = prog.TotalTime;
			_burnData.currentAction = prog.CurrentAction;
			_burnData.startLba = prog.StartLba;
			_burnData.sectorCount = prog.SectorCount;
			_burnData.lastReadLba = prog.LastReadLba;
			_burnData.lastWrittenLba = prog.LastWrittenLba;
			_burnData.totalSystemBuffer = prog.TotalSystemBuffer;
			_burnData.usedSystemBuffer = prog.UsedSystemBuffer;
			_burnData.freeSystemBuffer = prog.FreeSystemBuffer;

			// Progress is the sectors written since StartLba over SectorCount. With StartLba 0,
			// LastWrittenLba 150,000 and SectorCount 300,000 this reports 50%.
			var writtenSectors = (long)(_burnData.lastWrittenLba - _burnData.startLba);

			// for now, don't report a progress percentage that we don't have
			var progressPercentage = 0;
			// Before the first sector is written, or while SectorCount is still 0, progress stays
			// 0 so the division never runs with a zero divisor.
			if ((writtenSectors > 0) && (_burnData.sectorCount > 0)) {
				progressPercentage = (int)((100 * writtenSectors) / _burnData.sectorCount);
			}
			_backgroundActionWorker.ReportProgress(progressPercentage, _burnData);
		}

		private void discFormatErase_Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender,
										   [In] int elapsedSeconds, [In] int estimatedTotalSeconds) {
			int progressPercentage = 0;
			if ((elapsedSeconds > 0) && (estimatedTotalSeconds > 0)) {
				// Integer percentage: 45 seconds elapsed of an estimated 180 gives 25.
				progressPercentage = (elapsedSeconds * 100) / estimatedTotalSeconds;
			}

			_burnData.task = BURN_MEDIA_TASK.BURN_MEDIA_TASK_ERASE;
			_burnData.elapsedTime = elapsedSeconds;
			_burnData.totalTime = estimatedTotalSeconds;
			_backgroundActionWorker.ReportProgress(progressPercentage, _burnData);
		}

		/// <summary>
		/// Creates an ISO9660/Joliet file system image onto a stream.
		/// </summary>
		/// <param name="discRecorder">The IDiscRecorder class to use to create the file system.</param>
		/// <param name="multisessionInterfaces">An object created by the IDiscFormat2Data object</param>
		/// <param name="dataStream">The COM stream that hold the file system</param>
		/// <returns>The created file system image in an IStream (dataStream)</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private bool CreateMediaFileSystem(IDiscRecorder2 discRecorder, object[] multisessionInterfaces, out IStream dataStream) {
			MsftFileSystemImage fileSystemImage = null;

			try {
				// Create a new file system based on the chosen recorders capabilities
				fileSystemImage = new MsftFileSystemImageClass();
				fileSystemImage.ChooseImageDefaults(discRecorder);

				// Set the file system type and filename - this could also add other
				// file system types to be included on the media
				fileSystemImage.FileSystemsToCreate = FsiFileSystems.Iso9660 | FsiFileSystems.Joliet;

				fileSystemImage.VolumeName = VolumeName;
				fileSystemImage.Update += fileSystemImage_Update;

				// If there are existing sessions on this disc, import them now so when adding
				// content it's added in the next session of a multi-session disc.  If this step
				// is missed the disc will be finalized and not allow adding any additional content.
				if (multisessionInterfaces != null) {
					fileSystemImage.MultisessionInterfaces = multisessionInterfaces;
					fileSystemImage.ImportFileSystem();
				}

				// get root directory of image
				IFsiDirectoryItem root = fileSystemImage.Root;

				// add the items of the list to the image
				foreach (IMediaItem t in ListItems) {
					// Cancellation is checked between items. An item already being added finishes
					// first.
					if (_backgroundActionWorker.CancellationPending) {
						break;
					}

					t.AddToFileSystem(root);
				}

				// The image handler is detached before CreateResultImage, so only item additions
				// report progress.
				fileSystemImage.Update -= fileSystemImage_Update;

				// If cancel was selected, finish here
				if (_backgroundActionWorker.CancellationPending) {
					dataStream = null;
					return false;
				}

				IFileSystemImageResult result = fileSystemImage.CreateResultImage();
				dataStream = result.ImageStream;
			}
			catch (COMException ex) {
				CurrentError = "Create File System Error";
				dataStream = null;
				DoError(this, ex);
				return false;
			}
			catch (IOException ex) {
				CurrentError = "Create File IO Error";
				dataStream = null;
				DoError(this, ex);
				return false;
			}
			catch (Exception ex) {
				CurrentError = "Error";
				dataStream = null;
				DoError(this, ex);
				return false;
			}
			finally {
				if (fileSystemImage != null) {
					// Only the image builder is released here. The stream returned in dataStream
					// is released by the caller.
					Marshal.ReleaseComObject(fileSystemImage);
				}
			}
			return true;
		}

		private void fileSystemImage_Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender,
											[In, MarshalAs(UnmanagedType.BStr)] string currentFile, [In] int copiedSectors, [In] int totalSectors) {
			int percentProgress = 0;
			if ((copiedSectors > 0) && (totalSectors > 0)) {
				// Integer percentage: 512 of 2048 sectors copied gives 25.
				percentProgress = (copiedSectors * 100) / totalSectors;
			}

			// Updates without a file name are not reported at all.
			if (!string.IsNullOrEmpty(currentFile)) {
				try {
					// FileInfo is used only to take the file name. Any failure falls back to a
					// generic message and the update is still reported.
					var currentFileInfo = new FileInfo(currentFile);
					_burnData.statusMessage = "Adding \"" + currentFileInfo.Name + "\" to image...";
				}
				catch (ArgumentNullException ex) {
					Trace.WriteLine("fileSystemImage_Update error on 'FileInfo':", TraceLevel.Verbose);
					Trace.Write(ex.Message, TraceLevel.Verbose);
					_burnData.statusMessage = "Adding file to image...";
				}
				catch (ArgumentException ex) {
					Trace.WriteLine("fileSystemImage_Update error on 'FileInfo':", TraceLevel.Verbose);
					Trace.Write(ex.Message, TraceLevel.Verbose);
					_burnData.statusMessage = "Adding file to image...";
				}
				catch (System.Security.SecurityException ex) {
					Trace.WriteLine("fileSystemImage_Update error on 'FileInfo':", TraceLevel.Verbose);
					Trace.Write(ex.Message, TraceLevel.Verbose);
					_burnData.statusMessage = "Adding file to image...";
				}
				catch (UnauthorizedAccessException ex) {
					Trace.WriteLine("fileSystemImage_Update error on 'FileInfo':", TraceLevel.Verbose);
					Trace.Write(ex.Message, TraceLevel.Verbose);
					_burnData.statusMessage = "Adding file to image...";
				}
				catch (PathTooLongException ex) {
					Trace.WriteLine("fileSystemImage_Update error on 'FileInfo':", TraceLevel.Verbose);
					Trace.Write(ex.Message, TraceLevel.Verbose);
					_burnData.statusMessage = "Adding file to image...";
				}
				catch (NotSupportedException ex) {
					Trace.WriteLine("fileSystemImage_Update error on 'FileInfo':", TraceLevel.Verbose);
					Trace.Write(ex.Message, TraceLevel.Verbose);
					_burnData.statusMessage = "Adding file to image...";
				}
				_burnData.task = BURN_MEDIA_TASK.BURN_MEDIA_TASK_FILE_SYSTEM;
				// Every report passes the same _burnData instance, so the ProgressChanged handler
				// reads whatever its fields hold when it runs, not a snapshot.
				_backgroundActionWorker.ReportProgress(percentProgress, _burnData);
			}
		}

		#region Methods

		/// <summary>
		/// Burns the selected file(s)/folder to disc.
		/// </summary>
		/// <param name="drive">Drive letter.</param>
		/// <param name="verifyAfterBurning"></param>
		public override void BurnOn(string drive, bool verifyAfterBurning) {
			string deviceKey = (drive != null) ? Path.GetPathRoot(drive) : null;
			if (!string.IsNullOrEmpty(deviceKey)) {
				deviceKey = deviceKey.ToUpperInvariant();
				if (discRecorderList.ContainsKey(deviceKey)) {
					_discRecorder = discRecorderList[deviceKey] as MsftDiscRecorder2;
				}
				else {
					return;
				}

				// Calling BurnOn again while a burn is running requests cancellation instead of
				// starting a second job.
				if (_isBurning) {
					_backgroundActionWorker.CancelAsync();
				}
				else if (!_isErasing) {
					// Verification is either full or none. The quick level set at construction is
					// never used for a burn.
					_verificationLevel = verifyAfterBurning ? IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_FULL : IMAPI_BURN_VERIFICATION_LEVEL.IMAPI_BURN_VERIFICATION_NONE;

					_isBurning = true;
					IsBeginning = true;
					_burnData.uniqueRecorderId = _discRecorder.ActiveDiscRecorder;

					_backgroundActionWorker.RunWorkerAsync(_burnData);
				}
			}
		}

		/// <summary>
		/// Cleans the drive.
		/// </summary>
		/// <param name="driveName">Name of the drive.</param>
		public override void CleanDrive(string driveName) {
			string deviceKey = (driveName != null) ? Path.GetPathRoot(driveName) : null;
			if (!string.IsNullOrEmpty(deviceKey)) {
				deviceKey = deviceKey.ToUpperInvariant();
				if (discRecorderList.ContainsKey(deviceKey)) {
					_discRecorder = discRecorderList[deviceKey] as MsftDiscRecorder2;
				}
				else {
					return;
				}

				// Calling CleanDrive again while an erase is running requests cancellation instead
				// of starting a second job.
				if (_isErasing) {
					_backgroundActionWorker.CancelAsync();
				}
				else if (!_isBurning) {
					_isErasing = true;
					IsBeginning = true;
					_burnData.uniqueRecorderId = _discRecorder.ActiveDiscRecorder;

					_backgroundActionWorker.RunWorkerAsync(_burnData);
				}
			}
		}

		#endregion

		protected override void DisposeUnmanagedResources() {
		}
	}
}
