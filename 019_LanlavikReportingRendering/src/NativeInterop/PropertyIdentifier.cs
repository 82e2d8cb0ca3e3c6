namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Enumère les monnaies.
    /// </summary>
    public enum FieldCurrency
    {
        /// <summary>
        /// Monnaie de l'état.
        /// </summary>
        ReportCurrency = 0,

        /// <summary>
        /// Monnaie national.
        /// </summary>
        AntiReportCurrency = 1,

        /// <summary>
        /// Monnaie nationale.
        /// </summary>
        National = 2,

        /// <summary>
        /// Euro.
        /// </summary>
        Euro = 3
    }

    /// <summary>
    /// Représente le type de structure trié SortField.
    /// </summary>
    public enum FieldKind
    {
        /// <summary>
        /// Pas de structure trié.
        /// </summary>
        None = 0,

        /// <summary>
        /// Structure TrueText
        /// </summary>
        Text = 1,

        /// <summary>
        /// Structure trié Calcul
        /// </summary>
        Calcul = 2,

        /// <summary>
        /// Structure trié Total
        /// </summary>
        Total = 3,

        /// <summary>
        /// Structure trié Unique
        /// </summary>
        Unique = 4,

        /// <summary>
        /// Structure trié Iterate
        /// </summary>
        Iterate = 5,

        /// <summary>
        /// Structure trié detail
        /// </summary>
        Detail = 6,

        /// <summary>
        /// Structure trié Array
        /// </summary>
        Array = 7,

        /// <summary>
        /// Structure trié Sort
        /// </summary>
        Sort = 8,

        Unknown = 9,

        Constant = 10,

        UserData = 11,

        UserDataTiles = 12,

        UserDataArray = 13,

        SaoData = 14,

        Label = 15,

        AdditionnalData = 16,

        SetupData = 17
    }

    /// <summary>
    /// Enumère les destinations de génération d'un état.
    /// </summary>
    public enum GenerateDestination
    {
        /// <summary>
        /// Vers l'écran.
        /// </summary>
        Screen = 0,

        /// <summary>
        /// Vers l'imprimante.
        /// </summary>
        Printer = 1,

        /// <summary>
        /// Vers le fichier.
        /// </summary>
        File = 2,
    }

    /// <summary>
    /// Enumère les actions possibles pour la génération.
    /// </summary>
    public enum NativeGenerateAction
    {
        /// <summary>
        /// Aperçu.
        /// </summary>
        Preview = 0,

        /// <summary>
        /// Impression.
        /// </summary>
        Print = 1,

        /// <summary>
        /// Exportation.
        /// </summary>
        Export = 2,

        /// <summary>
        /// Edition (modèle d'état).
        /// </summary>
        Edit = 3
    }

    /// <summary>
    /// Représente les différents événements Interop du composant de génération.
    /// </summary>
    [System.FlagsAttribute()]
    public enum NotifyComponentGeneratedTypes
    {
        /// <summary>
        /// Aucune notification.
        /// </summary>
        None = 0,

        /// <summary>
        /// Notification de fin de génération des champs.
        /// </summary>
        AllFieldsGenerated = 1,

        /// <summary>
        /// Notification de fin de génération des structures.
        /// </summary>
        AllStructuresGenerated = 2
    }

    /// <summary>
    /// Partie interne de PropertyIdentifier correspond à SortField
    /// </summary>
    public static class SortField
    {
        /// <summary>
        /// Nombre maximal de tri possible.
        /// </summary>
        public const int MaxSortField = 3;
    }

    /// <summary>
    /// Enumère les types de tri de la structure triée.
    /// </summary>
    public enum SortFieldType
    {
        /// <summary>
        /// Tri croissant.
        /// </summary>
        Ascending = 0,

        /// <summary>
        /// Tri décroissant.
        /// </summary>
        Descending = 1
    }
}
