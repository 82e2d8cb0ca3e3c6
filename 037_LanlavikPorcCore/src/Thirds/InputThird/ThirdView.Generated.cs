/*
 * Drives the editing view for a third party record. Static descriptors expose each entity field,
 * and fifteen view-level boolean flags, one per ThirdFunction, mirror the ThirdFunctions list. The
 * static constructor attaches the shared handlers. Changing handlers check a proposed phone,
 * e-mail, URL, site, veterinary or company number against the country of the third's address.
 * Changed handlers keep the flags and the list in step, and clear dependent data when a function
 * is switched off. Validating runs the whole-record checks, and the DependOn computed properties
 * recompute labels, lengths and right types when their sources change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Resources;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds.InputThird
{
  public partial class ThirdView : EntityViewBase<Third>
  {
    #region Declarations
    /// <summary>
    /// PropertyDescription of view
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<Third, ThirdView> ThirdViewInstance = new EntityInstanceProperty<Third, ThirdView>();

    /// <summary>
    /// PropertyDescriptor of property Id
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.Guid> IdProperty = new EntityValueProperty<Third, ThirdView, System.Guid>("Id");


    /// <summary>
    /// PropertyDescriptor of property ThirdType
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, ThirdType> ThirdTypeProperty = new EntityValueProperty<Third, ThirdView, ThirdType>("ThirdType");


    /// <summary>
    /// PropertyDescriptor of property Name
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> NameProperty = new EntityValueProperty<Third, ThirdView, System.String>("Name");

    /// <summary>
    /// PropertyDescriptor of property FirstName
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> FirstNameProperty = new EntityValueProperty<Third, ThirdView, System.String>("FirstName");

    /// <summary>
    /// PropertyDescriptor of property CompanyNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> CompanyNumberProperty = new EntityValueProperty<Third, ThirdView, System.String>("CompanyNumber");


    /// <summary>
    /// PropertyDescriptor of property Address
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityReferenceProperty<Third, ThirdView, PostalAddress, PostalAddressView> AddressProperty = new EntityReferenceProperty<Third, ThirdView, PostalAddress, PostalAddressView>("Address");

    /// <summary>
    /// PropertyDescriptor of property Tel
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> TelProperty = new EntityValueProperty<Third, ThirdView, System.String>("Tel");

    /// <summary>
    /// PropertyDescriptor of property Mobile
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> MobileProperty = new EntityValueProperty<Third, ThirdView, System.String>("Mobile");

    /// <summary>
    /// PropertyDescriptor of property Fax
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> FaxProperty = new EntityValueProperty<Third, ThirdView, System.String>("Fax");

    /// <summary>
    /// PropertyDescriptor of property EMail
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> EMailProperty = new EntityValueProperty<Third, ThirdView, System.String>("EMail");

    /// <summary>
    /// PropertyDescriptor of property WebSite
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> WebSiteProperty = new EntityValueProperty<Third, ThirdView, System.String>("WebSite");

    /// <summary>
    /// PropertyDescriptor of property SiteNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> SiteNumberProperty = new EntityValueProperty<Third, ThirdView, System.String>("SiteNumber");

    /// <summary>
    /// PropertyDescriptor of property TvaNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> TvaNumberProperty = new EntityValueProperty<Third, ThirdView, System.String>("TvaNumber");

    /// <summary>
    /// PropertyDescriptor of property ApprovalNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> ApprovalNumberProperty = new EntityValueProperty<Third, ThirdView, System.String>("ApprovalNumber");

    /// <summary>
    /// PropertyDescriptor of property VeterinaryNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> VeterinaryNumberProperty = new EntityValueProperty<Third, ThirdView, System.String>("VeterinaryNumber");

    /// <summary>
    /// PropertyDescriptor of property CenterAINumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> CenterAINumberProperty = new EntityValueProperty<Third, ThirdView, System.String>("CenterAINumber");


    /// <summary>
    /// PropertyDescriptor of property Comment
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.String> CommentProperty = new EntityValueProperty<Third, ThirdView, System.String>("Comment");

    /// <summary>
    /// PropertyDescriptor of property Visible
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, Nullable<Boolean>> VisibleProperty = new EntityValueProperty<Third, ThirdView, Nullable<Boolean>>("Visible");


    /// <summary>
    /// PropertyDescriptor of property ThirdFunctions
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityListPrimitiveProperty<Third, ThirdView, ThirdFunction> ThirdFunctionsProperty = new EntityListPrimitiveProperty<Third, ThirdView, ThirdFunction>("ThirdFunctions");

    /// <summary>
    /// PropertyDescriptor of property ThirdDrivers
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityListProperty<Third, ThirdView, ThirdDriver, ThirdDriverView> ThirdDriversProperty = new EntityListProperty<Third, ThirdView, ThirdDriver, ThirdDriverView>("ThirdDrivers");

    /// <summary>
    /// PropertyDescriptor of property ThirdRegistrations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityListProperty<Third, ThirdView, ThirdRegistration, ThirdRegistrationView> ThirdRegistrationsProperty = new EntityListProperty<Third, ThirdView, ThirdRegistration, ThirdRegistrationView>("ThirdRegistrations");

    /// <summary>
    /// PropertyDescriptor of property FarmAIs
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityListProperty<Third, ThirdView, ThirdFarmAI, ThirdFarmAIView> FarmAIsProperty = new EntityListProperty<Third, ThirdView, ThirdFarmAI, ThirdFarmAIView>("FarmAIs");

    /// <summary>
    /// PropertyDescriptor of property UserId
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, System.Guid> UserIdProperty = new EntityValueProperty<Third, ThirdView, System.Guid>("UserId");

    /// <summary>
    /// PropertyDescriptor of property IsUsed
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<Third, ThirdView, Nullable<Boolean>> IsUsedProperty = new EntityValueProperty<Third, ThirdView, Nullable<Boolean>>("IsUsed");

    /// <summary>
    /// PropertyDescriptor of property RepositoryConceptLinks
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityReferenceProperty<Third, ThirdView, RepositoryConceptLinks, RepositoryConceptLinksView> RepositoryConceptLinksProperty = new EntityReferenceProperty<Third, ThirdView, RepositoryConceptLinks, RepositoryConceptLinksView>("RepositoryConceptLinks");
    #endregion

    /// <summary>
    /// Static constructor
    /// </summary>
    static ThirdView()
    {
      #region Locals

      #endregion
      #region Prerequisites

      #region EntityProperties Indexer Creation
      #endregion

      #endregion
      #region Propriétés

      #region PropertyViews Creation
      #endregion

      #region Properties Creation
      // These subscriptions sit in the static constructor, so each static handler is attached once
      // for all ThirdView instances. The handlers reach the affected view through e.EntityView,
      // sender or the list owner rather than through this.
      ThirdViewInstance.Initialized += ThirdViewInstance_Initialized;
      ThirdViewInstance.Validating += ThirdViewInstance_Validating;
      // SetDefaultValues hands the new Third in e.NewEntity, so the defaults in
      // ThirdViewInstance_SetDefaultValues are written onto that entity.
      ThirdViewInstance.SetDefaultValues += ThirdViewInstance_SetDefaultValues;
      #endregion
      #region Properties Management
      // Tel, Mobile and Fax share CheckTelFax, so all three numbers go through the same phone rule
      // for the address country.
      TelProperty.Changing += CheckTelFax;
      MobileProperty.Changing += CheckTelFax;
      FaxProperty.Changing += CheckTelFax;
      EMailProperty.Changing += EMailProperty_Changing;
      WebSiteProperty.Changing += WebSiteProperty_Changing;
      // Changing handlers receive the proposed value and report problems through
      // CheckBusinessResult. The Changed handlers wired below react to the value once it is set.
      SiteNumberProperty.Changing += SiteNumberProperty_Changing;
      VeterinaryNumberProperty.Changing += VeterinaryNumberProperty_Changing;
      CompanyNumberProperty.Changing += CompanyNumberProperty_Changing;
      // A ThirdType change clears the function flags that do not fit the new type. Each cleared
      // flag then raises its own Changed handler, wired on the following lines.
      ThirdTypeProperty.Changed += TypeProperty_Changed;
      // Every function flag gets a Changed handler, and each calls FunctionChanged to add or
      // remove the matching ThirdFunction. IACenter, Farm, Carrier and Veterinary also clear data
      // used only by that function.
      IACenterProperty.Changed += IACenterProperty_Changed;
      FarmProperty.Changed += FarmProperty_Changed;
      OtherCustomerProperty.Changed += OtherCustomerProperty_Changed;
      FeedSupplierProperty.Changed += FeedSupplierProperty_Changed;
      VeterinarySupplierProperty.Changed += VeterinarySupplierProperty_Changed;
      SlaughterhouseProperty.Changed += SlaughterhouseProperty_Changed;
      ProducerGroupProperty.Changed += ProducerGroupProperty_Changed;
      LaboratoryProperty.Changed += LaboratoryProperty_Changed;
      InstitutProperty.Changed += InstitutProperty_Changed;
      CarrierProperty.Changed += CarrierProperty_Changed;
      RenderingProperty.Changed += RenderingProperty_Changed;
      OtherPartnerProperty.Changed += OtherPartnerProperty_Changed;
      TechnicianProperty.Changed += TechnicianProperty_Changed;
      VeterinaryProperty.Changed += VeterinaryProperty_Changed;
      OtherOperatorProperty.Changed += OtherOperatorProperty_Changed;
      // ItemsChanged fires when the list itself is edited. It pushes the list contents back into
      // the boolean flags through UpdateFunctions, closing the loop with FunctionChanged.
      ThirdFunctionsProperty.ItemsChanged += ThirdFunctionsProperty_ItemsChanged;
      // The guard works on the view whose list changes: the sender.
      ThirdFunctionsProperty.ItemsChanging += ThirdFunctionsProperty_ItemsChanging;
      // LookupEvents is indexed by the descriptor a lookup serves. Each Initialize handler
      // therefore only prepares the lookup bound to ThirdType or to ThirdFunctions.
      LookupThirdTypeModule.LookupEvents[ThirdTypeProperty].Initialize += LookupThirdType_Initialize;
      LookupFunctionModule.LookupEvents[ThirdFunctionsProperty].Initialize += LookupFunction_Initialize;
      #endregion
      #region Properties Helpers
      // SetInputProperty applies the input settings that POValuePropertyDescriptorHelper keeps for
      // a POPropertyType to the given descriptor. Name and FirstName share the Name type, and the
      // three phone fields share Phone.
      POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
      POValuePropertyDescriptorHelper.SetInputProperty(FirstNameProperty, POPropertyType.Name);
      POValuePropertyDescriptorHelper.SetInputProperty(TelProperty, POPropertyType.Phone);
      POValuePropertyDescriptorHelper.SetInputProperty(MobileProperty, POPropertyType.Phone);
      POValuePropertyDescriptorHelper.SetInputProperty(FaxProperty, POPropertyType.Phone);
      POValuePropertyDescriptorHelper.SetInputProperty(EMailProperty, POPropertyType.Email);
      POValuePropertyDescriptorHelper.SetInputProperty(WebSiteProperty, POPropertyType.WebSite);
      POValuePropertyDescriptorHelper.SetInputProperty(CenterAINumberProperty, POPropertyType.CenterAINumber);
      POValuePropertyDescriptorHelper.SetInputProperty(CommentProperty, POPropertyType.Comment);
      // The length cap and the upper-case casing are set on the descriptors themselves, so every
      // control bound to ApprovalNumber or SiteNumber gets the same limits.
      ApprovalNumberProperty.MaxLength = 16;
      SiteNumberProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
      #endregion

      #endregion
      #region Templates management
      #endregion
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public ThirdView()
    {
      #region Locals

      #endregion
      #region Prerequisites

      #endregion
      #region Propriétés

      #region Initialization

      #endregion

      #region Avoid update

      #endregion


      #region Properties Management
      // This subscription uses the instance overload of SiteNumberProperty_Changing. A FarmAI
      // row's site number is checked against this view's Address country, and a static handler
      // given only the row's view has no way to reach it.
      ThirdFarmAIView.SiteNumberProperty.Changing += SiteNumberProperty_Changing;
      #endregion
      #region Others Events
      // New FarmAI rows take their ThirdId from this instance's Id, so this handler needs an
      // instance and is attached here rather than in the static constructor.
      ThirdFarmAIView.ThirdFarmAIViewInstance.SetDefaultValues += ThirdFarmAIViewInstance_SetDefaultValues;
      #endregion
      #endregion
      #region Templates management
      #endregion

    }

    #region Generated properties

    /// <summary>
    /// Id
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Guid Id
    {
      get
      {
        // Every entity-backed property reads and writes through its static descriptor with
        // GetValue and SetValue. Writes therefore pass through the descriptor that carries the
        // Changing and Changed handlers wired above.
        return GetValue<System.Guid>(IdProperty);
      }
      set
      {
        SetValue<System.Guid>(IdProperty, value);
      }
    }

    /// <summary>
    /// ThirdType
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public ThirdType ThirdType
    {
      get
      {
        return GetValue<ThirdType>(ThirdTypeProperty);
      }
      set
      {
        // Setting ThirdType triggers TypeProperty_Changed, which may switch off many function
        // flags and clear CompanyNumber in one step.
        SetValue<ThirdType>(ThirdTypeProperty, value);
      }
    }

    /// <summary>
    /// Name
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String Name
    {
      get
      {
        return GetValue<System.String>(NameProperty);
      }
      set
      {
        SetValue<System.String>(NameProperty, value);
      }
    }

    /// <summary>
    /// FirstName
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String FirstName
    {
      get
      {
        return GetValue<System.String>(FirstNameProperty);
      }
      set
      {
        SetValue<System.String>(FirstNameProperty, value);
      }
    }

    /// <summary>
    /// CompanyNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String CompanyNumber
    {
      get
      {
        return GetValue<System.String>(CompanyNumberProperty);
      }
      set
      {
        // Proposed values go through CompanyNumberProperty_Changing against the address country.
        // TypeProperty_Changed writes null here for every type other than Company.
        SetValue<System.String>(CompanyNumberProperty, value);
      }
    }

    /// <summary>
    /// Address
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public PostalAddressView Address
    {
      get
      {
        // Address has no setter, so the reference view always comes from the descriptor. Its
        // CountryCodeISO feeds the phone, site, veterinary and company number checks and the label
        // and length properties further down.
        return GetValue<PostalAddressView>(AddressProperty);
      }
    }

    /// <summary>
    /// Tel
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String Tel
    {
      get
      {
        return GetValue<System.String>(TelProperty);
      }
      set
      {
        SetValue<System.String>(TelProperty, value);
      }
    }

    /// <summary>
    /// Mobile
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String Mobile
    {
      get
      {
        return GetValue<System.String>(MobileProperty);
      }
      set
      {
        SetValue<System.String>(MobileProperty, value);
      }
    }

    /// <summary>
    /// Fax
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String Fax
    {
      get
      {
        return GetValue<System.String>(FaxProperty);
      }
      set
      {
        SetValue<System.String>(FaxProperty, value);
      }
    }

    /// <summary>
    /// EMail
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String EMail
    {
      get
      {
        return GetValue<System.String>(EMailProperty);
      }
      set
      {
        SetValue<System.String>(EMailProperty, value);
      }
    }

    /// <summary>
    /// WebSite
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String WebSite
    {
      get
      {
        return GetValue<System.String>(WebSiteProperty);
      }
      set
      {
        SetValue<System.String>(WebSiteProperty, value);
      }
    }

    /// <summary>
    /// SiteNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String SiteNumber
    {
      get
      {
        return GetValue<System.String>(SiteNumberProperty);
      }
      set
      {
        // SiteNumber is set to an empty string when the Farm flag goes false. At save time it is
        // checked only while Farm is in ThirdFunctions.
        SetValue<System.String>(SiteNumberProperty, value);
      }
    }

    /// <summary>
    /// TvaNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String TvaNumber
    {
      get
      {
        return GetValue<System.String>(TvaNumberProperty);
      }
      set
      {
        SetValue<System.String>(TvaNumberProperty, value);
      }
    }

    /// <summary>
    /// ApprovalNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String ApprovalNumber
    {
      get
      {
        return GetValue<System.String>(ApprovalNumberProperty);
      }
      set
      {
        // ApprovalNumber is emptied by CarrierProperty_Changed when the Carrier flag goes false,
        // and its input is capped at 16 characters by the static constructor.
        SetValue<System.String>(ApprovalNumberProperty, value);
      }
    }

    /// <summary>
    /// VeterinaryNumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String VeterinaryNumber
    {
      get
      {
        return GetValue<System.String>(VeterinaryNumberProperty);
      }
      set
      {
        // VeterinaryNumber is emptied when Veterinary goes false. ThirdViewInstance_Validating
        // checks it on every save, whatever the function flags are.
        SetValue<System.String>(VeterinaryNumberProperty, value);
      }
    }

    /// <summary>
    /// CenterAINumber
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String CenterAINumber
    {
      get
      {
        return GetValue<System.String>(CenterAINumberProperty);
      }
      set
      {
        // CenterAINumber is emptied, and the FarmAIs rows are cleared, when the IACenter flag goes
        // false.
        SetValue<System.String>(CenterAINumberProperty, value);
      }
    }

    /// <summary>
    /// Comment
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.String Comment
    {
      get
      {
        return GetValue<System.String>(CommentProperty);
      }
      set
      {
        SetValue<System.String>(CommentProperty, value);
      }
    }

    /// <summary>
    /// Visible
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<Boolean> Visible
    {
      get
      {
        return GetValue<Nullable<Boolean>>(VisibleProperty);
      }
      set
      {
        // New records start with Visible set to true by ThirdViewInstance_SetDefaultValues.
        SetValue<Nullable<Boolean>>(VisibleProperty, value);
      }
    }

    /// <summary>
    /// ThirdFunctions
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public IList<ThirdFunction> ThirdFunctions
    {
      get
      {
        // FunctionChanged mutates this returned list in place with Add and Remove.
        // ThirdFunctionsProperty_ItemsChanging checks it before removals on a record whose IsUsed
        // is true.
        return GetValue<IList<ThirdFunction>>(ThirdFunctionsProperty);
      }
      set
      {
        SetValue<IList<ThirdFunction>>(ThirdFunctionsProperty, value);
      }
    }

    /// <summary>
    /// ThirdDrivers
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public ListView<ThirdDriverView> ThirdDrivers
    {
      get
      {
        // The driver, registration and FarmAI collections are get-only ListView wrappers. When the
        // owning function is switched off, their contents are cleared rather than the lists being
        // replaced.
        return GetValue<ListView<ThirdDriverView>>(ThirdDriversProperty);
      }
    }

    /// <summary>
    /// ThirdRegistrations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public ListView<ThirdRegistrationView> ThirdRegistrations
    {
      get
      {
        return GetValue<ListView<ThirdRegistrationView>>(ThirdRegistrationsProperty);
      }
    }

    /// <summary>
    /// FarmAIs
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public ListView<ThirdFarmAIView> FarmAIs
    {
      get
      {
        return GetValue<ListView<ThirdFarmAIView>>(FarmAIsProperty);
      }
    }

    /// <summary>
    /// UserId
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Guid UserId
    {
      get
      {
        return GetValue<System.Guid>(UserIdProperty);
      }
      set
      {
        SetValue<System.Guid>(UserIdProperty, value);
      }
    }

    /// <summary>
    /// IsUsed
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<Boolean> IsUsed
    {
      get
      {
        // New records start with IsUsed false. Only an explicit true turns on the removal guard in
        // ThirdFunctionsProperty_ItemsChanging, so null behaves like false there.
        return GetValue<Nullable<Boolean>>(IsUsedProperty);
      }
      set
      {
        SetValue<Nullable<Boolean>>(IsUsedProperty, value);
      }
    }

    /// <summary>
    /// RepositoryConceptLinks
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public RepositoryConceptLinksView RepositoryConceptLinks
    {
      get
      {
        // The HasLockedLink flag of this reference view feeds every OrHasLockedLink property and
        // NotCompanyVisibilityOrHasLockedReadOnlyRightType below.
        return GetValue<RepositoryConceptLinksView>(RepositoryConceptLinksProperty);
      }
    }

    #endregion

    #region Properties Management


    private void ThirdFarmAIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ThirdFarmAI, ThirdFarmAIView> e)
    {
      // Links each new FarmAI row to its owning third by copying this view's Id. New thirds
      // receive their Id from ThirdViewInstance_SetDefaultValues.
      e.NewEntity.ThirdId = this.Id;
    }

    private static void ThirdViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Third, ThirdView> e)
    {
      // A fresh Guid is assigned in the view, so the new record has its key from the moment it is
      // created.
      e.NewEntity.Id = Guid.NewGuid();
      e.NewEntity.Visible = true;
      e.NewEntity.IsUsed = false;
      // The three child collections start as empty lists rather than null. The list views and the
      // label properties then begin with no rows.
      e.NewEntity.ThirdDrivers = new List<ThirdDriver>();
      e.NewEntity.ThirdRegistrations = new List<ThirdRegistration>();
      e.NewEntity.FarmAIs = new List<ThirdFarmAI>();
      // Gets the RepositoryDataProvider instance from the view's module and loads the Labor
      // repositories. The result's Value is handed to GetEmptyRepositoryConceptLinks to build the
      // initial links object.
      var businessResult = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Labor);
      e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(businessResult.Value);

      // The load result is reported only after the links are assigned. The new entity gets its
      // links from whatever Value the load returned, and any error in the result is still passed
      // to the view.
      e.EntityView.CheckBusinessResult(businessResult);
    }

    private static void TypeProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, ThirdType> e)
    {
      // Each branch clears the flags for functions the new type does not keep. Every assignment
      // fires that flag's Changed handler, which removes the function from ThirdFunctions and
      // clears any data tied to it.
      switch(e.CurrentValue)
      {
        // A Company keeps its company-side functions and CompanyNumber, and loses the three
        // operator-side flags: Technician, Veterinary and OtherOperator.
        case ThirdType.Company:
          e.EntityView.Technician = false;
          e.EntityView.Veterinary = false;
          e.EntityView.OtherOperator = false;
          break;
        // An Operator loses all twelve company-side flags and its CompanyNumber, and keeps
        // Technician, Veterinary and OtherOperator.
        case ThirdType.Operator:
          e.EntityView.IACenter = false;
          e.EntityView.Farm = false;
          e.EntityView.OtherCustomer = false;
          e.EntityView.FeedSupplier = false;
          e.EntityView.VeterinarySupplier = false;
          e.EntityView.Slaughterhouse = false;
          e.EntityView.ProducerGroup = false;
          e.EntityView.Laboratory = false;
          e.EntityView.Institut = false;
          e.EntityView.Carrier = false;
          e.EntityView.Rendering = false;
          e.EntityView.OtherPartner = false;
          e.EntityView.CompanyNumber = null;
          break;
        // Any other value, Both and Labourer included, clears all fifteen flags and the company
        // number. For example, moving from Company with Farm checked to Both sets Farm to false.
        // FarmProperty_Changed then removes Farm from the list and empties SiteNumber.
        default:
          e.EntityView.IACenter = false;
          e.EntityView.Farm = false;
          e.EntityView.OtherCustomer = false;
          e.EntityView.FeedSupplier = false;
          e.EntityView.VeterinarySupplier = false;
          e.EntityView.Slaughterhouse = false;
          e.EntityView.ProducerGroup = false;
          e.EntityView.Laboratory = false;
          e.EntityView.Institut = false;
          e.EntityView.Carrier = false;
          e.EntityView.Rendering = false;
          e.EntityView.OtherPartner = false;
          e.EntityView.Technician = false;
          e.EntityView.Veterinary = false;
          e.EntityView.OtherOperator = false;
          e.EntityView.CompanyNumber = null;
          break;
      }
      // Raised once more after the switch, so bindings on ThirdFunctions are refreshed whichever
      // branch ran.
      e.EntityView.RaisePropertyChanged("ThirdFunctions");
    }

    private static void ThirdViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Third, ThirdView> e)
    {
      // On initialization the fifteen flags are derived from the entity's ThirdFunctions list, so
      // the checkboxes match the loaded record.
      UpdateFunctions(e.EntityView, e.EntityView.ThirdFunctions);
    }

    private static void LookupFunction_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdFunctionParams> e)
    {
      // The sender is the ThirdView whose lookup is being opened. Its current ThirdType is copied
      // into the lookup parameters.
      ThirdView thirdView = (ThirdView)sender;
      if(thirdView != null)
      {
        e.Params.ThirdType = thirdView.ThirdType;
      }
    }

    private static void LookupThirdType_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdTypeParams> e)
    {
      // Sets IsNoneVisible on the ThirdType lookup parameters every time that lookup is
      // initialized.
      e.Params.IsNoneVisible = true;
    }

    /// <summary>
    /// PropertyDescriptor of property IACenter
    /// </summary>
    public Boolean IACenter
    {
      // The function flags are held through ViewValueProperty descriptors and read with GetValue
      // and SetValue, like the entity fields. IACenterProperty is declared without
      // ViewPropertyOptions.Extra, while the other fourteen flags pass it.
      get
      {
        return GetValue(IACenterProperty);
      }
      set
      {
        SetValue(IACenterProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Farm
    /// </summary>
    public Boolean Farm
    {
      get
      {
        // Besides FarmProperty_Changed, Farm drives SiteNumberVisibilityRightType and
        // SiteNumberOrHasLockedLink through their DependOn attributes.
        return GetValue(FarmProperty);
      }
      set
      {
        SetValue(FarmProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property OtherCustomer
    /// </summary>
    public Boolean OtherCustomer
    {
      get
      {
        return GetValue(OtherCustomerProperty);
      }
      set
      {
        SetValue(OtherCustomerProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property FeedSupplier
    /// </summary>
    public Boolean FeedSupplier
    {
      get
      {
        return GetValue(FeedSupplierProperty);
      }
      set
      {
        SetValue(FeedSupplierProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property VeterinarySupplier
    /// </summary>
    public Boolean VeterinarySupplier
    {
      get
      {
        return GetValue(VeterinarySupplierProperty);
      }
      set
      {
        SetValue(VeterinarySupplierProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Slaughterhouse
    /// </summary>
    public Boolean Slaughterhouse
    {
      get
      {
        return GetValue(SlaughterhouseProperty);
      }
      set
      {
        SetValue(SlaughterhouseProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property ProducerGroup
    /// </summary>
    public Boolean ProducerGroup
    {
      get
      {
        return GetValue(ProducerGroupProperty);
      }
      set
      {
        SetValue(ProducerGroupProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Laboratory
    /// </summary>
    public Boolean Laboratory
    {
      get
      {
        return GetValue(LaboratoryProperty);
      }
      set
      {
        SetValue(LaboratoryProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Institut
    /// </summary>
    public Boolean Institut
    {
      get
      {
        return GetValue(InstitutProperty);
      }
      set
      {
        SetValue(InstitutProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Carrier
    /// </summary>
    public Boolean Carrier
    {
      get
      {
        // Carrier gates three pieces of data: when it turns false, CarrierProperty_Changed empties
        // ApprovalNumber and clears ThirdRegistrations and ThirdDrivers.
        return GetValue(CarrierProperty);
      }
      set
      {
        SetValue(CarrierProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Rendering
    /// </summary>
    public Boolean Rendering
    {
      get
      {
        return GetValue(RenderingProperty);
      }
      set
      {
        SetValue(RenderingProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property OtherPartner
    /// </summary>
    public Boolean OtherPartner
    {
      get
      {
        return GetValue(OtherPartnerProperty);
      }
      set
      {
        SetValue(OtherPartnerProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Technician
    /// </summary>
    public Boolean Technician
    {
      get
      {
        return GetValue(TechnicianProperty);
      }
      set
      {
        SetValue(TechnicianProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property Veterinary
    /// </summary>
    public Boolean Veterinary
    {
      get
      {
        // Veterinary drives VeterinaryVisibilityRightType and VeterinaryOrHasLockedLink, and its
        // handler empties VeterinaryNumber when it turns false.
        return GetValue(VeterinaryProperty);
      }
      set
      {
        SetValue(VeterinaryProperty, value);
      }
    }
    /// <summary>
    /// PropertyDescriptor of property OtherOperator
    /// </summary>
    public Boolean OtherOperator
    {
      get
      {
        return GetValue(OtherOperatorProperty);
      }
      set
      {
        SetValue(OtherOperatorProperty, value);
      }
    }

    /// <summary>
    /// Refuses to remove a function from a third whose IsUsed is true, unless that function was
    /// added during the current edit. The added and removedFunctions lists are what the
    /// descriptor's GetAddedItems and GetRemovedItems return for e.ListPrimitive.
    /// </summary>
    private static void ThirdFunctionsProperty_ItemsChanging(object sender, PrimitiveItemsChangingEventArgs<ThirdFunction> e)
    {
      ThirdView view = (ThirdView)sender;
      // IsUsed is nullable, so the guard runs only for an explicit true. Null and false let every
      // change through.
      if (view.IsUsed == true)
      {
        var added = ThirdFunctionsProperty.GetAddedItems(e.ListPrimitive);
        var removedFunctions = ThirdFunctionsProperty.GetRemovedItems(e.ListPrimitive);
        BusinessResult result = new BusinessResult();
        // An item present in CurrentItems but absent from ProposedItems is a removal. Items that
        // are only being added are never checked.
        foreach (var item in e.CurrentItems)
        {
          if (!e.ProposedItems.Contains(item))
          {
            // With nothing reported as added or removed, the stored entity decides. Removing a
            // function the saved Third already holds is refused, and any other removal moves on to
            // the next item.
            if (added.Count == 0 && removedFunctions.Count == 0)
            {
              if (view.Entity.ThirdFunctions.Contains(item))
              {
                result = new BusinessResult();
                result.AddError(BusinessErrorKindsCore.FunctionDisabled, "Core.Thirds.Errors.FunctionDisabled");
                view.CheckBusinessResult(result);
                // CancelItems keeps the current list. The return stops at the first refused item,
                // so only one FunctionDisabled error is reported.
                e.CancelItems = true;
                return;
              }
              continue;
            }
            // Otherwise a removal passes only if the item is among the added items that are not
            // also reported as removed. Example: the entity holds [Farm] and the user adds
            // Carrier, so added is [Carrier]. Unchecking Carrier then passes, while unchecking
            // Farm finds Farm outside [Carrier] and is refused.
            if (!added.Where(addedFunction => !removedFunctions.Contains(addedFunction)).Contains(item))
            {
              result = new BusinessResult();
              result.AddError(BusinessErrorKindsCore.FunctionDisabled, "Core.Thirds.Errors.FunctionDisabled");
              view.CheckBusinessResult(result);
              e.CancelItems = true;
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Blank proposals skip the check, so the site number can be emptied, for example by
    /// FarmProperty_Changed. A non-blank value goes to CompanyRule.CheckSiteNumber with the address
    /// country.
    /// </summary>
    private static void SiteNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Third, ThirdView, string> e)
    {
      if(!string.IsNullOrWhiteSpace(e.ProposedValue))
      {
        e.EntityView.CheckBusinessResult(CompanyRule.CheckSiteNumber(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
      }
    }

    /// <summary>
    /// This instance overload shares the name of the static one, and the compiler picks it by its
    /// FarmAI event argument type. It checks a FarmAI row's site number against the owning third's
    /// address country, read through this, and reports on the row's view.
    /// </summary>
    private void SiteNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ThirdFarmAI, ThirdFarmAIView, string> e)
    {
      if (!string.IsNullOrWhiteSpace(e.ProposedValue))
      {
        e.EntityView.CheckBusinessResult(CompanyRule.CheckSiteNumber(e.ProposedValue, POCountryHelper.GetCountryCode(this.Address.CountryCodeISO)));
      }
    }

    /// <summary>
    /// Unlike the site number, the proposed veterinary number goes to
    /// ThirdRule.CheckVeterinaryNumber even when blank. That rule decides how empty values are
    /// treated.
    /// </summary>
    private static void VeterinaryNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Third, ThirdView, string> e)
    {
      e.EntityView.CheckBusinessResult(ThirdRule.CheckVeterinaryNumber(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
    }

    /// <summary>
    /// The proposed company number, including the null that TypeProperty_Changed writes, goes to
    /// CheckLocationIdentCompany together with the address country.
    /// </summary>
    private static void CompanyNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Third, ThirdView, string> e)
    {
      e.EntityView.CheckBusinessResult(POBusinessHelper.CheckLocationIdentCompany(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
    }

    private static void ThirdFunctionsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<ThirdFunction> e)
    {
      // The owner is taken from the list view that raised the event. If that owner is not a
      // ThirdView, nothing is updated.
      ThirdView thirdView = e.ListView.Owner as ThirdView;
      if(thirdView != null)
      {
        // Passes the event's CurrentItems to UpdateFunctions, which resets every flag from that
        // list.
        UpdateFunctions(thirdView, e.CurrentItems);
      }
    }

    /// <summary>
    /// Sets each of the fifteen flags to whether its ThirdFunction appears in the list. Each
    /// assignment fires that flag's Changed handler and thus FunctionChanged. There, Add is guarded
    /// by Contains, and Remove of an absent item leaves the list unchanged, so no duplicates arise.
    /// A flag turned off this way still clears its dependent data, such as SiteNumber for Farm.
    /// </summary>
    private static void UpdateFunctions(ThirdView view, IList<ThirdFunction> thirdFunctions)
    {
      view.IACenter = thirdFunctions.Contains(ThirdFunction.IACenter);
      view.Farm = thirdFunctions.Contains(ThirdFunction.Farm);
      view.OtherCustomer = thirdFunctions.Contains(ThirdFunction.OtherCustomer);
      view.FeedSupplier = thirdFunctions.Contains(ThirdFunction.FeedSupplier);
      view.VeterinarySupplier = thirdFunctions.Contains(ThirdFunction.VeterinarySupplier);
      view.Slaughterhouse = thirdFunctions.Contains(ThirdFunction.Slaughterhouse);
      view.ProducerGroup = thirdFunctions.Contains(ThirdFunction.ProducerGroup);
      view.Laboratory = thirdFunctions.Contains(ThirdFunction.Laboratory);
      view.Institut = thirdFunctions.Contains(ThirdFunction.Institut);
      view.Carrier = thirdFunctions.Contains(ThirdFunction.Carrier);
      view.Rendering = thirdFunctions.Contains(ThirdFunction.Rendering);
      view.OtherPartner = thirdFunctions.Contains(ThirdFunction.OtherPartner);
      view.Technician = thirdFunctions.Contains(ThirdFunction.Technician);
      view.Veterinary = thirdFunctions.Contains(ThirdFunction.Veterinary);
      view.OtherOperator = thirdFunctions.Contains(ThirdFunction.OtherOperator);
    }

    /// <summary>
    /// Mirrors one flag change into ThirdFunctions and returns the new flag value. Callers test if
    /// (!FunctionChanged(...)) to clean up only when a function was switched off.
    /// </summary>
    private static bool FunctionChanged(UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e, ThirdFunction function)
    {
      if (e.CurrentValue)
      {
        // The Contains check keeps each function in the list at most once, even when the list
        // already holds it, as after UpdateFunctions.
        if (!e.EntityView.ThirdFunctions.Contains(function))
        {
          e.EntityView.ThirdFunctions.Add(function);
        }
      }
      else
      {
        // Remove is called without a Contains check. When the function is absent, the list is left
        // as it was.
        e.EntityView.ThirdFunctions.Remove(function);
      }
      // Forced updating of property ThirdFunctions
      e.EntityView.RaisePropertyChanged("ThirdFunctions");
      return e.CurrentValue;
    }

    private static void IACenterProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      // Switching IACenter off empties CenterAINumber and then clears the FarmAIs rows when that
      // collection exists.
      if (!FunctionChanged(e, ThirdFunction.IACenter))
      {
        e.EntityView.CenterAINumber = "";
        // Clearing of records in Extra collections property FarmAIs
        if (e.EntityView.FarmAIs != null)
        {
          e.EntityView.FarmAIs.Clear();
        }
      }
    }

    private static void FarmProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      if (!FunctionChanged(e, ThirdFunction.Farm))
      {
        // Switching Farm off empties SiteNumber. That empty value skips the rule in
        // SiteNumberProperty_Changing, because blanks are not checked there.
        e.EntityView.SiteNumber = "";
      }
    }

    private static void OtherCustomerProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      // Functions with no dependent data only sync the list, and the returned flag is ignored. The
      // same holds for the other single-line handlers below.
      FunctionChanged(e, ThirdFunction.OtherCustomer);
    }

    private static void FeedSupplierProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.FeedSupplier);
    }

    private static void VeterinarySupplierProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.VeterinarySupplier);
    }

    private static void SlaughterhouseProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.Slaughterhouse);
    }

    private static void ProducerGroupProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.ProducerGroup);
    }

    private static void LaboratoryProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.Laboratory);
    }

    private static void InstitutProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.Institut);
    }

    private static void CarrierProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      if (!FunctionChanged(e, ThirdFunction.Carrier))
      {
        // Switching Carrier off empties ApprovalNumber and clears the ThirdRegistrations and
        // ThirdDrivers collections when they exist.
        e.EntityView.ApprovalNumber = "";
        // Clearing of records in Extra collections property ThirdRegistrations
        if (e.EntityView.ThirdRegistrations != null)
        {
          e.EntityView.ThirdRegistrations.Clear();
        }
        // Clearing of records in Extra collections property ThirdDrivers
        if (e.EntityView.ThirdDrivers != null)
        {
          e.EntityView.ThirdDrivers.Clear();
        }
      }
    }

    private static void RenderingProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.Rendering);
    }

    private static void OtherPartnerProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.OtherPartner);
    }

    private static void TechnicianProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.Technician);
    }

    private static void VeterinaryProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      if (!FunctionChanged (e, ThirdFunction.Veterinary)) 
      {
        // Switching Veterinary off sets VeterinaryNumber to string.Empty. That value still passes
        // through VeterinaryNumberProperty_Changing and its rule check.
        e.EntityView.VeterinaryNumber = string.Empty;
      }
    }
    private static void OtherOperatorProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Third, ThirdView, bool> e)
    {
      FunctionChanged(e, ThirdFunction.OtherOperator);
    }

    #region SiteNumberLabel

    /// <summary>
    /// On retourne le label du numéro de site
    /// </summary>
    [DependOnAttribute("Address.CountryCodeISO")]
    public string SiteNumberLabel
    {
      get
      {
        // With an address, the label follows its country through CompanyRule.InitSiteNumberLabel.
        // Without one, the session's label is returned.
        if (this.Address != null)
        {
          return CompanyRule.InitSiteNumberLabel(POCountryHelper.GetCountryCode(this.Address.CountryCodeISO));
        }
        return SessionValues.SiteNumberLabel;
      }
    }

    /// <summary>
    /// On retourne les caractères autorisés pour le numéro de site
    /// </summary>
    [DependOnAttribute("Address.CountryCodeISO")]
    public string SiteNumberFilterChar
    {
      get
      {
        // Only an address whose country maps to France selects the French filter characters. A
        // missing address or any other country falls back to the export set.
        if (this.Address != null && POCountryHelper.GetCountryCode(this.Address.CountryCodeISO) == CountryCode.France)
        {
          return Lanlavik.Porc.Core.Common.Constants.FrenchSiteNumberAuthorizedFilterChar;
        }
        return Lanlavik.Porc.Core.Common.Constants.ExportSiteNumberAuthorizedFilterChar;
      }
    }

    /// <summary>
    /// Retourne la longueur maximale du numéro de site
    /// </summary>
    [DependOnAttribute("Address.CountryCodeISO")]
    public int SiteNumberMaxLength
    {
      get
      {
        // The same France-or-export choice as SiteNumberFilterChar, applied to the maximum site
        // number length.
        if (this.Address != null && POCountryHelper.GetCountryCode(this.Address.CountryCodeISO) == CountryCode.France)
        {
          return Lanlavik.Porc.Core.Common.Constants.FrenchSiteNumberMaxLength;
        }
        return Lanlavik.Porc.Core.Common.Constants.ExportSiteNumberMaxLength;
      }
    }

    /// <summary>
    /// Retourne la longueur maximale du numéro vétérinaire
    /// </summary>
    [DependOnAttribute("Address.CountryCodeISO")]
    public int VeterinaryNumberMaxLength
    {
      get
      {
        // The same France-or-export choice, applied to the maximum veterinary number length.
        if (this.Address != null && POCountryHelper.GetCountryCode(this.Address.CountryCodeISO) == CountryCode.France)
        {
          return Lanlavik.Porc.Core.Common.Constants.FrenchVeterinaryNumberMaxLength;
        }
        return Lanlavik.Porc.Core.Common.Constants.ExportVeterinaryNumberMaxLength;
      }
    }

    #endregion SiteNumberLabel

    #region CompanyNumber

    /// <summary>
    /// Libellé du numéro d'entreprise
    /// </summary>
    [DependOnAttribute("Address.CountryCodeISO")]
    public string CompanyNumberLabel
    {
      get
      {
        if (this.Address != null)
        {
          // The company number label follows the address country through CompanyRule. Without an
          // address, the session's label is used.
          return CompanyRule.InitCompanyNumberLabel(POCountryHelper.GetCountryCode(this.Address.CountryCodeISO));
        }
        return SessionValues.CompanyNumberLabel;
      }
    }

    /// <summary>
    /// Longueur maximale définie en fonction du pays de l'adresse du tiers, ou du pays de la licence installée sinon
    /// </summary>
    [DependOnAttribute("Address.CountryCodeISO")]
    public int CompanyNumberMaxLength
    {
      get
      {
        // Without an address, the country comes from the installed licence, so the limit still
        // follows a country rather than a fixed number.
        return this.Address == null
          ? CompanyRule.GetCompanyNumberMaxLength(POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country))
          : CompanyRule.GetCompanyNumberMaxLength(POCountryHelper.GetCountryCode(this.Address.CountryCodeISO));
      }
    }

    /// <summary>
    /// Caractères autorisés définis en fonction du pays de l'adresse du tiers, ou du pays de la licence installée sinon
    /// </summary>
    [DependOnAttribute("Address.CountryCodeISO")]
    public string CompanyNumberFilterChar
    {
      get
      {
        // The same address-or-licence country choice as CompanyNumberMaxLength, applied to the
        // allowed characters.
        return this.Address == null
          ? CompanyRule.GetCompanyNumberFilterChar(POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country))
          : CompanyRule.GetCompanyNumberFilterChar(POCountryHelper.GetCountryCode(this.Address.CountryCodeISO));
      }
    }
    #endregion CompanyNumber

    #endregion

    #region Checking


    private static void CheckTelFax(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Third, ThirdView, string> e)
    {
      // The proposed value is passed to CheckPhoneFax as is, and the address country selects which
      // phone rules apply.
      e.EntityView.CheckBusinessResult(POBusinessHelper.CheckPhoneFax(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
    }

    private static void EMailProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Third, ThirdView, string> e)
    {
      BusinessResult result;
      // CheckEmail returns its result through the out parameter, and that result is then reported
      // on the view.
      BusinessHelper.CheckEmail(e.ProposedValue, out result);
      e.EntityView.CheckBusinessResult(result);
    }

    private static void WebSiteProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Third, ThirdView, string> e)
    {
      // CheckUri returns a plain bool, so the URL error is built here with the UrlFormat kind and
      // a fixed message key.
      if (!BusinessHelper.CheckUri(e.ProposedValue))
      {
        e.EntityView.CheckBusinessError(BusinessErrorKinds.Rule.UrlFormat, "Errors.FormatUrlIncorrect");
      }
    }

    private static void ThirdViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Third, ThirdView> e)
    {
      // The lambdas below capture entity, so each error is tied to the matching entity property,
      // such as Name or Address.CountryCodeISO.
      var entity = e.EntityView.Entity;
      // Only Operator, Company and Both are accepted. Any other ThirdType, Labourer included, is
      // reported as TypeUnknown.
      if ((e.EntityView.ThirdType != ThirdType.Operator) && (e.EntityView.ThirdType != ThirdType.Company) && (e.EntityView.ThirdType != ThirdType.Both))
      {
        e.EntityView.CheckBusinessError(() => entity.ThirdType, BusinessErrorKindsCore.TypeUnknown, "Core.Thirds.Errors.TypeUnknown");
      }

      if (string.IsNullOrWhiteSpace(e.EntityView.Name))
      {
        e.EntityView.CheckBusinessError(() => entity.Name, BusinessErrorKindsCore.NameEmpty, "Core.Thirds.Errors.NameEmpty");
      }

      if (string.IsNullOrWhiteSpace(e.EntityView.Address.CountryCodeISO))
      {
        e.EntityView.CheckBusinessError(() => entity.Address.CountryCodeISO, BusinessErrorKindsCore.CountryEmpty, "Core.Thirds.Errors.CountryEmpty");
      }

      // A third needs at least one function unless its type is Both. TypeProperty_Changed clears
      // every function for Both, so this exemption lets such a record save with an empty list.
      if (e.EntityView.ThirdFunctions.Count == 0 && e.EntityView.ThirdType != ThirdType.Both)
      {
        e.EntityView.CheckBusinessError(() => entity.ThirdFunctions, BusinessErrorKindsCore.ThirdFunctionsEmpty, "Core.Thirds.Errors.ThirdFunctionsEmpty");
      }

      // The site number is checked only while Farm is among the functions, and the rule's
      // violations are merged onto SiteNumber.
      if (e.EntityView.ThirdFunctions.Contains(ThirdFunction.Farm))
      {
        e.EntityView.CheckBusinessResult(POBusinessResultHelper
        .MergeViolationsOnProperty(()=>entity.SiteNumber, CompanyRule.CheckSiteNumber(e.EntityView.SiteNumber, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO))));
      }

      // The veterinary number is checked on every save, whatever the functions, and its violations
      // are merged onto VeterinaryNumber.
      e.EntityView.CheckBusinessResult(POBusinessResultHelper
        .MergeViolationsOnProperty(()=>entity.VeterinaryNumber, ThirdRule.CheckVeterinaryNumber(e.EntityView.VeterinaryNumber, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO))));

      // FarmAI rows with a non-blank site number are checked against the third's country.
      // Validation stops at the first failing row, so only that row's result is reported.
      if ((e.EntityView.FarmAIs != null) && (e.EntityView.FarmAIs.Count > 0))
      {
        foreach (var farm in e.EntityView.FarmAIs)
        {
          if (!string.IsNullOrWhiteSpace(farm.SiteNumber))
          {
            var result = CompanyRule.CheckSiteNumber(farm.SiteNumber, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO));
            if (!result.IsSuccess)
            {
              e.EntityView.CheckBusinessResult(result);
              return;
            }
          }
        }
      }
    }
    #endregion

    #region Additional conditions updates

    #region ThirdType
    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("ThirdType")]
    public bool NotCompanyOrHasLockedLink
    {
      get
      {
        // True unless the type is Company, and always true when the concept links hold a locked
        // link. The DependOn attributes make bindings re-read it when either source changes.
        return (ThirdType != ThirdType.Company || RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("ThirdType")]
    public bool CompanyOrHasLockedLink
    {
      get
      {
        // The counterpart of NotCompanyOrHasLockedLink: true for a Company, or whenever a link is
        // locked.
        return (ThirdType == ThirdType.Company || RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("ThirdType")]
    public RightType NotOperatorReadOnlyRightType
    {
      get
      {
        // Read-only for every type except Operator, converted by
        // RightTypeHelper.ReadOnlyToRightType.
        return RightTypeHelper.ReadOnlyToRightType(ThirdType != ThirdType.Operator);
      }
    }

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("ThirdType")]
    public bool LabourOrHasLockedLink
    {
      get
      {
        // True for the Labourer and Both types, or whenever a link is locked.
        return (ThirdType == ThirdType.Labourer || ThirdType == ThirdType.Both || RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("ThirdType")]
    public RightType NotCompanyVisibilityRightType
    {
      get
      {
        // Visible for every type except Company, converted by
        // RightTypeHelper.VisibilityToRightType.
        return RightTypeHelper.VisibilityToRightType(ThirdType != ThirdType.Company);
      }
    }

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("ThirdType")]
    public RightType NotCompanyVisibilityOrHasLockedReadOnlyRightType
    {
      get
      {
        // Company always gets Invisible. Any other type is shown, and is read-only only when a
        // locked link exists.
        if (ThirdType == ThirdType.Company)
        {
          return RightType.Invisible;
        }
        return RightTypeHelper.ReadOnlyToRightType(RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("ThirdType")]
    public RightType OperatorVisibilityRightType
    {
      get
      {
        // Visible only when the type is Operator.
        return RightTypeHelper.VisibilityToRightType(ThirdType == ThirdType.Operator);
      }
    }
    #endregion

    #region ThirdFunction
    [DependOnAttribute("Farm")]
    public RightType SiteNumberVisibilityRightType
    {
      get
      {
        // The site number area is visible only while the Farm flag is set.
        return RightTypeHelper.VisibilityToRightType(Farm);
      }
    }

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("Farm")]
    public bool SiteNumberOrHasLockedLink
    {
      get
      {
        // True when Farm is off or a link is locked. The same pattern is repeated below for
        // IACenter, Carrier and Veterinary.
        return (!Farm || RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("IACenter")]
    public RightType IACenterVisibilityRightType
    {
      get
      {
        // Visibility follows the IACenter flag, as SiteNumberVisibilityRightType follows Farm.
        return RightTypeHelper.VisibilityToRightType(IACenter);
      }
    }

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("IACenter")]
    public bool IACenterOrHasLockedLink
    {
      get
      {
        return (!IACenter || RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("Carrier")]
    public RightType CarrierVisibilityRightType
    {
      get
      {
        // Visibility follows the Carrier flag, refreshed through the DependOn attribute on
        // Carrier.
        return RightTypeHelper.VisibilityToRightType(Carrier);
      }
    }

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("Carrier")]
    public bool CarrierOrHasLockedLink
    {
      get
      {
        return (!Carrier || RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    [DependOnAttribute("Veterinary")]
    public bool VeterinaryOrHasLockedLink
    {
      get
      {
        return (!Veterinary || RepositoryConceptLinks.HasLockedLink);
      }
    }

    [DependOnAttribute("Veterinary")]
    public RightType VeterinaryVisibilityRightType
    {
      get
      {
        // Visibility follows the Veterinary flag.
        return RightTypeHelper.VisibilityToRightType(Veterinary);
      }
    }
    #endregion

    #region [IsUsed]

    [DependOnAttribute("RepositoryConceptLinks.HasLockedLink")]
    public bool ThirdUsedOrHasLockedLink
    {
      get
      {
        // Combines the entity's own IsUsed with the locked-link flag. Its DependOn attribute names
        // only RepositoryConceptLinks.HasLockedLink.
        return this.Entity.IsUsed || RepositoryConceptLinks.HasLockedLink;
      }
    }
    #endregion

    #region TelMobile
    [DependOnAttribute("Address.CountryCodeISO")]
    public string PhoneFormatText
    {
      get
      {
        // The phone format hint follows the address country, the same country CheckTelFax uses to
        // validate the numbers.
        return POValuePropertyDescriptorHelper.GetPhoneFormatText(POCountryHelper.GetCountryCode(this.Address.CountryCodeISO));
      }
    }
    #endregion

    #region ThirdRegistrations

    [DependOnAttribute("ThirdRegistrations.Count")]
    [DependOnAttribute("ThirdRegistrations[AnyItems].RegistrationNumber")]
    public string ThirdRegistrationLabel
    {
      get
      {
        // Joins the registration numbers with ';'. Each number is prefixed with the separator, and
        // the leading one is cut by Substring(1). Example: numbers 12 and 34 give ';12;34', then
        // '12;34'.
        string label = @"";
        if (ThirdRegistrations != null)
        {
          foreach (var registration in ThirdRegistrations)
          {
            label += @";" + registration.RegistrationNumber;
          }
          if (label.Length > 0)
          {
            label = label.Substring(1);
          }
        }
        // A blank result, such as when there are no registrations, falls back to the resource
        // text.
        if (string.IsNullOrWhiteSpace(label))
        {
          label = ApplicationResources.Instance.GetString("Core.Thirds.InputThirdForm.ThirdRegistrationLabel");
        }
        return label;
      }
    }
    #endregion

    #region ThirdDrivers
    [DependOnAttribute("ThirdDrivers.Count")]
    [DependOnAttribute("ThirdDrivers[AnyItems].Name")]
    public string ThirdDriverLabel
    {
      get
      {
        // Same joining as ThirdRegistrationLabel, over driver names. The DependOn on
        // ThirdDrivers[AnyItems].Name refreshes it when any driver is renamed, and the Count
        // dependency refreshes it when rows are added or removed.
        string label = @"";
        if (ThirdDrivers != null)
        {
          foreach (var driver in ThirdDrivers)
          {
            label += @";" + driver.Name;
          }
          if (label.Length > 0)
          {
            label = label.Substring(1);
          }
        }
        if (string.IsNullOrWhiteSpace(label))
        {
          label = ApplicationResources.Instance.GetString("Core.Thirds.InputThirdForm.ThirdDriverLabel");
        }
        return label;
      }
    }
    #endregion

    #region FarmAIs
    [DependOnAttribute("FarmAIs.Count")]
    [DependOnAttribute("FarmAIs[AnyItems].SiteNumber")]
    public string FarmAILabel
    {
      get 
      {
        // Same joining over FarmAI site numbers, with its own resource text when the result is
        // blank.
        string label = @"";
        if (FarmAIs != null)
        {
          foreach (var farmAi in FarmAIs)
          {
            label += @";" + farmAi.SiteNumber;
          }
          if (label.Length > 0)
          {
            label = label.Substring(1);
          }
        }
        if (string.IsNullOrWhiteSpace(label))
        {
          label = ApplicationResources.Instance.GetString("Core.Thirds.InputThirdForm.FarmAILabel");
        }
        return label;
      }
    }

    #endregion

    #endregion

  }
}
