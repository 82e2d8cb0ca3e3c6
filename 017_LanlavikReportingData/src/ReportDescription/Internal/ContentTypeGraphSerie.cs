namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    /// <summary>
    /// Zero means no source field is selected, so an unset series counts as empty.
    /// </summary>
    internal enum ContentTypeGraphSerie : int
    {
        // Aucun champs d'alimentation sélectionné
        DataValueNull			= 0,

        // Cas du XDonnées
        ListDataValue			= 1,

        // Cas d'une itération
        DataValueIteration		= 2,

        // Cas d'une donnée de nature calcul
        DataValueCalcul			= 3,
    }
}
