using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Aucun gestionnaire de services n'est défini pour l'adresse de base du contrat.
    /// </summary>
    [Serializable]
    public class ServiceManagerNotFoundException : Exception
    {
        public ServiceManagerNotFoundException(string message)
            : base(message)
        {
        }
    }
}
