using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmUser
{
	/// <summary>View of an item 'User Preference - Farm'.</summary>
	public class UserPreferenceFarmView : EntityViewBase<UserPreferenceFarm>
	{
		#region C#CodeGeneration
		/// <summary>The <see cref="EntityInstanceProperty{TEntity, TEntityView}"/> of this view.</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UserPreferenceFarm, UserPreferenceFarmView> UserPreferenceFarmViewInstance = new EntityInstanceProperty<UserPreferenceFarm, UserPreferenceFarmView>();

		/// <summary>
		/// Gets or sets the <see cref="DefaultBreedingProductionUnitProperty"/> property's value.
		/// <br/><br/>
		/// Description:
		/// <para>
		/// The breeding production unit activated by default when it is possible to change it.
		/// </para> 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UserPreferenceFarm, UserPreferenceFarmView, Nullable<Guid>> DefaultBreedingProductionUnitProperty = new EntityValueProperty<UserPreferenceFarm, UserPreferenceFarmView, Nullable<Guid>>("DefaultBreedingProductionUnit");

		/// <summary>
		/// Gets or sets the <see cref="DefaultBreedingProductionUnitProperty"/> property's value.
		/// <br/><br/>
		/// Description:
		/// <para>
		/// The breeding production unit activated by default when it is possible to change it.
		/// </para> 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> DefaultBreedingProductionUnit
		{
			get
			{
				return this.GetValue(DefaultBreedingProductionUnitProperty);
			}

			set
			{
				this.SetValue(DefaultBreedingProductionUnitProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="IsCockpitAutomaticallyLaunchedProperty"/> property's value.
		/// <br/><br/>
		/// Description:
		/// <para>
		/// <b>INCLUDED IN THE ENABLED PREFERENCES LIST OF THE PO PROGRAM IEP :</b>
		/// <br/><br/>
		/// Cockpit is automatically launched when the print is over.-
		/// </para> 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UserPreferenceFarm, UserPreferenceFarmView, Nullable<Boolean>> IsCockpitAutomaticallyLaunchedProperty = new EntityValueProperty<UserPreferenceFarm, UserPreferenceFarmView, Nullable<Boolean>>("IsCockpitAutomaticallyLaunched");

		/// <summary>
		/// Gets or sets the <see cref="IsCockpitAutomaticallyLaunchedProperty"/> property's value.
		/// <br/><br/>
		/// Description:
		/// <para>
		/// <b>INCLUDED IN THE ENABLED PREFERENCES LIST OF THE PO PROGRAM IEP :</b>
		/// <br/><br/>
		/// Cockpit is automatically launched when the print is over.-
		/// </para> 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsCockpitAutomaticallyLaunched
		{
			get
			{
				return this.GetValue(IsCockpitAutomaticallyLaunchedProperty);
			}

			set
			{
				this.SetValue(IsCockpitAutomaticallyLaunchedProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="AreReportWorkSheetLinesIncreasedProperty"/> property's value.
		/// <br/><br/>
		/// Description:
		/// <para>
		/// Whether to return the history (number of return performed in an exploitation report) to an average value or to increase it to its maximum value-
		/// The maximum value is calculated using the given formula in the records of the following ESC : commun TextConstants SessionVariableName ReportWorkSheetLinesIncreased-
		/// <br/><br/>
		/// true : increase works-
		/// false : decrease works
		/// </para> 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UserPreferenceFarm, UserPreferenceFarmView, Nullable<Boolean>> AreReportWorkSheetLinesIncreasedProperty = new EntityValueProperty<UserPreferenceFarm, UserPreferenceFarmView, Nullable<Boolean>>("AreReportWorkSheetLinesIncreased");

		/// <summary>
		/// Gets or sets the <see cref="AreReportWorkSheetLinesIncreasedProperty"/> property's value.
		/// <br/><br/>
		/// Description:
		/// <para>
		/// Whether to return the history (number of return performed in an exploitation report) to an average value or to increase it to its maximum value-
		/// The maximum value is calculated using the given formula in the records of the following ESC : commun TextConstants SessionVariableName ReportWorkSheetLinesIncreased-
		/// <br/><br/>
		/// true : increase works-
		/// false : decrease works
		/// </para> 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> AreReportWorkSheetLinesIncreased
		{
			get
			{
				return this.GetValue(AreReportWorkSheetLinesIncreasedProperty);
			}

			set
			{
				this.SetValue(AreReportWorkSheetLinesIncreasedProperty, value);
			}
		}
		#endregion
	}
}
