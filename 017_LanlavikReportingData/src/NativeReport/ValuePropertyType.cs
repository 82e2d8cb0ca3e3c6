using System;

namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// C'ets le Type d'advaleur que pout prendre en mémoire une valueproperty
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    public enum ValuePropertyType : byte
    {
        Null = 0,
        List = 1, // liste de valueproperties
        Int8 = 2,
        Int16 = 3,
        Int32 = 4,
        Extended = 5,
        String = 6,
        Ident = 7, // string
        False = 8,
        True = 9,
        Binary = 10, // valueproperty propriété
        Set = 11, // texte
        LString = 12,
        Nil = 13,
        Collection = 14, // liste de valueproperty
        Single = 15, // valeur 32 bits IEEE
        /// <summary>
        /// Stored scaled by 10000 as a 64-bit integer, so 1.5 is held as 15000 and 0.0001 as 1.
        /// </summary>
        Currency = 16, // valeur 64 bits contenant une valeur entiere qui correspond à la valeur mutlipliée par 10000
        /// <summary>
        /// Stored as a day count where whole days start at 30/12/1899, so 1.0 is 31/12/1899 00:00
        /// and 0.5 is noon on 30/12/1899.
        /// </summary>
        Date = 17, // valeur 64 bits (IEEE), date : 0. is 30/12/1899 00:00
        WString = 18, // utf16 unicode
        Int64 = 19, // valeur entiere 64 bits
        Utf8String = 20
    }
}
