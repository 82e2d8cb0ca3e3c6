using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Specific.Lorratro
{
    /// <summary>
    /// Règles de l'export Lorratro : fichiers XML des truies gestantes par site, envoyés sur le serveur FTP du partenariat
    /// </summary>
    public static class ExportLorratroRule
    {
        /// <summary>
        /// Génère et envoie les deux fichiers : toutes races (tous les sites), et Duke seul (les sites ayant utilisé un
        /// verrat de race Duke, leurs truies saillies par un verrat Duke). Chaque site donne le nombre de truies gestantes
        /// par intervalle de durée de gestation des paramètres.
        /// </summary>
        /// <param name="parameters">Paramètres du Partnership Lorratro</param>
        /// <param name="inventoryDate">Date de l'inventaire</param>
        /// <param name="sites">Sites et leurs truies gestantes</param>
        public static BusinessResult FtpExportXmlFiles(LorratroPartnershipStaticParameter parameters, DateTime inventoryDate, List<ExportLorratroSite> sites)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            BusinessResult result = new BusinessResult();
            FTPClient ftpClient = new FTPClient(parameters.FTPServerAddress, parameters.FTPServerLogOn, parameters.FTPServerPassword, parameters.FTPServerUseSSL);

            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Envoi du fichier Lorratro {0}", parameters.AllBreedsExportFilename));
            using (MemoryStream stream = WriteXml(parameters, inventoryDate, sites, site => site.PregnantSows))
            {
                result.Merge(ftpClient.SendStream(parameters.AllBreedsExportFilename, stream));
            }

            if (result.IsSuccess)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Envoi du fichier Lorratro {0}", parameters.OnlyDukeExportFilename));
                List<ExportLorratroSite> dukeSites = sites.Where(site => site.HasUsedBoarWithDukeBreed).ToList();
                using (MemoryStream stream = WriteXml(parameters, inventoryDate, dukeSites,
                    site => site.PregnantSows.Where(sow => sow.BoarBreedIds.Any(site.DukeBreedIds.Contains))))
                {
                    result.Merge(ftpClient.SendStream(parameters.OnlyDukeExportFilename, stream));
                }
            }

            return result;
        }

        /// <summary>
        /// Fichier XML des sites : pour chacun, le nombre de ses truies retenues dont la durée de gestation tombe dans chaque intervalle (bornes comprises)
        /// </summary>
        internal static MemoryStream WriteXml(LorratroPartnershipStaticParameter parameters, DateTime inventoryDate, List<ExportLorratroSite> sites,
            Func<ExportLorratroSite, IEnumerable<ExportLorratroPregnantSow>> sowsOfSite)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("PregnantSows");
                writer.WriteAttributeString("InventoryDate", inventoryDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                foreach (ExportLorratroSite site in sites)
                {
                    List<ExportLorratroPregnantSow> sows = sowsOfSite(site).ToList();
                    writer.WriteStartElement("Site");
                    writer.WriteAttributeString("Number", site.SiteNumber);
                    writer.WriteAttributeString("Name", site.SiteName);
                    foreach (KeyValuePair<int, int> interval in parameters.Intervals.OrderBy(item => item.Key))
                    {
                        writer.WriteStartElement("Interval");
                        writer.WriteAttributeString("Min", interval.Key.ToString(CultureInfo.InvariantCulture));
                        writer.WriteAttributeString("Max", interval.Value.ToString(CultureInfo.InvariantCulture));
                        writer.WriteAttributeString("Count", sows.Count(sow => sow.PregnancyDuration >= interval.Key && sow.PregnancyDuration <= interval.Value).ToString(CultureInfo.InvariantCulture));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }
    }
}
