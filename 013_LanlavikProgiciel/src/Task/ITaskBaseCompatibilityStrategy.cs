namespace Lanlavik.Progiciel.Task
{
    /// <summary>
    /// Interface pour gérer une stratégie de test de compatibilité de base de données
    /// </summary>
    internal interface ITaskBaseCompatibilityStrategy
    {
        /// <summary>
        /// Teste la compatibilité de la base
        /// </summary>
        /// <returns>true si compatible, sinon false</returns>
        bool IsBaseCompatible();
    }
}
