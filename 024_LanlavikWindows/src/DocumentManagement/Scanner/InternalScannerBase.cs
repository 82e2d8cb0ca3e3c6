/*
 * Drives a scanner device through an open, configure, scan and close cycle whose device calls are
 * left to subclasses, and exposes the cycle as IScannerService. Scan first evaluates an output
 * file name. It then opens the source and applies the ScannerConfiguration.DefaultContext settings
 * through the virtual setters. Next it loops over feeder selection and page scanning, closing the
 * source after each pass and reopening it while the device reports auto-split as active.
 * CheckConfiguration only opens the source, applies the settings and closes it again. InAcquiring
 * and FullFileName are per-instance state that only has meaning during Scan, and a finally block
 * resets both.
 */
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.DocumentManagement.Scanner;
using Lanlavik.Data.Internal;
using Lanlavik.Data.IO;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// Subclasses implement the device operations and override only the setters their device
	/// supports; any setter left to the base returns false and is reported as unavailable.
	/// </summary>
	public abstract class InternalScannerBase : IScannerService
	{
		protected InternalScannerBase()
		{
		}

		protected abstract bool CheckAutoSplitPagesActive();
		protected abstract void CloseSource();
		protected abstract BusinessResult OpenSource(bool showVisual = false);
		protected abstract BusinessResult<string> ScanPages();
		protected abstract BusinessResult SelectFeeder();
		protected abstract BusinessResult ShowAdvancedProperties();

		/// <summary>
		/// Target path for the current scan pass, readable by subclasses during ScanPages; Scan
		/// sets it from the evaluated output name, swaps in an indexed name on auto-split passes
		/// and sets it back to null when it finishes.
		/// </summary>
		protected string FullFileName { get; private set; }
		/// <summary>
		/// Per-instance flag that makes a second Scan on this object fail with ScannerAlreadyInUse
		/// while one is still running.
		/// </summary>
		private bool InAcquiring { get; set; }

		/// <summary>
		/// Pushes each configured setting to the opened source, turning every false return into a
		/// ScannerPropertyUnavailable warning so scanning can still go ahead; only the auto-split
		/// check adds an error.
		/// </summary>
		private BusinessResult CheckConfiguration(bool showVisual = false)
		{
			BusinessResult result = new BusinessResult();

			if (!SetEnableDuplex(ScannerConfiguration.DefaultContext.Quality.EnableDuplex))
			{
				result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.Quality_EnableDuplexUnavailable");
			}

			if (!SetPixelType(ScannerConfiguration.DefaultContext.Quality.PixelType))
			{
				result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.Quality_PixelTypeUnavailable");
			}

			if (!SetResolution(ScannerConfiguration.DefaultContext.Quality.Resolution))
			{
				result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.Quality_ResolutionUnavailable");
			}

			if (!SetShowAdvancedProperties(ScannerConfiguration.DefaultContext.Source.ShowAdvancedProperties))
			{
				result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.Source_ShowAdvancedPropertiesUnavailable");
			}

			if (!SetShowGauge(ScannerConfiguration.DefaultContext.Source.ShowGauge))
			{
				result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.Source_ShowGaugeUnavailable");
			}

			// Driver-specific settings follow; an unrecognised driver throws instead of producing
			// a result.
			switch (ScannerConfiguration.DefaultContext.Source.Driver)
			{
				case ScannerDriver.TWAIN:
					if (!SetAutoBrightness(ScannerConfiguration.DefaultContext.TWAIN.AutoBrightness))
					{
						result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.TWAIN_AutoBrightnessUnavailable");
					}

					if (!SetAutoDeskew(ScannerConfiguration.DefaultContext.TWAIN.AutoDeskew))
					{
						result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.TWAIN_AutoDeskewUnavailable");
					}

					if (!SetAutoDiscardBlankPages(ScannerConfiguration.DefaultContext.TWAIN.AutoDiscardBlankPages))
					{
						result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.TWAIN_AutoDiscardBlankPagesUnavailable");
					}

					if (!SetAutoFeed(ScannerConfiguration.DefaultContext.TWAIN.AutoFeed))
					{
						result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.TWAIN_AutoFeedUnavailable");
					}

					if (!SetAutoScan(ScannerConfiguration.DefaultContext.TWAIN.AutoScan))
					{
						result.AddWarning(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.TWAIN_AutoScanUnavailable");
					}

					// Auto-split needs the advanced-properties dialog off and both auto feed and
					// auto scan forced on. For example, with AutoSplitPages true,
					// ShowAdvancedProperties false and both forced setters succeeding, the error
					// depends only on SetAutoSplitPages(true); with ShowAdvancedProperties true
					// the error is added without any setter being called. With AutoSplitPages
					// false, only SetAutoSplitPages(false) is tried. This error kind is not
					// ScannerPropertyUnavailable, so clearing those warnings leaves it in place.
					if ((ScannerConfiguration.DefaultContext.TWAIN.AutoSplitPages && (ScannerConfiguration.DefaultContext.Source.ShowAdvancedProperties || !SetAutoFeed(true) || !SetAutoScan(true))) || !SetAutoSplitPages(ScannerConfiguration.DefaultContext.TWAIN.AutoSplitPages))
					{
						result.AddError(BusinessErrorKinds.DocumentManagementRef.ScannerAutoSplitPagesUnavailable, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.TWAIN_AutoSplitPagesUnavailable");
					}
					break;
				case ScannerDriver.WIA:
					// WIA applies no settings here; its advanced-properties dialog opens only on
					// the visual path, which Scan requests on its first open.
					if (showVisual)
					{
						if (ScannerConfiguration.DefaultContext.Source.ShowAdvancedProperties)
						{
							BusinessResult resultShowAdvanced = ShowAdvancedProperties();
							result.Merge(resultShowAdvanced);
						}
					}
					break;
				default:
					throw new ScannerUnmanagedDriverException(ScannerConfiguration.DefaultContext.Source.Driver);
			}

			return result;
		}

		/// <summary>
		/// Opens the source, passing showSelectSource as OpenSource's flag, and applies the
		/// settings only if the open succeeded. With autoClose false, the
		/// ScannerPropertyUnavailable warnings are dropped and the source stays open for scanning,
		/// but only if the merged result is a success.
		/// </summary>
		private BusinessResult OpenSourceAndCheckConfiguration(bool autoClose = true, bool showSelectSource = true, bool showVisual = false)
		{
			BusinessResult result = new BusinessResult();

			BusinessResult resultOpen = OpenSource(showSelectSource);
			result.Merge(resultOpen);
			if (resultOpen.IsSuccess)
			{
				try
				{
					BusinessResult resultCheckConfiguration = CheckConfiguration(showVisual);
					if (!autoClose) // for TWAIN driver, FeederEnable generate an error 'sane_control_option: property is currently inactive' so not checked for show advanced properties
					{
						resultCheckConfiguration.Clear(BusinessErrorKinds.DocumentManagementRef.ScannerPropertyUnavailable);
					}
					result.Merge(resultCheckConfiguration);
				}
				finally
				{
					// Also runs when CheckConfiguration throws, so a caller that asked to keep the
					// source open only gets it open when everything succeeded.
					if (autoClose || !result.IsSuccess)
					{
						CloseSource();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Runs one acquisition and collects one path for each pass whose ScanPages returned a
		/// non-null value.
		/// </summary>
		private BusinessResult<IEnumerable<string>> Scan()
		{
			BusinessResult<IEnumerable<string>> result = new BusinessResult<IEnumerable<string>>();

			if (InAcquiring)
			{
				result.AddError(BusinessErrorKinds.DocumentManagementRef.ScannerAlreadyInUse, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.ScannerAlreadyInUse");
				return result;
			}

			List<string> fullFilenamesGenerated = new List<string>();
			InAcquiring = true;
			try
			{
				// The output name is evaluated once per Scan, which also creates the output
				// directory; if that fails, the device is never opened.
				BusinessResult<string> resultEvaluateFullFileName = ScannerConfiguration.DefaultContext.Output.EvaluateFullFileName();
				result.Merge(resultEvaluateFullFileName);
				if (resultEvaluateFullFileName.IsSuccess)
				{
					FullFileName = resultEvaluateFullFileName.Value;

					// autoClose false keeps the source open for the first pass; both the
					// source-selection prompt and the WIA advanced-properties dialog may appear
					// here.
					BusinessResult resultOpenSourceAndCheckConfiguration = OpenSourceAndCheckConfiguration(false, true, true);
					result.Merge(resultOpenSourceAndCheckConfiguration);
					if (resultOpenSourceAndCheckConfiguration.IsSuccess)
					{
						bool autoSplitPages = false;
						bool hasBeenScannedOnce = false;
						FileInfo fileInfoOut = new FileInfo(FullFileName);
						// TWAIN : SetAutoSplitPages to true adds 'multifeed detection' in Dialog even if Auto Feed and Scan are false
						// TWAIN driver : when documents are serparated, a lot of information are boxes are unavailable
						// Solution : a recursion is done following the Scan Pages method close to Open Source
						// Conditions of a recursion : AutoSplitPages are active and no issue during Scan Pages
						do
						{
							if (hasBeenScannedOnce)
							{
								// Later passes reopen the closed source with no selection prompt
								// and no visual path; the result is merged, and the loop condition
								// then sees any failure.
								BusinessResult resultOpenSourceAndCheckConfiguration2 = OpenSourceAndCheckConfiguration(false, false);
								result.Merge(resultOpenSourceAndCheckConfiguration2);
							}

							autoSplitPages = CheckAutoSplitPagesActive();
							if (autoSplitPages)
							{
								// Auto-split passes take an indexed name derived from the
								// originally evaluated name held in fileInfoOut, not from the
								// previous pass's name.
								BusinessResult<FileInfo> resultGetNewIndexedFileName = FileInfoHelper.GetNewIndexedFileName(fileInfoOut);
								FullFileName = resultGetNewIndexedFileName.Value.FullName;
							}

							try
							{
								BusinessResult resultSelectFeeder = SelectFeeder();
								result.Merge(resultSelectFeeder);
								if (resultSelectFeeder.IsSuccess)
								{
									BusinessResult<string> resultScanPages = ScanPages();
									result.Merge(resultScanPages);
									// Only a non-null path counts as a generated document; a
									// failed ScanPages can still have added violations to the
									// result.
									if (resultScanPages.Value != null)
									{
										fullFilenamesGenerated.Add(resultScanPages.Value);
									}
								}

								if (autoSplitPages) // not exclusive part of ScanPages, to allow no paper in feeder if there is at least 1 success in scan
								{
									// Running out of paper ends an auto-split run and is not an
									// error once something has been scanned. For example, pass 1
									// writes one file and pass 2 reports no paper: the violation
									// is cleared, the count is 1 so no error is added, and the
									// loop stops with one path.
									if (result.HasViolations(BusinessErrorKinds.DocumentManagementRef.ScannerNoPaperInFeeder))
									{
										result.Clear(BusinessErrorKinds.DocumentManagementRef.ScannerNoPaperInFeeder);

										if (fullFilenamesGenerated.Count == 0) // no success in scan
										{
											result.AddError(BusinessErrorKinds.DocumentManagementRef.ScannerNoDocumentGenerated, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.NoDocumentGenerated");
										}

										autoSplitPages = false; // don't restart a TWAIN scan if no paper in feeder
									}
									else if (result.HasViolations(BusinessErrorKinds.DocumentManagementRef.ScannerNoDocumentGenerated))
									{
										// An empty pass during auto-split is forgiven too, so the
										// loop may carry on.
										result.Clear(BusinessErrorKinds.DocumentManagementRef.ScannerNoDocumentGenerated);
									}
								}
							}
							finally
							{
								// The source is closed after every pass, whether or not it
								// succeeded, which is why later passes must reopen it.
								CloseSource();
								hasBeenScannedOnce = true;
							}
						}
						while (autoSplitPages && result.IsSuccess);
					}
				}
			}
			finally
			{
				// Reset even when a pass throws, so the instance can scan again afterwards.
				FullFileName = null;
				InAcquiring = false;
			}

			// Value is filled only when the whole run succeeded and produced at least one file;
			// otherwise it stays unset and the violations explain why.
			if (result.IsSuccess && fullFilenamesGenerated.Count > 0)
			{
				result.Value = fullFilenamesGenerated;
			}
			return result;
		}

		protected virtual bool SetEnableDuplex(bool value)
		{
			return false;
		}

		protected virtual bool SetPixelType(ScannerPixelType value)
		{
			return false;
		}

		protected virtual bool SetResolution(int value)
		{
			return false;
		}

		protected virtual bool SetShowAdvancedProperties(bool value)
		{
			return false;
		}

		protected virtual bool SetShowGauge(bool value)
		{
			return false;
		}

		protected virtual bool SetAutoBrightness(bool value)
		{
			return false;
		}

		protected virtual bool SetAutoDeskew(bool value)
		{
			return false;
		}

		protected virtual bool SetAutoDiscardBlankPages(bool value)
		{
			return false;
		}

		protected virtual bool SetAutoFeed(bool value)
		{
			return false;
		}

		protected virtual bool SetAutoScan(bool value)
		{
			return false;
		}

		protected virtual bool SetAutoSplitPages(bool value)
		{
			return false;
		}

		#region IScannerService Members
		/// <summary>
		/// Uses the same open-and-apply path, with the selection prompt shown and the source closed
		/// afterwards; showVisual is false, so the WIA dialog never appears and property warnings
		/// are kept.
		/// </summary>
		BusinessResult IScannerService.CheckConfiguration()
		{
			return OpenSourceAndCheckConfiguration(true, true);
		}

		BusinessResult<IEnumerable<string>> IScannerService.Scan()
		{
			return Scan();
		}
		#endregion
	}
}
