/*
 * Shows a sow list held in a FilterSowSheet entity and keeps that list in step with a sow filter,
 * a chosen sow id and outside updates. The filter lives in _sowFilter. The expand command resets
 * it to the current production unit, and the select command opens a dialog that gets the same
 * object and returns its edit through SaveSowFilter. Both commands then call LoadFilteredSows,
 * which pages the list in from IFilterSowService. Setting SowId loads that one sow instead. Every
 * list swap is a new FilterSowSheet passed to Manager.MoveCurrentTo. Row changes in the grid
 * surface as SelectedSowChanged unless the NotNotifySowChanged state is active.
 */
using System;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
	public class FilterSowSheetModule : POFilterBreedingModule<FilterSowSheet, FilterSowSheetView>
	{
		public static readonly ObjectDescription<FilterSowSheetModule> Description = new ObjectDescription<FilterSowSheetModule>( ObjectScope.Module );

		public static readonly ViewValueProperty<FilterSowSheetModule, bool> IsFilterExpandedProperty = new ViewValueProperty<FilterSowSheetModule, bool>( "IsFilterExpanded" );

		public static readonly ViewValueProperty<FilterSowSheetModule, Guid?> SowIdProperty = new ViewValueProperty<FilterSowSheetModule, Guid?>( "SowId" );

		/// <summary>
		/// Both command handlers are static and reach the module instance through e.EntityView.
		/// </summary>
		public static readonly ViewCommandProperty<FilterSowSheetModule> FilterExpandCommandProperty = new ViewCommandProperty<FilterSowSheetModule>( "FilterExpandCommand", FilterExpandCommandProperty_Execute );

		public static readonly ViewCommandProperty<FilterSowSheetModule> FilterSowSheetSelectSowsCommandProperty = new ViewCommandProperty<FilterSowSheetModule>( "FilterSowSheetSelectSowsCommand", FilterSowSheetSelectSowsCommandProperty_Execute );

		/// <summary>
		/// Handlers are attached once for the type, so that a SowId set from outside and a grid
		/// selection both reach the module they concern.
		/// </summary>
		static FilterSowSheetModule( )
		{
			// These are type-level events, so the handlers get the module from the event arguments
			// rather than from this.
			SowIdProperty.Changed += SowIdProperty_Changed;
			// The handler fires for every list bound to FilteredSowsProperty and routes only to
			// lists whose module is a FilterSowSheetModule.
			FilterSowSheetView.FilteredSowsProperty.CurrentItemChange += OnFilteredSowsProperty_CurrentItemChange;
		}

		public FilterSowSheetModule( )
		{
		}

		[DependOn( "BreedingPreferenceContextChanged" )]
		public RightType AdditionalNoColumnRightType
		{
			get
			{
				// The additional-number column is hidden (NoAccess) when the farm input preference
				// is off. DependOn re-reads it whenever BreedingPreferenceContextChanged is
				// raised.
				if( this.BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo == false )
				{
					return RightType.NoAccess;
				}
				else
				{
					return RightType.FullAccess;
				}
			}
		}

		[DependOn( "CurrentItem.FilteredSows.Count" )]
		public string FilteredSowsNumber
		{
			get
			{
				// The "###0" format drops group separators and still prints zero, so 12500 gives
				// "12500" and an empty list gives "0". That text fills the localized resource
				// string.
				return Lanlavik.ApplicationResources.Instance.GetString( "Core.Breeding.SowSheets.Filters.FilterSowSheet.FilteredSowsNumber",
					this.CurrentItem.FilteredSows.Count.ToString( "###0", System.Globalization.CultureInfo.CurrentCulture ) );
			}
		}

		/// <summary>
		/// Starts with Presence set to Present and no ProductionUnitId. Both commands supply the
		/// production unit before the filter reaches the service.
		/// </summary>
		private SowFilter _sowFilter = new SowFilter( )
		{
			Presence = SowFilterPresence.Present
		};

		[DependOn( "BreedingPreferenceContextChanged" )]
		public RightType BatchColumnRightType
		{
			get
			{
				// Reading ProductionUnitId.Value requires the navigation context to have a
				// production unit; Nullable.Value throws otherwise. The column is hidden when that
				// unit has NoBatchesManagement.
				if( this.BreedingPreferenceContext.GetPreferenceBatchesManagement( this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>( Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value ).BatchesManagementMode == BatchesManagementMode.NoBatchesManagement )
				{
					return RightType.NoAccess;
				}
				else
				{
					return RightType.FullAccess;
				}
			}
		}

		[DependOn( "BreedingPreferenceContextChanged" )]
		public RightType LocalizationColumnRightType
		{
			get
			{
				// Looks up the localization input preference of the current production unit, with
				// the same production-unit precondition as BatchColumnRightType.
				if( this.BreedingPreferenceContext.GetPreferenceInputProductionUnit( this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>( Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value ).IsInputLocalization == false )
				{
					return RightType.NoAccess;
				}
				else
				{
					return RightType.FullAccess;
				}
			}
		}

		[DependOn( "BreedingPreferenceContextChanged" )]
		public RightType SpecificNoColumnRightType
		{
			get
			{
				if( this.BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo == false )
				{
					return RightType.NoAccess;
				}
				else
				{
					return RightType.FullAccess;
				}
			}
		}

		/// <summary>
		/// Carries the SowId of the row that became current in the grid.
		/// </summary>
		public event EventHandler<Guid> SelectedSowChanged;

		/// <summary>
		/// Gets or Sets the value of the IsFilterExpanded property.
		/// </summary>
		public bool IsFilterExpanded
		{
			get
			{
				return this.GetValue( IsFilterExpandedProperty );
			}
			set
			{
				this.SetValue( IsFilterExpandedProperty, value );
			}
		}

		/// <summary>
		/// Gets or Sets the value of the SowId property.
		/// </summary>
		public Guid? SowId
		{
			get
			{
				return this.GetValue( SowIdProperty );
			}
			set
			{
				this.SetValue( SowIdProperty, value );
			}
		}

		/// <summary>
		/// One static State object, but inclusion is tracked per module in this.States, so
		/// suppression on one module does not affect another.
		/// </summary>
		private static readonly State _notNotifySowChanged = new State( "NotNotifySowChanged" );

		private static void OnFilteredSowsProperty_CurrentItemChange( object sender, CurrentItemChangeEventArgs<FilteredSowView> e )
		{
			var module = e.ListView.Module as FilterSowSheetModule;
			if( module != null )
			{
				module.FilteredSowsProperty_CurrentItemChange( sender, e );
			}
		}

		private void FilteredSowsProperty_CurrentItemChange( object sender, CurrentItemChangeEventArgs<FilteredSowView> e )
		{
			// No event is raised while SetFilteredSow holds the state, when nobody subscribes, or
			// when the new current row is null (for example, after the list is emptied).
			if( !this.States.IsActive( _notNotifySowChanged ) && this.SelectedSowChanged != null )
			{
				if( e.NewCurrentItem != null )
				{
					this.SelectedSowChanged.Invoke( this, e.NewCurrentItem.SowId );
				}
			}
		}

		private static void SowIdProperty_Changed( object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterSowSheet>, FilterSowSheetModule, Guid?> e )
		{
			// A null SowId does nothing. This is why LoadFilteredSows and ClearFilteredSow can
			// clear SowId without triggering a reload.
			if( e.CurrentValue.HasValue == true )
			{
				var result = e.EntityView.InstanceFor<FilterSowSheetDataProvider>( FilterSowSheetDataProvider.Description ).LoadSow( e.EntityView.InstanceFor<NavigationDataProvider>( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value, e.CurrentValue.Value );

				// Failures are reported before the success check, so a failed load shows its
				// messages and keeps the current list.
				e.EntityView.CheckBusinessResult( result );

				if( result.IsSuccess == true )
				{
					// A successful load that finds no sow also leaves the current list unchanged.
					if( result.Value != null )
					{
						List<FilteredSow> filteredSows = new List<FilteredSow>
						{
							result.Value
						};

						e.EntityView.Manager.MoveCurrentTo(
							new FilterSowSheet
							{
								FilteredSows = filteredSows
							} );
					}
				}
			}
		}

		public ViewCommand FilterExpandCommand
		{
			get
			{
				return this.GetValue( FilterExpandCommandProperty );
			}
		}

		/// <summary>
		/// Executes the FilterExpandCommand.
		/// </summary>
		private static void FilterExpandCommandProperty_Execute( Object sender, ViewCommandExecutedEventArgs<FilterSowSheetModule> e )
		{
			// Any criteria chosen earlier in the dialog are discarded. The filter goes back to
			// present sows of the current production unit, then the list is reloaded.
			e.EntityView._sowFilter = new SowFilter
			{
				ProductionUnitId = e.EntityView.InstanceFor<NavigationDataProvider>( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value,
				Presence = SowFilterPresence.Present
			};

			e.EntityView.LoadFilteredSows( );
		}

		public ViewCommand FilterSowSheetSelectSowsCommand
		{
			get
			{
				return this.GetValue( FilterSowSheetSelectSowsCommandProperty );
			}
		}

		private static void FilterSowSheetSelectSowsCommandProperty_Execute( Object sender, ViewCommandExecutedEventArgs<FilterSowSheetModule> e )
		{
			// The dialog gets this module as context, the live _sowFilter object, and
			// SaveSowFilter to hand back the edited filter.
			FilterSowSheetSelectSowsParameter parameter = new FilterSowSheetSelectSowsParameter
			{
				Context = e.EntityView,
				SowFilter = e.EntityView._sowFilter,
				SaveHandler = e.EntityView.SaveSowFilter
			};

			// SowFilter is the same object as _sowFilter here, so this also stamps the production
			// unit onto the module's own filter.
			parameter.SowFilter.ProductionUnitId = e.EntityView.InstanceFor<NavigationDataProvider>( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value;

			// The list is reloaded only when the dialog returns OK; cancelling keeps the current
			// rows.
			if( UIFormProxy<FilterSowSheetSelectSowsFormProxy>.Instance.ShowDialog( false, parameter ) == DialogResult.OK )
			{
				e.EntityView.LoadFilteredSows( );
			}
		}

		/// <summary>
		/// Called by the dialog module's save. It adopts the edited filter as _sowFilter and
		/// returns a fresh BusinessResult with nothing merged into it.
		/// </summary>
		private BusinessResult SaveSowFilter( SowFilter sowFilter )
		{
			if( sowFilter == null )
			{
				throw new ArgumentNullException( "sowFilter" );
			}

			BusinessResult result = new BusinessResult( );

			this._sowFilter = sowFilter;

			return result;
		}

		/// <summary>
		/// Fetches matching sows in pages of up to 2500, starting with a null key and then using
		/// each page's NextKey. For example, 6000 sows served that way arrive as 2500, 2500 and
		/// 1000, and the loop ends on the page with no NextKey.
		/// </summary>
		private void LoadFilteredSows( )
		{
			BusinessResult result = new BusinessResult( );

			List<FilteredSow> filteredSowList = new List<FilteredSow>( );

			Wait.ShowWaitStatus( );

			PaginatedBusinessResult<Guid?, List<FilteredSow>> localResult = new PaginatedBusinessResult<Guid?, List<FilteredSow>>( );

			Guid? startKey = null;

			do
			{
				// The farm and production unit come from the navigation context, and today's date
				// is sent with every page request.
				localResult = ServiceProviderHelper<IFilterSowService>.Instance.LoadFilteredSowsPaginated( this.InstanceFor<NavigationDataProvider>( NavigationDataProvider.Description ).CurrentNavigationContext.FarmId.Value,
																										   this.InstanceFor<NavigationDataProvider>( NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value,
																										   this._sowFilter,
																										   startKey, 2500, DateTime.Today );

				// Each page's outcome is merged into result, and the loop stops at the first step
				// where result is no longer successful.
				result.Merge( localResult );

				// An empty page adds no rows and does not move startKey.
				if( result.IsSuccess && EnumerableHelper.IsNullOrEmpty( localResult.Value ) == false )
				{
					filteredSowList.AddRange( localResult.Value );

					startKey = localResult.NextKey;
				}

				if( result.IsSuccess == false )
				{
					break;
				}
			} while( localResult.NextKey.HasValue );

			// Errors are reported here, but the rows from pages loaded before a failure are still
			// shown below.
			this.CheckBusinessResult( result );

			// Clearing SowId keeps the single-sow view from lingering; a null value loads nothing.
			this.SowId = null;

			this.Manager.MoveCurrentTo(
				new FilterSowSheet
				{
					FilteredSows = filteredSowList
				} );

			this.IsFilterExpanded = true;
		}

		/// <summary>
		/// Collapses the filter, shows an empty list and clears SowId. The empty list makes the
		/// current row null, so SelectedSowChanged is not raised with a stale id.
		/// </summary>
		public void ClearFilteredSow( )
		{
			this.IsFilterExpanded = false;

			this.Manager.MoveCurrentTo(
				new FilterSowSheet
				{
					FilteredSows = new List<FilteredSow>( )
				} );

			this.SowId = null;
		}

		/// <summary>
		/// Shows only the given sow without raising SelectedSowChanged. The finally block keeps a
		/// throwing MoveCurrentTo from leaving notifications suppressed.
		/// </summary>
		public void SetFilteredSow( FilteredSow newFilteredSow )
		{
			try
			{
				this.States.Include( _notNotifySowChanged );

				this.Manager.MoveCurrentTo(
					new FilterSowSheet
					{
						FilteredSows = new List<FilteredSow> { newFilteredSow }
					} );
			}
			finally
			{
				this.States.Exclude( _notNotifySowChanged );
			}
		}

		public void ChangeSowInFilteredSows( FilteredSow filteredSow )
		{
			// The index is found in CurrentEntity and applied to CurrentItem's view list, so both
			// lists must be in the same order. A sow that is not in the list is ignored.
			Int32 indexCurrentSow = this.CurrentEntity.FilteredSows.FindIndex( item => GuidHelper.IsEqual( item.SowId, filteredSow.SowId ) );

			if( indexCurrentSow >= 0 )
			{
				FilteredSowView currentFilteredSow = this.CurrentItem.FilteredSows[ indexCurrentSow ];

				Boolean change = false;

				// Register number, ear tag, last parity date and entry date are copied every time
				// and never count as a change. Only the compared fields below can trigger a
				// refresh.
				currentFilteredSow.SetValueWithoutEdit( FilteredSowView.RegisterNoProperty, filteredSow.RegisterNo );
				currentFilteredSow.SetValueWithoutEdit( FilteredSowView.EarTagNoProperty, filteredSow.EarTagNo );
				currentFilteredSow.SetValueWithoutEdit( FilteredSowView.LastEventLastParityDateProperty, filteredSow.LastEventLastParityDate );

				// GetValueOrDefault makes null and the default value compare as equal, so that
				// swap is neither written nor counted.
				if( currentFilteredSow.LastEventLastParityKind.GetValueOrDefault( ) != filteredSow.LastEventLastParityKind.GetValueOrDefault( ) )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.LastEventLastParityKindProperty, filteredSow.LastEventLastParityKind );
					change = true;
				}

				if( currentFilteredSow.LastEventLastParityNature.GetValueOrDefault( ) != filteredSow.LastEventLastParityNature.GetValueOrDefault( ) )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.LastEventLastParityNatureProperty, filteredSow.LastEventLastParityNature );
					change = true;
				}

				if( currentFilteredSow.LastEventLastParityParity != filteredSow.LastEventLastParityParity )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.LastEventLastParityParityProperty, filteredSow.LastEventLastParityParity );
					change = true;
				}

				if( GuidHelper.IsEqual( currentFilteredSow.LastEventLastParityBatchId, filteredSow.LastEventLastParityBatchId ) == false )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.LastEventLastParityBatchIdProperty, filteredSow.LastEventLastParityBatchId );
					change = true;
				}

				currentFilteredSow.SetValueWithoutEdit( FilteredSowView.EntryDateProperty, filteredSow.EntryDate );

				if( currentFilteredSow.EntryParity != filteredSow.EntryParity )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.EntryParityProperty, filteredSow.EntryParity );
					change = true;
				}

				// Output dates are compared with DateHelper using DateComparisonType.Fifteen
				// rather than with ==, and only a difference by that comparison is written.
				if( DateHelper.IsEqualTo( currentFilteredSow.OutputDate, filteredSow.OutputDate, DateComparisonType.Fifteen ) == false )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.OutputDateProperty, filteredSow.OutputDate );
					change = true;
				}

				if( currentFilteredSow.OutputNature != filteredSow.OutputNature )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.OutputNatureProperty, filteredSow.OutputNature );
					change = true;
				}

				if( currentFilteredSow.ExistCovering != filteredSow.ExistCovering )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.ExistCoveringProperty, filteredSow.ExistCovering );
					change = true;
				}

				if( GuidHelper.IsEqual( currentFilteredSow.LocalizationId, filteredSow.LocalizationId ) == false )
				{
					currentFilteredSow.SetValueWithoutEdit( FilteredSowView.LocalizationIdProperty, filteredSow.LocalizationId );
					change = true;
				}

				// The view list refreshes once, after all fields, and only if a compared field
				// changed.
				if( change == true )
				{
					this.CurrentItem.FilteredSows.Refresh( );
				}
			}
		}
	}
}
