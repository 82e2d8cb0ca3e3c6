using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik
{
    /// <summary>
    /// Définition du contrat de du service de gestion des opérations sur les bases SQLServer
    /// </summary>
    [ServiceContract()]
    [StandardFaults]
    public interface ISqlManagementService : IServiceBase
    {
        /// <summary>
        /// Créer une nouvelle base de données
        /// </summary>
        /// <param name="logicalBaseName">nom logique de la base (par défaut)</param>
        /// <param name="physicalBaseName">nom physique du fichier base de données (.mdf et .ldf)</param>
        /// <param name="baseSize">taille initiale attribuée pour la base</param>
        /// <param name="baseLang">langue de la base à créer</param>
        [OperationContract()]
        void CreateDatabase(string logicalBaseName, string physicalBaseName, int baseSize, string baseLang, out BusinessResult br);

        /// <summary>
        /// Récupérer la valeur d'un paramètre.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Valeur du paramètre</returns>
        [OperationContract()]
        string GetParameter(string name, out BusinessResult br);

        /// <summary>
        /// Vérifier la fragémentation des index et réparer s'il le faut.
        /// </summary>
        /// <param name="baseName">Nom de la base de données</param>
        [OperationContract(Name = "MI1")]
        void ManageIndex(string baseName, out BusinessResult br);

        /// <summary>
        /// Vérifier la fragémentation des index et réparer s'il le faut.
        /// Les paramètres sont optionnels. Tout ou rien.
        /// </summary>
        /// <param name="baseName">Nom de la base de données</param>
        /// <param name="fragmentationLevel1">Niveau de fragmentation 1</param>
        /// <param name="fragmentationLevel2">Niveau de fragmentation 2</param>
        [OperationContract(Name = "MI2")]
        void ManageIndex(string baseName, int fragmentationLevel1, int fragmentationLevel2, out BusinessResult br);

        /// <summary>
        /// Vérifier la fragémentation des index et réparer s'il le faut.
        /// Les paramètres sont optionnels. Tout ou rien.
        /// </summary>
        /// <param name="baseName">Nom de la base de données</param>
        /// <param name="fragmentationLevel1">Niveau de fragmentation 1</param>
        /// <param name="fragmentationLevel2">Niveau de fragmentation 2</param>
        /// <param name="fillFactor">Remplissage forcé</param>
        [OperationContract(Name = "MI3")]
        void ManageIndex(string baseName, int fragmentationLevel1, int fragmentationLevel2, int fillFactor, out BusinessResult br);

        /// <summary>
        /// Reconstruire les index d'une base de données
        /// </summary>
        /// <param name="baseName">Nom de la base de données</param>
        [OperationContract(Name = "RI1")]
        void RebuildIndex(string baseName, out BusinessResult br);

        /// <summary>
        /// Reconstruire les index d'une base de données.
        /// Les paramètres sont optionnels. Tout ou rien.
        /// </summary>
        /// <param name="baseName">Nom de la base de données</param>
        [OperationContract(Name = "RI2")]
        void RebuildIndex(string baseName, int fillFactor, out BusinessResult br);

        /// <summary>
        /// Faire un check point pour forcer le video du journal des transactions
        /// </summary>
        [OperationContract(Name = "CC")]
        void CreateCheckpoint(out BusinessResult br);


        /// <summary>
        /// Finaliser la base de données.
        /// </summary>
        [OperationContract(Name = "FD", IsOneWay = true)]
        void FinalizeDatabase();
    }
}
