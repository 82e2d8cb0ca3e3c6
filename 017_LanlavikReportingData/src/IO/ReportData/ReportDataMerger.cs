using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace Lanlavik.Reporting.Data.IO.ReportData
{
    internal static class ReportDataMerger
    {
        #region Public methods
        public static void MergeXrd(IEnumerable<string> xrdPaths, string resultPath)
        {
            Collection<Stream> xrdStreams = new Collection<Stream>();
            try
            {
                foreach (string path in xrdPaths)
                {
                    // FileMode.Open without FileAccess opens the file for read and write, so
                    // read-only files fail.
                    FileStream stream = new FileStream(path, FileMode.Open);
                    xrdStreams.Add(stream);
                }

                using (var outStream = new FileStream(resultPath, FileMode.Create))
                {
                    ReportDataMerger.MergeXrd(xrdStreams, outStream);
                }
            }
            finally
            {
                foreach (Stream stream in xrdStreams)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Fusionner une liste de stream vers Xrd en un seul.
        /// </summary>
        public static void MergeXrd(Collection<Stream> xrdStreams, Stream resultStream)
        {
            // The writer is flushed but not disposed, which leaves resultStream open for the
            // caller.
            StreamWriter writer = new StreamWriter(resultStream, Encoding.UTF8);
            bool packetContinue = false; //permet de traiter les points de coupures.

            for (int xrdNo = 0; xrdNo < xrdStreams.Count; xrdNo++)
            {
                Stream xrdCurrent = xrdStreams[xrdNo];
                xrdCurrent.Position = 0;
                //écriture sur le stream de sortie
                using (StreamReader reader = new StreamReader(xrdCurrent))
                {

                    string line;

                    //si on a le flag packetContinue on ignore toutes les nouvelles lignes
                    //jusqu'à l'avoir trouvé
                    if (packetContinue)
                    {
                        // After a break marker, the next part skips lines up to and including the
                        // line containing DataTimeoutContinue. The first line is read without
                        // checking for end of stream, so an empty part gives a null line and
                        // Contains throws.
                        do
                        {
                            line = reader.ReadLine();
                        }
                        while (!reader.EndOfStream && !line.Contains("DataTimeoutContinue"));

                        packetContinue = false;
                    }

                    do
                    {
                        // Lines containing DataTimeoutBreak are dropped along with the rest of
                        // that part; the markers are matched as substrings anywhere in a line.
                        line = reader.ReadLine();
                        //si on tombe sur un DataTimeoutBreak :
                        //On lève le flag packetContinue puis on sort de la boucle
                        //pour passer au prochain xrd
                        if (line != null)
                        {
                            if (line.Contains("DataTimeoutBreak"))
                            {
                                packetContinue = true;
                                break;
                            }

                            writer.WriteLine(line);
                        }
                    }
                    while (!reader.EndOfStream);
                }
            }
            writer.Flush();
        }
        #endregion

    }
}
