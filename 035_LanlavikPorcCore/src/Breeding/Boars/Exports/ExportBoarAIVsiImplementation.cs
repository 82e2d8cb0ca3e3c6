/*
 * Plugs the VSI format into the boar AI export. It supplies the XML writer, the target, an empty
 * filter, localized titles and the final delivery step. Writer, Target and Filter are each created
 * on first access and then reused for the life of the instance. No filter step is shown. CheckData
 * adds no rule of its own. SendData takes the already formatted text and writes it to disk, either
 * as a plain XML file or as one entry in a zip archive. It does this only when the target kind is
 * File.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Text;
using System.IO;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.IO;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    public class ExportBoarAIVsiImplementation : IExportBoarAIImplementation
    {
        #region Fields

        /// <summary>
        /// Backing fields for the lazily built Writer, Target and Filter; each stays null until its
        /// property is first read.
        /// </summary>
        BoarAIVsiWriter _writer;
        ExportDataTarget _target;
        ExportDataFilter _filter;

        #endregion Fields

        #region IExportBoarAIImplementation Membres

        /// <summary>
        /// Ecrivain des IA Verrats
        /// </summary>
        public IBoarAIWriter Writer
        {
            get
            {
                if (_writer == null)
                {
                    _writer = new BoarAIVsiWriter();
                }
                return _writer;
            }
        }

        /// <summary>
        /// Cible
        /// </summary>
        public ExportDataTarget Target
        {
            get
            {
                if (_target == null)
                {
                    _target = new ExportBoarAIVsiTarget();
                }
                return _target;
            }
        }

        /// <summary>
        /// Retourne true si le paramétrage du filtre doit être affiché
        /// </summary>
        public bool NeedFilterStep
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Filtre
        /// </summary>
        public ExportDataFilter Filter
        {
            get
            {
                if (_filter == null)
                {
                    _filter = new ExportDataFilter();
                }
                return _filter;
            }
        }

        /// <summary>
        /// Retourne le titre de l'export
        /// </summary>
        public string Title
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Boars.Exports.ExportBoarAIForm.VsiFormTitle");
            }
        }

        /// <summary>
        /// Retourne le titre du paramétrage du filtre
        /// </summary>
        public string FilterTitle
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Boars.Exports.ExportBoarAIFilterControl.VsiTitle");
            }
        }

        /// <summary>
        /// Retourne le titre du compte rendu
        /// </summary>
        public string TreatmentReportTitle
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Boars.Exports.Messages.VsiTreatmentReportTitle");
            }
        }

        /// <summary>
        /// Faire des vérifications supplémentaires par implementation si nécessaire
        /// </summary>
        /// <param name="data">Données</param>
        /// <param name="treatmentReport">Rapport de traitement</param>
        /// <returns>Resultat métier.</returns>
        public BusinessResult CheckData(ExportBoarAIData data, TreatmentReport treatmentReport)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (treatmentReport == null)
            {
                throw new ArgumentNullException("treatmentReport");
            }

            BusinessResult result = new BusinessResult();
            StringBuilder comment = new StringBuilder();

            // The result was just created with no errors added, so the report comment is
            // overwritten with the builder's text.
            if (result.IsSuccess)
            {
                treatmentReport.Comment = comment.ToString().ToCharArray();
            }

            return result;
        }

        /// <summary>
        /// Retourne les paramètres de chargement
        /// </summary>
        public ExportBoarAILoadParameter GetLoadParameter()
        {
            // A fresh parameter object with its default values is returned on every call; nothing
            // is configured for this format.
            ExportBoarAILoadParameter loadParameter = new ExportBoarAILoadParameter();
            return loadParameter;
        }

        /// <summary>
        /// Envoi des données formatées à l'application chargée de la transmission
        /// </summary>
        /// <param name="sendParameter">Paramètres d'envoi</param>
        /// <param name="siteNumber">Numéro du site</param>
        /// <returns>Le résultat métier de l'envoi</returns>
        public BusinessResult SendData(ExportBoarAISendParameter sendParameter, string siteNumber)
        {
            if (sendParameter == null)
            {
                throw new ArgumentNullException("sendParameter");
            }

            if (sendParameter.FormatData == null)
            {
                throw new ArgumentNullException("sendParameter.FormatData");
            }

            // The target must be the VSI target that the Target property creates; any other type
            // throws before anything is written.
            ExportBoarAIVsiTarget vsiParameter = sendParameter.TargetParameter as ExportBoarAIVsiTarget;
            if (vsiParameter == null)
            {
                throw new ArgumentException("Wrong parameter type", "vsiParameter");
            }

            BusinessResult result = new BusinessResult();
            // The false argument makes the encoding write no byte-order mark, in both the plain
            // file and the zip entry.
            Encoding encoding = new UTF8Encoding(false);
            // For any other target kind nothing is written, and the fresh result is returned
            // unchanged.
            if (vsiParameter.TargetKind == ExportDataTargetKind.File)
            {
                // nom du fichier en dur
                string exportedFileName = String.Format(CultureInfo.InvariantCulture, "VSIGENE_BRT_CIA_{0}.xml", siteNumber);
                // non compressé
                if (!vsiParameter.IsCompress)
                {
                    // Written directly under vsiParameter.Path, replacing any existing file with
                    // the same name.
                    File.WriteAllText(Path.Combine(vsiParameter.Path, exportedFileName), sendParameter.FormatData, encoding);
                }
                // compressé
                else
                {
                    // The archive itself is named from vsiParameter.FileName, while the entry
                    // inside it takes the site-based name built above.
                    using (IFileSetWriter fileSetWriter = FileSetHelper.CreateFileSetWriter(Path.Combine(vsiParameter.Path, vsiParameter.FileName), FileSetMode.Zip, FileSetCompressionLevel.Optimal))
                    {
                        // The formatted text is re-encoded with the same BOM-less UTF-8 so the
                        // zipped entry matches the plain file byte for byte.
                        using (MemoryStream fileStrem = new MemoryStream(encoding.GetBytes(sendParameter.FormatData)))
                        {
                            fileSetWriter.AddFileStream(exportedFileName, fileStrem);
                        }
                        // Save is called after the entry is added and before the writer is
                        // disposed, which commits the archive to disk.
                        fileSetWriter.Save();
                    }
                }
            }

            return result;
        }

        #endregion IExportBoarAIImplementation Membres
    }
}
