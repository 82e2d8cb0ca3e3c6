#region Usings
#region System namespaces
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
#endregion System namespaces
#region Lanlavik namespaces
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Reporting.Data.Behaviors.Request;
#endregion Lanlavik namespaces
#endregion Usings
#region Namespace
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
	#region Classe 
	/// <summary>
	/// Fiche de travaux.
	/// </summary>
	public class ResultWorkSheetBreedingCoveringModule: POWorkSheetModule<WorkSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering.WorkSheetBreedingCoveringView,
		FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, FilterWorkSheetBreedingCoveringModule>
	{
		#region Propriétés 
		#region D'environnement
		/// <summary>
		/// Récupère les préférences 'Unité de production' : saisie sur les événements.
		/// </summary>
		public PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
				// Takes .Value of the navigation context's production unit id, so a production
				// unit must be selected before this is read. The preference it returns can be
				// null, and the column rights that use it test for null before reading a flag.
				// GetFilterFromView and the change handlers read IsInputHeatManaging on it
				// directly.
				return this.BreedingPreferenceContext.GetPreferenceInputProductionUnit( this.InstanceFor< NavigationDataProvider >( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value );
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Numéro supplémentaire'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		public RightType AdditionalNumberColumnRightType
		{
			get
			{
                // This right comes from the farm-level input preference, not from the
                // production-unit one. That is why it has only the preference-context dependency
                // and does not depend on ApplyFilterChanged.
                return (this.BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo) ? RightType.ReadWrite : RightType.None;
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Moment'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType DayMomentColumnRightType
		{
			get
			{
				// This is the pattern for the production-unit column rights below: a null
				// preference or a cleared flag gives RightType.None, and only a set flag gives
				// ReadWrite. Each right reads its own flag on the preference, here
				// IsInputCoveringMoment.
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputCoveringMoment )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Race'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType BreedColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputBreed )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Lot'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
        [DependOn("ApplyFilterChanged")]
		public RightType BatchColumnRightType
		{
			get
			{
				// The || short-circuits. An empty or missing production unit id returns None
				// without calling GetPreferenceBatchesManagement, which is the only thing that
				// keeps the second operand from reading .Value on an absent id. With a unit
				// selected, week-based batch management also gives None, and every other mode
				// gives ReadWrite.
				if( GuidHelper.IsNullOrEmpty( this.InstanceFor< NavigationDataProvider >( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId ) || this.BreedingPreferenceContext.GetPreferenceBatchesManagement( this.InstanceFor< NavigationDataProvider >( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value ).BatchesManagementMode == BatchesManagementMode.ByWeek )
				{
					return RightType.None;
				}
				else
				{
					return RightType.ReadWrite;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Groupe'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType SowsGroupColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputSowGroup  )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Localisation'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType LocalizationColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLocalization )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Intervenant 3'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType OperatorThirdColumnRightType
		{
			get
			{
				// The third operator column is keyed on IsInputEventOperator, a flag that is not
				// specific to coverings.
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputEventOperator )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Total'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType TotalBornColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputTotalBorn )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Mort-nés'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType StillbornColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputStillborn )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Momifiés'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType MummifiedColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputMummified )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Nés vivants'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType KeptColumnRightType
		{
			get
			{
                // The live-born column reads IsInputKept, while the male and female live-born
                // columns below have their own flags and can be shown independently of it.
                if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputKept)
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Poids moy des nés vivants'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType BirthWeightColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLivebornWeight )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Nés vivants mâles'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType MaleLivebornColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputMaleLiveborn )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Récupère/Modifie les droits sur la colonne : 'Nés vivants femelles'.
		/// </summary>
		[DependOn( "BreedingPreferenceContextChanged" )]
		[DependOn( "ApplyFilterChanged" )]
		public RightType FemaleLivebornColumnRightType
		{
			get
			{
				if( this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputFemaleLiveborn )
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.None;
				}
			}
		}
		#endregion 
		#region De filtre
		/// <summary>
		/// Récupère le filtre associé à la fiche de travaux.
		/// </summary>
		public override FilterWorkSheetBreedingCoveringModule FilterModule
		{
			get
			{
				// The filter module is resolved through InstanceFor each time this is read. The
				// handlers and report code reach the filter's CurrentItem, UpdatingEntity and
				// CurrentEntity through this property.
				return this.InstanceFor< FilterWorkSheetBreedingCoveringModule >( FilterWorkSheetBreedingCoveringModule.Description );
			}
		}
		#endregion De filtre
		#endregion Propriétés
		#region Evènenements 
		/// <summary>
		///  Déclenche l'executé d'initialisation du Module associé à la vue de la fiche.
		/// </summary>
		public override void OnInitialized()
		{
            // Reads .Value on the current production unit, so initialization expects a unit to be
            // selected. The default filter starts in batch mode with all four sow and gilt status
            // flags on. GetFilterFromView and UpdateBreedingPreference later turn these into week
            // mode or merged gilt flags when the unit's preferences require it.
            Guid productionUnitId = this.InstanceFor< NavigationDataProvider >( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value;

			//Configuration du filtre par défaut
			this.DefaultFilterEntity = new FilterWorkSheetBreedingCovering()
			{
				ProductionUnitId = productionUnitId, // Nécessaire à la détermination du champ cyclé du filtre rapide.
				CountryCode = ClientContext.Current.InstalledLicence.Country,
				IsBatchSelected = true,
				IsSowsStatus = true,
				IsCycleGiltsStatus = true,
				IsNoCycleGiltsStatus = true,
				IsGiltsStatus = true
			};
			
			// The production unit change is handled only after base initialization.
			base.OnInitialized();
			 
			// This is set only after base.OnInitialized has returned, so
			// OnProductionUnitChangedProperty_Changed drops any production-unit change raised
			// during base initialization. If it were set before the base call, such a change would
			// reach ProductionUnitChangedProperty_Changed, which reloads the default data and
			// rewrites the filter.
			this._handlesProductionUnitChanged = true;
  
		}
        
		/// <summary>
		/// Envoi du filtre pour l'affichage
		/// </summary>
		/// <param name="filter">filtre</param>
		/// <returns>Envoi du filtre pour l'affichage</returns>
		protected override Dictionary< string, string > SendFilterToView( FilterWorkSheetBreedingCovering filter )
		{
			// The filter is required here because every entry below reads one of its properties.
			if( filter == null )
			{
				throw new ArgumentNullException( "filter" );
			}

			// Keys are the filter view's property names, and GetFilterFromView looks up the same
			// names. Booleans go through ToString with InvariantCulture, which gives "True" or
			// "False", and bool.Parse accepts both when the values are read back.
			Dictionary< string, string > data = new Dictionary< string, string >();
			data.Add( FilterWorkSheetBreedingCoveringView.IsBatchSelectedProperty.Name, filter.IsBatchSelected.ToString( CultureInfo.InvariantCulture ) );
			data.Add( FilterWorkSheetBreedingCoveringView.IsWeekSelectedProperty.Name, filter.IsWeekSelected.ToString( CultureInfo.InvariantCulture ) );
			data.Add( FilterWorkSheetBreedingCoveringView.IsPeriodSelectedProperty.Name, filter.IsPeriodSelected.ToString( CultureInfo.InvariantCulture ) );
			data.Add( FilterWorkSheetBreedingCoveringView.IsGiltsStatusProperty.Name, filter.IsGiltsStatus.ToString( CultureInfo.InvariantCulture ) );
			data.Add( FilterWorkSheetBreedingCoveringView.IsCycleGiltsStatusProperty.Name, filter.IsCycleGiltsStatus.ToString( CultureInfo.InvariantCulture ) );
			data.Add( FilterWorkSheetBreedingCoveringView.IsNoCycleGiltsStatusProperty.Name, filter.IsNoCycleGiltsStatus.ToString( CultureInfo.InvariantCulture ) );
			data.Add( FilterWorkSheetBreedingCoveringView.IsSowsStatusProperty.Name, filter.IsSowsStatus.ToString( CultureInfo.InvariantCulture ) );
			// WeanedSowsFrom is stored only in period mode, and it is restored only when the
			// restored filter is also in period mode. Convert.ToString turns a null value into an
			// empty string, which int.TryParse rejects, so a null survives the round trip as "no
			// value applied".
			if( filter.IsPeriodSelected )
			{
				data.Add( FilterWorkSheetBreedingCoveringView.WeanedSowsFromProperty.Name, Convert.ToString( filter.WeanedSowsFrom, CultureInfo.InvariantCulture ) );
			}

			// ExcludedDelay is always written. Its companion DelayExceedingTo is written only when
			// the delay exclusion is on, which mirrors the condition GetFilterFromView uses when
			// reading it back.
			data.Add( FilterWorkSheetBreedingCoveringView.ExcludedDelayProperty.Name, Convert.ToString( filter.ExcludedDelay, CultureInfo.InvariantCulture ) );
			if( filter.ExcludedDelay )
			{
				data.Add( FilterWorkSheetBreedingCoveringView.DelayExceedingToProperty.Name, Convert.ToString( filter.DelayExceedingTo, CultureInfo.InvariantCulture ) );
			}

			// FreeLineNumber is written in every filter mode. A null value becomes an empty
			// string, and the read side then leaves the default value unchanged.
			data.Add( FilterWorkSheetBreedingCoveringView.FreeLineNumberProperty.Name, Convert.ToString( filter.FreeLineNumber, CultureInfo.InvariantCulture ) );

			return data;
		}

		/// <summary>
		/// Gets the filter from view.
		/// </summary>
		/// <param name="data">The data.</param>
		protected override void GetFilterFromView( Dictionary< string, string > data )
		{
			// Nothing is restored when either the data or the default filter is missing. A key
			// that is absent keeps the default set in OnInitialized. Boolean entries use
			// bool.Parse and throw FormatException on text other than true or false, whereas the
			// numeric entries use TryParse and skip bad text without error.
			if( data != null && this.DefaultFilterEntity != null )
			{
				if( data.ContainsKey( FilterWorkSheetBreedingCoveringView.IsBatchSelectedProperty.Name ) )
				{
					DefaultFilterEntity.IsBatchSelected = bool.Parse( data[ FilterWorkSheetBreedingCoveringView.IsBatchSelectedProperty.Name ] );
				}

				if( data.ContainsKey( FilterWorkSheetBreedingCoveringView.IsWeekSelectedProperty.Name ) )
				{
					DefaultFilterEntity.IsWeekSelected = bool.Parse( data[ FilterWorkSheetBreedingCoveringView.IsWeekSelectedProperty.Name ] );
				}

				if( data.ContainsKey( FilterWorkSheetBreedingCoveringView.IsPeriodSelectedProperty.Name ) )
				{
					DefaultFilterEntity.IsPeriodSelected = bool.Parse( data[ FilterWorkSheetBreedingCoveringView.IsPeriodSelectedProperty.Name ] );

					// Switching to period mode resets the range to a seven-day window starting
					// today: DateFrom is today and DateTo is today plus 6 days. Any earlier range
					// is not restored from the dictionary.
					if( DefaultFilterEntity.IsPeriodSelected )
					{
						this.DefaultFilterEntity.DateFrom = DateTime.Today;
						this.DefaultFilterEntity.DateTo = DateTime.Today.AddDays( 6 );
					}
				}

				// This one variable receives the result of all three TryParse calls below. Each
				// assignment happens only inside its own successful branch, so a value left over
				// from an earlier parse is never applied.
				int intValue;
				// IsPeriodSelected was restored from the dictionary a few lines above, so this
				// test uses the restored mode rather than the default. Moving this block above
				// that restore would make it test the default instead.
				if( DefaultFilterEntity.IsPeriodSelected && data.ContainsKey( FilterWorkSheetBreedingCoveringView.WeanedSowsFromProperty.Name ) && int.TryParse( data[ FilterWorkSheetBreedingCoveringView.WeanedSowsFromProperty.Name ], NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue ) )
				{
					DefaultFilterEntity.WeanedSowsFrom = intValue;
				}

                if (data.ContainsKey(FilterWorkSheetBreedingCoveringView.IsGiltsStatusProperty.Name))
				{
					DefaultFilterEntity.IsGiltsStatus = bool.Parse(data[FilterWorkSheetBreedingCoveringView.IsGiltsStatusProperty.Name]);
				}

                if (data.ContainsKey(FilterWorkSheetBreedingCoveringView.IsCycleGiltsStatusProperty.Name))
				{
					DefaultFilterEntity.IsCycleGiltsStatus = bool.Parse(data[FilterWorkSheetBreedingCoveringView.IsCycleGiltsStatusProperty.Name]);
				}

                if (data.ContainsKey(FilterWorkSheetBreedingCoveringView.IsNoCycleGiltsStatusProperty.Name))
				{
					DefaultFilterEntity.IsNoCycleGiltsStatus = bool.Parse(data[FilterWorkSheetBreedingCoveringView.IsNoCycleGiltsStatusProperty.Name]);
				}

				if( data.ContainsKey( FilterWorkSheetBreedingCoveringView.IsSowsStatusProperty.Name ) )
				{
					DefaultFilterEntity.IsSowsStatus = bool.Parse( data[ FilterWorkSheetBreedingCoveringView.IsSowsStatusProperty.Name ] );
				}

                if (data.ContainsKey(FilterWorkSheetBreedingCoveringView.ExcludedDelayProperty.Name))
				{
					DefaultFilterEntity.ExcludedDelay = bool.Parse(data[FilterWorkSheetBreedingCoveringView.ExcludedDelayProperty.Name]);
				}

				// This depends on ExcludedDelay having just been restored. When the delay
				// exclusion is off, any stored DelayExceedingTo is ignored.
				if( DefaultFilterEntity.ExcludedDelay && data.ContainsKey( FilterWorkSheetBreedingCoveringView.DelayExceedingToProperty.Name ) && int.TryParse( data[ FilterWorkSheetBreedingCoveringView.DelayExceedingToProperty.Name ], NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue ) )
				{
					DefaultFilterEntity.DelayExceedingTo = intValue;
				}

				if( data.ContainsKey( FilterWorkSheetBreedingCoveringView.FreeLineNumberProperty.Name ) && int.TryParse( data[ FilterWorkSheetBreedingCoveringView.FreeLineNumberProperty.Name ], NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue ) )
				{
					DefaultFilterEntity.FreeLineNumber = intValue;
				}

				// The value is true for every batch management mode except ByWeek. It uses the
				// production unit stored on the default filter in OnInitialized rather than the
				// navigation context.
				bool isBatchsManagmentMode = this.BreedingPreferenceContext.GetPreferenceBatchesManagement( DefaultFilterEntity.ProductionUnitId ).BatchesManagementMode != BatchesManagementMode.ByWeek;
				// Reconciliation runs last, so the restored values are adjusted to the unit's
				// current preferences. For example, a saved batch selection in a unit managed by
				// week becomes a week selection, and a saved gilt flag becomes the two cycled and
				// non-cycled flags when heat managing is on.
				UpdateBreedingPreference( this.DefaultFilterEntity, isBatchsManagmentMode, this.PreferenceInputProductionUnit.IsInputHeatManaging );
			}
		}
		/// <summary>
		/// Charge les données d'une fiche de travaux
		/// </summary>
		/// <returns>Données d'une fiche de travaux</returns>
		protected override BusinessResult< IList< WorkSheetBreedingCovering > > Load()
		{
			// The wait status is shown before any service call. The value produced by base.Load is
			// then replaced with an empty list, so a failed load returns no rows even if the base
			// supplied some.
			Wait.ShowWaitStatus();
			BusinessResult< IList< WorkSheetBreedingCovering > > result = base.Load();
			result.Value = new List<WorkSheetBreedingCovering>();

			// The page loader's messages are merged into the base result, and its rows are used
			// only if the merged result still succeeds. Otherwise the empty list set above is
			// returned along with the errors.
			BusinessResult< List< WorkSheetBreedingCovering > > loadResult = this.LoadWorkSheetBreedingCoverings( this.InstanceFor< NavigationDataProvider >(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value );
			result.Merge( loadResult );
			if( result.IsSuccess )
			{
				result.Value = loadResult.Value;
			}

			return result;
		}

        /// <summary>
        /// Pages through the service 1500 rows at a time, passing back the key each page returns
        /// until no next key is given. If every page succeeds, it loads the batch schedule and the
        /// previewed covering remarks and enriches each row. The rows are returned sorted by
        /// register number, and the list is empty on any failure.
        /// </summary>
        private BusinessResult<List<WorkSheetBreedingCovering>> LoadWorkSheetBreedingCoverings(Guid productionUnitId)
		{
            var coverings = new List<WorkSheetBreedingCovering>();
            BusinessResult<List<WorkSheetBreedingCovering>> result = new BusinessResult<List<WorkSheetBreedingCovering>>();
            var loadResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingCovering>>();
            // A null key asks the service for the first page.
            Guid? key = null;
            do
            {
                // Each call passes the current user specification id, the unit, the continuation
                // key, a page size of 1500 and today's date. Three pages of 1500, 1500 and 200
                // rows, for example, give 3200 rows.
                loadResult = ServiceProviderHelper<IWorkSheetBreedingCoveringService>.Instance.LoadWorkSheetBreedingCoveringPaginated(UserContext.Current.Specification.Id, productionUnitId, key, 1500, DateTime.Today);
                result.Merge(loadResult);
                // Rows are kept, and the key is advanced, only for a successful page that is not
                // empty.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadResult.Value))
                {
                    coverings.AddRange(loadResult.Value);
                    key = loadResult.NextKey;
                }
                // A failing page ends the loop at once, even when that page still reports a next
                // key.
                if (!result.IsSuccess)
                    break;
            }
            while (loadResult.NextKey.HasValue);

            // Rows from pages that succeeded earlier are discarded, so callers never see a partial
            // list.
            if (!result.IsSuccess)
            {
                coverings.Clear();
			}
            else
            {
                // From here on, the last page's result is the object that is returned, and the
                // schedule and remark results are merged into it.
                result = loadResult;
                // The schedule is loaded once and shared by every row's default-batch lookup
                // below.
                BusinessResult<BatchSchedule> batchScheduleResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
                // This is declared here so it is in scope for the row loop, but it is only filled
                // after the schedule has loaded successfully.
                BusinessResult<List<PreviewedRemarkValue>> remarkValuesPreviewedResult = new BusinessResult<List<PreviewedRemarkValue>>();

                result.Merge(batchScheduleResult);
                if (result.IsSuccess)
                {
                    // Remarks are loaded only when the schedule succeeded. Any remark failure then
                    // stops all enrichment through the check below.
                    remarkValuesPreviewedResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.CoveringRemark, RemarkSubConceptKind.Coverings);
                    result.Merge(remarkValuesPreviewedResult);
                }

                if (result.IsSuccess)
                {
                    // These preferences are read from the default breeding preference context
                    // rather than this module's BreedingPreferenceContext. The limit, the averages
                    // and the batch mode are fetched once for all rows.
                    PreferenceLimit concat = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit;
                    PreferenceAverageValue averageValues = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(productionUnitId);
                    PreferenceBatchesManagement batchesManagment = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
					
                    // Each of these two flags is cleared the first time it applies, so whatever
                    // the number of rows there is at most one schedule-update dialog and one
                    // called-batch warning per load. With forty rows that all violate the
                    // schedule, for example, only the first row triggers the dialog.
                    bool batchScheduleViolationsShown = true;
                    bool batchScheduleCalledOneShown = true;
                    foreach (WorkSheetBreedingCovering covering in coverings)
                    {
						// The expected date is derived from the row's birth, entry and last-event
						// data together with the limits and averages. It is computed in every
						// batch mode, and the batch and week steps below both start from it.
						covering.ExpectedDate = SowRule.InitCoveringDate(covering.BirthDate, covering.EntryDate, covering.EntryNature, covering.LastEventKind, covering.LastEventDate, concat, averageValues, true);
						// Batch fields are filled only outside week-based management. In ByWeek
						// mode the rows keep whatever batch values the service sent.
						if (batchesManagment.BatchesManagementMode != BatchesManagementMode.ByWeek)
						{
                            // The default batch is looked up for a classic covering on the row's
                            // expected date.
                            BatchBreedingEventParams batchBreedingParams = new BatchBreedingEventParams() 
							{
								CoveringDate = covering.ExpectedDate,
								Kind = BreedingEventKind.Covering,
								Nature = BreedingEventNature.Classic
							};
                            BusinessResult<Guid?> loadBatch = BatchRule.GetDefaultBatch(batchBreedingParams, batchScheduleResult.Value);
                            // The violation is tested before the flag, but the dialog only opens
                            // while the flag is still set.
                            if (loadBatch.HasViolations(BusinessErrorKindsCore.UpdatedBatchSchedule) && batchScheduleViolationsShown)
                            {
                                // If the user confirms, the schedule is updated through the data
                                // provider and loadBatch is replaced by the update's result. If
                                // not, the original lookup result is kept. In either case the
                                // dialog is not offered again in this load.
                                if (DialogBox.Confirm(loadBatch.AllViolations(BusinessErrorKindsCore.UpdatedBatchSchedule)[0].Message) == MessageBoxResult.OK)
                                {
                                    Wait.ShowWaitStatus();
                                    // The wait status is shown again because the confirmation
                                    // dialog ran between the first display and this service call.
                                    loadBatch = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).UpdateBatchSchedule(UserContext.Current.Specification.Id, productionUnitId, batchesManagment.BatchesManagementMode, averageValues.CoveringFarrowingAverageValue.GetValueOrDefault(), averageValues.AverageAgeInTheWeaning.GetValueOrDefault(), batchBreedingParams, ClientContext.Current.InstalledLicence.Country );
                                }
                                batchScheduleViolationsShown = false;
                            }
							
                            // A called-batch violation adds one warning to the load result under
                            // its resource key, no matter how many rows raise it.
                            if (batchScheduleCalledOneShown && loadBatch.HasViolations(BusinessErrorKindsCore.CalledBatchSchedule))
                            {
                                result.AddWarning(BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule" );
                                batchScheduleCalledOneShown = false;
                            }
							
                            // A failed lookup leaves the row without an expected batch, and then
                            // neither the name nor the batch date is set.
                            covering.ExpectedBatchId = loadBatch.IsSuccess ? loadBatch.Value : null;
							if(!GuidHelper.IsNullOrEmpty(covering.ExpectedBatchId))
							{
								// This is one LoadBatch call per row that has a batch. A failed or
								// empty load leaves the name and batch date as they were.
								BusinessResult<Batch> batchResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, covering.ExpectedBatchId.Value);
								if( batchResult.IsSuccess && batchResult.Value != null )
								{
									covering.ExpectedBatchName = batchResult.Value.Name;
									// The batch's covering date is computed back from its event
									// date, using the converted management mode and the farrowing
									// and weaning averages. A missing average counts as 0 through
									// GetValueOrDefault.
									covering.ExpectedBatchDate = BatchRule.GetCoveringDate( BatchRule.ConvertBatchesManagementMode( batchesManagment.BatchesManagementMode ), averageValues.CoveringFarrowingAverageValue.GetValueOrDefault(), averageValues.AverageAgeInTheWeaning.GetValueOrDefault(), batchResult.Value.EventDate );
								}
							}
						}
						
						if( covering.ExpectedDate != null )
						{ 
							// The week id is numbered according to the installed licence's
							// country, so the same date can fall in a different week id under
							// another country. It is only computed when an expected date exists.
							covering.ExpectedWeekId = PODateHelper.GetWeekNumber( covering.ExpectedDate.Value, ClientContext.Current.InstalledLicence.Country );
							
						}

						// The row's covering remarks are completed against the previewed remark
						// list loaded above.
						RemarkValuesView.CompleteRemarkValues(covering.CoveringRemarkValues, remarkValuesPreviewedResult.Value);
                    }

				}
			}
			// Rows are sorted by register number on both paths; on failure the list is simply
			// empty. OrderBy is stable, so rows with the same register number keep their page
			// order.
			result.Value = coverings.OrderBy( item => item.RegisterNo ).ToList();
			return result;
		}
		#region Commands
        /// <summary>
        /// Get the value property for the 'ShowSowCareerSheetPreview' view command.
        /// </summary>
        public static readonly ViewBase< ListOfEntities< WorkSheetBreedingCovering > >.ViewCommandProperty< ResultWorkSheetBreedingCoveringModule > ShowSowCareerSheetPreviewCommandProperty = new ViewBase< ListOfEntities< WorkSheetBreedingCovering > >.ViewCommandProperty< ResultWorkSheetBreedingCoveringModule >( "ShowSowCareerSheetPreviewCommand", new EventHandler< ViewCommandExecutedEventArgs< ResultWorkSheetBreedingCoveringModule > >( ShowSowCareerSheetPreviewCommandProperty_Execute ) );
        /// <summary>
        /// Get the 'ShowSowCareerSheetPreview' view command.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand{ get{ return base.GetValue< ViewCommand >( ShowSowCareerSheetPreviewCommandProperty ); } }
        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event data.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute( object sender, ViewCommandExecutedEventArgs< ResultWorkSheetBreedingCoveringModule > e )
        {
            //Contrôle le droit "Fiche de vie"
            if( FunctionManager.Instance.GetFunction( "Ribbon_RE_Breeding_ReportLifeHistorySowCard" ).RightType == RightType.ReadOnly && !EnumerableHelper.IsNullOrEmpty( e.EntityView.CurrentItems) &&
                e.EntityView.CurrentItems.CurrentItem != null )
            {
                // The preview opens only when the life-history sheet function has exactly the
                // ReadOnly right and a row is current. It covers that row's single sow, and the
                // preview's business result is handed to the view's CheckBusinessResult.
                e.EntityView.CheckBusinessResult( BreedingReportManager.ShowPreview( ReportFunctionalityId.SowCareerSheetSowsDetail, new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.SowId }, null, true, false ) );
            }
        }
		#endregion
		#endregion Evènenements
		#region Redéfinition
		/// <summary>
		/// Méthode de constructeur
		/// </summary>
		public ResultWorkSheetBreedingCoveringModule() : this ( new[] { UIModuleBaseOptions.NotNotifyEditing } )
		{
		}
		/// <summary>
		/// Méthode de constructeur
		/// </summary>
		/// <param name="options">options</param>
		public ResultWorkSheetBreedingCoveringModule( UIModuleOption[] options ) : base( options )
		{
			// The filter predicate is set once, in the constructor; the lookup and change handlers
			// are attached once for the type, in the static constructor.
			ShowData = true;

			// The base class calls this predicate with a row and the filter, and
			// WorkSheetBreedingCoveringRule.Filtered alone decides whether the row is shown.
			this.FilterPredicate = ( item, filter ) => WorkSheetBreedingCoveringRule.Filtered( item, filter );
			// Preference changes are handled from here on, not the one made by the base constructor.
			this._handlesBreedingPreferenceContextChanged = true;
		}

		/// <summary>
		/// Vrai une fois le constructeur terminé : le changement fait par le constructeur de base n'est pas traité.
		/// </summary>
		private bool _handlesBreedingPreferenceContextChanged;

		/// <summary>
		/// Vrai une fois OnInitialized terminé : un changement d'unité pendant l'initialisation de base n'est pas traité.
		/// </summary>
		private bool _handlesProductionUnitChanged;

		/// <summary>
		/// Attache une seule fois pour le type les gestionnaires des lookups, du contexte de préférences
		/// et du changement d'unité de production ; ils s'exécutent sur le module de résultat concerné.
		/// </summary>
		static ResultWorkSheetBreedingCoveringModule()
		{
			// The lookup handlers are keyed by the filter view's BatchIds and WeekIds properties,
			// so only lookups opened on those two fields reach this class. The handlers are static
			// because they are attached once for the type; each one then finds its module through
			// the sender or the event's view.
			LookupWorkSheetBatchModule.LookupEvents[ FilterWorkSheetBreedingCoveringView.BatchIdsProperty ].Initialize += new EventHandler< InitializeLookupModuleEventArgs< WorkSheetBatchParams > >( OnLookupWorkSheetBatch_Initialize );
			LookupWorkSheetWeekModule.LookupEvents[ FilterWorkSheetBreedingCoveringView.WeekIdsProperty ].Initialize += new EventHandler< InitializeLookupModuleEventArgs< WorkSheetWeekParams > >( OnLookupWorkSheetWeek_Initialize );
			( ( UpdatablePropertyDescriptor<ListOfEntities<WorkSheetBreedingCovering>, POWorkSheetModule<WorkSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering.WorkSheetBreedingCoveringView, FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager, FilterWorkSheetBreedingCoveringModule>, bool> )BreedingPreferenceContextChangedProperty ).Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingCovering>, POWorkSheetModule<WorkSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering.WorkSheetBreedingCoveringView, FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager, FilterWorkSheetBreedingCoveringModule>, bool>>(OnBreedingPreferenceContextChangedProperty_Changed);
			( ( UpdatablePropertyDescriptor< ItemOfEntity< FilterWorkSheetBreedingCovering >, POFilterBreedingNavigationModule< FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager >, bool > )POFilterBreedingNavigationModule< FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager >.ProductionUnitChangedProperty ).Changed += OnProductionUnitChangedProperty_Changed;
		}

		#region Preferences des entrees
		/// <summary>
		/// Transmet le changement au module de résultat auquel appartient le module de filtre qui le lève.
		/// </summary>
		/// <param name="sender">object expediteur</param>
		/// <param name="e">evenement</param>
		private static void OnProductionUnitChangedProperty_Changed( object sender, UpdatablePropertyChangedEventArgs< ItemOfEntity< FilterWorkSheetBreedingCovering >, POFilterBreedingNavigationModule< FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager >, bool > e )
		{
			// The event is raised on the filter module; its owner is the result module that initialized it.
			var module = e.EntityView.ModuleOwner as ResultWorkSheetBreedingCoveringModule;
			// Events from a filter whose owner is some other module type fail the cast and are
			// ignored. So are events that arrive before OnInitialized has finished.
			if( module != null && module._handlesProductionUnitChanged )
			{
				module.ProductionUnitChangedProperty_Changed( sender, e );
			}
		}

		/// <summary>
		/// Evenement du changement de la valeur de la propriete "ProductionUnitChangedProperty"
		/// </summary>
        /// <param name="sender">object expediteur</param>
		/// <param name="e">evenement</param>
		private void ProductionUnitChangedProperty_Changed( object sender, UpdatablePropertyChangedEventArgs< ItemOfEntity< FilterWorkSheetBreedingCovering >, POFilterBreedingNavigationModule< FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager >, bool > e )
		{
			// Data display is turned off and the manager runs its default load before the filter
			// is reconciled, so the reconciliation reads preferences for the newly selected unit.
			this.ShowData = false;
			this.Manager.LoadExecutedDefault( this );

			// The mode is read from the navigation context's unit, which is the new one at this
			// point. A unit managed by week that had batch mode selected, for example, switches
			// the filter to week mode.
			bool isBatchsManagmentMode = this.BreedingPreferenceContext.GetPreferenceBatchesManagement( this.InstanceFor< NavigationDataProvider >(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value ).BatchesManagementMode != BatchesManagementMode.ByWeek;
			//Evenement completant les elements du filtre
			UpdateBreedingPreference( this.FilterModule.CurrentItem.UpdatingEntity, isBatchsManagmentMode, this.PreferenceInputProductionUnit.IsInputHeatManaging );

			//Evenement reaffichant 
			this.FilterModule.CurrentItem.SetValues( this.FilterModule.CurrentItem.UpdatingEntity, false );
        }


        /// <summary>
        /// Transmet le changement au module de résultat qui le lève (il est la vue de l'évènement).
        /// </summary>
        /// <param name="sender">object expediteur</param>
        /// <param name="e">evenement</param>
        private static void OnBreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs< ListOfEntities< WorkSheetBreedingCovering >, POWorkSheetModule< WorkSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering.WorkSheetBreedingCoveringView, FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager, FilterWorkSheetBreedingCoveringModule >, bool> e)
        {
            // For this property the event's view is the result module itself, not its filter.
            // Events from any other module type, or those raised before the constructor finished,
            // are dropped.
            var module = e.EntityView as ResultWorkSheetBreedingCoveringModule;
            if (module != null && module._handlesBreedingPreferenceContextChanged)
            {
                module.BreedingPreferenceContextChangedProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Evenement du changement de la valeur de la propriete "BreedingPreferenceContextChangedProperty"
        /// </summary>
        /// <param name="sender">object expediteur</param>
        /// <param name="e">evenement</param>
        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs< ListOfEntities< WorkSheetBreedingCovering >, POWorkSheetModule< WorkSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering.WorkSheetBreedingCoveringView, FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, NavigationManager, FilterWorkSheetBreedingCoveringModule >, bool> e)
        {
            // This is the same reconciliation as for a production-unit change, but without turning
            // data display off or reloading the defaults, because only the preferences changed.
            bool isBatchsManagmentMode = this.BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.ByWeek;
            //Evenement completant les elements du filtre
            UpdateBreedingPreference(this.FilterModule.CurrentItem.UpdatingEntity, isBatchsManagmentMode, this.PreferenceInputProductionUnit.IsInputHeatManaging);

            //Evenement reaffichant 
            this.FilterModule.CurrentItem.SetValues(this.FilterModule.CurrentItem.UpdatingEntity, false);
		}
		#endregion Preferences des entrees
		
		#region lookup
		/// <summary>
		/// Transmet l'ouverture du lookup des bandes au module de résultat du filtre d'où il est ouvert.
		/// </summary>
		/// <param name="sender">L'objet qui à envoyé l'event</param>
		/// <param name="e">Évènement</param>
		private static void OnLookupWorkSheetBatch_Initialize( object sender, InitializeLookupModuleEventArgs< WorkSheetBatchParams > e )
		{
			// The lookup is raised with the filter view it is bound to as sender; the view's module
			// is the filter module, whose owner is the result module.
			var view = sender as FilterWorkSheetBreedingCoveringView;
			// Any missing link in the chain from view to filter module to owning result module
			// ends the handler silently, leaving the lookup parameters untouched.
			var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingCoveringModule;
			var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingCoveringModule;
			if( module != null )
			{
				module.LookupWorkSheetBatch_Initialize( sender, e );
			}
		}

		/// <summary>
		/// Methode associee a l'evenement d'initialisation du 'lookup'.
		/// </summary>
		/// <param name="sender">L'objet qui à envoyé l'event</param>
		/// <param name="e">Évènement</param>
		private void LookupWorkSheetBatch_Initialize( object sender, InitializeLookupModuleEventArgs< WorkSheetBatchParams > e )
		{
			//On récupère les données pour la saisie globale
			Guid productionUnitId = this.InstanceFor< NavigationDataProvider >(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
			// The preferences and the schedule are fetched fresh each time the lookup opens, so
			// batches reflect any schedule update made since the last load.
			PreferenceAverageValue averageValues = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(productionUnitId);
			PreferenceBatchesManagement batchesManagment = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
			BusinessResult<BatchSchedule> batchScheduleResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
			// Expected batches are recomputed for every current row before the lookup list is
			// built. Unlike the load path, this runs whatever the batch management mode is, shows
			// no schedule-update dialog and ignores schedule violations.
			foreach( WorkSheetBreedingCovering covering in this.CurrentEntities )
			{
				BusinessResult<Guid?> loadBatch = BatchRule.GetDefaultBatch( new BatchBreedingEventParams() 
				{
					CoveringDate = covering.ExpectedDate,
					Kind = BreedingEventKind.Covering,
					Nature = BreedingEventNature.Classic
				}, batchScheduleResult.Value);
				covering.ExpectedBatchId = loadBatch.IsSuccess ? loadBatch.Value : null;
				if(!GuidHelper.IsNullOrEmpty(covering.ExpectedBatchId))
				{
					BusinessResult<Batch> batchResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, covering.ExpectedBatchId.Value);
					if( batchResult.IsSuccess && batchResult.Value != null )
					{
						covering.ExpectedBatchName = batchResult.Value.Name;
						covering.ExpectedBatchDate = BatchRule.GetCoveringDate( BatchRule.ConvertBatchesManagementMode( batchesManagment.BatchesManagementMode ), averageValues.CoveringFarrowingAverageValue.GetValueOrDefault(), averageValues.AverageAgeInTheWeaning.GetValueOrDefault(), batchResult.Value.EventDate );
					}
				}
			} 
			// With no current rows, the lookup parameters are left as the lookup created them,
			// with no batch list and no production unit set.
			if( !EnumerableHelper.IsNullOrEmpty( this.CurrentEntities ) )
			{
				List< IWorkSheetBatch > workSheetbatches = new List<IWorkSheetBatch>();
				// The rows are filtered by the filter's editing entity, meaning what the user is
				// currently changing, not the committed filter. The batch list therefore only
				// offers batches present among the rows matching that in-progress filter.
				workSheetbatches.AddRange( WorkSheetBreedingCoveringRule.WorkSheetBreedingCoveringFiltered( this.CurrentEntities, this.FilterModule.CurrentItem.UpdatingEntity ) );
				e.Params.WorkSheetBatches = WorkSheetRule.InitLookupWorkSheetBatch( workSheetbatches ).ToList();
				e.Params.ProductionUnitId = productionUnitId;
			}
		}

		/// <summary>
		/// Transmet l'ouverture du lookup des semaines au module de résultat du filtre d'où il est ouvert.
		/// </summary>
		/// <param name="sender">L'objet qui à envoyé l'event</param>
		/// <param name="e">Évènement</param>
		private static void OnLookupWorkSheetWeek_Initialize( object sender, InitializeLookupModuleEventArgs< WorkSheetWeekParams > e )
		{
			// Same path as for the batch lookup: filter view, filter module, then its owner.
			var view = sender as FilterWorkSheetBreedingCoveringView;
			// This follows the same chain as the batch lookup, with the same silent stop when a
			// link is missing.
			var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingCoveringModule;
			var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingCoveringModule;
			if( module != null )
			{
				module.LookupWorkSheetWeek_Initialize( sender, e );
			}
		}

		/// <summary>
		/// Methode associee a l'evenement d'initialisation du 'lookup'.
		/// </summary>
		/// <param name="sender">L'objet qui à envoyé l'event</param>
		/// <param name="e">Évènement</param>
		private void LookupWorkSheetWeek_Initialize( object sender, InitializeLookupModuleEventArgs< WorkSheetWeekParams > e )
		{
			// Unlike the batch lookup, this does not recompute batches. Weeks come from the
			// expected week ids already on the rows, filtered by the editing entity and numbered
			// by the licence country.
			if( !EnumerableHelper.IsNullOrEmpty( this.CurrentEntities ) )
			{
				List< IWorkSheetWeek > workSheetbatches = new List<IWorkSheetWeek>();
				workSheetbatches.AddRange( WorkSheetBreedingCoveringRule.WorkSheetBreedingCoveringFiltered( this.CurrentEntities, this.FilterModule.CurrentItem.UpdatingEntity ) );
				e.Params.WorkSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek( workSheetbatches, ClientContext.Current.InstalledLicence.Country ).ToList();
				e.Params.ProductionUnitId = this.InstanceFor< NavigationDataProvider >(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
			}
		}

		#endregion 
		#region Mise à jour des dependences
		/// <summary>
		/// Update the breeding preference
		/// </summary>
		/// <param name="filter">Filter containing the values to update</param>
		/// <param name="isBatchManagementMode">Indicates if the breeding preference is in batch management mode</param>
        /// <param name="isInputHeatManaging">Indicates if the breeding preference is input heat managing</param>
		private static void UpdateBreedingPreference( FilterWorkSheetBreedingCovering filter, bool isBatchManagementMode, bool isInputHeatManaging )
		{
			// The batch and week modes are kept consistent with the unit's management mode. Batch
			// mode in a unit managed by week becomes week mode, and week mode in a batch-managed
			// unit becomes batch mode. Period mode, with both flags off, is never changed. The
			// first block cannot trigger the second, because the second only runs when the batch
			// mode flag is true.
			if( filter.IsBatchSelected && !isBatchManagementMode )
			{
				filter.IsWeekSelected = true;
				filter.IsBatchSelected = false;
			}
			if( filter.IsWeekSelected && isBatchManagementMode )
			{
				filter.IsWeekSelected = false;
				filter.IsBatchSelected = true;
			}

            // With heat managing on, the single gilt flag splits into the cycled and non-cycled
            // flags, both turned on. For example, gilts true gives gilts false, cycled true and
            // non-cycled true. If the gilt flag is already off, the split flags are left as they
            // are.
            if (isInputHeatManaging && filter.IsGiltsStatus)
            {
                filter.IsGiltsStatus = false;
                filter.IsCycleGiltsStatus = true;
                filter.IsNoCycleGiltsStatus = true;
            }
            // With heat managing off, either split flag merges back into the single gilt flag. For
            // example, cycled true and non-cycled false gives gilts true with both split flags
            // false.
            if (!isInputHeatManaging)
            {
                if (filter.IsCycleGiltsStatus || filter.IsNoCycleGiltsStatus)
                {
                    filter.IsGiltsStatus = true;
                    filter.IsCycleGiltsStatus = false;
                    filter.IsNoCycleGiltsStatus = false;
                }
            }
        }
		#endregion Mise à jour des dependences
		#region Editition et saisie
		protected override WorkSheetBreedingCovering CreateEmptyEntity()
		{
			// A new row starts from the base entity and then receives the previewed covering
			// remarks. If the remark load fails, the row keeps the base's remark values.
			WorkSheetBreedingCovering entity = base.CreateEmptyEntity();

			BusinessResult<List<PreviewedRemarkValue>> remarkValuesPreviewedResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.CoveringRemark, RemarkSubConceptKind.Coverings);
			if( remarkValuesPreviewedResult.IsSuccess )
			{
				RemarkValuesView.CompleteRemarkValues( entity.CoveringRemarkValues, remarkValuesPreviewedResult.Value );
			}

			return entity;
		}
		#endregion Editition et saisie
		#region Edition
		/// <summary>
		/// Aux besoins de la redéfinition, méthode permettant la récupération des valeurs des propriétés.
		/// </summary>
		/// <param name="e"><see cref="Lanlavik.Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs"/></param>
		protected override void NeedUniqueFieldsData( NeedUniqueFieldsDataEventArgs e )
		{
			// The event is required because its FieldsData list drives the whole method.
			if( e == null )
			{
				throw new ArgumentNullException( "e" );
			}
			// The farm and the sow groups are resolved through this navigation context, while
			// batches and the production unit name come from the committed filter.
			POContext poContext = this.InstanceFor< NavigationDataProvider >(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
			// This separator both joins the listed names and is cut from the front of each joined
			// string.
			string filterSeparatorBetweenValues = ApplicationResources.Instance.GetString( "Core.Breeding.Logs.Common.FilterSeparatorBetweenValues" );
			foreach( FieldData field in e.FieldsData )
			{
				//Alimenter les données
				List<WorkSheetBreedingCovering> coveringsFiltered = WorkSheetBreedingCoveringRule.ReportCoveringFiltered( this.CurrentEntities, this.FilterModule.CurrentEntity );
				// The filtered row list is rebuilt for every requested field from the current rows
				// and the committed filter, not the editing entity. Fields whose names are not
				// handled below keep their value.
				switch( field.Field.Name )
				{
					case "UF_FARMNAME":
						{
							// With no farm in the context, continue skips straight to the next
							// field and leaves this one unchanged.
							if( poContext.FarmId == null ) continue;
							BusinessResult<Farm> farm = this.InstanceFor< FarmDataProvider >( FarmDataProvider.Description ).LoadFarm( poContext, poContext.FarmId.Value );
							// If the farm cannot be loaded, its id in "D" format stands in for the
							// name.
							string farmName = ( !farm.IsSuccess || farm.Value == null ) ? poContext.FarmId.Value.ToString( "D", CultureInfo.CurrentCulture ) : farm.Value.Name;
							string prodNumber = "";
							// Without a production unit only the farm name is shown. Otherwise the
							// site number, or the unit id if the unit cannot be loaded, is
							// combined with it.
							if( GuidHelper.IsNullOrEmpty( this.FilterModule.CurrentEntity.ProductionUnitId ) )
							{
								field.Value = farmName;
							}
							else
							{
								BusinessResult<ProductionUnit> productionUnit = this.InstanceFor< FarmDataProvider >( FarmDataProvider.Description ).LoadProductionUnit( poContext, this.FilterModule.CurrentEntity.ProductionUnitId );
								prodNumber = ( !productionUnit.IsSuccess || productionUnit.Value == null ) ? this.FilterModule.CurrentEntity.ProductionUnitId.ToString( "D", CultureInfo.CurrentCulture ) : productionUnit.Value.SiteNumber;
								field.Value = ReportRule.GetFarmNameAndSiteNumber( farmName, prodNumber );
							}
							break;
						}
					case "UF_TITLE":
						{
							// The title resource receives the current view's name and is
							// upper-cased using the current culture.
							field.Value = ApplicationResources.Instance.GetString( "Core.Breeding.WorkSheets.Common.ReportTitle", this.ViewManager.CurrentView.Name ).ToUpper( CultureInfo.CurrentCulture );
							break;
						}
					case "UF_SHOWTITLE":
						{
							field.Value = 1;
							break;
						}
					case "UF_DETAIL_LINE1":
						{
							// Only one filter mode is described, checked in the order batch, then
							// week, then period.
							if( this.FilterModule.CurrentEntity.IsBatchSelected )
							{
								string batches = string.Empty;
								foreach( Guid batchId in this.FilterModule.CurrentEntity.BatchIds )
								{
									// Each selected batch is loaded by id, and a batch that fails
									// to load is left out of the list.
									BusinessResult<Batch> batch = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitId, batchId );
									if( batch.IsSuccess )
									{
										batches += filterSeparatorBetweenValues + batch.Value.Name;
									}
								}

								// The header format depends on whether this field already holds
								// text: an empty field takes the first-element format and a filled
								// one takes the next-element format.
								string format = string.IsNullOrEmpty(field.Value as string) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";
								if( !string.IsNullOrEmpty( batches ) )
								{
									// Each name was prefixed with the separator, so cutting one
									// separator's length from the front leaves the names joined.
									// With batches A and B the text is separator+A+separator+B,
									// which becomes A+separator+B.
									batches = batches.Substring( filterSeparatorBetweenValues.Length );
								}

								field.Value += ApplicationResources.Instance.GetString(format, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.Batch"), batches);
							}
							else if( this.FilterModule.CurrentEntity.IsWeekSelected )
							{
								List< IWorkSheetWeek > workSheetWeeksFiltered = new List< IWorkSheetWeek >();
								workSheetWeeksFiltered.AddRange( coveringsFiltered );
								// Week entries are rebuilt from the filtered rows. A selected week
								// id that matches no filtered row is skipped.
								List<WorkSheetWeek> workSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek( workSheetWeeksFiltered, ClientContext.Current.InstalledLicence.Country ).ToList();
								string weekNo = string.Empty;
								DateTime? dateMin = null;
								DateTime? dateMax = null;
								foreach( string weekId in this.FilterModule.CurrentEntity.WeekIds )
								{
									WorkSheetWeek workSheetWeek = workSheetWeeks.FirstOrDefault( item => item.WeekId == weekId );
									if( workSheetWeek != null )
									{
										weekNo += filterSeparatorBetweenValues + workSheetWeek.WeekNo;
										// Dates are compared by day, keeping the earliest start
										// and the latest end among matched weeks. Weeks spanning
										// day 1 to 7 and day 15 to 21, for example, give a range
										// from day 1 to day 21 even though day 8 to 14 was not
										// selected.
										if( !dateMin.HasValue || DateHelper.IsLessThan( workSheetWeek.DateFrom, dateMin, DateComparisonType.ByDay ) )
										{
											dateMin = workSheetWeek.DateFrom;
										}
										if( !dateMax.HasValue || DateHelper.IsGreaterThan( workSheetWeek.DateTo, dateMax, DateComparisonType.ByDay ) )
										{
											dateMax = workSheetWeek.DateTo;
										}
									}
								}
								if( !string.IsNullOrEmpty( weekNo ) )
								{
									weekNo = weekNo.Substring( filterSeparatorBetweenValues.Length );
								}
								string format = string.IsNullOrEmpty(field.Value as string) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";
								string weekSeparatorBetweenBoundaries = string.Empty;
								// The from-to text is added only if at least one selected week
								// matched.
								if( dateMin.HasValue && dateMax.HasValue )
								{
									weekSeparatorBetweenBoundaries = ApplicationResources.Instance.GetString( "Core.Breeding.Logs.Common.FilterFromTo", dateMin.Value.ToString( "d", CultureInfo.CurrentCulture ), dateMax.Value.ToString( "d", CultureInfo.CurrentCulture ) );
								}
								field.Value += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.ReportWeek", weekNo, weekSeparatorBetweenBoundaries);
							}
							else if( this.FilterModule.CurrentEntity.IsPeriodSelected )
							{
								// Period mode replaces the field value instead of appending to it.
								// When no end date is set, the field ends up empty.
								DateTime? dateTo = this.FilterModule.CurrentEntity.DateTo;
								if( dateTo != null )
								{
									field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", this.FilterModule.CurrentEntity.DateFrom.Value.ToString( "d", CultureInfo.CurrentCulture ), this.FilterModule.CurrentEntity.DateTo.Value.ToString( "d", CultureInfo.CurrentCulture ) );
								}
								else
								{
									field.Value = string.Empty;

								}
							}
							break;
						}
					case "UF_DETAIL_LINE2":
						{
							// The second detail line always starts empty. A count left null below
							// means that status is not part of the current filter.
							field.Value = string.Empty;
							int? sows = null;
							int? gilts = null;
							int? cycledGilts = null;
							int? noCycledGilts = null;
							//Nb taries
							if( FilterModule.CurrentEntity.IsSowsStatus || !FilterModule.CurrentEntity.IsSowsStatus && !FilterModule.CurrentEntity.IsGiltsStatus && !FilterModule.CurrentEntity.IsCycleGiltsStatus && !FilterModule.CurrentEntity.IsNoCycleGiltsStatus )
							{
								// Sows are counted when the sow status is selected, or when no
								// status at all is selected. The count is of distinct sow ids
								// among filtered rows that are not gilts, so a sow with two rows
								// counts once.
								sows = coveringsFiltered.Where( covering => !GuidHelper.IsNullOrEmpty( covering.SowId ) && !SowRule.IsGilt( covering.EntryParity, covering.ExistCovering.GetValueOrDefault() ) ).Select( covering => covering.SowId ).ToList().Distinct().Count();
							}

							//Nb primipares en repousse
							if( this.FilterModule.CurrentEntity.IsGiltsStatus || !this.PreferenceInputProductionUnit.IsInputHeatManaging && !this.FilterModule.CurrentEntity.IsSowsStatus && !this.FilterModule.CurrentEntity.IsGiltsStatus )
							{
								// Gilts are counted when the gilt flag is set, or when heat
								// managing is off and neither sows nor gilts are selected.
								gilts = coveringsFiltered.Where( covering => !GuidHelper.IsNullOrEmpty( covering.SowId ) && SowRule.IsGilt( covering.EntryParity, covering.ExistCovering.GetValueOrDefault() ) ).Select( covering => covering.SowId ).ToList().Distinct().Count();
							}

							//Nb primipares chaleurante
							if( this.FilterModule.CurrentEntity.IsCycleGiltsStatus || this.PreferenceInputProductionUnit.IsInputHeatManaging && !this.FilterModule.CurrentEntity.IsSowsStatus && !this.FilterModule.CurrentEntity.IsCycleGiltsStatus && !this.FilterModule.CurrentEntity.IsNoCycleGiltsStatus )
							{
								// Cycled gilts are counted when their flag is set, or when heat
								// managing is on and neither sows nor either gilt subgroup is
								// selected.
								cycledGilts = coveringsFiltered.Where( covering => !GuidHelper.IsNullOrEmpty( covering.SowId ) && SowRule.GetGiltStatus( covering.EntryParity, covering.LastEventParity, covering.ExistCovering.GetValueOrDefault() ) == GiltStatus.CycledGilt ).Select( covering => covering.SowId ).ToList().Distinct().Count();
							}

							//Nb primipares non chaleurante
							if( this.FilterModule.CurrentEntity.IsNoCycleGiltsStatus || this.PreferenceInputProductionUnit.IsInputHeatManaging && !this.FilterModule.CurrentEntity.IsSowsStatus && !this.FilterModule.CurrentEntity.IsCycleGiltsStatus && !this.FilterModule.CurrentEntity.IsNoCycleGiltsStatus )
							{
								// This count also requires each row to pass
								// WorkSheetBreedingCoveringRule.Filtered against the committed
								// filter, on top of the already filtered list.
								noCycledGilts = coveringsFiltered.Where( covering => !GuidHelper.IsNullOrEmpty( covering.SowId ) && WorkSheetBreedingCoveringRule.Filtered( covering, this.FilterModule.CurrentEntity ) && SowRule.GetGiltStatus( covering.EntryParity, covering.LastEventParity, covering.ExistCovering.GetValueOrDefault() ) == GiltStatus.NonCycledGilt ).Select( covering => covering.SowId ).ToList().Distinct().Count();
							}

							// The total counts rows that have a sow id and does not de-duplicate
							// them. A sow with two rows adds 2 to the total but only 1 to the sow
							// count.
							field.Value += this.GetFieldDataStatusFilter( sows, gilts, cycledGilts, noCycledGilts, coveringsFiltered.Where( item => !GuidHelper.IsNullOrEmpty( item.SowId ) ).Count() );

							// Each group is loaded through the navigation context's production
							// unit. A group that cannot be loaded is shown by its id in "D"
							// format.
							if( !EnumerableHelper.IsEmpty( this.FilterModule.CurrentEntity.SowsGroupIds ) )
							{
								string sowsGroups = string.Empty;
								foreach( Guid sowsGroupId in this.FilterModule.CurrentEntity.SowsGroupIds )
								{
									BusinessResult<SowsGroup> sowsGroup = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
									sowsGroups += filterSeparatorBetweenValues + ( sowsGroup.IsSuccess && sowsGroup.Value != null ? sowsGroup.Value.Name : sowsGroupId.ToString( "D", CultureInfo.CurrentCulture ) );
								}
								string format = string.IsNullOrEmpty(field.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								// The leading separator is cut just as for batches, and the
								// first-element or next-element format depends on whether the line
								// already has text.
								field.Value += ApplicationResources.Instance.GetString(format,ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.Group"), sowsGroups.Substring(filterSeparatorBetweenValues.Length));
							}

							if( !EnumerableHelper.IsNullOrEmpty( this.FilterModule.CurrentEntity.LocalizationIds ) )
							{
								string localizations=string.Empty;

								// The localization ids are turned into text joined by the same
								// separator. On failure the result goes to CheckBusinessResult and
								// the list text stays empty.
								BusinessResult< string > localization = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText( this.FilterModule.CurrentEntity.LocalizationIds, filterSeparatorBetweenValues );
								CheckBusinessResult(localization);
								if(localization.IsSuccess)
								{
									localizations = localization.Value;
								}
								string format = string.IsNullOrEmpty(field.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								field.Value += ApplicationResources.Instance.GetString(format,ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.Localization"), localizations);
							}
							break;
						}
					case "UF_APPNAME":
						{
							// The footer combines the application name resource with the running
							// application's Millesime value.
							field.Value = ApplicationResources.Instance.GetString( "//Application.Main.ReportFooter", ApplicationResources.Instance.GetString( "//Application.Main.ApplicationName" ), Lanlavik.Progiciel.Windows.Application.Current.Millesime );
							break;
						}
				}
			}
		}

		/// <summary>
		/// Gets the filter status.
		/// </summary>
		/// <param name="sows">Number of sows.</param>
		/// <param name="gilts">Number of gilts.</param>
        /// <param name="cycledGilts">Number of cycled gilts.</param>
        /// <param name="noCycledGilts">Number of non-cycled gilts</param>
        /// <param name="total">Total number of sows</param>
		/// <returns>Filter status</returns>
		protected string GetFieldDataStatusFilter(int? sows, int? gilts, int? cycledGilts, int? noCycledGilts, int total)
		{
			// The result collects the headers, while status builds the detail text that is wrapped
			// into it through the detail resource.
			string result = string.Empty;
			string status = string.Empty;
            // This branch is for sows only: a sow header with the row total, plus a weaned-from
            // detail only when the filter item has a WeanedSowsFrom value. The status flags are
            // read from CurrentEntity, but WeanedSowsFrom is read from CurrentItem.
            if (FilterModule.CurrentEntity.IsSowsStatus && !FilterModule.CurrentEntity.IsGiltsStatus && !FilterModule.CurrentEntity.IsCycleGiltsStatus && !FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
            {
				result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSowsHeader", total);
				if( FilterModule.CurrentItem.WeanedSowsFrom.HasValue )
				{
					status = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSowsWeanedFrom", sows, FilterModule.CurrentItem.WeanedSowsFrom.Value);
					result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSowsDetail", status);
				}
				//Si toutes les truies selectionnees et si (saillie en lot et truies primipares non affichees)
			}
            else if (FilterModule.CurrentEntity.IsSowsStatus || !FilterModule.CurrentEntity.IsSowsStatus && !FilterModule.CurrentEntity.IsGiltsStatus && !FilterModule.CurrentEntity.IsCycleGiltsStatus && !FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
            {
                // The header and the sow detail come first, so the gilt parts below are appended
                // after them, each preceded by a separator.
                if (FilterModule.CurrentEntity.IsGiltsStatus || FilterModule.CurrentEntity.IsNoCycleGiltsStatus || FilterModule.CurrentEntity.IsCycleGiltsStatus || !FilterModule.CurrentEntity.IsGiltsStatus && !FilterModule.CurrentEntity.IsCycleGiltsStatus && !FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
				{
					//Ajouter l'entete
					result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSowsHeader", total);
					//Detail des stats nb truies
					if( FilterModule.CurrentItem.WeanedSowsFrom.HasValue )
					{
						// A weaned-from threshold switches the sow detail from the plain count to
						// the count with its threshold.
						status = ApplicationResources.Instance.GetString( "Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSowsWeanedFrom", sows, FilterModule.CurrentItem.WeanedSowsFrom.Value );
					}
					else
					{
						status = ApplicationResources.Instance.GetString( "Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSows", sows );
					}
				}
				//Si primipares selectionnee et si l'affichage est en chaleur mode icone ou les primipares non filtrees
                if (FilterModule.CurrentEntity.IsGiltsStatus || !this.PreferenceInputProductionUnit.IsInputHeatManaging && !FilterModule.CurrentEntity.IsGiltsStatus)
				{
					//Ajouter le detail des stats nb primipares
					status += ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
					// Each part is appended after a separator. With sows and gilts, for example,
					// status becomes sows detail, separator, gilts detail, and that whole text is
					// then wrapped once by the detail resource.
					status += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatGilts", gilts);
				}
				//Si primipares chaleurante selectionnee ou si l'affichage est en chaleur mode entier et si primipares chaleurante non filtree
                if (FilterModule.CurrentEntity.IsCycleGiltsStatus || this.PreferenceInputProductionUnit.IsInputHeatManaging && !FilterModule.CurrentEntity.IsCycleGiltsStatus && !FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
				{
					//Ajouter le detail des stats primipares chaleurantes
					status += ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
					// This part is added when cycled gilts are selected, or when heat managing is
					// on and neither gilt subgroup is selected.
					status += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatCycledGilts", cycledGilts);
				}
				//Si primipares non chaleurante selectionnee ou si l'affichage est en chaleur mode entier et si primipares non chaleurante non filtree
                if (FilterModule.CurrentEntity.IsNoCycleGiltsStatus || this.PreferenceInputProductionUnit.IsInputHeatManaging && !FilterModule.CurrentEntity.IsCycleGiltsStatus && !FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
				{
					//Ajouter le detail des stats primipares non chaleurantes
					status += ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
					// This part follows the same rule as the cycled-gilt part, keyed on the
					// non-cycled flag.
					status += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatNoCycledGilts", noCycledGilts);
				}
				//Ajouter le detail des stats
				result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSowsDetail", status);
			}
            else if (FilterModule.CurrentEntity.IsGiltsStatus || FilterModule.CurrentEntity.IsCycleGiltsStatus && FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
			{
                // With the single gilt flag, only the gilt header with the total is produced and
                // no detail is added.
                if (FilterModule.CurrentEntity.IsGiltsStatus)
				{
					//Ajouter l'entete
					result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatGiltsHeader", total);
				}
                else if (FilterModule.CurrentEntity.IsCycleGiltsStatus && FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
				{
					//Ajouter l'entete
					result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatGiltsHeader", total);
					//Ajouter le detail des stats primipares chaleurantes
					status = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatCycledGilts", cycledGilts);
					//Ajouter le detail des stats primipares non chaleurantes
					status += ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
					// With both gilt subgroups selected, the detail lists the cycled count then
					// the non-cycled count, joined by the separator.
					status += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatNoCycledGilts", noCycledGilts);
					//Ajouter le detail des stats
					result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatSowsDetail", status);
				}
			}
            else if (FilterModule.CurrentEntity.IsCycleGiltsStatus)
			{
				//Ajouter l'entete
				result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatCycledGiltsHeader", cycledGilts);
			}
            else if (FilterModule.CurrentEntity.IsNoCycleGiltsStatus)
			{
				//Ajouter l'entete
				result += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.ReportStatNoCycledGiltsHeader", noCycledGilts);
			}

			// Only one of these branches applies, so the header describes a single status
			// combination. A lone cycled or non-cycled flag gives just that group's header, with
			// its own count in place of the total.
			return result;
		}
		#endregion
		#endregion Redéfinition
	}
	#endregion Classe
}
#endregion Namespace
