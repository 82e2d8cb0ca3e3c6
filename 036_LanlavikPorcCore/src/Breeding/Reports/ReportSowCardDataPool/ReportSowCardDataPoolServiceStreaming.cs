/*
 * Holds the per-instance state of a streaming sow card report service. This state covers the
 * report and its context, the production unit and specification identifiers, and the farm, batch,
 * average, limit, alert and health preference objects. It also covers the reference entity lists
 * the report draws on, the sow card event, criterion and treatment lists, the working state for
 * building card remarks, and the grouping of births and weanings by parity. Every collection field
 * starts as an empty list or dictionary, while the context, report, preference and batch schedule
 * references start null.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Breeding.Reports.Iterations;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Thirds;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
	/// <summary>
	/// ReportSowCardDataPool Service
	/// </summary>
	public partial class ReportSowCardDataPoolServiceStreaming : ServiceBase, IReportSowCardDataPoolServiceStreaming
	{
		private POContext _poContext = null;
	    private Report _report = null;
        /// <summary>
        /// As value types without initializers, these two fields hold Guid.Empty and zero until
        /// assigned.
        /// </summary>
        private Guid _productionUnitId;
        private int _specificationId;

        private ReportSowCardDataPoolContext _context = null;
	    /// <summary>
	    /// DateTime.Today is read once when the instance is constructed, so every use of this field
	    /// in the instance sees the same local date, even if the work runs past midnight.
	    /// </summary>
	    private DateTime _today = DateTime.Today;
        private PreferenceInputFarm _preferenceInputFarm = null;
		private PreferenceInputProductionUnit _preferenceInputProductionUnit = null;
        private PreferenceBatchesManagement _preferenceBatchesManagement = null;
		private PreferenceAverageValue _preferenceAverageValue = null;
		private PreferenceLimit _preferenceLimit = null;
		private PreferenceTargetAlert _preferenceTargetAlert = null;
        private PreferenceHealthProductionUnit _preferenceHealthProductionUnit = null;
        
		// Entités (hors cartes de truies) utilisées dans le rapport
		private List<CoveringType> _coveringTypeList = new List<CoveringType>();
		/// <summary>
		/// These reference lists start empty rather than null, so code that adds to or searches
		/// them needs no null check before they are filled.
		/// </summary>
		private List<Breed> _breedList = new List<Breed>();
		private BatchSchedule _batchSchedule = null;
		private List<SowsGroup> _sowGroupList = new List<SowsGroup>();
		private List<Remark> _breederRemarks = new List<Remark>();
		private List<Remark> _breedingEventRemarks = new List<Remark>();
	    private List<RemarksCategory> _breedingEventRemarksCategories = new List<RemarksCategory>();
		private List<PigletMortality> _pigletMortalities = new List<PigletMortality>();
        private List<Third> _thirdList = new List<Third>();
        private List<Breeder> _boarList = new List<Breeder>();
        private List<Localization> _localizationList = new List<Localization>();
        private List<VeterinaryProduct> _veterinaryProducts = new List<VeterinaryProduct>();
        private List<HealthReason> _healthReasons = new List<HealthReason>();
        private List<AdministrationRoute> _administrationRoutes = new List<AdministrationRoute>();
        private List<HealthUnit> _healthUnits = new List<HealthUnit>();
        private List<UnitFactor> _unitFactors = new List<UnitFactor>();
        private List<TherapeuticClass> _therapeuticClasses = new List<TherapeuticClass>();
        // Cartes de truies pour le rapport
        private List<SowSheetBreedingEvent> _sowBreedingEvents = new List<SowSheetBreedingEvent>();
        /// <summary>
        /// Sow card data lists, like the reference lists above, begin empty for each new instance.
        /// </summary>
        private List<SowCareerResultCriterion> _criteria = new List<SowCareerResultCriterion>();
		private List<SowSheetBreederHealthTreatment> _breederHealthTreatments = new List<SowSheetBreederHealthTreatment>();
		private List<SowSheetPigletHealthTreatment> _pigletHealthTreatments = new List<SowSheetPigletHealthTreatment>();
		/// <summary>
		/// Without initializers, this flag starts false and the minimum parity starts at zero until
		/// assigned.
		/// </summary>
		private bool _normalWeaningOnFarrowingIteration;
        private int _parityMin;

        // Variables nécessaires à la génération des remarques des cartes de truies
        private Dictionary<Guid, ReportIterationRemarkTabItem> _remarkItems = new Dictionary<Guid, ReportIterationRemarkTabItem>();
        /// <summary>
        /// Starts null, which keeps a total that has not been set apart from a total of zero.
        /// </summary>
        private int? _totalMaternalMortality = null;
        private List<PreviewedRemarkValue> _farrowingPreviewedRemarks = new List<PreviewedRemarkValue>();
        private List<PreviewedRemarkValue> _pigletsPreviewedRemarks = new List<PreviewedRemarkValue>();
        private List<PreviewedRemarkValue> _weaningPreviewedRemarks = new List<PreviewedRemarkValue>();
        /// <summary>
        /// Starts at zero for each instance.
        /// </summary>
        private int _previewedRemarksLineNumber = 0;
        /// <summary>
        /// As a private const, the value 4 is fixed at compile time and used only inside this
        /// class.
        /// </summary>
        private const int NbRemarksToDisplay = 4;

        // Regroupement des naissances et des sevrages par parité
        private List<ReportIterationParity> _reportIterationParities = new List<ReportIterationParity>();
    }
}
