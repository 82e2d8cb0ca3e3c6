using System;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Type de colonne dans la table des données (XDonnées / Xdonnées ListBox)
    /// </summary>
    public enum ColumnDataType : int
    {
        /// <summary>
        /// Texte : XDonnée alphanumérique
        /// </summary>
        [Description("Alphanumérique")]
        AlphaNum,

        /// <summary>
        /// Valeur numérique : XDonnée numérique
        /// </summary>
        [Description("Numérique")]
        Num,

        /// <summary>
        /// Date et/ou heure : XDonnée DateTime
        /// </summary>
        [Description("Date/Heure")]
        DateTime,

        /// <summary>
        /// Valeur booléenne : XDonnée booléenne
        /// </summary>
        CheckBox,

        /// <summary>
        /// Image : XDonnée image
        /// </summary>
        [Description("Image")]
        Image,

        PlainText = AlphaNum,
        Number = Num,
        Picture = Image,
        Label = AlphaNum,
    }
}
