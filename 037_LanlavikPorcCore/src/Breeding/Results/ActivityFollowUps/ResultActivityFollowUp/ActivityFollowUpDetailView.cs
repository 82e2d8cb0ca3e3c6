using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Results;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp
{

	/// <summary>
	/// Class ActivityFollowUpDetailView
	/// </summary>
	public class ActivityFollowUpDetailView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail>
	{
        #region Editable EntityViews

        /// <summary>
        /// Critère résultat
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Results.Result CriterionId
        {
            get => GetValue<Lanlavik.Porc.Core.Common.Results.Result>(CriterionIdProperty);
            set => SetValue<Lanlavik.Porc.Core.Common.Results.Result>(CriterionIdProperty, value);
        }

        /// <summary>
        /// Type du critère
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpKind Kind
        {
            get => GetValue<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpKind>(KindProperty);
            set => SetValue<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpKind>(KindProperty, value);
        }

        /// <summary>
        /// Ordre d'affichage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SortNumber
        {
            get => GetValue<int?>(SortNumberProperty);
            set => SetValue<int?>(SortNumberProperty, value);
        }

        /// <summary>
        /// Fiche du résultat au critère
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSheet Sheet
        {
            get => GetValue<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSheet>(SheetProperty);
            set => SetValue<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSheet>(SheetProperty, value);
        }

        /// <summary>
        /// Results
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<decimal?> ResultValues
        {
            get => GetValue<System.Collections.Generic.List<decimal?>>(ResultValuesProperty);
            set => SetValue<System.Collections.Generic.List<decimal?>>(ResultValuesProperty, value);
        }

        /// <summary>
        /// Total
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Total
        {
            get => GetValue<decimal?>(TotalProperty);
            set => SetValue<decimal?>(TotalProperty, value);
        }

        /// <summary>
        /// Average
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Average
        {
            get => GetValue<decimal?>(AverageProperty);
            set => SetValue<decimal?>(AverageProperty, value);
        }

        #endregion
    
    	#region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityFollowUpDetailView"/> class.
        /// </summary>
        public ActivityFollowUpDetailView()
            : base()
        {}

        #endregion

        #region Properties

        /// <summary>
        /// Gets the criterion for a criterion Id.
        /// </summary>
        /// <value>The criterion.</value>
        public ResultCriterion Criterion
        {
            get
            {
                return this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(CriterionId);
            }
        }

        /// <summary>
        /// Gets the criterion name.
        /// </summary>
        /// <value>The name.</value>
        public string CriterionName
        {
            get
            {
                return Criterion == null ? string.Empty : ApplicationResources.Instance.GetString(Criterion.Name);
            }
        }

        /// <summary>
        /// Gets the criterion format.
        /// </summary>
        public string CriterionFormat
        {
            get { return Criterion == null ? string.Empty : Criterion.Format; }
        }

        /// <summary>
        /// Gets the kind string for kind
        /// </summary>
        public string KindLabel
        {
            get { return Lanlavik.Data.EnumHelper.GetResourceString(Kind); }
        }
        #endregion

        #region Public Fields

        /// <summary>
        /// Describes the <see cref="ActivityFollowUpDetailViewInstance" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView> ActivityFollowUpDetailViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView>();

        /// <summary>
        /// Describes the <see cref="CriterionIdProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, Lanlavik.Porc.Core.Common.Results.Result> CriterionIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, Lanlavik.Porc.Core.Common.Results.Result>("CriterionId");

        /// <summary>
        /// Describes the <see cref="KindProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpKind> KindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpKind>("Kind");

        /// <summary>
        /// Describes the <see cref="SortNumberProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, int?> SortNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, int?>("SortNumber");

        /// <summary>
        /// Describes the <see cref="SheetProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSheet> SheetProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSheet>("Sheet");

        /// <summary>
        /// Describes the <see cref="ResultValuesProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, System.Collections.Generic.List<decimal?>> ResultValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, System.Collections.Generic.List<decimal?>>("ResultValues");

        /// <summary>
        /// Describes the <see cref="TotalProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, decimal?> TotalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, decimal?>("Total");

        /// <summary>
        /// Describes the <see cref="AverageProperty" /> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, decimal?> AverageProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpDetail, Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp.ActivityFollowUpDetailView, decimal?>("Average");
        #endregion

    }
}
