using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Xml;

namespace Lanlavik.IO
{
    /// <summary>Helpers pour les types de fichiers (content type).</summary>
    public static class FileContentTypeHelper
    {
        #region Constantes
        //Définition des entêtes de type de fichier
        private static readonly Byte[] StartZipFile = new Byte[4] { 0x50, 0x4B, 0x03, 0x04 };
        private static readonly Byte[] StartPdfFile = new Byte[5] { 0x25, 0x50, 0x44, 0x46, 0x2D };
        private static readonly Byte[] StartPngFile = new Byte[8] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        private static readonly Byte[] StartBmpFile = new Byte[2] { 0x42, 0x4D };
        private static readonly Byte[] StartJpgFile = new Byte[2] { 0xFF, 0xD8 };

        //Définition pour les composants ZipOPC
        private const string PartContentTypeZipOpc = "[Content_Types].xml";
        private const string PartContentTypeWordDocument = "application/vnd.openxmlformats-officedocument.wordprocessingml";
        private const string PartContentTypeExcelDocument = "application/vnd.ms-excel.sheet";
        private const string PartContentTypeExcelOpenXmlDocument = "application/vnd.openxmlformats-officedocument.spreadsheetml";
        private const string PartContentTypePptDocument = "application/vnd.openxmlformats-officedocument.presentationml";
        private const string PartContentTypeXpsDocument = "application/vnd.ms-package.xps";
        #endregion

        #region Usefull Methods
        /// <summary>Récupère le type d'un flux.</summary>
        /// <remarks>le flux doit être lisible et seekable. On se remmet systématique au début du flux et on finit au début aussi.</remarks>
        /// <param name="stream">The stream.</param>
        /// <returns>FileContentTypes.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static FileContentTypes GetTypeStream(Stream stream)
        {
            FileContentTypes rtn = FileContentTypes.Unknow;

            //Vérification du flux 
            if (stream == null || stream.Length == 0 || !stream.CanRead)
            {
                // Null, empty or unreadable input is reported as Unknow without touching the
                // stream.
                return rtn;
            }

            try
            {
                //Remise au début du flux
                if (stream.Position > 0)
                {
                    // Detection needs the first bytes, so a stream that has moved on and cannot
                    // seek back is reported as Unknow.
                    if (stream.CanSeek)
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                    }
                    else
                    {
                        return rtn;
                    }
                }

                //Lecture des 4 premiers octets
                Byte[] bytes = new Byte[4];
                // Fewer than four bytes cannot match any signature. The stream stays just after
                // these bytes, where the PDF and PNG checks continue reading.
                if (4 != stream.Read(bytes, 0, 4))
                {
                    return rtn;
                }

                // The tests run in this order and the first match wins. JPEG and BMP are accepted
                // on two bytes alone, and XML is tried last, only when no signature matched.
                if (StreamHelper.CompareBytes(bytes, StartZipFile))
                {
                    // Peut être Zip, Office2007, Open XML Paper Specification
                    if (!IsFindOfficeAndZipStream(stream, out rtn))
                    {
                        // A zip that fails to open as a package still counts as Zip.
                        rtn = FileContentTypes.Zip;

                    }
                }
                else if (StreamHelper.CompareBytes(bytes, StartPdfFile, 4))
                {
                    //Peut être pdf
                    if (IsFindPdfStream(stream))
                    {
                        // Only four signature bytes were read here. IsFindPdfStream checks the
                        // fifth one and a version number.
                        rtn = FileContentTypes.Pdf;

                    }
                }
                else if (StreamHelper.CompareBytes(bytes, StartPngFile, 4))
                {
                    //Peut être png
                    if (IsFindPngStream(stream))
                    {
                        // IsFindPngStream checks the remaining four bytes of the eight-byte
                        // signature.
                        rtn = FileContentTypes.Png;
                    }
                }
                else if (StreamHelper.CompareBytes(bytes, StartJpgFile, 2))
                {
                    //Peut être jpg
                    rtn = FileContentTypes.Jpeg;
                }
                else if (StreamHelper.CompareBytes(bytes, StartBmpFile, 2))
                {
                    //Peut être bitmap
                    rtn = FileContentTypes.Bmp;
                }
                else if (IsFindXmlStream(stream))
                {
                    //Peut être Xml
                    rtn = FileContentTypes.Xml;
                }
            }
            catch (Exception)
            {
                // Any failure gives Unknow. This includes reading Position or seeking on a
                // non-seekable stream.
                rtn = FileContentTypes.Unknow;
            }

            return rtn;
        }
        #endregion

        #region Schema Finders
        /// <summary>Test pour voir si le flux correspond à du Xml.</summary>
        /// <param name="stream">The stream.</param>
        /// <returns><c>true</c> if this instance is find [XML] stream; otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static bool IsFindXmlStream(Stream stream)
        {
            bool rtn = false;
            // Parsing restarts from the first byte because the signature read has advanced the
            // stream. This seek throws on a non-seekable stream, and the caller catches it.
            stream.Seek(0, SeekOrigin.Begin);
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xmlDoc.XmlResolver = null;
                try
                {
                    // The whole stream is parsed. Any malformed content ends in the catch and
                    // means the stream is not XML.
                    xmlDoc.Load(stream);
                    xmlDoc.Normalize();
                    rtn = true;
                }
                finally
                {
                    xmlDoc = null;
                }

            }
            catch (Exception)
            {
                rtn = false;
            }
            return rtn;
        } //IsFindXmlStream

        /// <summary>Test pour voir si le flux correspond à du Png.</summary>
        /// <param name="stream">The stream.</param>
        /// <returns><c>true</c> if this instance is find PNG stream; otherwise, <c>false</c>.</returns>
        private static bool IsFindPngStream(Stream stream)
        {
            bool rtn = false;
            Byte[] bytes = new Byte[4];
            // This reads bytes 4 to 7 of the stream, which follow the four already read.
            if (4 != stream.Read(bytes, 0, 4))
            {
                return rtn;
            }
            rtn = StreamHelper.CompareBytes(bytes, 0, StartPngFile, 4, 4);
            return rtn;
        } //IsFindPngStream

        /// <summary>Test pour voir si le flux correspond à du Pdf.</summary>
        /// <param name="stream">The stream.</param>
        /// <returns><c>true</c> if this instance is find PDF stream; otherwise, <c>false</c>.</returns>
        private static bool IsFindPdfStream(Stream stream)
        {
            bool rtn = false;
            Byte[] bytesVersion = new Byte[11];
            // This reads the 11 bytes after the first four, so a stream shorter than 15 bytes is
            // not PDF.
            if (11 != stream.Read(bytesVersion, 0, 11))
            {
                return rtn;
            }
            // The first of these bytes must equal the fifth signature byte.
            if (bytesVersion[0] != StartPdfFile[4])
            {
                return rtn;
            }
            string version = string.Empty;
            for (int i = 1; i < bytesVersion.Length; i++)
            {
                // ASCII digits (48 to 57) and dots are kept up to the first other byte, so "1.7"
                // followed by a line break yields "1.7".
                if ((bytesVersion[i] < 48 || bytesVersion[i] > 57) && bytesVersion[i] != '.')
                {
                    break;
                }
                version += ((char)bytesVersion[i]).ToString();
            }

            if (!string.IsNullOrEmpty(version))
            {
                try
                {
                    // Version accepts two to four numeric parts, so "1.7" passes while a lone "1"
                    // or "1..7" throws and counts as not PDF. The constructed object is never
                    // null, so success alone decides.
                    rtn = new Version(version) != null;
                }
                catch (ArgumentException)
                {
                    rtn = false;
                }
                catch (FormatException)
                {
                    rtn = false;
                }
                catch (OverflowException)
                {
                    rtn = false;
                }
            }
            return rtn;
        }

        /// <summary>Test pour voir si le flux correspond à du ZipOpc.</summary>
        /// <param name="stream">The stream.</param>
        /// <param name="FileContentTypesFund">The type found.</param>
        /// <returns><c>true</c> if this instance is find ZipOpc stream; otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static bool IsFindOfficeAndZipStream(Stream stream, out FileContentTypes FileContentTypesFund)
        {
            bool rtn = false;
            FileContentTypesFund = FileContentTypes.Unknow;
            try
            {
                // Opening fails for a plain zip without the package structure. The catch then
                // returns false, and the caller falls back to Zip.
                using (ZipPackage pkg = Package.Open(stream, FileMode.Open, FileAccess.Read) as ZipPackage)
                {
                    FileContentTypesFund = FileContentTypes.Zip;
                    var parts = pkg.GetParts();

                    // Première condition OPC/Office/XPS
                    //la liste doit contenir des fichiers (le ClosePart de Package.cs le dit)
                    if (parts != null && parts.Count() > 0)
                    {
                        // A package with parts is at least ZipOpc. The first part whose content
                        // type starts with a known prefix refines it, following the order of the
                        // parts.
                        FileContentTypesFund = FileContentTypes.ZipOpc;
                        foreach (var part in parts)
                        {
                            if (part.ContentType.StartsWith(PartContentTypeWordDocument, StringComparison.InvariantCultureIgnoreCase))
                            {
                                FileContentTypesFund = FileContentTypes.Word;
                                break;
                            }
                            else if (part.ContentType.StartsWith(PartContentTypeExcelDocument, StringComparison.InvariantCultureIgnoreCase)
                                || part.ContentType.StartsWith(PartContentTypeExcelOpenXmlDocument, StringComparison.InvariantCultureIgnoreCase))
                            {
                                FileContentTypesFund = FileContentTypes.Excel;
                                break;
                            }
                            else if (part.ContentType.StartsWith(PartContentTypePptDocument, StringComparison.InvariantCultureIgnoreCase))
                            {
                                FileContentTypesFund = FileContentTypes.PowerPoint;
                                break;
                            }
                            else if (part.ContentType.StartsWith(PartContentTypeXpsDocument, StringComparison.InvariantCultureIgnoreCase))
                            {
                                FileContentTypesFund = FileContentTypes.Xps;
                                break;
                            }
                        }
                    }
                }
                // Once the package has opened this is always true, so a package with no parts
                // reports Zip.
                rtn = FileContentTypesFund != FileContentTypes.Unknow;
            }
            catch (Exception)
            {
                rtn = false;
            }
            return rtn;
        }


        #endregion
    } //Class
} //Namespace
