namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
    using System;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Vue sur l'entité ImportGenealogyFile
    /// </summary>
    public partial class ImportGenealogyFileView
    {
        /// <summary>
        /// Lecteur qui doit importer le fichier de type Génalogie
        /// </summary>
        public IGenealogyReader Reader { get; set; }

        /// <summary>
        /// Savoir si le fichier est valide
        /// </summary>
        public bool IsFileValid { get; set; }

        /// <summary>
        /// Property FormatVersion
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ImportGenealogyFile>.ViewValueProperty<ImportGenealogyFileView, string> FormatVersionProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ImportGenealogyFile>.ViewValueProperty<ImportGenealogyFileView, string>("FormatVersion");

        /// <summary>
        /// Version du format
        /// </summary>
        public string FormatVersion
        {
            // FormatVersion is a view-only value held by the view itself, not mapped to a field of
            // the ImportGenealogyFile entity, unlike FileName.
            get { return this.GetValue(FormatVersionProperty); }

            // Setting through SetValue rather than a backing field lets bindings on this view see
            // the change.
            set { this.SetValue(FormatVersionProperty, value); }
        }
    }
}
