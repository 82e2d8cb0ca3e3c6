using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;


namespace Lanlavik.Porc.Core.Company.Navigations.Filters
{
    /// <summary>
    /// An entity view type used to bind objects of type <see cref="FilterFarm"/>.
    /// </summary>
    public class FilterFarmView : EntityViewBase<FilterFarm>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterFarm, FilterFarmView> FilterFarmViewInstance = new EntityInstanceProperty<FilterFarm, FilterFarmView>();

        // SAGI #527500 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterFarm, FilterFarmView, String> FarmGroupNameProperty = new EntityValueProperty<FilterFarm, FilterFarmView, String>("FarmGroupName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterFarm, FilterFarmView, String> FarmNameProperty = new EntityValueProperty<FilterFarm, FilterFarmView, String>("FarmName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterFarm, FilterFarmView, String> FarmPostalCodeProperty = new EntityValueProperty<FilterFarm, FilterFarmView, String>("FarmPostalCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterFarm, FilterFarmView, String> FarmCityNameProperty = new EntityValueProperty<FilterFarm, FilterFarmView, String>("FarmCityName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterFarm, FilterFarmView, FarmActivity> FarmActivitiesProperty = new EntityListPrimitiveProperty<FilterFarm, FilterFarmView, FarmActivity>("FarmActivities");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterFarm, FilterFarmView, String> MainSiteNumberProperty = new EntityValueProperty<FilterFarm, FilterFarmView, String>("MainSiteNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterFarm, FilterFarmView, String> SiteNumberProperty = new EntityValueProperty<FilterFarm, FilterFarmView, String>("SiteNumber");

        static FilterFarmView()
        {
            FarmNameProperty.SetInputProperty(POPropertyType.Name);
            FarmGroupNameProperty.SetInputProperty(POPropertyType.Name);
        }

        public FilterFarmView() : base()
        {
            SiteNumberProperty.SetInputProperty(POPropertyType.SiteNumber);
            MainSiteNumberProperty.SetInputProperty(POPropertyType.SiteNumber);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String FarmGroupName
        {
            get { return GetValue<String>(FarmGroupNameProperty); }
            set { SetValue<String>(FarmGroupNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String FarmName
        {
            get { return GetValue<String>(FarmNameProperty); }
            set { SetValue<String>(FarmNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String FarmPostalCode
        {
            get { return GetValue<String>(FarmPostalCodeProperty); }
            set { SetValue<String>(FarmPostalCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String FarmCityName
        {
            get { return GetValue<String>(FarmCityNameProperty); }
            set { SetValue<String>(FarmCityNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<FarmActivity> FarmActivities
        {
            get { return GetValue<IList<FarmActivity>>(FarmActivitiesProperty); }
            set { SetValue<IList<FarmActivity>>(FarmActivitiesProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String MainSiteNumber
        {
            get { return GetValue<String>(MainSiteNumberProperty); }
            set { SetValue<String>(MainSiteNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String SiteNumber
        {
            get { return GetValue<String>(SiteNumberProperty); }
            set { SetValue<String>(SiteNumberProperty, value); }
        }
    }
}
