using System.Xml.Serialization;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Element qui contient des listbox, xliste ou xpiècejointe (appelé XListbox) comme les champs
    /// de base de données, les zones statiques, les champs de formulaire et les rectangles
    /// </summary>
    public interface IListBox
    {
        /// <summary>
        /// Libellé de ce champ dans la table des données lorsqu'il est l'objet d'une listbox
        /// </summary>
        string WordingDataColumnName
        {
            // The getter and setter both stay required. Implementers include database fields,
            // static zones, form fields and rectangles, so a change here touches every one of
            // them.
            get;
            set;
        }
    }
}
