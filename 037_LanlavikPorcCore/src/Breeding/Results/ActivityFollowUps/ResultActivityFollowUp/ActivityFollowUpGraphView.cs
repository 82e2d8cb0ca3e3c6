using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp
{

	/// <summary>
	/// Class ActivityFollowUpGraphView
	/// </summary>
	public class ActivityFollowUpGraphView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph>
	{
        #region Editable EntityViews

        /// <summary>
        /// Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Id
        {
            get => GetValue<int?>(IdProperty);
            set => SetValue<int?>(IdProperty, value);
        }

        /// <summary>
        /// Intervalle
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string IntervalName
        {
            get => GetValue<string>(IntervalNameProperty);
            set => SetValue<string>(IntervalNameProperty, value);
        }

        /// <summary>
        /// Première courbe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Serie1
        {
            get => GetValue<decimal?>(Serie1Property);
            set => SetValue<decimal?>(Serie1Property, value);
        }

        /// <summary>
        /// Deuxième courbe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Serie2
        {
            get => GetValue<decimal?>(Serie2Property);
            set => SetValue<decimal?>(Serie2Property, value);
        }

        /// <summary>
        /// Troisième courbe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Serie3
        {
            get => GetValue<decimal?>(Serie3Property);
            set => SetValue<decimal?>(Serie3Property, value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityFollowUpGraphView"/> class.
        /// </summary>
        public ActivityFollowUpGraphView()
            : base()
        {}

        #endregion
            
        #region Public Fields

        /// <summary>
        /// Describes the <see cref="ActivityFollowUpGraphViewInstance" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView> ActivityFollowUpGraphViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView>();

        /// <summary>
        /// Describes the <see cref="IdProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, int?> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, int?>("Id");

        /// <summary>
        /// Describes the <see cref="IntervalNameProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, string> IntervalNameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, string>("IntervalName");

        /// <summary>
        /// Describes the <see cref="Serie1Property" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, decimal?> Serie1Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, decimal?>("Serie1");

        /// <summary>
        /// Describes the <see cref="Serie2Property" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, decimal?> Serie2Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, decimal?>("Serie2");

        /// <summary>
        /// Describes the <see cref="Serie3Property" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, decimal?> Serie3Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpGraph, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpGraphView, decimal?>("Serie3");

        #endregion

    }
}
