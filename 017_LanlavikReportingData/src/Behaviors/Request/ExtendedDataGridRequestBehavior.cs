using System;
using System.Data;
using System.Globalization;
using Lanlavik.Diagnostics;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Defines a request behavior which processes
    /// totals columns.
    /// </summary>
    public sealed class ExtendedDataGridRequestBehavior : IRequestBehavior, IBehavior, IRenderBehavior
    {
        /// <summary>
        /// Columns named with this prefix, or with GroupLabelPrefix, are read from the totals
        /// reader rather than from the main data source.
        /// </summary>
        internal const string TotalPrefix = "Total_";
        /// <summary>
        /// Columns with this name, like "Iteration1", are filled with a single space instead of
        /// being read from any reader.
        /// </summary>
        internal const string HeadFootGroupName = "FramerGroup";
        internal const string HeaderPrefix = "Header_";
        internal const string FooterPrefix = "Footer_";
        internal const string GroupLabelPrefix = "Group_";
        /// <summary>
        /// Name of the integer column in the main data that says which totals row belongs to the
        /// current row.
        /// </summary>
        internal const string TotalsId = "TotalsId";

        #region Private Fields

        /// <summary>
        /// Second result set holding the totals and group values. It is only replaced when the host
        /// hands back an open reader, so an earlier reader can stay in use.
        /// </summary>
        private IDataReader _dataTotalReader;
        /// <summary>
        /// Starts at 0 and keeps its value for the life of the instance.
        /// </summary>
        private int _previousTotalsId;
        /// <summary>
        /// True once a row has been read from the current totals reader.
        /// </summary>
        private bool _hasTotalRow;
        #endregion Private Fields

        #region IRequestBehavior Members

        /// <summary>
        /// Occurs when the engine needs a report.
        /// </summary>	
        public event EventHandler<NeedReportEventArgs> NeedReport;

        /// <summary>
        /// Occurs when the engine needs a background.
        /// </summary>	
        public event EventHandler<NeedBackgroundEventArgs> NeedBackground;

        /// <summary>
        /// Occurs when the engine needs a DisplayFormat style.
        /// </summary>	
        public event EventHandler<NeedDisplayFormatStyleEventArgs> NeedDisplayFormatStyle;

        /// <summary>
        /// Occurs when the engine needs a DisplayFormat overload.
        /// </summary>	
        public event EventHandler<NeedDisplayFormatOverLoadEventArgs> NeedDisplayFormatOverload;

        /// <summary>
        /// Occurs when the engine needs a Totals field data.
        /// </summary>	
        public event EventHandler<NeedIterationDataEventArgs> NeedDataTotal;

        /// <summary>
        /// Occurs when the engine needs the display format style for a field.
        /// Launch at the beginning of report generation.
        /// </summary>	
        public event EventHandler<NeedGraphicStyleEventArgs> NeedGraphicStyle;

        /// <summary>
        /// Occurs when the engine needs an unique fields data.
        /// </summary>	
        public event EventHandler<NeedUniqueFieldsDataEventArgs> NeedUniqueFieldsData;

        /// <summary>
        /// Occurs when the engine needs a detail fields data.
        /// </summary>
        public event EventHandler<NeedDetailFieldsDataEventArgs> NeedDetailFieldsData;

        /// <summary>
        /// Occurs when the engine needs a logical unit result set.
        /// </summary>	
        public event EventHandler<NeedIterationDataEventArgs> NeedIterationData;

        /// <summary>
        /// Occurs when the engine needs a detail data result set.
        /// </summary>	
        public event EventHandler<NeedDetailDataEventArgs> NeedDetailData;

        /// <summary>
        /// Occurs when the engine needs an array data result set.
        /// </summary>	
        public event EventHandler<NeedArrayDataEventArgs> NeedArrayData;

        /// <summary>
        /// Event in order to available data fill
        /// </summary>
        public event EventHandler<NewPassGenerationForDSEventArgs> NewPassGeneration;

        /// <summary>
        /// Occurs when a step
        /// </summary> 
        public event EventHandler<GenerationStepEventArgs> GenerationStep;

        /// <summary>
        /// Occurs when engine provide the page number.
        /// </summary>	
        public event EventHandler<ProvidePageNumberEventArgs> ProvidePageNumber;

        /// <summary>
        /// Occurs when a report is generating was loaded. </summary>
        public event EventHandler<ReportLoadedEventArgs> ReportLoaded;

        /// <summary>
        /// Occurs when a Document is generating was initialized.
        /// </summary>
        void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when a Document is generating was finalized.
        /// </summary>
        void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when a Report is generating was initialized.
        /// </summary>
        void IBehavior.InitializeReport(object sender, ReportEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when a Report is generating was finalized.
        /// </summary>
        void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
        {
        }


        /// <summary>
        /// Launched when the report needs to be inflated.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedReport(object sender, NeedReportEventArgs e)
        {
            if (NeedReport != null)
            {
                NeedReport(sender, e);
            }
        }

        /// <summary>
        /// Launched to retrieve the unique data.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            if (NeedUniqueFieldsData != null)
            {
                NeedUniqueFieldsData(sender, e);
            }
        }

        /// <summary>
        /// Launched to retrieve tiles info
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e)
        {
        }

        /// <summary>
        /// Launched to retrieve tiles data
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedTileDataField(object sender, NeedTileDataFieldEventArgs e)
        {
        }

        /// <summary>
        /// Launched to retrieve the detail data.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedDetailFieldsData(object sender, NeedDetailFieldsDataEventArgs e)
        {
            if (NeedDetailFieldsData != null)
            {
                NeedDetailFieldsData(sender, e);
            }
        }

        /// <summary>
        /// Launched to retrieve a specific result set.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedIterationOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Only fetch a row when the engine has not already got one for this occurrence.
            if (!e.IsOccurrenceExist)
            {
                NeedOccurrenceData(sender, e);
            }
        }

        /// <summary>
        /// Raises the handler only when someone is subscribed. The result is the args themselves
        /// when they are iteration data, because the handler fills them in place. It returns null
        /// when nobody is subscribed.
        /// </summary>
        private static IIterationData LaunchEvent<TEventArgs>(
            object sender,
            EventHandler<TEventArgs> eventHandler,
            TEventArgs eventArgs)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, eventArgs);

                var iterationDatas = eventArgs as NeedIterationDataEventArgs;
                if (iterationDatas != null)
                {
                    return iterationDatas;
                }
            }
            return null;
        }


        /// <summary>
        /// Moves the main reader to its next row and fills every field of the occurrence. When a
        /// reader runs out it is closed and dropped, and the host is asked for more data until a
        /// row is found or the data is marked complete.
        /// </summary>
        private void NeedOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e)
        {
            // Marked as handled up front, so it stays handled even when the loop breaks without
            // finding a row.
            e.Handled = true;

            do
            {
                if (e.Iteration.DataSource == null)
                {
                    // The main data is requested before the totals, so a host can prepare both
                    // from the same context.
                    NeedIterationDataEventArgs args = new NeedIterationDataEventArgs(e.Iteration, e.Context);
                    IIterationData iterationData = LaunchEvent(sender, NeedIterationData, args);
                    // The totals request carries no context. Its result is ignored unless it comes
                    // back with an open reader.
                    args = new NeedIterationDataEventArgs(new Iteration("Totalisation", ""), null);
                    var iterationDataTotals = LaunchEvent(sender, NeedDataTotal, args);
                    if (iterationDataTotals != null && iterationDataTotals.DataSource != null)
                    {
                        if (!iterationDataTotals.DataSource.IsClosed)
                        {
                            _dataTotalReader = iterationDataTotals.DataSource;
                            _hasTotalRow = false;
                        }
                    }

                    if (iterationData != null)
                    {
                        if (iterationData.DataSource != null)
                        {
                            if (!iterationData.DataSource.IsClosed)
                            {
                                e.Iteration.DataSource = iterationData.DataSource;
                                e.Iteration.IsDataCompleted = iterationData.IsDataCompleted;
                            }
                        }
                    }
                }

                // The host supplied no open reader, so there is nothing to read. IsOccurrenceExist
                // keeps its previous false value.
                if (e.Iteration.DataSource == null)
                {
                    break;
                }

                e.IsOccurrenceExist = e.Iteration.DataSource.Read();

                if (e.IsOccurrenceExist)
                {
                    // Each field is reset first, so a column that fails to resolve is left empty
                    // rather than keeping the previous row's value.
                    foreach (FieldData fieldData in e.FieldsData)
                    {
                        try
                        {
                            fieldData.Value = null;
                            ImageFieldData imageFieldData = fieldData as ImageFieldData;
                            if (imageFieldData != null)
                            {
                                imageFieldData.ImageName = null;
                            }

                            ListBoxFieldData lisboxFieldData = fieldData as ListBoxFieldData;
                            if (lisboxFieldData != null)
                            {
                                lisboxFieldData.Wording = string.Empty;
                            }

                            // Framing and iteration marker columns have no backing column. A space
                            // gives them non-null content.
                            if (fieldData.Field.DataColumnName == HeadFootGroupName || fieldData.Field.DataColumnName == "Iteration1")
                            {
                                fieldData.Value = " ";
                            }
                            else if (fieldData.Field.DataColumnName.StartsWith(TotalPrefix, StringComparison.CurrentCulture) || fieldData.Field.DataColumnName.StartsWith(GroupLabelPrefix, StringComparison.CurrentCulture))
                            {
                                    int totalsId;
                                    // The cast requires TotalsId to be an int column in the main
                                    // data. A missing column lands in the IndexOutOfRangeException
                                    // handler below.
                                    totalsId = (int)e.Iteration.DataSource.GetValue(e.Iteration.DataSource.GetOrdinal(TotalsId));
                                    // The totals reader advances only when none of its rows has
                                    // been read yet, when the main data moves to
                                    // a new TotalsId, or when the first column of the current
                                    // totals row is DBNull. Example: main rows with TotalsId 5, 5,
                                    // 7 read the first totals row on the first row, reuse it on
                                    // the second, and read the next one on the third. So the
                                    // totals rows must come in the same order as the TotalsId
                                    // groups in the main data.
                                    if (!_hasTotalRow || totalsId != _previousTotalsId || _dataTotalReader.GetValue(0) == DBNull.Value)
                                    {
                                        _dataTotalReader.Read();
                                        _hasTotalRow = true;
                                        _previousTotalsId = totalsId;
                                    }
                                    // A total or group field must name a column that exists in the
                                    // totals reader, not in the main data.
                                    int totalOrdinal = _dataTotalReader.GetOrdinal(fieldData.Field.DataColumnName);
                                    fieldData.Value = _dataTotalReader.GetValue(totalOrdinal);
                            }
                            else
                            {
                                var iOrdinal = e.Iteration.DataSource.GetOrdinal(fieldData.Field.DataColumnName);
                                fieldData.Value = e.Iteration.DataSource.GetValue(iOrdinal);
                            }
                        }
                        catch (IndexOutOfRangeException)
                        {
                            Trace.WriteLine(
                                string.Format(CultureInfo.InvariantCulture,
                                              "The column {0} do not exist in data source.",
                                              fieldData.Field.DataColumnName));
                        }
                    }
                }
                else
                {
                    // At the end of the main rows both readers are closed together. The totals
                    // reader is not set to null, so it keeps pointing at a closed reader until a
                    // new open one replaces it.
                    e.Iteration.DataSource.Close();
                    if (_dataTotalReader != null) // Can be null when NeedIterationData event on OccurrenceData event is not treated
                    {
                        _dataTotalReader.Close();
                    }
                    // Clearing the source makes the next pass of the loop, or the next call, ask
                    // the host for fresh data.
                    e.Iteration.DataSource = null;
                }
            } while (!e.Iteration.IsDataCompleted && !e.IsOccurrenceExist);
        }


        /// <summary>
        /// Launched to retrieve a array.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedArrayOccurrenceData(object sender, NeedArrayOccurrenceDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (NeedArrayData != null)
            {
                // A new args object is built for each call, so anything the handler sets on it is
                // not copied back to e.
                NeedArrayData(sender, new NeedArrayDataEventArgs(e.Iteration, e.Context));
            }
        }

        /// <summary>
        /// Launched when we need to request the detail table.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedDetailOccurrenceData(object sender, NeedDetailOccurrenceDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (NeedDetailData != null)
            {
                // As with arrays, the handler gets a fresh args object built from the iteration
                // and the context.
                NeedDetailData(sender, new NeedDetailDataEventArgs(e.Iteration, e.Context));
            }
        }

        /// <summary>
        /// Launched to retrieve the DisplayFormat style.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
        {
            if (NeedDisplayFormatStyle != null)
            {
                NeedDisplayFormatStyle(sender, e);
            }
        }

        /// <summary>
        /// Launched to retrieve the DisplayFormat overload.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedDisplayFormatOverload(object sender, NeedDisplayFormatOverLoadEventArgs e)
        {
            if (NeedDisplayFormatOverload != null)
            {
                NeedDisplayFormatOverload(sender, e);
            }
        }

        /// <summary>
        /// Launched by the engine when it encounters a Graphic.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
        {
            if (NeedGraphicStyle != null)
            {
                NeedGraphicStyle(sender, e);
            }
        }

        /// <summary>
        /// Launched by the engine when it encounters a Background.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event parameter</param>
        void IRequestBehavior.NeedBackground(object sender, NeedBackgroundEventArgs e)
        {
            if (NeedBackground != null)
            {
                NeedBackground(sender, e);
            }
        }

        #endregion IRequestBehavior Members

        #region IRenderBehavior Members

        void IRenderBehavior.FormNotGenerated(object sender, FormNotGeneratedEventArgs e)
        {
        }

        void IRenderBehavior.NewPassGeneration(object sender, NewPassGenerationEventArgs e)
        {
            if (NewPassGeneration != null)
            {
                if (e != null)
                {
                    // The handler works on its own args carrying only the pass number. Its
                    // business result is then merged back into the engine's args.
                    NewPassGenerationForDSEventArgs newArgs = new NewPassGenerationForDSEventArgs(e.PassNumber);

                    NewPassGeneration(sender, newArgs);
                    // Merging runs only when a handler is subscribed and e is not null. Otherwise
                    // the engine's business result is left as it was.
                    e.BusinessResult.Merge(newArgs.BusinessResult);
                }
            }
        }

        void IRenderBehavior.GenerationStep(object sender, GenerationStepEventArgs e)
        {
            if (GenerationStep != null)
            {
                GenerationStep(sender, e);
            }
        }

        void IRenderBehavior.ProvidePageNumber(object sender, ProvidePageNumberEventArgs e)
        {
            if (ProvidePageNumber != null)
            {
                ProvidePageNumber(sender, e);
            }
        }

        void IRenderBehavior.ReportLoaded(object sender, ReportLoadedEventArgs e)
        {
            if (ReportLoaded != null)
            {
                ReportLoaded(sender, e);
            }
        }
        #endregion
    }
}
