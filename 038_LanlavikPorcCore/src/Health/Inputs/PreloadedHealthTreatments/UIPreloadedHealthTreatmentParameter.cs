using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments
{
    /// <summary>
    /// Paramètre nécessaire à l'envoi au serveur d'une saisie de traitements pré-établis
    /// </summary>
    public class UIPreloadedHealthTreatmentParameter
    {
        /// <summary>
        /// Contexte de l'application
        /// </summary>
        public IObjectProvider Context { get; set; }

        /// <summary>
        /// Saisie des traitements pré-établis
        /// </summary>
        public UIPreloadedHealthTreatment UIPreloadedHealthTreatment  { get; set; }
    }
}
