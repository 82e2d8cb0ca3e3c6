/*
 * Declares the creatable COM class that builds a file system image. Its extern members have
 * runtime-supplied bodies that forward to the COM object by dispatch ID and repeat
 * IFileSystemImage with the same IDs. Content is gathered under Root, and CreateResultImage gives
 * the result whose stream a data write consumes. The Update event reports build progress.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Creatable IMAPI v2 MsftFileSystemImage object.
    /// </summary>
    [ComImport]
    [Guid("2C941FC5-975B-59BE-A960-9A2A262853A5")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MsftFileSystemImageClass : MsftFileSystemImage
    {
        /// <summary>
        /// Each DispId here is kept equal to the one on the matching IFileSystemImage member.
        /// </summary>
        [DispId(0)]
        public virtual extern IFsiDirectoryItem Root { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(2)]
        public virtual extern int FreeMediaBlocks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(4)]
        public virtual extern string VolumeName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(13)]
        public virtual extern FsiFileSystems FileSystemsToCreate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Takes the defaults from a recorder, while ChooseImageDefaultsForMediaType takes them
        /// from a given media type.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ChooseImageDefaults(IDiscRecorder2 discRecorder);

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ChooseImageDefaultsForMediaType(IMAPI_MEDIA_PHYSICAL_TYPE value);

        /// <summary>
        /// Returns the built image, whose ImageStream is the IStream that
        /// MsftDiscFormat2DataClass.Write accepts.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern IFileSystemImageResult CreateResultImage();

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern FsiFileSystems ImportFileSystem();

        [DispId(40)]
        public virtual extern object[] MultisessionInterfaces { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// The handler type is DFileSystemImage_EventHandler, the same type that
        /// DFileSystemImage_EventProvider attaches to DFileSystemImageEvents at dispatch ID 256.
        /// </summary>
        public virtual extern event DFileSystemImage_EventHandler Update;
    }
}
