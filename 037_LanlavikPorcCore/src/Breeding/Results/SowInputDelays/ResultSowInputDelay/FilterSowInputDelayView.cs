using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay
{
    #region Class FilterSowInputDelayView

    /// <summary>
    /// ViewModel du filtre des délais de mise en reproduction
    /// </summary>
    public class FilterSowInputDelayView : EntityViewBase<FilterSowInputDelay>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterSowInputDelay, FilterSowInputDelayView> FilterSowInputDelayViewInstance = new EntityInstanceProperty<FilterSowInputDelay, FilterSowInputDelayView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowInputDelay, FilterSowInputDelayView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterSowInputDelay, FilterSowInputDelayView, Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowInputDelay, FilterSowInputDelayView, InputDelayKind> KindProperty = new EntityValueProperty<FilterSowInputDelay, FilterSowInputDelayView, InputDelayKind>("Kind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowInputDelay, FilterSowInputDelayView, DateTime?> TodayProperty = new EntityValueProperty<FilterSowInputDelay, FilterSowInputDelayView, DateTime?>("Today");

        public FilterSowInputDelayView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public InputDelayKind Kind
        {
            get { return GetValue<InputDelayKind>(KindProperty); }
            set { SetValue<InputDelayKind>(KindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? Today
        {
            get { return GetValue<DateTime?>(TodayProperty); }
            set { SetValue<DateTime?>(TodayProperty, value); }
        }
    }

    #endregion
}
