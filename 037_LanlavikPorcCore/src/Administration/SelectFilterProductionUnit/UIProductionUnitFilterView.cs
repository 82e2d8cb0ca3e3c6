namespace Lanlavik.Porc.Core.Administration.SelectFilterProductionUnit
{
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// Represents filter fields for search in list production unit for de filter ans select production unit module.
	/// </summary>
	public class UIProductionUnitFilterView : EntityViewBase<UIProductionUnitFilter>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIProductionUnitFilterView"/> class.
		/// </summary>
		public UIProductionUnitFilterView()
		{
		}

		/// <summary>
		/// Initializes static members of the <see cref="UIProductionUnitFilterView"/> class.
		/// </summary>
		static UIProductionUnitFilterView()
		{
			UserIdProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<System.Guid>>>(UserIdProperty_Changed);
			IsUnaffectedSiteProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<bool>>>(IsUnaffectedSiteProperty_Changed);
		}

		/// <summary>
		/// Update search fields. If the option of the unallocated site is checked, we wipe user search criteria.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Arguments of the event.</param>
		static void IsUnaffectedSiteProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<bool>> e)
		{
			if (e.CurrentValue.GetValueOrDefault())
			{
				e.EntityView.UserId = null;
			}
		}
		
		/// <summary>
		/// Update search field IsUnaffectedSite. If user search criteria is filled, the option 'unallocated site' is switch off.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Arguments of the event.</param>
		static void UserIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<System.Guid>> e)
		{
			if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
			{
				e.EntityView.IsUnaffectedSite = false;
			}
		}

		#region Public properties

		/// <summary>The EntityInstanceProperty object representing the UIProductionUnitFilter property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIProductionUnitFilter, UIProductionUnitFilterView> UIProductionUnitFilterViewInstance = new EntityInstanceProperty<UIProductionUnitFilter, UIProductionUnitFilterView>();
		/// <summary>The EntityValueProperty object representing the FarmGroupName property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string> FarmGroupNameProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string>("FarmGroupName");
		/// <summary>The EntityListPrimitiveProperty object representing the FarmIds property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<UIProductionUnitFilter, UIProductionUnitFilterView, System.Guid> FarmIdsProperty = new EntityListPrimitiveProperty<UIProductionUnitFilter, UIProductionUnitFilterView, System.Guid>("FarmIds");
		/// <summary>The EntityValueProperty object representing the FarmName property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string> FarmNameProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string>("FarmName");
		/// <summary>The EntityValueProperty object representing the MainProductionUnitName property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string> MainProductionUnitNameProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string>("MainProductionUnitName");
		/// <summary>The EntityValueProperty object representing the ProductionUnitPostalCode property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string> ProductionUnitPostalCodeProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string>("ProductionUnitPostalCode");
		/// <summary>The EntityListPrimitiveProperty object representing the ProductionUnitCityNames property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string> ProductionUnitCityNamesProperty = new EntityListPrimitiveProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string>("ProductionUnitCityNames");
		/// <summary>The EntityValueProperty object representing the ProductionUnitPropertyType property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, bool?> ProductionUnitPropertyTypeProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, bool?>("ProductionUnitPropertyType");
		/// <summary>The EntityValueProperty object representing the ProductionUnitExternalType property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, bool?> ProductionUnitExternalTypeProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, bool?>("ProductionUnitExternalType");
		/// <summary>The EntityValueProperty object representing the ProductionUnitSiteNumber property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string> ProductionUnitSiteNumberProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, string>("ProductionUnitSiteNumber");
		/// <summary>The EntityListPrimitiveProperty object representing the ProductionUnitActivities property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<UIProductionUnitFilter, UIProductionUnitFilterView, Lanlavik.Porc.Core.Company.ProductionUnitActivity> ProductionUnitActivitiesProperty = new EntityListPrimitiveProperty<UIProductionUnitFilter, UIProductionUnitFilterView, Lanlavik.Porc.Core.Company.ProductionUnitActivity>("ProductionUnitActivities");
		/// <summary>The EntityValueProperty object representing the UserId property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<System.Guid>> UserIdProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<System.Guid>>("UserId");
		/// <summary>The EntityValueProperty object representing the IsUnaffectedSite property on the view.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<bool>> IsUnaffectedSiteProperty = new EntityValueProperty<UIProductionUnitFilter, UIProductionUnitFilterView, System.Nullable<bool>>("IsUnaffectedSite");
		/// <summary>Identification of the group computer.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FarmGroupName
		{
			get
			{
				return GetValue<string>(FarmGroupNameProperty);
			}
			set
			{
				SetValue<string>(FarmGroupNameProperty, value);
			}
		}

		/// <summary>The list of identifiers of all farms in a dataset.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<System.Guid> FarmIds
		{
			get
			{
				return GetValue<System.Collections.Generic.IList<System.Guid>>(FarmIdsProperty);
			}
			set
			{
				SetValue<System.Collections.Generic.IList<System.Guid>>(FarmIdsProperty, value);
			}
		}

		/// <summary>Name of the farm.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FarmName
		{
			get
			{
				return GetValue<string>(FarmNameProperty);
			}
			set
			{
				SetValue<string>(FarmNameProperty, value);
			}
		}

		/// <summary>The name of the main production unit.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MainProductionUnitName
		{
			get
			{
				return GetValue<string>(MainProductionUnitNameProperty);
			}
			set
			{
				SetValue<string>(MainProductionUnitNameProperty, value);
			}
		}

		/// <summary>The postal code of the production point.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ProductionUnitPostalCode
		{
			get
			{
				return GetValue<string>(ProductionUnitPostalCodeProperty);
			}
			set
			{
				SetValue<string>(ProductionUnitPostalCodeProperty, value);
			}
		}

		/// <summary>The name of each city of the different coordinates of the production os.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<string> ProductionUnitCityNames
		{
			get
			{
				return GetValue<System.Collections.Generic.IList<string>>(ProductionUnitCityNamesProperty);
			}
			set
			{
				SetValue<System.Collections.Generic.IList<string>>(ProductionUnitCityNamesProperty, value);
			}
		}

		/// <summary>The land ownership type of the production unit.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ProductionUnitPropertyType
		{
			get
			{
				return GetValue<bool?>(ProductionUnitPropertyTypeProperty);
			}
			set
			{
				SetValue<bool?>(ProductionUnitPropertyTypeProperty, value);
			}
		}

		/// <summary>Backup type of production point.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ProductionUnitExternalType
		{
			get
			{
				return GetValue<bool?>(ProductionUnitExternalTypeProperty);
			}
			set
			{
				SetValue<bool?>(ProductionUnitExternalTypeProperty, value);
			}
		}

		/// <summary>The number of sites on the production unit.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ProductionUnitSiteNumber
		{
			get
			{
				return GetValue<string>(ProductionUnitSiteNumberProperty);
			}
			set
			{
				SetValue<string>(ProductionUnitSiteNumberProperty, value);
			}
		}

		/// <summary>Exploitation point of activities.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity> ProductionUnitActivities
		{
			get
			{
				return GetValue<System.Collections.Generic.IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity>>(ProductionUnitActivitiesProperty);
			}
			set
			{
				SetValue<System.Collections.Generic.IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity>>(ProductionUnitActivitiesProperty, value);
			}
		}

		/// <summary>The identifier of the current user.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? UserId
		{
			get
			{
				return GetValue<System.Nullable<System.Guid>>(UserIdProperty);
			}
			set
			{
				SetValue<System.Nullable<System.Guid>>(UserIdProperty, value);
			}
		}

		/// <summary>It unallocated sites.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsUnaffectedSite
		{
			get
			{
				return GetValue<System.Nullable<bool>>(IsUnaffectedSiteProperty);
			}
			set
			{
				SetValue<System.Nullable<bool>>(IsUnaffectedSiteProperty, value);
			}
		}
		#endregion
	}
}
