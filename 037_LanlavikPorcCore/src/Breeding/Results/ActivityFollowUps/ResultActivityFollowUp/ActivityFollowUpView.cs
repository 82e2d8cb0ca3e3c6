using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp
{

	/// <summary>
	/// Class ActivityFollowUpView
	/// </summary>
	public class ActivityFollowUpView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp>
	{
        #region Editable EntityViews

        /// <summary>
        /// Filtre d'affichage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.FilterActivityFollowUpView Filter
        {
            get => GetValue<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.FilterActivityFollowUpView>(FilterProperty);
        }

        /// <summary>
        /// Intervalles du suivi d'activité
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.DateTimeIntervalView> Intervals
        {
            get => GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.DateTimeIntervalView>>(IntervalsProperty);
        }

        /// <summary>
        /// Critères de saisie semi-élaborée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpSemiElaboratedCriterionView> ActivityFollowUpSemiElaboratedCriteria
        {
            get => GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpSemiElaboratedCriterionView>>(ActivityFollowUpSemiElaboratedCriteriaProperty);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityFollowUpView"/> class.
        /// </summary>
        public ActivityFollowUpView()
            : base()
        {}

        #endregion
            
        #region Public Fields

        /// <summary>
        /// Describes the <see cref="ActivityFollowUpViewInstance" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView> ActivityFollowUpViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView>();

        /// <summary>
        /// Describes the <see cref="FilterProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.FilterActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.FilterActivityFollowUpView> FilterProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.FilterActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.FilterActivityFollowUpView>("Filter");

        /// <summary>
        /// Describes the <see cref="IntervalsProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView, Lanlavik.Porc.Core.Common.DateTimeInterval, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.DateTimeIntervalView> IntervalsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView, Lanlavik.Porc.Core.Common.DateTimeInterval, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.DateTimeIntervalView>("Intervals");

        /// <summary>
        /// Describes the <see cref="ActivityFollowUpSemiElaboratedCriteriaProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSemiElaboratedCriterion, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpSemiElaboratedCriterionView> ActivityFollowUpSemiElaboratedCriteriaProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUp, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSemiElaboratedCriterion, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpSemiElaboratedCriterionView>("ActivityFollowUpSemiElaboratedCriteria");
        #endregion

    }
}
