using System;
namespace Lanlavik.HelpExample
{
    /// <summary>
    /// Description des deux valeurs DataType & Calced :
    /// Code,Type,Calce,Cumul,Unique,Totali,Detail,Array,Sort
    /// StringC                 = String   + Calced : 1
    /// Computed                = String   + Calced +                                + Detail  : 33
    /// Total                   = Integer  +          + Cumul       +                          : 6
    /// SortedText              = String   +          + Cumul+Unique+                + Sort    : 140
    /// TextKey                 = String   +          +      +Unique+                + Sort    : 136
    /// </summary>
    [Flags]
    public enum FieldKinds
    {
        /// <summary>
        /// None is 0, so HasFlag(None) is always true. Each other member is one bit, and Total |
        /// Unique | Sort is 4 + 8 + 128 = 140.
        /// </summary>
        None = 0,
        /// <summary>
        /// 1=Texte
        /// </summary>
        Text = 1,

        /// <summary>
        /// 2=Calcul
        /// </summary>
        Calcul = 2,

        /// <summary>
        /// 4=Total
        /// </summary>
        Total = 4,

        /// <summary>
        /// 8=Unique
        /// </summary>
        Unique = 8,

        /// <summary>
        /// 16=Itériation
        /// </summary>
        Iterate = 16,

        /// <summary>
        /// 32=Detail
        /// </summary>
        Detail = 32,

        /// <summary>
        /// 64=Array de valeurs
        /// </summary>
        Array = 64,

        /// <summary>
        /// 128 = ressort
        /// </summary>
        Sort = 128,
    }
}
