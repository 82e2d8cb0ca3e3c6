/*
 * Declares the dispatch interface that collects content under Root, picks the file systems and
 * settings, and produces the image to burn through CreateResultImage.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IFileSystemImage: builds the file system image to burn.
    /// </summary>
    [ComImport]
    [Guid("2C941FE1-975B-59BE-A960-9A2A262853A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFileSystemImage
    {
        [DispId(0)]
        IFsiDirectoryItem Root { get; }

        [DispId(2)]
        int FreeMediaBlocks { get; set; }

        [DispId(4)]
        string VolumeName { get; set; }

        [DispId(13)]
        FsiFileSystems FileSystemsToCreate { get; set; }

        /// <summary>
        /// Sets defaults in one of two ways: from a recorder, or from a given physical media type.
        /// </summary>
        [DispId(32)]
        void ChooseImageDefaults(IDiscRecorder2 discRecorder);

        [DispId(33)]
        void ChooseImageDefaultsForMediaType(IMAPI_MEDIA_PHYSICAL_TYPE value);

        /// <summary>
        /// The result's ImageStream is the IStream type that IDiscFormat2Data.Write accepts.
        /// </summary>
        [DispId(15)]
        IFileSystemImageResult CreateResultImage();

        [DispId(21)]
        FsiFileSystems ImportFileSystem();

        /// <summary>
        /// Settable here, unlike the read-only MultisessionInterfaces of IDiscFormat2Data.
        /// </summary>
        [DispId(40)]
        object[] MultisessionInterfaces { get; set; }
    }
}
