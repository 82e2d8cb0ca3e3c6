/*
 * Builds the boar AI export as an indented UTF-8 XML document in memory and hands it back as a
 * readable stream. The root element is in a fixed namespace and carries the document attributes. A
 * single COORD element describes the farm and its main site. Inside it comes one ANI element with
 * nested INFOCIA for each exported boar, then one ANI for each other breeder in the lineage.
 * Attribute layout is delegated to the BreedingVSIWriter helpers, which receive the shared
 * data.Breeders dictionary.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Text;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Exports;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Export VSI des IA verrats
    /// </summary>
    public class BoarAIVsiWriter : IBoarAIWriter
    {
        #region IBoarAIFormatter Membres

        /// <summary>
        /// Formate les données
        /// </summary>
        /// <param name="data">Données à formater</param>
        /// <returns>Données formatées</returns>
        public Stream FormatData(ExportBoarAIData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (data.Farm == null)
            {
                throw new ArgumentNullException("data.Farm");
            }

            // il peut ne pas y avoir de site principal
            Company.ProductionUnit mainProductionUnit = data.Farm.ProductionUnits.FirstOrDefault((item) => item.IsMain);

            MemoryStream memoryStream = null;
            MemoryStream resultStream = null;
            try
            {
                memoryStream = new MemoryStream();
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Encoding = UTF8Encoding.UTF8;
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.WriteEndDocumentOnClose = true;
                // CloseOutput keeps its default of false, so disposing the writer at the end of
                // this block leaves memoryStream open for the caller.
                using (XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("VSIGTTT", "http://www.ifip.asso.fr/Ageporc/2012/Vsigttt");

                    BreedingVSIWriter.CreateDocumentAttributes(xmlWriter,
                                                               "04.03",
                                                               data.ApplicationVersion,
                                                               "CIA",
                                                               "GENE",
                                                               null);

                    xmlWriter.WriteStartElement("COORD");
                    BreedingVSIWriter.CreateProductionUnitAttributes(xmlWriter, data.Farm, mainProductionUnit, data.LicenceCountry);

                    foreach (ExportBreedingBoarAI boarExport in data.Boars)
                    {
                        xmlWriter.WriteStartElement("ANI");
                        BreedingVSIWriter.CreateBreederAttributes(xmlWriter, boarExport, data.Breeders, null);
                        xmlWriter.WriteStartElement("INFOCIA");
                        BreedingVSIWriter.CreateBoarAIAttributes(xmlWriter, boarExport);
                        xmlWriter.WriteEndElement(); // INFOCIA
                        xmlWriter.WriteEndElement(); // ANI
                    }

                    // gestion de la lignée
                    foreach (ExportBreedingBreeder breederExport in data.Breeders.Values.Where(breeder => !(breeder is ExportBreedingBoarAI) && breeder.BirthDate != null).ToList())
                    {
                        xmlWriter.WriteStartElement("ANI");
                        BreedingVSIWriter.CreateBreederAttributes(xmlWriter, breederExport, data.Breeders, null);
                        xmlWriter.WriteEndElement(); // ANI
                    }

                    xmlWriter.WriteEndElement(); // COORD
                    xmlWriter.WriteEndElement(); // VSIGTTT

                    xmlWriter.WriteEndDocument();
                    xmlWriter.Flush();
                    // Ownership moves to resultStream, and memoryStream is cleared so the finally
                    // block does not close the stream being returned.
                    resultStream = memoryStream;
                    memoryStream = null;
                }

                // Rewinds so the caller reads from the start; the caller owns and must dispose the
                // returned stream.
                resultStream.Seek(0, SeekOrigin.Begin);
            }
            finally
            {
                // Non-null here only when an exception was thrown before the hand-off, so a partly
                // written buffer is released.
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
            }

            return resultStream;
        }

        #endregion IBoarAIFormatter Membres
    }
}
