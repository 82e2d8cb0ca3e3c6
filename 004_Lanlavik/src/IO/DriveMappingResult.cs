using System;

namespace Lanlavik.IO
{
    /// <summary>
    /// Result of mapping drive.
    /// </summary>
    public enum DriveMappingResult
    {
        /// <summary>
        /// No error occurrs.
        /// </summary>
        Ok,
        /// <summary>
        /// Drive already exists.
        /// </summary>
        DriveAlreadyExists,
        /// <summary>
        /// Remote machine not found in domain.
        /// </summary>
        NotMapDrive,
        /// <summary>
        /// Drive not found.
        /// </summary>
        DriveNotFound,
        /// <summary>
        /// Drive and path does't correspond.
        /// </summary>
        DriveUnvalide,
        /// <summary>
        /// Unknow error.
        /// </summary>
        Error
    }

    /// <summary>
    /// File Content supported with MimeType.
    /// </summary>
    [Flags]
    public enum FileContentTypes
    {
        /// <summary>
        /// Content Unknow.
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// Acrobat pdf.
        /// </summary>
        Pdf = 1,
        /// <summary>
        /// Compressed file.
        /// </summary>
        Zip = 2,
        /// <summary>
        /// Each content type is its own bit, so types combine. Xml | Jpeg is 4 + 16 = 20.
        /// </summary>
        Xml = 4,
        Exe = 8,
        Jpeg = 16,
        Png = 32,
        /// <summary>
        /// After Bmp = 64 the values jump to 512, and no member uses 128 or 256. Unknow is 0, so it
        /// is the result when no bits are set.
        /// </summary>
        Bmp = 64,
        /// <summary>
        /// Zip OPC.
        /// </summary>
        ZipOpc = 512,
        /// <summary>
        /// XML Paper Specification.
        /// </summary>
        Xps = 1024,
        /// <summary>
        /// Microsoft Word 97-2003 bin.
        /// </summary>
        Word = 2048,
        /// <summary>
        /// Microsoft Excel 97-2003 bin.
        /// </summary>
        Excel = 4096,
        /// <summary>
        /// Microsoft PowerPoint 97-2003 bin.
        /// </summary>
        PowerPoint = 8192
    }
}
