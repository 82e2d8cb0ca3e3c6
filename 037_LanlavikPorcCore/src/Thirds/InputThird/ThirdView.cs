using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Commands;

#pragma warning disable 436
namespace Lanlavik.Porc.Core.Thirds.InputThird
{
  /// <summary>
  /// Représente le Third View
  /// </summary>
  public partial class ThirdView
  {
    #region Declarations
    /// <summary>
    /// PropertyDescriptor of property IACenter
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> IACenterProperty = new ViewValueProperty<Third, ThirdView, Boolean>("IACenter");
    /// <summary>
    /// PropertyDescriptor of property Farm
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> FarmProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Farm", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property OtherCustomer
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> OtherCustomerProperty = new ViewValueProperty<Third, ThirdView, Boolean>("OtherCustomer", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property FeedSupplier
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> FeedSupplierProperty = new ViewValueProperty<Third, ThirdView, Boolean>("FeedSupplier", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property VeterinarySupplier
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> VeterinarySupplierProperty = new ViewValueProperty<Third, ThirdView, Boolean>("VeterinarySupplier", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property Slaughterhouse
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> SlaughterhouseProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Slaughterhouse", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property ProducerGroup
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> ProducerGroupProperty = new ViewValueProperty<Third, ThirdView, Boolean>("ProducerGroup", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property Laboratory
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> LaboratoryProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Laboratory", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property Institut
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> InstitutProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Institut", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property Carrier
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> CarrierProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Carrier", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property Rendering
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> RenderingProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Rendering", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property OtherPartner
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> OtherPartnerProperty = new ViewValueProperty<Third, ThirdView, Boolean>("OtherPartner", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property Technician
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> TechnicianProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Technician", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property Veterinary
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> VeterinaryProperty = new ViewValueProperty<Third, ThirdView, Boolean>("Veterinary", ViewPropertyOptions.Extra);
    /// <summary>
    /// PropertyDescriptor of property OtherOperator
    /// </summary>
    public static readonly ViewValueProperty<Third, ThirdView, Boolean> OtherOperatorProperty = new ViewValueProperty<Third, ThirdView, Boolean>("OtherOperator", ViewPropertyOptions.Extra);
    #endregion
  }
}
#pragma warning restore 436
