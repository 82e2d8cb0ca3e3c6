using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// Represents the 'ExportBreedingProductionUnitView', which is a type that acts
    /// as the view for the 'ExportBreedingProductionUnit' entity.
    /// </summary>
    public class ExportBreedingProductionUnitView : EntityViewBase<ExportBreedingProductionUnit>
    {
        /// <summary>
        /// Represents the view instance property for the 'ExportBreedingProductionUnit' entity or entity view.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView> ExportBreedingProductionUnitViewInstance = new EntityInstanceProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView>();

        /// <summary>
        /// Represents the property description for the 'Id' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, System.Guid> IdProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, System.Guid>("Id");

        /// <summary>
        /// Represents the property description for the 'SiteNumber' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string> SiteNumberProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string>("SiteNumber");

        /// <summary>
        /// Represents the property description for the 'Name' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string> NameProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string>("Name");

        /// <summary>
        /// Represents the property description for the 'FarmName' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string> FarmNameProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string>("FarmName");

        /// <summary>
        /// Represents the property description for the 'LastExportDate' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, System.Nullable<System.DateTime>> LastExportDateProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, System.Nullable<System.DateTime>>("LastExportDate");

        /// <summary>
        /// Represents the property description for the 'Address' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string> AddressProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string>("Address");

        /// <summary>
        /// Represents the property description for the 'CityName' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string> CityNameProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string>("CityName");

        /// <summary>
        /// Represents the property description for the 'PostalCode' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string> PostalCodeProperty = new EntityValueProperty<ExportBreedingProductionUnit, ExportBreedingProductionUnitView, string>("PostalCode");

        /// <summary>
        /// Gets the value of the 'Id' field.
        /// </summary>
        /// <value>
        /// A 'System.Guid' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the 'SiteNumber' field.
        /// </summary>
        /// <value>
        /// A 'System.String' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SiteNumber
        {
            get
            {
                return base.GetValue<string>(SiteNumberProperty);
            }
            set
            {
                base.SetValue<string>(SiteNumberProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the 'Name' field.
        /// </summary>
        /// <value>
        /// A 'System.String' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return base.GetValue<string>(NameProperty);
            }
            set
            {
                base.SetValue<string>(NameProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the 'FarmName' field.
        /// </summary>
        /// <value>
        /// A 'System.String' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FarmName
        {
            get
            {
                return base.GetValue<string>(FarmNameProperty);
            }
            set
            {
                base.SetValue<string>(FarmNameProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the 'LastExportDate' field.
        /// </summary>
        /// <value>
        /// A 'System.Nullable&lt;System.DateTime&gt;' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastExportDate
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(LastExportDateProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(LastExportDateProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the 'Address' field.
        /// </summary>
        /// <value>
        /// A 'System.String' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Address
        {
            get
            {
                return base.GetValue<string>(AddressProperty);
            }
            set
            {
                base.SetValue<string>(AddressProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the 'CityName' field.
        /// </summary>
        /// <value>
        /// A 'System.String' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CityName
        {
            get
            {
                return base.GetValue<string>(CityNameProperty);
            }
            set
            {
                base.SetValue<string>(CityNameProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the 'PostalCode' field.
        /// </summary>
        /// <value>
        /// A 'System.String' value that represents the runtime value of the field.
        /// </value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostalCode
        {
            get
            {
                return base.GetValue<string>(PostalCodeProperty);
            }
            set
            {
                base.SetValue<string>(PostalCodeProperty, value);
            }
        }
    }
}
