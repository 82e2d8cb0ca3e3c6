namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Porc.Core.Thirds.Address;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Security;

    public class CollectivePeriodResultProductionUnitView : EntityViewBase<CollectivePeriodResultProductionUnit>
    {
        /// <summary>
        /// Identifiant de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Guid> ProductionInitIdProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Guid>("ProductionInitId");
        /// <summary>
        /// Identifiant de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid  ProductionInitId
        {
            get
            {
                return this.GetValue<System.Guid>(ProductionInitIdProperty);
            }
            set
            {
                this.SetValue(ProductionInitIdProperty, value);
            }
        }

        /// <summary>
        /// Numéro de la production, donné à la création
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string> SiteNumberProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string>("SiteNumber");
        /// <summary>
        /// Numéro de la production, donné à la création
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string  SiteNumber
        {
            get
            {
                return this.GetValue<string>(SiteNumberProperty);
            }
            set
            {
                this.SetValue(SiteNumberProperty, value);
            }
        }

        /// <summary>
        /// Numéro du site principal
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string> MainSiteNumberProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string>("MainSiteNumber");
        /// <summary>
        /// Numéro du site principal
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string  MainSiteNumber
        {
            get
            {
                return this.GetValue<string>(MainSiteNumberProperty);
            }
            set
            {
                this.SetValue(MainSiteNumberProperty, value);
            }
        }

        /// <summary>
        /// Nom d'usage de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string> SiteNameProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string>("SiteName");
        /// <summary>
        /// Nom d'usage de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string  SiteName
        {
            get
            {
                return this.GetValue<string>(SiteNameProperty);
            }
            set
            {
                this.SetValue(SiteNameProperty, value);
            }
        }

        /// <summary>
        /// Collection des productions de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity> ProductionUnitActivitiesProperty = 
                new EntityListPrimitiveProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity>("ProductionUnitActivities");
        /// <summary>
        /// Collection des productions de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity>  ProductionUnitActivities
        {
            get
            {
                return this.GetValue<IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity>>(ProductionUnitActivitiesProperty);
            }
            set
            {
                this.SetValue(ProductionUnitActivitiesProperty, value);
            }
        }

        /// <summary>
        /// Specialisation de l'élevage, si porc : selectionnée par défaut
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>> ProductionUnitSpecializationProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>("ProductionUnitSpecialization");
        /// <summary>
        /// Specialisation de l'élevage, si porc : selectionnée par défaut
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>  ProductionUnitSpecialization
        {
            get
            {
                return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>(ProductionUnitSpecializationProperty);
            }
            set
            {
                this.SetValue(ProductionUnitSpecializationProperty, value);
            }
        }

        /// <summary>
        /// Adresse de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView> SiteAddressProperty = 
                new EntityReferenceProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>("SiteAddress");
        /// <summary>
        /// Adresse de la production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Thirds.Address.PostalAddressView  SiteAddress
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>(SiteAddressProperty);
            }
        }

        /// <summary>
        /// identifiant de l'exploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Guid> FarmIdProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Guid>("FarmId");
        /// <summary>
        /// identifiant de l'exploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid  FarmId
        {
            get
            {
                return this.GetValue<System.Guid>(FarmIdProperty);
            }
            set
            {
                this.SetValue(FarmIdProperty, value);
            }
        }

        /// <summary>
        /// Nom de l'eploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string> FarmNameProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string>("FarmName");
        /// <summary>
        /// Nom de l'eploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string  FarmName
        {
            get
            {
                return this.GetValue<string>(FarmNameProperty);
            }
            set
            {
                this.SetValue(FarmNameProperty, value);
            }
        }

        /// <summary>
        /// Identifiant du groupement d'intérêt économique
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<System.Guid>> FarmGroupIdProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<System.Guid>>("FarmGroupId");
        /// <summary>
        /// Identifiant du groupement d'intérêt économique
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid>  FarmGroupId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(FarmGroupIdProperty);
            }
            set
            {
                this.SetValue(FarmGroupIdProperty, value);
            }
        }

        /// <summary>
        /// Nom du groupement d'intérêt économique
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string> FarmGroupNameProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string>("FarmGroupName");
        /// <summary>
        /// Nom du groupement d'intérêt économique
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FarmGroupName
        {
            get
            {
                return this.GetValue<string>(FarmGroupNameProperty);
            }
            set
            {
                this.SetValue(FarmGroupNameProperty, value);
            }
        }

        /// <summary>
        /// Activité de l'exploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.FarmActivity>> FarmActivityProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.FarmActivity>>("FarmActivity");
        /// <summary>
        /// Activité de l'exploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Company.FarmActivity>  FarmActivity
        {
            get
            {
                return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Company.FarmActivity>>(FarmActivityProperty);
            }
            set
            {
                this.SetValue(FarmActivityProperty, value);
            }
        }

        /// <summary>
        /// Numéro de l'exploitation dans le GIE
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string> MemberNumberProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string>("MemberNumber");
        /// <summary>
        /// Numéro de l'exploitation dans le GIE
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string  MemberNumber
        {
            get
            {
                return this.GetValue<string>(MemberNumberProperty);
            }
            set
            {
                this.SetValue(MemberNumberProperty, value);
            }
        }

        /// <summary>
        /// Numéro de la coopérative
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string> CompanyNumberProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, string>("CompanyNumber");
        /// <summary>
        /// Numéro de la coopérative
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string  CompanyNumber
        {
            get
            {
                return this.GetValue<string>(CompanyNumberProperty);
            }
            set
            {
                this.SetValue(CompanyNumberProperty, value);
            }
        }

        /// <summary>
        /// Adresse postale du responsable de l'exploitation (récupérée dynamiquement)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView> FarmAddressProperty = 
                new EntityReferenceProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>("FarmAddress");
        /// <summary>
        /// Adresse postale du responsable de l'exploitation (récupérée dynamiquement)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Thirds.Address.PostalAddressView  FarmAddress
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>(FarmAddressProperty);
            }
        }

        /// <summary>
        /// Date max des observations
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<System.DateTime>> ObservationDateMaxProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<System.DateTime>>("ObservationDateMax");
        /// <summary>
        /// Date max des observations
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime>  ObservationDateMax
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(ObservationDateMaxProperty);
            }
            set
            {
                this.SetValue(ObservationDateMaxProperty, value);
            }
        }

        /// <summary>
        /// Date du dernier sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<System.DateTime>> LastWeaningDateProperty = 
                new EntityValueProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView, System.Nullable<System.DateTime>>("LastWeaningDate");
        /// <summary>
        /// Date du dernier sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime>  LastWeaningDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(LastWeaningDateProperty);
            }
            set
            {
                this.SetValue(LastWeaningDateProperty, value);
            }
        }

        /// <summary>
        /// Code postal de l'adresse du site
        /// </summary>
        public string SitePostalCode
        {
            get
            {
                return this.SiteAddress.PostalCode;
            }
        }

        /// <summary>
        /// Libellé postal de l'adresse du site
        /// </summary>
        public string SiteCityName
        {
            get
            {
                return this.SiteAddress.CityName;
            }
        }

        /// <summary>
        /// Code postal de l'adresse de l'exploitation
        /// </summary>
        public string FarmPostalCode
        {
            get
            {
                return this.FarmAddress.PostalCode;
            }
        }

        /// <summary>
        /// Libellé postal de l'adresse de l'exploitation
        /// </summary>
        public string FarmCityName
        {
            get
            {
                return this.FarmAddress.CityName;
            }
        }

        /// <summary>
        /// Singleton donnant accès à la propriété Entity de l'instance de classe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView> CollectivePeriodResultProductionUnitViewInstance = 
                new EntityInstanceProperty<CollectivePeriodResultProductionUnit, CollectivePeriodResultProductionUnitView>();

    }
}
