using System;


namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// L'enumeration NativeStructuresUsages numere les differents types de structures cites par les parametres
    /// de generation.
    /// Types de structures disponibles :
    /// Document, Page, corps, bas de page, bas de documents.
    /// </summary>
    [Flags]
    public enum NativeStructuresUsages
    {
        /// <summary>
        /// These values are bit flags and can be combined; for example HigtPage | Body is 0x6. None
        /// is 0, so testing it with HasFlag is always true; compare it with == instead.
        /// </summary>
        HigtDocument = 0x00000001,
        HigtPage = 0x00000002,
        Body = 0x00000004,
        LowPage = 0x00000008,
        LowDocument = 0x00000010,
        None = 0x00000000,
    }
}
