namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatment
{
    public class UILogPigletHealthTreatmentView : Lanlavik.Windows.Data.EntityViewBase<UILogPigletHealthTreatment>
    {
        #region Properties
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<LogPigletHealthTreatmentView> Details { get { return this.GetValue(DetailsProperty); } }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<LogPigletHealthTreatmentGroupView> Groups { get { return this.GetValue(GroupsProperty); } }
        #endregion

        #region Constructor
        public UILogPigletHealthTreatmentView()
            : base()
        {
        }
        #endregion

        #region Static properties
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogPigletHealthTreatment, UILogPigletHealthTreatmentView> UILogPigletHealthTreatmentViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogPigletHealthTreatment, UILogPigletHealthTreatmentView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogPigletHealthTreatment, UILogPigletHealthTreatmentView, LogPigletHealthTreatment, LogPigletHealthTreatmentView> DetailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogPigletHealthTreatment, UILogPigletHealthTreatmentView, LogPigletHealthTreatment, LogPigletHealthTreatmentView>("Details");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogPigletHealthTreatment, UILogPigletHealthTreatmentView, LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView> GroupsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<UILogPigletHealthTreatment, UILogPigletHealthTreatmentView, LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView>("Groups");
        #endregion
    }
}
