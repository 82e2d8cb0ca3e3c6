using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectFarm
{
   public class ProductionUnitView : EntityViewBase<ProductionUnit>
   {
      #region Fields

      /// <summary> Instance of the entity </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityInstanceProperty<ProductionUnit, ProductionUnitView> ProductionUnitViewInstance = new EntityInstanceProperty<ProductionUnit, ProductionUnitView>();

      /// <summary> Property for Id </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, Guid> IdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, Guid>("Id");

      /// <summary> Property for SiteId </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, Guid> SiteIdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, Guid>("SiteId");

      /// <summary> Property for FarmId </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, Guid> FarmIdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, Guid>("FarmId");

      /// <summary> Property for Name </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> NameProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Name");

      /// <summary> Property for SiteNumber </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> SiteNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("SiteNumber");

      /// <summary> Property for CompanyNumber </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> CompanyNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("CompanyNumber");

      /// <summary> Property for LivestockNumber </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> LivestockNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("LivestockNumber");

      /// <summary> Property for Activities </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityListPrimitiveProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity> ActivitiesProperty = new EntityListPrimitiveProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity>("Activities");

      /// <summary> Property for ProductionUnitType </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitType> ProductionUnitTypeProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitType>("ProductionUnitType");

      /// <summary> Property for Address </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityReferenceProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView> AddressProperty = new EntityReferenceProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>("Address");

      /// <summary> Property for Tel </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> TelProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Tel");

      /// <summary> Property for Mobile </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> MobileProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Mobile");

      /// <summary> Property for Fax </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> FaxProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Fax");

      /// <summary> Property for EMail </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> EMailProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("EMail");

      /// <summary> Property for IsMain </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<bool>> IsMainProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<bool>>("IsMain");

      /// <summary> Property for IsActive </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<bool>> IsActiveProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<bool>>("IsActive");

      /// <summary> Property for Specialization </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>> SpecializationProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>("Specialization");

      /// <summary> Property for ObservationDateMax </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>> ObservationDateMaxProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>>("ObservationDateMax");

      /// <summary> Property for LastWeaningDate </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>> LastWeaningDateProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>>("LastWeaningDate");

      #endregion Fields

      #region Properties

      /// <summary> The Id value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Guid Id
      {
         get { return GetValue(IdProperty); }
         set { SetValue(IdProperty, value); }
      }

      /// <summary> The SiteId value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Guid SiteId
      {
         get { return GetValue(SiteIdProperty); }
         set { SetValue(SiteIdProperty, value); }
      }

      /// <summary> The FarmId value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Guid FarmId
      {
         get { return GetValue(FarmIdProperty); }
         set { SetValue(FarmIdProperty, value); }
      }

      /// <summary> The name value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string Name
      {
         get { return GetValue(NameProperty); }
         set { SetValue(NameProperty, value); }
      }

      /// <summary> The SiteNumber value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string SiteNumber
      {
         get { return GetValue(SiteNumberProperty); }
         set { SetValue(SiteNumberProperty, value); }
      }

      /// <summary> The CompanyNumber value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string CompanyNumber
      {
         get { return GetValue(CompanyNumberProperty); }
         set { SetValue(CompanyNumberProperty, value); }
      }

      /// <summary> The LivestockNumber value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string LivestockNumber
      {
         get { return GetValue(LivestockNumberProperty); }
         set { SetValue(LivestockNumberProperty, value); }
      }

      /// <summary> The Activities value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity> Activities
      {
         get { return GetValue(ActivitiesProperty); }
         set { SetValue(ActivitiesProperty, value); }
      }

      /// <summary> The ProductionUnitType value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Lanlavik.Porc.Core.Company.ProductionUnitType ProductionUnitType
      {
         get { return GetValue(ProductionUnitTypeProperty); }
         set { SetValue(ProductionUnitTypeProperty, value); }
      }

      /// <summary> The Address value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Lanlavik.Porc.Core.Thirds.Address.PostalAddressView Address
      {
         get { return GetValue(AddressProperty); }
      }

      /// <summary> The Tel value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string Tel
      {
         get { return GetValue(TelProperty); }
         set { SetValue(TelProperty, value); }
      }

      /// <summary> The Mobile value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string Mobile
      {
         get { return GetValue(MobileProperty); }
         set { SetValue(MobileProperty, value); }
      }

      /// <summary> The Fax value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string Fax
      {
         get { return GetValue(FaxProperty); }
         set { SetValue(FaxProperty, value); }
      }

      /// <summary> The EMail value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string EMail
      {
         get { return GetValue(EMailProperty); }
         set { SetValue(EMailProperty, value); }
      }

      /// <summary> The IsMain value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<bool> IsMain
      {
         get { return GetValue(IsMainProperty); }
         set { SetValue(IsMainProperty, value); }
      }

      /// <summary> The IsActive value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<bool> IsActive
      {
         get { return GetValue(IsActiveProperty); }
         set { SetValue(IsActiveProperty, value); }
      }

      /// <summary> The Specialization value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization> Specialization
      {
         get { return GetValue(SpecializationProperty); }
         set { SetValue(SpecializationProperty, value); }
      }

      /// <summary> The ObservationDateMax value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.DateTime> ObservationDateMax
      {
         get { return GetValue(ObservationDateMaxProperty); }
         set { SetValue(ObservationDateMaxProperty, value); }
      }

      /// <summary> The LastWeaningDate value </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.DateTime> LastWeaningDate
      {
         get { return GetValue(LastWeaningDateProperty); }
         set { SetValue(LastWeaningDateProperty, value); }
      }

      #endregion Properties
   }
}
