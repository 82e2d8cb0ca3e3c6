using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Lanlavik.IO;

namespace Lanlavik.Reporting.Data.IO.DocumentPackage
{
    /// <summary>
    /// Création de DocumentPackage.
    /// </summary>
    internal static class DocumentPackageMerger
    {
        #region Public methods
        /// <summary>
        /// Fusionne une liste de packages et écrit le résultat dans un fichier physique.
        /// </summary>
        /// <param name="paths">package à fusionner.</param>
        /// <param name="resultPath">résultat de la fusion. (STREAM RESULTAT EN LECTURE/ECRITURE).</param>
        public static void MergePackages(IEnumerable<string> paths, string resultPath, FileSetCompressionLevel compressionOption)
        {
            // Streams already opened are closed in finally even if a later path fails to open.
            Collection<Stream> xdpStreams = new Collection<Stream>();
            try
            {
                foreach (string path in paths)
                {
                    xdpStreams.Add(new FileStream(path, FileMode.Open, FileAccess.Read));
                }
                // FileMode.Create overwrites any existing result file.
                using (var resultStream = new FileStream(resultPath, FileMode.Create, FileAccess.ReadWrite))
                {
                    MergePackages(xdpStreams, resultStream, compressionOption);
                }
            }
            finally
            {
                foreach (var stream in xdpStreams)
                {
                    stream.Close();
                }
            }
        }//fin MergePackages

        /// <summary>
        /// Fusionne une liste de stream en un seul.
        /// </summary>
        /// <param name="streams">stream à fusionner (CONTENU DOIT ETRE DOCUMENT PACKAGE EN LECTURE SEULE).</param>
        /// <param name="resultStream">résultat de la fusion (STREAM RESULTAT EN LECTURE/ECRITURE).</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static void MergePackages(Collection<Stream> streams, Stream resultStream, FileSetCompressionLevel compressionOption)
        {
            //liste des id des reportsData déja fusionnés, on sait que les id des xrd fusionnés seront :
            //idXrdA_idXrdB.
            var alreadyCloneXrdsId = new List<string>();
            //Listes des flux des xrd qu'on a fusionnés :
            //clé = IdXrd, valeur flux correspondant.
            var mergedXrdsCloned = new Dictionary<string, Stream>();

            using (DocumentPackageWriter outDocumentPackage = DocumentPackageWriter.NewDocumentPackage(resultStream))
            {
                outDocumentPackage.CompressionMode = compressionOption;
                for (Int32 iStream = 0; iStream < streams.Count; iStream++)
                {
                    Stream stream = streams[iStream];
                    //afin de pouvoir y acceder depuis le DocumentPackageReader par exemple
                    stream.Position = 0;
                    using (DocumentPackageReader documentPackageReader = new DocumentPackageReader(stream))
                    {
                        //1    Traitement des XRD.
                        foreach (KeyValuePair<Int32, String> reportId in documentPackageReader.Reports)
                        {
                            //si le report n'a pas encore été traité
                            if (!alreadyCloneXrdsId.Contains(DocumentPackageWriter.GetUniqueIdReportData(reportId.Value)))
                            {
                                using (MemoryStream xrdStream = new MemoryStream()) //Stream du xrd fusionné
                                {
                                    Collection<Stream> clonedXrds = new Collection<Stream>();

                                    MemoryStream firstXrdCloned = new MemoryStream();
                                    documentPackageReader.GetReportData(reportId.Value, firstXrdCloned);
                                    firstXrdCloned.Position = 0; //replacement milieu du flux.
                                    clonedXrds.Add(firstXrdCloned);

                                    //recherche d'un élément
                                    for (Int32 iSub = iStream + 1; iSub < streams.Count; iSub++)
                                    {
                                        // Only the packages right after the current one are
                                        // scanned; the scan stops at the first package that lacks
                                        // this report data, so non-adjacent parts are not joined.
                                        streams[iSub].Position = 0;
                                        //On ne ferme pas le stream car il est détenu ailleurs (stream passé en paramètre de la methode).
                                        using (DocumentPackageReader subDocumentPackageReader = new DocumentPackageReader(streams[iSub], false))
                                        {
                                            if (subDocumentPackageReader.IsReportDataExisting(reportId.Value))
                                            {
                                                MemoryStream xrdCloned = new MemoryStream();
                                                subDocumentPackageReader.GetReportData(reportId.Value, xrdCloned);
                                                xrdCloned.Position = 0; //replacement milieu du flux.
                                                clonedXrds.Add(xrdCloned);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    // A report data found in one package only is not merged here;
                                    // it is copied as is in the next loop.
                                    if (clonedXrds.Count > 1)
                                    {
                                        alreadyCloneXrdsId.Add(DocumentPackageWriter.GetUniqueIdReportData(reportId.Value));
                                        var outStream = new MemoryStream();
                                        if (outStream != null)
                                        {
                                            ReportData.ReportDataMerger.MergeXrd(clonedXrds, outStream);
                                            outStream.Position = 0; //replacement milieu du flux.
                                            // Add throws on a duplicate key, so a report id must
                                            // be merged only once; alreadyCloneXrdsId guards this.
                                            mergedXrdsCloned.Add(reportId.Value, outStream);
                                        }
                                    }

                                    #region Désalocation des streams des composants à fusionnés
                                    foreach (var xrdCloned in clonedXrds)
                                    {
                                        xrdCloned.Dispose();
                                    }
                                    #endregion
                                }
                            }
                        }
                        foreach (KeyValuePair<Int32, String> reportId in documentPackageReader.Reports)
                        {
                            // The first package to add a report id wins; later copies of it are
                            // skipped.
                            if (!outDocumentPackage.Reports.ContainsValue(reportId.Value))
                            {
                                if (!mergedXrdsCloned.ContainsKey(reportId.Value))
                                {
                                    using (MemoryStream xrdCloned = new MemoryStream())
                                    {
                                        documentPackageReader.GetReportData(reportId.Value, xrdCloned);
                                        xrdCloned.Position = 0; //replacement milieu du flux.
                                        outDocumentPackage.AddReportData(reportId.Value, xrdCloned);
                                    }//fin using décharge mémoire.
                                    continue;
                                }//fin s'il n'y a pas de fusion
                                outDocumentPackage.AddReportData(reportId.Value, mergedXrdsCloned[reportId.Value]);
                            }
                        }//fin foreach reports
                        #region Désalocation des streams des xrd fusionnées
                        // The merged streams are disposed after each package while staying in the
                        // dictionary, so a later package that needs one of them would find it
                        // disposed.
                        foreach (var xrdCloned in mergedXrdsCloned.Values)
                        {
                            xrdCloned.Dispose();
                        }
                        #endregion

                        //2    Traitement des NativeReports
                        foreach (KeyValuePair<Int32, String> reportId in documentPackageReader.Reports)
                        {
                            using (MemoryStream nativeReport = new MemoryStream())
                            {
                                try
                                {
                                    // A missing native report surfaces as
                                    // InvalidOperationException and is skipped.
                                    documentPackageReader.GetNativeReport(reportId.Value, nativeReport);
                                    nativeReport.Position = 0; //replacement milieu du flux.
                                    outDocumentPackage.AddNativeReport(reportId.Value, nativeReport);
                                }
                                catch (InvalidOperationException)
                                { //pas de NativeReport
                                }
                            }//fin using revoi espace mémoire
                        }//fin foreach NativeReports

                        //3    Traitement des Ressources.
                        foreach (KeyValuePair<String, Collection<String>> ressource in documentPackageReader.Ressources)
                        {
                            // Every resource of every package is added, with no check for
                            // duplicates across packages.
                            foreach (String nameRessource in ressource.Value)
                            {
                                using (MemoryStream currentRessource = new MemoryStream())
                                {
                                    documentPackageReader.GetResource(ressource.Key, nameRessource, currentRessource);
                                    currentRessource.Position = 0; //replacement milieu du flux.
                                    outDocumentPackage.AddRessource(ressource.Key, nameRessource, currentRessource);
                                }//fin using revoi espace mémoire
                            }
                        }//fin foreach Ressources
                    }//fin using packageReader
                }//fin for streams

            }//fin using package writer
        }
        #endregion
    }
}
