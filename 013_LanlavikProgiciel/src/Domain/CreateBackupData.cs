namespace Lanlavik.Progiciel.Domain
{
    using Lanlavik.Data;

    /// <summary>
    /// Prototype de méthode, pour une méthode de sauvegarde de base de donnée
    /// </summary>
    /// <param name="parameters">Objet contenant les différents paramètres nécessaires à l'exécution de la méthode</param>
    /// <returns>BusinessResult contenant l'objet retour définie dans l'objet parameter(Id par exemple)</returns>
    public delegate BusinessResult<object> CreateBackupData(object parameters);
}
