using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay
{
    #region Class PhysiologicalHerdResultView

    /// <summary>
    /// Résultat des délais de mise en reproduction d'un troupeau
    /// </summary>
    public class PhysiologicalHerdResultView : EntityViewBase<PhysiologicalHerdResult>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PhysiologicalHerdResult, PhysiologicalHerdResultView> PhysiologicalHerdResultViewInstance = new EntityInstanceProperty<PhysiologicalHerdResult, PhysiologicalHerdResultView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PhysiologicalHerdResult, PhysiologicalHerdResultView, PhysiologicalHerd> PhysiologicalHerdProperty = new EntityValueProperty<PhysiologicalHerdResult, PhysiologicalHerdResultView, PhysiologicalHerd>("PhysiologicalHerd");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<PhysiologicalHerdResult, PhysiologicalHerdResultView, BreedingEvent, BreedingEventView> ReferenceEventProperty = new EntityReferenceProperty<PhysiologicalHerdResult, PhysiologicalHerdResultView, BreedingEvent, BreedingEventView>("ReferenceEvent");

        public PhysiologicalHerdResultView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PhysiologicalHerd PhysiologicalHerd
        {
            get { return GetValue<PhysiologicalHerd>(PhysiologicalHerdProperty); }
            set { SetValue<PhysiologicalHerd>(PhysiologicalHerdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventView ReferenceEvent
        {
            get { return GetValue<BreedingEventView>(ReferenceEventProperty); }
        }
    }

    #endregion
}
