using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Data.IO.ReportData;
using System.Collections.ObjectModel;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Comportement par défaut de Scripting.
    /// - Charge en mémoire les populations d'un document.
    /// </summary>
    internal sealed class ReportDataRequestBehavior
        : DisposableBase, IRequestBehavior
    {
        private string _reportDataPath = null;
        private ReportDataReader _reportDataReader = null;

        /// <summary>
        /// Notifie le passage à la partie suivante des données du document.
        /// </summary>
        public event EventHandler<IO.ReportData.NextPartReportDataEventArgs> NextPartReportData;

        /// <summary>
        /// Created lazily on first access and cached; it stays null when the path is empty or the
        /// file does not exist, and every access retries the file check until a reader is built.
        /// </summary>
        private ReportDataReader ReportDataReader
        {
            get
            {
                if (_reportDataReader != null)
                    return _reportDataReader;
                if (!String.IsNullOrEmpty(_reportDataPath) && File.Exists(_reportDataPath))
                {
                    _reportDataReader = new ReportDataReader();
                    // The handler is attached before LoadReportData so that next-part
                    // notifications raised during loading are forwarded too.
                    _reportDataReader.NextPartReportData += this.DoNextPartReportData;
                    _reportDataReader.LoadReportData(_reportDataPath);
                }
                return _reportDataReader;
            }
        }
        
        /// <summary>
        /// Relays the reader's notifications with the reader as sender, so subscribers see the
        /// original source.
        /// </summary>
        private void DoNextPartReportData(object sender, IO.ReportData.NextPartReportDataEventArgs e)
        {
            if (NextPartReportData != null)
                NextPartReportData(sender, e);
        }


        /// <summary>
        /// Demande du modèle de document.
        /// </summary>
        public event EventHandler<NeedReportDataEventArgs> NeedReportData;

        /// <summary>
        /// Constructeur de <see cref="ReportDataRequestBehavior"/>.
        /// </summary>
        public ReportDataRequestBehavior()
            : base()
        {
        }

        /// <summary>
        /// Constructeur de <see cref="ReportDataRequestBehavior"/>.
        /// </summary>
        /// <param name="reportDataPath">the report data file path</param>
        public ReportDataRequestBehavior(String reportDataPath)
            : this()
        {
            // Only stored here; the file is opened on the first request that reads
            // ReportDataReader.
            this._reportDataPath = reportDataPath;
        }

        /// <summary>
        /// Vérifie si le lecteur de fichier de données est présent.
        /// </summary>
        private void CheckIfReportDataReaderIsNotNull()
        {
            // Reading the property here may create and load the reader, so this check also
            // triggers the file load.
            if (ReportDataReader == null)
                throw new ReportingDataException("_reportDataReader cannot be null.");
        }

        /// <summary>
        /// Met à jour la valeur du champ dans le document.
        /// </summary>
        /// <param name="fieldData">Value du message.</param>
        private void SetFieldValue(FieldData fieldData)
        {
            // Image and list box entries carry extra members beyond Value, so the stored entry is
            // cast to the same subtype; a stored entry of another type makes the cast throw.
            var imageFieldData = fieldData as ImageFieldData;
            if (imageFieldData != null)
            {
                imageFieldData.ImageName = ((ImageFieldData)ReportDataReader.FieldValues[fieldData.Field.Id]).ImageName;
                imageFieldData.Source = ((ImageFieldData)ReportDataReader.FieldValues[fieldData.Field.Id]).Source;
            }
            else
            {
                var listBoxFieldData = fieldData as ListBoxFieldData;
                if (listBoxFieldData != null)
                    listBoxFieldData.Wording = ((ListBoxFieldData)ReportDataReader.FieldValues[fieldData.Field.Id]).Wording;
            }
            // Value and style are copied for every field type after the subtype-specific members.
            fieldData.Value = ReportDataReader.FieldValues[fieldData.Field.Id].Value;
            fieldData.GraphicStyleId = ReportDataReader.FieldValues[fieldData.Field.Id].GraphicStyleId;
        }

        /// <summary>
        /// Met à jour la valeur des champs du document.
        /// </summary>
        /// <param name="fieldsData">Collection des champs du document.</param>
        private void SetFieldValues(IEnumerable<FieldData> fieldsData)
        {
            // When the reader holds no field values at all, the incoming fields are left untouched
            // instead of being cleared.
            if (ReportDataReader.FieldValues != null
                && ReportDataReader.FieldValues.Count > 0)
            {
                foreach (FieldData source in fieldsData)
                {
                    // Each field is reset first so a field absent from the data file ends up null
                    // rather than keeping a value from an earlier occurrence.
                    source.Value = null;
                    source.GraphicStyleId = String.Empty;
                    if (ReportDataReader.FieldValues.ContainsKey(source.Field.Id))
                        SetFieldValue(source);
                }
            }
        }

        /// <summary>
        /// Only acts when a reader exists; the path is cleared together with it, so after this a
        /// new reader is built only if NeedReport supplies a path again.
        /// </summary>
        private void DisposeReportDataRequestBehavior()
        {
            if (_reportDataReader != null)
            {
                _reportDataReader.NextPartReportData -= this.DoNextPartReportData;

                _reportDataReader.Dispose();
                _reportDataReader = null;
                _reportDataPath = null;
            }
        }

        #region IRequestBehavior Members

        void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
        {
            // Rien à faire.
        }

        void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
        {
            // Rien à faire.
        }

        void IBehavior.InitializeReport(object sender, ReportEventArgs e)
        {
            // Rien à faire.
        }

        /// <summary>
        /// The reader and path are released at the end of each report, so the next report reloads
        /// from its own data file.
        /// </summary>
        void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
        {
            DisposeReportDataRequestBehavior();
        }

        /// <summary>
        /// Requête du modèle de document.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedReport(object sender, NeedReportEventArgs e)
        {
            NeedReportDataEventArgs reportDataArgs = null;
            // With no subscriber the args stay null and the else branch marks the document
            // completed with no report name.
            if (NeedReportData != null)
            {
                reportDataArgs = new NeedReportDataEventArgs(e);
                NeedReportData(sender, reportDataArgs);
            }

            // A missing or nonexistent data file ends the document instead of failing later when
            // fields are requested.
            if (reportDataArgs != null && File.Exists(reportDataArgs.ReportDataPath))
            {
                _reportDataPath = reportDataArgs.ReportDataPath;
                // Stream and name only replace the caller's values when supplied; otherwise the
                // values already on e are kept.
                if(reportDataArgs.ReportStream != null)
                    e.ReportStream = reportDataArgs.ReportStream;
                if (!String.IsNullOrEmpty(reportDataArgs.ReportName))
                    e.ReportName = reportDataArgs.ReportName;
                e.IsDocumentCompleted = reportDataArgs.IsDocumentCompleted; 
            }
            else
            {
                e.ReportName = null;
                e.IsDocumentCompleted = true;
            }

        }

        /// <summary>
        /// Requête de la valeur des champs du document.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            SetFieldValues(e.FieldsData);
        }

        /// <summary>
        /// Requête des description des info bulles.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
        }

        /// <summary>
        /// Requête des données des tuiles à afficher.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedTileDataField(object sender, NeedTileDataFieldEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
        }

        /// <summary>
        /// Requête des valeurs des champs du detail.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedDetailFieldsData(object sender, NeedDetailFieldsDataEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            SetFieldValues(e.FieldsData);
        }

        /// <summary>
        /// Requête d'une population d'itération.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedIterationOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            Iteration iteration = null;
            // ReadIteration advances the reader; the returned flag says whether an occurrence
            // exists and the ref iteration is set when the data holds a nested iteration.
            e.IsOccurrenceExist = ReportDataReader.ReadIteration(e.Iteration.Id, ref iteration);
            if (iteration != null)
            {
                e.ResultIteration = iteration;
                // A nested iteration gets a fresh collection copied from the reader's current
                // field values instead of updating the caller's fields.
                e.ResultFieldsData = new Collection<FieldData>();

                if (e.IsOccurrenceExist)
                {
                    // Takes every field value the reader currently holds, not only those listed in
                    // e.FieldsData.
                    foreach (FieldData fieldData in ReportDataReader.FieldValues.Values)
                    {
                        (e.ResultFieldsData as Collection<FieldData>).Add(fieldData);
                    }
                }
            }
            else
            {
                // Cleared explicitly so the caller knows the occurrence's values were written into
                // its own FieldsData.
                e.ResultIteration = null;
                if (e.IsOccurrenceExist)
                    SetFieldValues(e.FieldsData);
            }
        }

        /// <summary>
        /// Requête d'une population d'arrayess.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedArrayOccurrenceData(object sender, NeedArrayOccurrenceDataEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            Iteration array = null;
            // Same handling as iterations, but reads an array entry from the data file.
            e.IsOccurrenceExist = ReportDataReader.ReadArray(e.Iteration.Id, ref array);
            if (array != null)
            {
                e.ResultIteration = array;
                e.ResultFieldsData = new Collection<FieldData>();

                if (e.IsOccurrenceExist)
                {
                    foreach (FieldData data in ReportDataReader.FieldValues.Values)
                    {
                        (e.ResultFieldsData as Collection<FieldData>).Add(data);
                    }
                }
            }
            else
            {
                e.ResultIteration = null;
                if (e.IsOccurrenceExist)
                    SetFieldValues(e.FieldsData);
            }
        }

        /// <summary>
        /// Requête d'une population de lignes d'un detail.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedDetailOccurrenceData(object sender, NeedDetailOccurrenceDataEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            Iteration detail = null;
            String wording = null;
            // The wording is copied even when no occurrence exists, so the caller may receive
            // null.
            e.IsOccurrenceExist = ReportDataReader.ReadDetail(e.Iteration.Id, ref detail, out wording);
            e.Wording = wording;
            if (e.IsOccurrenceExist)
                SetFieldValues(e.FieldsData);
        }

        /// <summary>
        /// Requête des styles d'affichage des champs.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            // With no formats in the data, e keeps whatever the caller preset.
            if (ReportDataReader.DisplayFormats != null
                && ReportDataReader.DisplayFormats.Count > 0)
            {
                e.DisplayFormatStyles = ReportDataReader.DisplayFormats;
            }
        }

        /// <summary>
        /// Requête des surcharges des formats d'affichage des champs.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedDisplayFormatOverload(object sender, NeedDisplayFormatOverLoadEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            if (ReportDataReader.DisplayFormatOverloads != null
                && ReportDataReader.DisplayFormatOverloads.Count > 0)
            {
                // Added to the caller's list instead of replacing it, so overloads already present
                // are kept.
                e.DisplayFormatOverloads.AddRange(ReportDataReader.DisplayFormatOverloads);
            }
        }

        /// <summary>
        /// Requête des styles graphiques des labels des champs.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();
            if (ReportDataReader.GraphicStyles != null
                && ReportDataReader.GraphicStyles.Count > 0)
            {
                e.GraphicStyles = ReportDataReader.GraphicStyles;
            }
        }

        /// <summary>
        /// Requête des images d'arrière plan.
        /// </summary>
        /// <param name="sender">Le souscripteur qui notifie l'événement.</param>
        /// <param name="e">Les informations de l'événement.</param>
        void IRequestBehavior.NeedBackground(object sender, NeedBackgroundEventArgs e)
        {
            CheckIfReportDataReaderIsNotNull();

            // Reset first so a missing index always reports no further image.
            e.HasNextImage = false;
            if (ReportDataReader.BackgroundIds.ContainsKey(e.ImageIndex))
            {
                e.ImageName = ReportDataReader.BackgroundIds[e.ImageIndex];
                // Background images are numbered consecutively; the next one exists only if index
                // + 1 is a stored key, e.g. keys 0, 1, 2 give HasNextImage false at index 2.
                e.HasNextImage = ReportDataReader.BackgroundIds.ContainsKey(e.ImageIndex + 1);
            }
            else
                e.ImageName = String.Empty;
        }

        #endregion

        #region DisposableBase Members

        /// <summary>
        /// Dispose les ressources managées.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // The reader is disposed here as well, in case FinalizeReport was never called.
            base.DisposeManagedResources();
            DisposeReportDataRequestBehavior();
        }
        #endregion
    }
}
