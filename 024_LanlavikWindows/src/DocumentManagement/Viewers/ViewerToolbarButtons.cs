/*
 * Bit flags choosing which viewer toolbar buttons appear, grouped into file, navigation, print,
 * zoom and rotate sets. Named groups OR their members, so a caller can combine groups or strip one
 * with a mask. The zoom bits are not contiguous: bits 11 to 16 and 19 to 24 sit around the rotate
 * bits 17 and 18.
 */
using System;
using System.ComponentModel;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  [Flags]
  public enum ViewerToolbarButtons
  {
    None = 0,

    [EditorBrowsable(EditorBrowsableState.Never)]
    OpenFile = 1,

    [EditorBrowsable(EditorBrowsableState.Never)]
    CloseFile = 2,

    [EditorBrowsable(EditorBrowsableState.Never)]
    SaveFile = 4,

    /// <summary>
    /// FileButtons is 1 | 2 | 4 = 7; AllButtons does not include it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    FileButtons = OpenFile | CloseFile | SaveFile,

    FirstPage = 1 << 4,
    PreviousPage = 1 << 5,
    CurrentPage = 1 << 6,
    NextPage = 1 << 7,
    LastPage = 1 << 8,

    /// <summary>
    /// NavigateButtons spans bits 4 to 8: 16 + 32 + 64 + 128 + 256 = 496.
    /// </summary>
    NavigateButtons = FirstPage | PreviousPage | CurrentPage | NextPage | LastPage,

    PrintAllPages = 1 << 9,
    PrintCurrentPage = 1 << 10,

    PrintButtons = PrintAllPages | PrintCurrentPage,

    FullScreen = 1 << 11,
    FullWidth = 1 << 12,
    RealWidth = 1 << 13,

    Fit = 1 << 14, 

    ZoomIn = 1 << 15,
    ZoomOut = 1 << 16,
    /// <summary>
    /// The specific-part zoom bits start at 19 because bits 17 and 18 are taken by the rotate
    /// buttons.
    /// </summary>
    ZoomTop = 1 << 19,
    ZoomBottom = 1 << 20,
    ZoomTopLeft = 1 << 21,
    ZoomBottomLeft = 1 << 22,
    ZoomTopRight = 1 << 23,
    ZoomBottomRight = 1 << 24,

    /// <summary>
    /// ZoomOnSpecificPart is 524288 + 1048576 + 2097152 + 4194304 + 8388608 + 16777216 = 33030144.
    /// </summary>
    ZoomOnSpecificPart = ZoomTop | ZoomBottom | ZoomTopLeft | ZoomBottomLeft | ZoomTopRight | ZoomBottomRight,

    ZoomButtons = FullScreen | FullWidth | RealWidth | Fit | ZoomIn | ZoomOut | ZoomOnSpecificPart,

    RotateLeft = 1 << 17,
    RotateRight = 1 << 18,

    RotateButtons = RotateLeft | RotateRight,

    /// <summary>
    /// FullScreen, FullWidth, RealWidth and Fit are already in ZoomButtons, so listing them again
    /// changes nothing in the OR.
    /// </summary>
    AllButtons = FullScreen | FullWidth | RealWidth | Fit | ZoomButtons | RotateButtons | NavigateButtons | PrintButtons,
    /// <summary>
    /// AND with the complement of 33030144 clears exactly bits 19 to 24 and keeps every other
    /// button of AllButtons.
    /// </summary>
    AllButtonsWithoutSpecificZoom = AllButtons & ~ZoomOnSpecificPart,

    /// <summary>
    /// Subset with all navigation, PrintAllPages only, and zoom without FullScreen or the
    /// specific-part zooms; it has no rotation.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    XpsButtons = FirstPage | PreviousPage | CurrentPage | NextPage | LastPage | ZoomIn | ZoomOut | FullWidth | RealWidth | Fit | PrintAllPages
  }
}
