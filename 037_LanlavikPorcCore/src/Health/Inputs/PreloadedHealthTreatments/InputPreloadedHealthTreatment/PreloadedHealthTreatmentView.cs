using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatment
{
    /// <summary>
    /// Vue des traitements préconfigurés.
    /// </summary>
    public class PreloadedHealthTreatmentView : HealthTreatmentView<PreloadedHealthTreatment>
    {
        #region static member
        /// <summary>
        /// Instance du HealthTreatmentView pour les traitements pré-configurés.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreloadedHealthTreatment, PreloadedHealthTreatmentView> PreloadedHealthTreatmentViewInstance = new EntityInstanceProperty<PreloadedHealthTreatment, PreloadedHealthTreatmentView>();
        #endregion
    }
}
