using Lanlavik.Data;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering
{
    /// <summary>
    /// Enumère les formats de rendu d'une image.
    /// </summary>
    public enum ExportImageFormat
    {
        /// <summary>
        /// Format PNG.
        /// </summary>
        Png = 0
    }

    /// <summary>
    /// Enumère les devises d'un champ.
    /// </summary>
    public enum FieldCurrencyType
    {
        /// <summary>
        /// Monnaie nationale.
        /// </summary>
        National = 0,

        /// <summary>
        /// Euro.
        /// </summary>
        Euro = 1,

        /// <summary>
        /// Aucune.
        /// </summary>
        None = 2,
    }

    /// <summary>
    /// Enumère les types de rendu d'un champ.
    /// </summary>
    public enum FieldRenderType
    {
        /// <summary>
        /// Valeur.
        /// </summary>
        Value = 0,

        /// <summary>
        /// Nom tronqué.
        /// </summary>
        TruncatedName = 1,

        /// <summary>
        /// Nom complet.
        /// </summary>
        FullName = 2
    }

    /// <summary>
    /// Enumère les options de visualisation des côtés de page pour la première page.
    /// </summary>
    public enum FirstPageSide
    {
        /// <summary>
        /// Sélection du côté courant.
        /// </summary>
        Current = 0,

        /// <summary>
        /// Sélection du côté recto.
        /// </summary>
        Recto = 1,

        /// <summary>
        /// Sélection du côté verso.
        /// </summary>
        Verso = 2
    }

    /// <summary>
    /// Enumère les unités graphiques de rendu.
    /// </summary>
    public enum GraphicUnity
    {
        /// <summary>
        /// Pixel par pouce avec une résolution de 96dpi.
        /// </summary>
        PixelIn96Dpi,

        /// <summary>
        /// Centimètre.
        /// </summary>
        Centimeter
    }

    /// <summary>
    /// Représente le contrat d'un rendu de l'état courant.
    /// </summary>
    internal interface IReportRendering
    {
        /// <summary>
        /// Récupère les options de rendu.
        /// </summary>
        /// <value>Informations pour le rendu.</value>
        RenderSettings RenderSettings { get; }

        /// <summary>
        /// Exporte l'état en image.
        /// </summary>
        /// <param name="settings">Information sur l'export.</param>
        /// <returns>Résultat de l'action.</returns>
        BusinessResult ExportToImage(ExportImageSettings settings);

        /// <summary>
        /// Exporte l'état en Pdf.
        /// </summary>
        /// <param name="settings">Informations sur l'export.</param>
        /// <returns>Résultat de l'action.</returns>
        BusinessResult ExportToPdf(ExportPdfSettings settings);

        /// <summary>
        /// Exporte l'état en Rtf.
        /// </summary>
        /// <param name="settings">Informations sur l'export.</param>
        /// <returns>Résultat de l'action.</returns>
        BusinessResult ExportToRtf(ExportRtfSettings settings);

        /// <summary>
        /// Exporte l'état en Txt.
        /// </summary>
        /// <param name="settings">Informations sur l'export.</param>
        /// <returns>Résultat de l'action.</returns>
        BusinessResult ExportToTxt(ExportTxtSettings settings);

        /// <summary>
        /// Exporte l'état en Xml.
        /// </summary>
        /// <param name="settings">Informations sur l'export.</param>
        /// <returns>Résultat de l'action.</returns>
        BusinessResult ExportToXml(ExportXmlSettings settings);

        /// <summary>
        /// Génère l'état et ouvre l'aperçu.
        /// </summary>
        /// <param name="settings">Information sur l'aperçu.</param>
        /// <returns>Résultat de l'action.</returns>
        BusinessResult Preview(PreviewSettings settings);

        /// <summary>
        /// Génère et imprime l'état.
        /// </summary>
        /// <param name="settings">Information sur l'impression.</param>
        /// <returns>Résultat de l'action.</returns>
        BusinessResult Print(PrintSettings settings);
    }

    /// <summary>
    /// Enumère les qualités Jpeg utilisées pour le render final.
    /// </summary>
    public enum JpegQuality
    {
        /// <summary>
        /// Indique que le render final ne sera pas en jpeg.
        /// </summary>
        NoJpeg = 0,

        /// <summary>
        /// Jpeg avec une qualité de 10%.
        /// </summary>
        Jpeg_10 = 1,

        /// <summary>
        /// Jpeg avec une qualité de 25%.
        /// </summary>
        Jpeg_25 = 2,

        /// <summary>
        /// Jpeg avec une qualité de 50%.
        /// </summary>
        Jpeg_50 = 3,

        /// <summary>
        /// Jpeg avec une qualité de 75%.
        /// </summary>
        Jpeg_75 = 4,

        /// <summary>
        /// Jpeg avec une qualité de 100%.
        /// </summary>
        Jpeg_100 = 5
    }

    /// <summary>
    /// Enumère les modes de la police utilisées pour l'exportation en pdf.
    /// </summary>
    public enum PdfFontMode
    {
        /// <summary>
        /// On utilise les polices de caractères de type "True type".
        /// </summary>
        PdfFont_UseTTF = 0,

        /// <summary>
        /// La police de caractères de type "True type" est incorporée dès l'exportation.
        /// </summary>
        PdfFont_EmbTTF = 1,

        /// <summary>
        /// La police de caractères de type "True type" est incorporée dès l'exportation si la police utilisée est une police de symboles.
        /// </summary>
        PdfFont_EmbSymbTTF = 2,

        /// <summary>
        /// On utilise un type s'approchant de la police de caractères utilisée, la police choisie exemple "Helvetica".
        /// </summary>
        PdfFont_UseB14TF = 3,

        /// <summary>
        /// La police de caractères de type "True type" est incorporée dès l'exportation si la police utilisée ne possède pas les caractères spécifiques.
        /// </summary>
        PdfFont_EmbSubTT_C = 4,

        /// <summary>
        /// La police de caractères de type "True type" est incorporée dès l'exportation si la police utilisée ne possède pas les caractères spécifiques,
        /// en affichant automatiquement les caractères en majuscules.
        /// </summary>
        PdfFont_EmbSubTT_UC = 5,

        /// <summary>
        /// Police de caractère incorporée.
        /// Ce mode est automatiquement utilisé quand le Pdf est de norme PdfA_1A, il ne peut pas être choisi en mode Export.
        /// </summary>
        PdfFont_EmbT3 = 6,

        /// <summary>
        /// Police de caractère incorporée.
        /// Ce mode est automatiquement utilisé quand le Pdf est de norme PdfA_1B, il ne peut pas être choisi en mode Export.
        /// </summary>
        PdfFont_EmbCidF = 7,
        EmbeddedAndSubset = PdfFont_EmbSubTT_UC,
    }

    /// <summary>
    /// Enumère les normes des formats PDF utilisées pour l'exportation en pdf.
    /// </summary>
    public enum PdfNorme
    {
        /// <summary>
        /// Norme PDF classique.
        /// </summary>
        NoPdfA,

        /// <summary>
        /// Norme PDF applicable à la longue, c’est-à-dire la version 1A : PdfA-1a.
        /// </summary>
        PdfA_1A,

        /// <summary>
        /// Norme PDF applicable à la longue, c’est-à-dire la version 1B : PdfA-1b.
        /// </summary>
        PdfA_1B,

        /// <summary>
        /// Norme PDF applicable à la longue, c’est-à-dire la version 3B : PdfA-3b.
        /// </summary>
        PdfA_3B,
        PdfA1B = PdfA_1B,
    }

    /// <summary>
    /// Source des paramétrages d'impression retenus.
    /// </summary>
    public enum PrinterSettingsSelection
    {
        /// <summary>
        /// Les paramètres sont lus dans le fichier de paramètres de l'état et retournés dans <see cref="PreviewSettings.PrinterSettings"/>.
        /// </summary>
        Report = 0,

        /// <summary>
        /// Les paramètres sont lus dans le DocumentRender et retournés dans <see cref="PreviewSettings.PrinterSettings"/> et <see cref="PreviewSettings.Paper"/>.
        /// </summary>
        DocumentRender = 1,

        /// <summary>
        /// L'utilisateur choisit des paramètres, ils ne sont pas retournées dans <see cref="PreviewSettings.PrinterSettings"/> et <see cref="PreviewSettings.Paper"/>.
        /// </summary>
        Windows = 2,
        KeepPrinterName = 3,
    }

    /// <summary>
    /// Enumère le type de passe de rendu.
    /// </summary>
    public enum RenderPassCount
    {
        /// <summary>
        /// Rendu en une passe.
        /// </summary>
        OnePass,

        /// <summary>
        /// Rendu en deux passes.
        /// </summary>
        TwoPass,

        MultiplePass = TwoPass,

        Two = TwoPass,

        Unknown
    }

    /// <summary>
    /// Enumère le type d'affichage pour une forme.
    /// </summary>
    public enum ShapeRenderType
    {
        /// <summary>
        /// Affiche la bordure et la forme.
        /// </summary>
        BorderAndBrush = 0,

        /// <summary>
        /// Affiche seulement la bordure.
        /// </summary>
        BorderOnly,

        /// <summary>
        /// N'affiche ni la bordure ni la forme.
        /// </summary>
        None
    }
}
