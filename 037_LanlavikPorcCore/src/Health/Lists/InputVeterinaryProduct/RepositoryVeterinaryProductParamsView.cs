using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ServiceModel;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Common.Repositories;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct
{
	/// <summary>
	/// Represents view for <see cref="Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.RepositoryVeterinaryProductParams"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public class RepositoryVeterinaryProductParamsView : EntityViewBase<RepositoryVeterinaryProductParams>
	{
		/// <summary>
		/// Provides access to the RepositoryVeterinaryProductParamsViewInstance property.
		/// </summary>
		public static readonly EntityInstanceProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView> RepositoryVeterinaryProductParamsViewInstance = new EntityInstanceProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView>();

		/// <summary>
		/// Provides access to the RepositoryId property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Guid> RepositoryIdProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Guid>("RepositoryId");

		/// <summary>
		/// Provides access to the Name property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.String> NameProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.String>("Name");

		/// <summary>
		/// Provides access to the WithdrawalPeriod property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Nullable<System.Int32>> WithdrawalPeriodProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Nullable<System.Int32>>("WithdrawalPeriod");

		/// <summary>
		/// Provides access to the ChineWithdrawalPeriod property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Nullable<System.Int32>> ChineWithdrawalPeriodProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Nullable<System.Int32>>("ChineWithdrawalPeriod");

		/// <summary>
		/// Provides access to the ProjectTherapeuticClassId property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.String> ProjectTherapeuticClassIdProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.String>("ProjectTherapeuticClassId");

		/// <summary>
		/// Provides access to the Utilization property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, Lanlavik.Porc.Core.Breeding.Utilization> UtilizationProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, Lanlavik.Porc.Core.Breeding.Utilization>("Utilization");

		/// <summary>
		/// Provides access to the Availability property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, Lanlavik.Porc.Core.Breeding.Availability> AvailabilityProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, Lanlavik.Porc.Core.Breeding.Availability>("Availability");

		/// <summary>
		/// Provides access to the TherapeuticClassIds property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> TherapeuticClassIdsProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("TherapeuticClassIds");

		/// <summary>
		/// Provides access to the ElementsToHide property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> ElementsToHideProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("ElementsToHide");

		/// <summary>
		/// Provides access to the ElementsToShow property.
		/// </summary>
		public static readonly EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> ElementsToShowProperty = new EntityValueProperty<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("ElementsToShow");

		/// <summary>
		/// Initializes a new instance of the RepositoryVeterinaryProductParamsView class.
		/// </summary>
		public RepositoryVeterinaryProductParamsView()
		{
			RepositoryIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Guid>>(RepositoryIdProperty_Changed);
			LookupRepositoryModule.LookupEvents[RepositoryIdProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Common.Repositories.RepositoryParams>>(LookupRepositoryModule_Initialize);
			LookupRepositoryTherapeuticClassModule.LookupEvents[TherapeuticClassIdsProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Health.RepositoryTherapeuticClassParams>>(LookupRepositoryTherapeuticClassModule_Initialize);
		}

		/// <summary>
		/// Gets or sets value of RepositoryId.
		/// </summary>
		public System.Guid RepositoryId
		{
			get { return GetValue<System.Guid>(RepositoryIdProperty); }
			set { SetValue<System.Guid>(RepositoryIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of Name.
		/// </summary>
		public System.String Name
		{
			get { return GetValue<System.String>(NameProperty); }
			set { SetValue<System.String>(NameProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of WithdrawalPeriod.
		/// </summary>
		public System.Nullable<System.Int32> WithdrawalPeriod
		{
			get { return GetValue<System.Nullable<System.Int32>>(WithdrawalPeriodProperty); }
			set { SetValue<System.Nullable<System.Int32>>(WithdrawalPeriodProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of ChineWithdrawalPeriod.
		/// </summary>
		public System.Nullable<System.Int32> ChineWithdrawalPeriod
		{
			get { return GetValue<System.Nullable<System.Int32>>(ChineWithdrawalPeriodProperty); }
			set { SetValue<System.Nullable<System.Int32>>(ChineWithdrawalPeriodProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of ProjectTherapeuticClassId.
		/// </summary>
		public System.String ProjectTherapeuticClassId
		{
			get { return GetValue<System.String>(ProjectTherapeuticClassIdProperty); }
			set { SetValue<System.String>(ProjectTherapeuticClassIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of Utilization.
		/// </summary>
		public Lanlavik.Porc.Core.Breeding.Utilization Utilization
		{
			get { return GetValue<Lanlavik.Porc.Core.Breeding.Utilization>(UtilizationProperty); }
			set { SetValue<Lanlavik.Porc.Core.Breeding.Utilization>(UtilizationProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of Availability.
		/// </summary>
		public Lanlavik.Porc.Core.Breeding.Availability Availability
		{
			get { return GetValue<Lanlavik.Porc.Core.Breeding.Availability>(AvailabilityProperty); }
			set { SetValue<Lanlavik.Porc.Core.Breeding.Availability>(AvailabilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of TherapeuticClassIds.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> TherapeuticClassIds
		{
			get { return GetValue<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(TherapeuticClassIdsProperty); }
			set { SetValue<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(TherapeuticClassIdsProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of ElementsToHide.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToHide
		{
			get { return GetValue<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToHideProperty); }
			set { SetValue<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToHideProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of ElementsToShow.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToShow
		{
			get { return GetValue<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToShowProperty); }
			set { SetValue<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToShowProperty, value); }
		}

		private void LookupRepositoryModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Common.Repositories.RepositoryParams> e)
		{
			e.Params.Kind = Lanlavik.Porc.Core.Common.Repositories.RepositoryKind.VeterinaryProduct;
		}
		
		private void LookupRepositoryTherapeuticClassModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Health.RepositoryTherapeuticClassParams> e)
		{
			e.Params.RepositoryId = this.RepositoryId;
		}
		
		private void RepositoryIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView, System.Guid> e)
		{
			var healthPlanningId = ((Lanlavik.ComponentModel.IObjectProvider)Module).InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
			CheckBusinessResult(ServiceProviderHelper<IHealthResourceService>.Instance.SaveLastHealthRepository(healthPlanningId, e.CurrentValue, Lanlavik.Porc.Core.Common.Repositories.RepositoryKind.VeterinaryProduct));
		}	
	}
}
