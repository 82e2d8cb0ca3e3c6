namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments
{
    /// <summary>
    /// Class représentant le modèle de saisie d'un traitement choisit via un traitement préchargé
    /// </summary>
    public class PreloadedHealthTreatment : HealthTreatment
    {

    }
}
