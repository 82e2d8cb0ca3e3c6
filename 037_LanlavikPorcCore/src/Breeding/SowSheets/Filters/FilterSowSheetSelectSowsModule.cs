/*
 * Backs the sow filter dialog. Load takes the caller's parameter and makes its SowFilter the
 * current item. When the manager saves, the edited entity goes to the parameter's SaveHandler, and
 * the handler's result decides whether the save succeeded. Load has to run before a save for
 * anything to reach the caller.
 */
using System;
using System.Windows;

using Lanlavik;
using Lanlavik.Collections;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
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
	public class FilterSowSheetSelectSowsModule : POInputItemModule<SowFilter, SowFilterView>
	{
		public static readonly IObjectDescription<FilterSowSheetSelectSowsModule> Description = new ObjectDescription<FilterSowSheetSelectSowsModule>( ObjectScope.Instance );

		public FilterSowSheetSelectSowsModule( )
			: base( UIModuleBaseOptions.ReadOnly )
		{
			// Subscribed once per instance, in the constructor, so every save of this manager goes
			// through Manager_SaveExecuted.
			this.Manager.SaveExecuted += Manager_SaveExecuted;
		}

		private void Manager_SaveExecuted( object sender, ExecutedEventArgs e )
		{
			// Without a parameter or a SaveHandler, e.Success is left as the manager set it.
			if( this.FilterParameter != null )
			{
				if( this.FilterParameter.SaveHandler != null )
				{
					BusinessResult localResult = new BusinessResult();

					// The handler receives UpdatingEntity, the edited filter.
					localResult = this.FilterParameter.SaveHandler( this.CurrentItem.UpdatingEntity );
					this.CheckBusinessResult( localResult );

					// Success is taken from localResult, which holds the handler's result.
					e.Success = localResult.IsSuccess;
				}
			}
		}

		/// <summary>
		/// A null parameter throws. The SowFilter given here becomes the current item the dialog
		/// edits.
		/// </summary>
		public void Load( FilterSowSheetSelectSowsParameter filterParameter )
		{
			if( filterParameter == null )
			{
				throw new ArgumentNullException( "filterParameter" );
			}

			this.FilterParameter = filterParameter;

			this.Manager.MoveCurrentTo( filterParameter.SowFilter );
		}

		public FilterSowSheetSelectSowsParameter FilterParameter
		{
			get;
			set;
		}
	}
}
