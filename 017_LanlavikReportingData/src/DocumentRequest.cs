/*
 * Pulls the data for a document from the registered behaviors. RequestData asks for one report
 * after another, loads each report's description, and requests its backgrounds, styles and unique
 * and detail field data. It then walks the report's iterations with RequestIterationOccurrences,
 * asking occurrence by occurrence until the behaviors report none left. A
 * DocumentPackageProvideBehavior attached for the call collects the output file, which becomes the
 * result on success. A DataTimeout or DataSizeOut handler may choose Break: the context it returns
 * marks the interrupted report and iteration and is kept in Context, and a later RequestData call
 * resumes from there.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Data.Internal;

using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Data.ReportDescription.Internal;
using Lanlavik.Reporting.Data.Behaviors;

using ReqBeh = Lanlavik.Reporting.Data.Behaviors.Request;
using ProvBeh = Lanlavik.Reporting.Data.Behaviors.Provide;

namespace Lanlavik.Reporting.Data
{
	public class DocumentRequest
	{
		/// <summary>
		/// Assigned only in the constructor, so RequestBehaviors and ProvideBehaviors always expose
		/// the same live collections.
		/// </summary>
		private BehaviorManager _behaviorManager = null;
		/// <summary>
		/// True only while the first report of a call started without a resume context is
		/// processed. It is set at the start of RequestData and cleared after each report is
		/// finalized, and it reaches behaviors through the event args.
		/// </summary>
		private bool _isRequestDataNew = false;
		public Collection<Behaviors.Request.IRequestBehavior> RequestBehaviors
		{
			get { return _behaviorManager.RequestBehaviors; }
		}
		public Collection<Behaviors.Provide.IProvideBehavior> ProvideBehaviors
		{
			get { return _behaviorManager.ProvideBehaviors; }
		}

		/// <summary>
		/// Null for a fresh run; holds the resume point after a Break. While it is non-null,
		/// RequestIterationOccurrences skips every component outside the interrupted iteration's
		/// family. It is cleared once that iteration has been re-entered and an occurrence fetched.
		/// </summary>
		public ReportDataContext Context { get; set; }

		/// <summary>
		/// Stamped into a break context so that a resume can check it restarts the same report.
		/// </summary>
		private string _currentReportName = string.Empty;
		/// <summary>
		/// Occurs when a data request time exeeded timeout duration.
		/// </summary>
		public event EventHandler<DataTimeoutEventArgs> DataTimeout;
		/// <summary>
		/// Occurs when a document size exeeded data size.
		/// </summary>
		public event EventHandler<DataSizeOutEventArgs> DataSizeOut;

		public DocumentRequest()
		{
			_behaviorManager = new BehaviorManager();
		}

		/// <summary>
		/// Depth-first search over the iteration tree. With A containing B and B containing C,
		/// looking up C's id from A recurses A, B, C and returns true. A null or empty child list
		/// ends that branch with false.
		/// </summary>
		private bool IsIterationIdInIterationFamily(string iterationId, Iteration iterationFamily)
		{
			if (iterationFamily.Id == iterationId)
			{
				return true;
			}
			else if (iterationFamily.IterationChilds != null && iterationFamily.IterationChilds.Count > 0)
			{
				foreach (Iteration iterationChild in iterationFamily.IterationChilds)
				{
					if (IsIterationIdInIterationFamily(iterationId, iterationChild))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Pulls data for each ordered component of one container and stops at the first failed
		/// result, which has already been merged into brRequest. An iteration fetches occurrences
		/// in a loop and recurses into itself after every existing occurrence. Detail and array
		/// parts loop over their own occurrences. The stopwatch is passed by ref, so clearing it
		/// deep in the recursion turns off timeout checks for the rest of the run.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void RequestIterationOccurrences(ContainerBase rootContainer, DataBreakingParameters dataBreaking, ref Stopwatch stopwatch, ref BusinessResult<DocumentPackage> brRequest)
		{
			Collection<ReqBeh.FieldData> fieldsData;
			Iteration iterationDescription;
			ReqBeh.NeedIterationOccurrenceDataEventArgs needIterationOccurrence;
			SplitDataEventArgs splitEventArgs;
			// Reset for each occurrence, so a size check never reuses a value measured for an
			// earlier occurrence.
			long dataSize = 0;//bytes
			ProvBeh.UpdateDataSizeEventArgs updateDataSizeEventArgs;
			DataTimeoutEventArgs dataTimeoutEventArgs;
			DataSizeOutEventArgs dataSizeOutEventArgs;
			foreach (ReportElement component in rootContainer.OrderedComponents)
			{
				fieldsData = null;
				iterationDescription = component as Iteration;
				if (iterationDescription != null)
				{
					// During a resume, an iteration is entered only if it is the interrupted one
					// or one of its ancestors. Components after that point are read normally once
					// Context has been cleared.
					if (Context == null
						|| IsIterationIdInIterationFamily(Context.IterationId, iterationDescription))
					{
						fieldsData = ReqBeh.FieldData.GetFieldsData(iterationDescription.Fields);
						// Numbering starts at 1, and the same args object serves every occurrence,
						// so behaviors see OccurrenceNumber grow.
						needIterationOccurrence = new ReqBeh.NeedIterationOccurrenceDataEventArgs(iterationDescription, 1, fieldsData, Context, _isRequestDataNew);

						do
						{
							#region Contexte de l'itération (pour le reprise)
							if (Context != null)
							{
								if (Context.IterationId == iterationDescription.Id)
								{
									splitEventArgs = new SplitDataEventArgs(iterationDescription);
									splitEventArgs.Context = this.Context;
									_behaviorManager.NotifyDataContinue(iterationDescription, splitEventArgs);
									brRequest.Merge(splitEventArgs.BusinessResult);
									if (!splitEventArgs.BusinessResult.IsSuccess)
									{
										return;
									}
								}
							}
							#endregion

							// A fresh result for each occurrence stops earlier errors from being
							// merged into brRequest twice.
							needIterationOccurrence.BusinessResult = new BusinessResult();

							dataSize = 0;
							_behaviorManager.NeedIterationOccurrenceData(this, needIterationOccurrence);
							brRequest.Merge(needIterationOccurrence.BusinessResult);
							if (!needIterationOccurrence.BusinessResult.IsSuccess)
							{
								return;
							}
							#region Contrôle des données récupérées
							// Contrôle de la taille max des données
							if (dataBreaking != null
								&& dataBreaking.MaxSize != null && dataBreaking.MaxSize > DataBreakingParameters.MinDataSize)
							{
								// Size is measured only when a MaxSize above
								// DataBreakingParameters.MinDataSize is set. Otherwise dataSize
								// stays 0 and the size check below never fires.
								updateDataSizeEventArgs = new ProvBeh.UpdateDataSizeEventArgs(this.Context, this._isRequestDataNew);
								_behaviorManager.UpdateDataSize(this, updateDataSizeEventArgs);
								brRequest.Merge(updateDataSizeEventArgs.BusinessResult);
								if (updateDataSizeEventArgs.BusinessResult.IsSuccess)
								{
									dataSize = updateDataSizeEventArgs.DataSize;
								}
								else
								{
									return;
								}
							}
							#endregion

							#region Reset du contexte de l'itération (pour le reprise)
							if (Context != null)
							{
								if (Context.IterationId == iterationDescription.Id)
								{
									// The resume point has been reached and an occurrence fetched,
									// so normal processing, including the limit checks, starts
									// again from here.
									Context = null;
								}
							}
							#endregion

							#region Traitement des occurences enfant
							if (needIterationOccurrence.IsOccurrenceExist)
							{
								RequestIterationOccurrences(iterationDescription, dataBreaking, ref stopwatch, ref brRequest);
								if (!brRequest.IsSuccess)
								{
									return;
								}
								// Retour au parent dans un contexte de reprise
								if (Context != null && IsIterationIdInIterationFamily(Context.IterationId, iterationDescription))
								{
									// A break raised anywhere inside this iteration's subtree
									// unwinds through every ancestor without fetching further
									// occurrences.
									return;
								}
								needIterationOccurrence.OccurrenceNumber += 1;

								if (Context == null)
								{
									#region Contrôle de datetime
									// Fires only when a stopwatch is running, a DataTimeout
									// handler exists and the elapsed time exceeds TimeOut. With a
									// 30-second limit, it fires after the first occurrence,
									// children included, that completes past 30 seconds.
									if (stopwatch != null && dataBreaking != null
										&& stopwatch.Elapsed > dataBreaking.TimeOut && this.DataTimeout != null)
									{
										dataTimeoutEventArgs = new DataTimeoutEventArgs(iterationDescription, stopwatch.Elapsed);
										this.DataTimeout(this, dataTimeoutEventArgs);
										brRequest.Merge(dataTimeoutEventArgs.BusinessResult);
										if (dataTimeoutEventArgs.BusinessResult.IsSuccess)
										{
											switch (dataTimeoutEventArgs.Action)
											{
												case DataTimeoutAction.Continue:
													break;
												case DataTimeoutAction.Break:
													// Break needs a context from the handler. That
													// context is stamped with this iteration and the
													// current report name, stored as the resume point,
													// and the walk then unwinds.
													if (dataTimeoutEventArgs.Context == null)
													{
														throw new ReportingDataException("A context must be specified.");
													}
													dataTimeoutEventArgs.Context.IterationId = iterationDescription.Id;
													dataTimeoutEventArgs.Context.IterationName = iterationDescription.Name;
													dataTimeoutEventArgs.Context.ReportName = _currentReportName;
													Context = dataTimeoutEventArgs.Context;
													_behaviorManager.NotifyDataBreak(iterationDescription, dataTimeoutEventArgs);
													// Each violation is inserted at index 0, so they
													// land ahead of earlier violations and in reverse of
													// the handler's order.
													foreach (BusinessViolation violation in dataTimeoutEventArgs.BusinessResult.AllErrors())
													{
														brRequest.Violations.Insert(0, violation);
													}//recopie des rapport d'erreurs dans le rapport du comportement demandeur de requête.
													return;
												default:
													// Any other action drops the shared stopwatch, so no
													// later iteration in this run checks the timeout
													// again.
													stopwatch = null;
													break;
											}
										}
										else
										{
											return;
										}
									}
									#endregion
								}

								if (Context == null)
								{
									#region Contrôle de la taille des données
									// Contrôle de la taille max des données
									if (dataBreaking != null
										&& dataBreaking.MaxSize != null && dataBreaking.MaxSize > DataBreakingParameters.MinDataSize)
									{
										// Follows the same protocol as the timeout, using the size
										// measured for this occurrence. With MaxSize 1000 and a
										// measured 1200, DataSizeOut is raised: Continue carries
										// on, while Break stores a resume context and returns.
										if (dataSize > dataBreaking.MaxSize && dataBreaking.MaxSize != null && this.DataSizeOut != null)
										{
											dataSizeOutEventArgs = new DataSizeOutEventArgs(iterationDescription, dataSize);
											this.DataSizeOut(this, dataSizeOutEventArgs);
											brRequest.Merge(dataSizeOutEventArgs.BusinessResult);
											if (dataSizeOutEventArgs.BusinessResult.IsSuccess)
											{
												switch (dataSizeOutEventArgs.Action)
												{
													case DataSizeOutAction.Continue:
														break;
													case DataSizeOutAction.Break:
														if (dataSizeOutEventArgs.Context == null)
														{
															throw new ReportingDataException("A context must be specified.");
														}
														dataSizeOutEventArgs.Context.IterationId = iterationDescription.Id;
														dataSizeOutEventArgs.Context.IterationName = iterationDescription.Name;
														dataSizeOutEventArgs.Context.ReportName = _currentReportName;
														Context = dataSizeOutEventArgs.Context;
														_behaviorManager.NotifyDataBreak(iterationDescription, dataSizeOutEventArgs);
														foreach (BusinessViolation violation in dataSizeOutEventArgs.BusinessResult.AllErrors())
														{
															brRequest.Violations.Insert(0, violation);
														}//recopie des rapport d'erreurs dans le rapport du comportement demandeur de requête.
														return;
													default:
														stopwatch = null;
														break;
												}
											}
											else
											{
												return;
											}
										}
									}
									#endregion
								}
							}
							#endregion
						} while (needIterationOccurrence.IsOccurrenceExist);
					}
				}
				else if (Context == null)
				{
					#region Traitement des éléments de données
					// Read only outside a resume. Both kinds loop from occurrence 1 until no
					// occurrence exists, with no time or size checks.
					IterationDetail iterationDetailDescription = component as IterationDetail;
					IterationArray iterationArrayDescription;
					if (iterationDetailDescription != null)
					{
						fieldsData = ReqBeh.FieldData.GetFieldsData(iterationDetailDescription.Fields);
						ReqBeh.NeedDetailOccurrenceDataEventArgs needDetailOccurence = new ReqBeh.NeedDetailOccurrenceDataEventArgs(iterationDetailDescription, 1, fieldsData, Context, _isRequestDataNew);

						do
						{
							needDetailOccurence.BusinessResult = new BusinessResult();
							_behaviorManager.NeedDetailOccurrenceData(this, needDetailOccurence);
							brRequest.Merge(needDetailOccurence.BusinessResult);
							if (!needDetailOccurence.BusinessResult.IsSuccess)
							{
								return;
							}
							if (needDetailOccurence.IsOccurrenceExist)
							{
								needDetailOccurence.OccurrenceNumber += 1;
							}
						} while (needDetailOccurence.IsOccurrenceExist);
					}
					else
					{
						iterationArrayDescription = component as IterationArray;
						if (iterationArrayDescription != null)
						{
							fieldsData = ReqBeh.FieldData.GetFieldsData(iterationArrayDescription.Fields);
							ReqBeh.NeedArrayOccurrenceDataEventArgs needArrayOccurence = new ReqBeh.NeedArrayOccurrenceDataEventArgs(iterationArrayDescription, 1, fieldsData, Context, _isRequestDataNew);

							do
							{
								needArrayOccurence.BusinessResult = new BusinessResult();
								_behaviorManager.NeedArrayOccurrenceData(this, needArrayOccurence);
								brRequest.Merge(needArrayOccurence.BusinessResult);
								if (!needArrayOccurence.BusinessResult.IsSuccess)
								{
									return;
								}
								if (needArrayOccurence.IsOccurrenceExist)
								{
									needArrayOccurence.OccurrenceNumber += 1;
								}
							} while (needArrayOccurence.IsOccurrenceExist);
						}
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// Uses a newly constructed DataBreakingParameters, whose defaults decide any limits.
		/// </summary>
		public BusinessResult<DocumentPackage> RequestData()
		{
			DataBreakingParameters dataBreaking = new DataBreakingParameters();
			return RequestData(dataBreaking);
		}
		[Obsolete("Préférez la surcharge 'RequestData(DataBreakingParameters)'")]
		public BusinessResult<DocumentPackage> RequestData(TimeSpan timeout)
		{
			DataBreakingParameters dataBreaking = new DataBreakingParameters() { TimeOut = timeout };
			return RequestData(dataBreaking);
		}
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public BusinessResult<DocumentPackage> RequestData(DataBreakingParameters dataBreaking)
		{
			// Rejected before any behavior is touched, because nothing else would answer the data
			// requests.
			if (RequestBehaviors.Count == 0)
			{
				throw new InvalidOperationException("At least one RequestBehavior must be added.");
			}

			BusinessResult<DocumentPackage> brRequest = new BusinessResult<DocumentPackage>();

			#region Init
			Stopwatch currentStopwatch = null;
			if (dataBreaking != null)
			{
				// A zero MaxSize or a zero TimeOut throws. A null or TimeSpan.MaxValue timeout
				// starts no stopwatch, so no timeout checks are made.
				if (dataBreaking.MaxSize != null && dataBreaking.MaxSize.Value == 0)
				{
					throw new ArgumentOutOfRangeException("dataBreaking", "size should not have the Zero value.");
				}
				if (dataBreaking.TimeOut != null)
				{
					if (dataBreaking.TimeOut.Value != TimeSpan.MaxValue
						&& dataBreaking.TimeOut != null)
					{
						if (dataBreaking.TimeOut == TimeSpan.Zero)
						{
							throw new ArgumentOutOfRangeException("dataBreaking", "timeout should not have the Zero value.");
						}
						// Started here, so the timeout also covers document initialization and
						// every report of this call.
						currentStopwatch = new Stopwatch();
						currentStopwatch.Start();
					}
				}
			}

			this._isRequestDataNew = (this.Context == null);
			#endregion

			// Attached for this call only. It is removed and disposed on every exit path,
			// including the early return below.
			ProvBeh.DocumentPackageProvideBehavior dpBehavior = new ProvBeh.DocumentPackageProvideBehavior();
			ProvideBehaviors.Add(dpBehavior);
			DocumentEventArgs documentArgs = new DocumentEventArgs();
			_behaviorManager.InitializeDocument(this, documentArgs);
			brRequest.Merge(documentArgs.BusinessResult);
			if (!documentArgs.BusinessResult.IsSuccess)
			{
				ProvideBehaviors.Remove(dpBehavior);
				dpBehavior.Dispose();
				return brRequest;
			}

			// Extraction des données
			// On boucle sur les rapports
			// Jamais d'arrêt sauf erreur
			int reportNumber = -1;
			ReqBeh.NeedReportEventArgs needReport;
			bool isNewReport;
			ReportEventArgs reportEventArgs;
			try
			{
				// Repeats until the behaviors mark the document complete, a break sets Context, or
				// a report-level request fails. A break out of the inner try still runs
				// FinalizeReport.
				while (true)
				{
					needReport = new ReqBeh.NeedReportEventArgs(this.Context);
					_behaviorManager.NeedReport(this, needReport);
					brRequest.Merge(needReport.BusinessResult);
					if (!needReport.BusinessResult.IsSuccess)
					{
						break;
					}

					// A resume must begin with the report that was interrupted; any other report
					// name throws.
					if (this.Context != null
						&& this.Context.ReportName != needReport.ReportName)
					{
						throw new ReportingDataException("The recovery of context must be made\u200Bfrom the report that was interrupted.");
					}
					_currentReportName = needReport.ReportName;

					// False when resuming, so behaviors can continue an existing report rather
					// than start one.
					isNewReport = (Context == null);
					reportEventArgs = new ReportEventArgs();
					reportEventArgs.ReportName = needReport.ReportName;
					reportEventArgs.IsNewReport = isNewReport;
					_behaviorManager.InitializeReport(this, reportEventArgs);
					brRequest.Merge(reportEventArgs.BusinessResult);
					if (!reportEventArgs.BusinessResult.IsSuccess)
					{
						break;
					}
					try
					{
						ReportDataDescriptionLoader reportDataLoader = new ReportDataDescriptionLoader();
						Report report = reportDataLoader.CreateReport(needReport.ReportStream);

						// On resume, the loaded-report notice, backgrounds, styles and unique and
						// detail data are skipped, and only the iteration walk runs.
						if (Context == null)
						{
							// The counter starts at -1, so the first report read from its start is
							// numbered 0. A resumed report does not advance it.
							reportNumber++;
							ReportLoadedEventArgs reportLoadedArgs = new ReportLoadedEventArgs(report, reportNumber, -1, -1, -1);
							_behaviorManager.ReportLoaded(this, reportLoadedArgs);
						}

						if (Context == null)
						{
							#region Back
							ReqBeh.NeedBackgroundEventArgs backgroundEventArgs = new ReqBeh.NeedBackgroundEventArgs();
							// Image 1 is always requested; image 2 is requested only when
							// HasNextImage is set, reusing the same args.
							backgroundEventArgs.ImageIndex = 1;
							_behaviorManager.NeedBackground(this, backgroundEventArgs);
							brRequest.Merge(backgroundEventArgs.BusinessResult);
							if (!backgroundEventArgs.BusinessResult.IsSuccess)
							{
								break;
							}
							if (backgroundEventArgs.HasNextImage)
							{
								backgroundEventArgs.ImageIndex = 2;
								_behaviorManager.NeedBackground(this, backgroundEventArgs);
								brRequest.Merge(backgroundEventArgs.BusinessResult);
								if (!backgroundEventArgs.BusinessResult.IsSuccess)
								{
									break;
								}
							}
							#endregion

							#region DisplayFormatStyle
							ReqBeh.NeedDisplayFormatStyleEventArgs displayFormatStyleArgs = new ReqBeh.NeedDisplayFormatStyleEventArgs();
							_behaviorManager.NeedDisplayFormatStyles(this, displayFormatStyleArgs);
							brRequest.Merge(displayFormatStyleArgs.BusinessResult);
							if (!displayFormatStyleArgs.BusinessResult.IsSuccess)
							{
								break;
							}
							#endregion DisplayFormatStyle

							#region GraphicStyle
							ReqBeh.NeedGraphicStyleEventArgs graphicStyleArgs = new ReqBeh.NeedGraphicStyleEventArgs();
							_behaviorManager.NeedGraphicStyles(this, graphicStyleArgs);
							brRequest.Merge(graphicStyleArgs.BusinessResult);
							if (!graphicStyleArgs.BusinessResult.IsSuccess)
							{
								break;
							}
							#endregion GraphicStyle

							#region Unique
							ReqBeh.NeedUniqueFieldsDataEventArgs fieldsArgs = new ReqBeh.NeedUniqueFieldsDataEventArgs(report);
							_behaviorManager.NeedUniqueFieldsData(this, fieldsArgs);
							brRequest.Merge(fieldsArgs.BusinessResult);
							if (!fieldsArgs.BusinessResult.IsSuccess)
							{
								break;
							}
							#endregion
							#region Detail
							ReqBeh.NeedDetailFieldsDataEventArgs needDetailFieldsData = new ReqBeh.NeedDetailFieldsDataEventArgs(report);
							_behaviorManager.NeedDetailFieldsData(this, needDetailFieldsData);
							brRequest.Merge(needDetailFieldsData.BusinessResult);
							if (!needDetailFieldsData.BusinessResult.IsSuccess)
							{
								break;
							}
							#endregion Detail
						}

						#region Iteration
						RequestIterationOccurrences(report, dataBreaking, ref currentStopwatch, ref brRequest);
						#endregion

						// Ends the loop after the last report or after a break. RequestData can
						// then be called again with Context set to resume.
						if (needReport.IsDocumentCompleted || Context != null)
						{
							break;
						}
					}
					finally
					{
						// FinalizeReport gets a new args object that carries everything merged so
						// far.
						reportEventArgs = new ReportEventArgs();
						reportEventArgs.IsNewReport = isNewReport;
						reportEventArgs.BusinessResult.Merge(brRequest);
						_behaviorManager.FinalizeReport(this, reportEventArgs);
						this._isRequestDataNew = false;
					}
				}
			}
			finally
			{
				// Runs even when the loop throws, and receives every result merged so far.
				documentArgs = new DocumentEventArgs();
				documentArgs.BusinessResult.Merge(brRequest);
				_behaviorManager.FinalizeDocument(this, documentArgs);
				if (currentStopwatch != null)
				{
					currentStopwatch.Stop();
				}
				currentStopwatch = null;

				// The package is read from the provide behavior's file only on success, and its
				// stream is rewound so the caller reads from the start.
				if (brRequest.IsSuccess)
				{
					brRequest.Value = DocumentPackage.FromFile(dpBehavior.DocumentPackageFilePath, true);
					if (brRequest.Value != null && brRequest.Value.Stream != null)
					{
						brRequest.Value.Stream.Seek(0, SeekOrigin.Begin);
					}
				}

				if (dpBehavior != null)
				{
					ProvideBehaviors.Remove(dpBehavior);
					dpBehavior.Dispose();
					dpBehavior = null;
				}
			}
			return brRequest;
		}
	}
}
