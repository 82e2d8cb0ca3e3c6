using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds.Address;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectProductionUnit
{
    /// <summary>
    /// Represents the view model for the entity  ProductionUnit.
    /// </summary>
    public class ProductionUnitView : EntityViewBase<Lanlavik.Porc.Core.Company.ProductionUnit>
    {
        [DependOn("FarmId")]
        public Farm Farm {
          get
          {
            var farm = this.Module.InstanceFor<Lanlavik.Porc.Core.Company.FarmDataProvider>(Lanlavik.Porc.Core.Company.FarmDataProvider.Description).LoadFarm(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, this.FarmId);
      	    if (!farm.IsSuccess)
				return null;
      	    return farm.Value;
          }
        }
        /// <summary>
        /// Represents the property description of the property  EntityInstance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView> ProductionUnitViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Guid>("Id");

        /// <summary>
        /// Gets/Sets the property Id
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return base.GetValue(IdProperty);
            }

            set
            {
                base.SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  SiteId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Guid> SiteIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Guid>("SiteId");

        /// <summary>
        /// Gets/Sets the property SiteId
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid SiteId
        {
            get
            {
                return base.GetValue(SiteIdProperty);
            }

            set
            {
                base.SetValue(SiteIdProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  FarmId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Guid> FarmIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Guid>("FarmId");

        /// <summary>
        /// Gets/Sets the property FarmId
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid FarmId
        {
            get
            {
                return base.GetValue(FarmIdProperty);
            }

            set
            {
                base.SetValue(FarmIdProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  Name
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> NameProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("Name");

        /// <summary>
        /// Gets/Sets the property Name
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Name
        {
            get
            {
                return base.GetValue(NameProperty);
            }

            set
            {
                base.SetValue(NameProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  SiteNumber
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> SiteNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("SiteNumber");

        /// <summary>
        /// Gets/Sets the property SiteNumber
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String SiteNumber
        {
            get
            {
                return base.GetValue(SiteNumberProperty);
            }

            set
            {
                base.SetValue(SiteNumberProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  CompanyNumber
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> CompanyNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("CompanyNumber");

        /// <summary>
        /// Gets/Sets the property CompanyNumber
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String CompanyNumber
        {
            get
            {
                return base.GetValue(CompanyNumberProperty);
            }

            set
            {
                base.SetValue(CompanyNumberProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  LivestockNumber
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> LivestockNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("LivestockNumber");

        /// <summary>
        /// Gets/Sets the property LivestockNumber
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String LivestockNumber
        {
            get
            {
                return base.GetValue(LivestockNumberProperty);
            }

            set
            {
                base.SetValue(LivestockNumberProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  Activities
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity> ActivitiesProperty = new EntityListPrimitiveProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity>("Activities");

        /// <summary>
        /// Gets/Sets the property Activities
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity> Activities
        {
            get
            {
                return base.GetValue(ActivitiesProperty);
            }

            set
            {
                base.SetValue(ActivitiesProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  ProductionUnitType
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitType> ProductionUnitTypeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitType>("ProductionUnitType");

        /// <summary>
        /// Gets/Sets the property ProductionUnitType
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Company.ProductionUnitType ProductionUnitType
        {
            get
            {
                return base.GetValue(ProductionUnitTypeProperty);
            }

            set
            {
                base.SetValue(ProductionUnitTypeProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  Address
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView> AddressProperty = new EntityReferenceProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>("Address");

        /// <summary>
        /// Gets the property Address
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Thirds.Address.PostalAddressView Address
        {
            get
            {
                return base.GetValue(AddressProperty);
            }
        }

        /// <summary>
        /// Represents the property description of the property  Tel
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> TelProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("Tel");

        /// <summary>
        /// Gets/Sets the property Tel
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Tel
        {
            get
            {
                return base.GetValue(TelProperty);
            }

            set
            {
                base.SetValue(TelProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  Mobile
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> MobileProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("Mobile");

        /// <summary>
        /// Gets/Sets the property Mobile
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Mobile
        {
            get
            {
                return base.GetValue(MobileProperty);
            }

            set
            {
                base.SetValue(MobileProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  Fax
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> FaxProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("Fax");

        /// <summary>
        /// Gets/Sets the property Fax
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Fax
        {
            get
            {
                return base.GetValue(FaxProperty);
            }

            set
            {
                base.SetValue(FaxProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  EMail
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String> EMailProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.String>("EMail");

        /// <summary>
        /// Gets/Sets the property EMail
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EMail
        {
            get
            {
                return base.GetValue(EMailProperty);
            }

            set
            {
                base.SetValue(EMailProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  IsMain
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.Boolean>> IsMainProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.Boolean>>("IsMain");

        /// <summary>
        /// Gets/Sets the property IsMain
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsMain
        {
            get
            {
                return base.GetValue(IsMainProperty);
            }

            set
            {
                base.SetValue(IsMainProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  IsActive
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.Boolean>> IsActiveProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.Boolean>>("IsActive");

        /// <summary>
        /// Gets/Sets the property IsActive
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsActive
        {
            get
            {
                return base.GetValue(IsActiveProperty);
            }

            set
            {
                base.SetValue(IsActiveProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  Specialization
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>> SpecializationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>("Specialization");

        /// <summary>
        /// Gets/Sets the property Specialization
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization> Specialization
        {
            get
            {
                return base.GetValue(SpecializationProperty);
            }

            set
            {
                base.SetValue(SpecializationProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  ObservationDateMax
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>> ObservationDateMaxProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>>("ObservationDateMax");

        /// <summary>
        /// Gets/Sets the property ObservationDateMax
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> ObservationDateMax
        {
            get
            {
                return base.GetValue(ObservationDateMaxProperty);
            }

            set
            {
                base.SetValue(ObservationDateMaxProperty, value);
            }
        }

        /// <summary>
        /// Represents the property description of the property  LastWeaningDate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>> LastWeaningDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>>("LastWeaningDate");

        /// <summary>
        /// Gets/Sets the property LastWeaningDate
        /// </summary>.
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastWeaningDate
        {
            get
            {
                return base.GetValue(LastWeaningDateProperty);
            }

            set
            {
                base.SetValue(LastWeaningDateProperty, value);
            }
        }
    }
}
