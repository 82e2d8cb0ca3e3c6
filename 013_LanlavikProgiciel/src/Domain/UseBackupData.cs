namespace Lanlavik.Progiciel.Domain
{
    using Lanlavik.Data;

    /// <summary>
    /// Prototype de méthode, pour une méthode de suppression de base de donnée
    /// </summary>
    /// <param name="parameters">Objet contenant les différents paramètres nécessaires à l'exécution de la méthode</param>
    /// <returns>BusinessResult contenant les méthodes exécutées</returns>
    public delegate BusinessResult UseBackupData(object parameters);
}
