/*
 * Presents one logged piglet health treatment group as a view made of stored values and values
 * computed on read. Each stored member reads and writes the base class store through its own
 * static key, and the static constructor marks DoseLevel as a dose input once the keys exist. The
 * computed members treat the module as an object provider and fetch data providers from it.
 * Through those they load the batch, veterinary product, health unit and factor, therapeutic class
 * and health reason family again on each read, with no caching, and most return an empty string
 * when an id is missing or a load fails. The two minimum slaughter dates come from HealthRule,
 * computed from the treatment date, the duration and one of two withdrawal periods.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatment {
  ///<summary>
  ///  Meta description view LogPigletHealthTreatmentGroupView
  ///</summary>  
  public class LogPigletHealthTreatmentGroupView: EntityViewBase<LogPigletHealthTreatmentGroup> {
		/// <summary>
		/// The instance property of the view.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView> LogPigletHealthTreatmentGroupViewInstance
		= new EntityInstanceProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView>();

		/// <summary>
		/// Gets or sets the BatchId property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<Guid>> BatchIdProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<Guid>>("BatchId");

		/// <summary>
		/// Key for the treatment date. Both minimum slaughter date getters read its value directly,
		/// so it must hold a date whenever Duration holds one.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<DateTime>> TreatmentDateProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<DateTime>>("TreatmentDate");

		/// <summary>
		/// Unlike most keys here, this one and TreatmentNatureProperty hold a non-nullable enum
		/// rather than a nullable value, so their properties return an enum value and never null.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, TreatmentKind> TreatmentKindProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, TreatmentKind>("TreatmentKind");

		/// <summary>
		/// Key for the optional health reason id. When it has no value, HealthReasonFamilyName
		/// returns the empty string without loading anything.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<Guid>> HealthReasonIdProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<Guid>>("HealthReasonId");

		/// <summary>
		/// Unlike the other ids, this key holds a plain Guid rather than a nullable one. The
		/// VeterinaryProduct getter makes no missing-id check and loads with whatever Guid is
		/// stored.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, Guid> VeterinaryProductIdProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, Guid>("VeterinaryProductId");

		/// <summary>
		/// The breeder number here and the piglet number below are stored as nullable ints; no
		/// member of this view computes anything from them.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>> BreederNumberProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>>("BreederNumber");

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>> PigletNumberProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>>("PigletNumber");

		/// <summary>
		/// String id that both therapeutic class name members pass to the provider as it stands,
		/// null or empty included, with no check made beforehand.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string> TherapeuticClassIdProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string>("TherapeuticClassId");

		/// <summary>
		/// Backs the DoseLevel property and is the only key the static constructor registers as an
		/// input property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<decimal>> DoseLevelProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<decimal>>("DoseLevel");

		/// <summary>
		/// When it has no value, HealthUnitFactor is empty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>> HealthUnitIdProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>>("HealthUnitId");

		/// <summary>
		/// Optional. When it is set and loads, HealthUnitFactor combines the factor name with the
		/// unit name; when it is absent or fails to load, only the unit name is shown.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>> UnitFactorIdProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>>("UnitFactorId");

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string> AdministrationRouteIdProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string>("AdministrationRouteId");

		/// <summary>
		/// Without it, both minimum slaughter dates are empty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>> DurationProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>>("Duration");

		/// <summary>
		/// SlaughterDateMin hands this period to HealthRule still nullable. The
		/// ChineWithdrawalPeriod key below plays the same part for ChineSlaughterDateMin, so the
		/// two dates are independent of each other's period.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>> WithdrawalPeriodProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>>("WithdrawalPeriod");

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>> ChineWithdrawalPeriodProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<int>>("ChineWithdrawalPeriod");

		/// <summary>
		/// Stored as a non-nullable enum, as TreatmentKind is, so reading it never yields null.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, TreatmentNature> TreatmentNatureProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, TreatmentNature>("TreatmentNature");

		/// <summary>
		/// The operator, prescription and prescriber keys hold plain strings that this view stores
		/// and returns without any lookup.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string> OperatorThirdsProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string>("OperatorThirds");

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string> PrescriptionNosProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string>("PrescriptionNos");

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string> PrescriberThirdsProperty
		= new EntityValueProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, string>("PrescriberThirds");

    /// <summary>
    /// C# runs every static field initializer above before this body, so DoseLevelProperty is
    /// already constructed when it is passed in. The body runs once per type, before the first
    /// instance is created or any static member is used.
    /// </summary>
    static LogPigletHealthTreatmentGroupView()
    {
      // Tags the DoseLevel key with the DoseLevel property type through the descriptor helper. The
      // type arguments must match the key's own declaration: entity, view and nullable decimal.
      POValuePropertyDescriptorHelper.SetInputProperty<LogPigletHealthTreatmentGroup, LogPigletHealthTreatmentGroupView, System.Nullable<decimal>>(DoseLevelProperty, POPropertyType.DoseLevel);
    }
		
		/// <summary>
		/// Gets or sets the BatchId value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<Guid> BatchId
		{
			get 
			{
				    // Reads the value stored under BatchIdProperty. BatchName tests this value
				    // first to decide whether any lookup is made at all.
				    return base.GetValue<System.Nullable<Guid>>(BatchIdProperty);
			}
			set 
			{
				base.SetValue(BatchIdProperty, value);
			}
		}

    /// <summary>
    /// Returns the batch name
    /// </summary>
    public string BatchName
    {
      // Returns a name only when three conditions hold: BatchId has a value, the filter module's
      // current item has a production unit, and the batch loads with a non-null value. In any
      // other case the result is the empty string, and a failed load is not passed to
      // CheckBusinessResult.
      get
      {
        string batchName = string.Empty;
        if (this.BatchId.HasValue)
        {
          // Find productionUnitId from DynamicAction FilterLogPigletHealthTreatment
          FilterLogPigletHealthTreatmentView filter = ((IObjectProvider)this.Module).InstanceFor<FilterLogPigletHealthTreatmentModule>(FilterLogPigletHealthTreatmentModule.Description).CurrentItem;
          // Without a production unit from the filter, no batch load is attempted, so the name
          // stays empty even when BatchId is set.
          if (!GuidHelper.IsNullOrEmpty(filter.ProductionUnitId))
          {
            // --> We are on the working space module
            BusinessResult<Batch> loadBatchResult = ((IObjectProvider)this.Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, filter.ProductionUnitId, this.BatchId.Value);
            // The load is keyed by the current user's specification id, the filter's production
            // unit and the batch id. A successful result carrying a null batch still yields the
            // empty name.
            if (loadBatchResult.IsSuccess && loadBatchResult.Value != null)
            {
              batchName = loadBatchResult.Value.Name;
            }
          }
        }
        return batchName;
      }
    }

    ///<summary>
    ///  Gets the veterinary product loaded from VeterinaryProductId.
    ///</summary>
    public VeterinaryProduct VeterinaryProduct
    {
      // Loads the product on each read. VeterinaryProductName and VeterinaryProductShortName each
      // call this getter, so reading both names costs two separate loads.
      get
      {
        // Starts from a new product, so a failed load still returns an object whose Name and
        // ShortName can be read.
        VeterinaryProduct veterinaryProduct = new VeterinaryProduct();
        BusinessResult<VeterinaryProduct> loadResult = ((IObjectProvider)this.Module).InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(this.VeterinaryProductId);
        CheckBusinessResult(loadResult);
        // On success the loaded value replaces the new default; on failure the default is
        // returned.
        if (loadResult.IsSuccess)
        {
          veterinaryProduct = loadResult.Value;
        }
        return veterinaryProduct;
      }
    }

    public string VeterinaryProductName
    {
      get
      {
        // Each read goes through the VeterinaryProduct getter and so triggers a fresh product
        // load.
        return this.VeterinaryProduct.Name;
      }
    }

    public string VeterinaryProductShortName
    {
      get
      {
        // Performs the same fresh load as VeterinaryProductName and reads ShortName from the
        // result instead.
        return this.VeterinaryProduct.ShortName;
      }
    }

    ///<summary>
    ///  Gets the health unit name, with its unit factor when there is one.
    ///</summary>
    public string HealthUnitFactor
    {
      get
      {
        // Without a unit the text is empty. Every read loads the unit again from the provider.
        if (!this.HealthUnitId.HasValue)
          return string.Empty;
        // The unit is loaded by HealthUnitId. If CheckBusinessResult reports a failure, the result
        // is the empty string and the unit factor is never looked up.
        BusinessResult<HealthUnit> loadResult = ((IObjectProvider)this.Module).InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit((int)this.HealthUnitId.Value);
        if (this.CheckBusinessResult(loadResult))
        {
          // For example, HealthUnitId 3 with no UnitFactorId returns the unit's name alone. With
          // UnitFactorId 5 as well, and both loads passing, both names go into the resource text.
          if (this.UnitFactorId.HasValue)
          {
            BusinessResult<UnitFactor> loadUnitFactor = ((IObjectProvider)this.Module).InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).GetUnitFactor(this.UnitFactorId.Value);
            if (this.CheckBusinessResult(loadUnitFactor))
            {
              // Formats the resource string Core.Health.Messages.HealthUnitFactor with the unit
              // name as the first argument and the factor name as the second; swapping them
              // changes the text shown.
              return ApplicationResources.Instance.GetString("Core.Health.Messages.HealthUnitFactor", loadResult.Value.Name, loadUnitFactor.Value.Name);
            }
            else
            {
              // A factor id that fails to load falls back to the unit name alone rather than to an
              // empty string.
              return loadResult.Value.Name;
            }
          }
          else
          {
            return loadResult.Value.Name;
          }
        }
        else
        {
          return string.Empty;
        }
      }
    }

        ///<summary>
        ///  Gets the value property on the property descriptor SlaughterDateMin.
        ///</summary>
        public DateTime? SlaughterDateMin
        {
            get
            {
               // TreatmentDate must have a value before this is read; without a duration there is
               // no date. WithdrawalPeriod is passed on still nullable, so HealthRule decides what a
               // missing period gives. The date is recomputed on every read and never stored.
               if (!this.Duration.HasValue)
                   return null;
               // HealthRule receives the period, the treatment date and the duration, in that
               // order. If TreatmentDate is null, reading .Value throws InvalidOperationException
               // before HealthRule is reached.
               return HealthRule.CalculateSlaughterDateMin(this.WithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value);
            }
        }

        ///<summary>
        ///  Gets the value property on the property descriptor ChineSlaughterDateMin.
        ///</summary>
        public DateTime? ChineSlaughterDateMin
        {
            get
            {
                // This follows the same rule as SlaughterDateMin but uses ChineWithdrawalPeriod.
                // With the same treatment date and duration, the two dates differ only through
                // their withdrawal periods, and there is no date without a duration either.
                if (!this.Duration.HasValue)
                    return null;
                // Uses the same argument order as SlaughterDateMin, with ChineWithdrawalPeriod as
                // the first argument; a null TreatmentDate throws here in the same way.
                return HealthRule.CalculateSlaughterDateMin(this.ChineWithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value);
            }
        }

    public string TherapeuticClassName
    {
      // Loads the class by TherapeuticClassId on each read and returns its Name. A failed check or
      // a null value leaves the empty string.
      get
      {
        string therapeuticClassName = string.Empty;
        // No null or empty test is made on the id, so for a missing id the provider's result alone
        // decides whether a name comes back.
        BusinessResult<TherapeuticClass> loadResult = ((IObjectProvider)this.Module).InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
        if (this.CheckBusinessResult(loadResult) && loadResult.Value != null)
        {
          therapeuticClassName = loadResult.Value.Name;
        }
        return therapeuticClassName;
      }
    }

    public string TherapeuticClassShortName
    {
      // Repeats the TherapeuticClassName lookup but reads ShortName, so reading both members costs
      // two loads of the same class.
      get
      {
        string therapeuticClassShortName = string.Empty;
        BusinessResult<TherapeuticClass> loadResult = ((IObjectProvider)this.Module).InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
        if (this.CheckBusinessResult(loadResult) && loadResult.Value != null)
        {
          therapeuticClassShortName = loadResult.Value.ShortName;
        }
        return therapeuticClassShortName;
      }
    }

    public string HealthReasonFamilyName
    {
      // Makes two chained loads: first the health reason by HealthReasonId, then its family by the
      // reason's HealthReasonFamilyId. The name stays empty if the reason id is missing, the
      // reason fails the check, the family id is null or empty, or the family fails the check.
      get
      {
        string healthReasonFamilyName = string.Empty;
        if (this.HealthReasonId.HasValue)
        {
          BusinessResult<HealthReason> loadHealthReasonResult = ((IObjectProvider)this.Module).InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(this.HealthReasonId.Value);
          // For example, a reason that loads but has an empty family id skips the second load, and
          // the getter returns the empty string.
          if (this.CheckBusinessResult(loadHealthReasonResult) && !string.IsNullOrEmpty(loadHealthReasonResult.Value.HealthReasonFamilyId))
          {
            BusinessResult<HealthReasonFamily> loadHealthReasonFamily = ((IObjectProvider)this.Module).InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamily(loadHealthReasonResult.Value.HealthReasonFamilyId);
            if (this.CheckBusinessResult(loadHealthReasonFamily))
            {
              healthReasonFamilyName = loadHealthReasonFamily.Value.Name;
            }
          }
        }
        return healthReasonFamilyName;
      }
    }

    #region Core Code

    #region Treatment

    ///<summary>
    ///  Gets or sets the value property on the property descriptor TreatmentDate.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<DateTime> TreatmentDate
    {
      get 
      {
        return base.GetValue<System.Nullable<DateTime>>(TreatmentDateProperty);
      }
      set 
      {
        // A new date shows up in both minimum slaughter dates on their next read, because those
        // dates are recomputed on each read rather than stored.
        base.SetValue(TreatmentDateProperty, value);
      }
    }

    ///<summary>
    ///  Gets or sets the value property on the property descriptor TreatmentKind.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public TreatmentKind TreatmentKind
    {
      get 
      {
        return base.GetValue<TreatmentKind>(TreatmentKindProperty);
      }
      set 
      {
        base.SetValue(TreatmentKindProperty, value);
      }
    }
    ///<summary>
    ///  Gets or sets the value property on the property descriptor HealthReasonId.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<Guid> HealthReasonId
    {
      get 
      {
        return base.GetValue<System.Nullable<Guid>>(HealthReasonIdProperty);
      }
      set 
      {
        base.SetValue(HealthReasonIdProperty, value);
      }
    }

    ///<summary>
    ///  Gets or sets the value property on the property descriptor VeterinaryProductId.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Guid VeterinaryProductId
    {
      get 
      {
        return base.GetValue<Guid>(VeterinaryProductIdProperty);
      }
      set 
      {
        // A new product id takes effect on the next read of VeterinaryProduct or either product
        // name, since those getters load the product each time.
        base.SetValue(VeterinaryProductIdProperty, value);
      }
    }

    ///<summary>
    ///  Gets or sets the value property on the property descriptor BreederNumber.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> BreederNumber
    {
      get 
      {
        return base.GetValue<System.Nullable<int>>(BreederNumberProperty);
      }
      set 
      {
        base.SetValue(BreederNumberProperty, value);
      }
    }

        ///<summary>
        ///  Gets or sets the value property on the property descriptor PigletNumber.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Int32> PigletNumber
        {
            get
            {
                // Int32 is the same type as int, so this nullable Int32 matches the nullable int
                // declared by PigletNumberProperty.
                return base.GetValue<System.Nullable<Int32>>(PigletNumberProperty);
            }
            set
            {
                base.SetValue(PigletNumberProperty, value);
            }
        }

    ///<summary>
    ///  Gets or sets the value property on the property descriptor TherapeuticClassId.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string TherapeuticClassId
    {
      get 
      {
        return base.GetValue<string>(TherapeuticClassIdProperty);
      }
      set 
      {
        // Both therapeutic class name members pick up a new id on their next read, because neither
        // keeps a copy of the loaded class.
        base.SetValue(TherapeuticClassIdProperty, value);
      }
    }

    ///<summary>
    ///  Gets or sets the value property on the property descriptor DoseLevel.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<decimal> DoseLevel
    {
      get 
      {
        return base.GetValue<System.Nullable<decimal>>(DoseLevelProperty);
      }
      set 
      {
        base.SetValue(DoseLevelProperty, value);
      }
    }
    ///<summary>
    ///  Gets or sets the value property on the property descriptor HealthUnitId.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> HealthUnitId
    {
      get 
      {
        return base.GetValue<System.Nullable<int>>(HealthUnitIdProperty);
      }
      set 
      {
        // HealthUnitFactor reads this id on each call, so a change shows on the next read; setting
        // it to null makes that text empty.
        base.SetValue(HealthUnitIdProperty, value);
      }
    }

    ///<summary>
    ///  Gets or sets the value property on the property descriptor UnitFactorId.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> UnitFactorId
    {
      get 
      {
        return base.GetValue<System.Nullable<int>>(UnitFactorIdProperty);
      }
      set 
      {
        // Setting this to null leaves HealthUnitFactor showing the unit name alone, provided the
        // unit itself still loads.
        base.SetValue(UnitFactorIdProperty, value);
      }
    }
    ///<summary>
    ///  Gets or sets the value property on the property descriptor AdministrationRouteId.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string AdministrationRouteId
    {
      get 
      {
        return base.GetValue<string>(AdministrationRouteIdProperty);
      }
      set 
      {
        base.SetValue(AdministrationRouteIdProperty, value);
      }
    }
    ///<summary>
    ///  Gets or sets the value property on the property descriptor Duration.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> Duration
    {
      get 
      {
        return base.GetValue<System.Nullable<int>>(DurationProperty);
      }
      set 
      {
        // If a Duration is set while TreatmentDate is null, both slaughter date getters throw when
        // read, because they take TreatmentDate.Value as soon as the duration is present.
        base.SetValue(DurationProperty, value);
      }
    }
    ///<summary>
    ///  Gets or sets the value property on the property descriptor WithdrawalPeriod.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> WithdrawalPeriod
    {
      get 
      {
        return base.GetValue<System.Nullable<int>>(WithdrawalPeriodProperty);
      }
      set 
      {
        // This period affects only SlaughterDateMin; ChineSlaughterDateMin reads the separate
        // ChineWithdrawalPeriod.
        base.SetValue(WithdrawalPeriodProperty, value);
      }
    }
    ///<summary>
    ///  Gets or sets the value property on the property descriptor ChineWithdrawalPeriod.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> ChineWithdrawalPeriod
    {
      get 
      {
        return base.GetValue<System.Nullable<int>>(ChineWithdrawalPeriodProperty);
      }
      set 
      {
        base.SetValue(ChineWithdrawalPeriodProperty, value);
      }
    }

    ///<summary>
    ///  Gets or sets the value property on the property descriptor TreatmentNature.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public TreatmentNature TreatmentNature
    {
      get 
      {
        // Reads the stored treatment nature; no computed member in this view uses it.
        return base.GetValue<TreatmentNature>(TreatmentNatureProperty);
      }
      set 
      {
        base.SetValue(TreatmentNatureProperty, value);
      }
    }
    #endregion

    #region OperatorThirds

    ///<summary>
    ///  Gets or sets the value property on the property descriptor OperatorThirds.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string OperatorThirds
    {
      get 
      {
        return base.GetValue<string>(OperatorThirdsProperty);
      }
      set 
      {
        base.SetValue(OperatorThirdsProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the prescription numbers as string
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string PrescriptionNos
    {
        get
        {
            return base.GetValue<string>(PrescriptionNosProperty);
        }
        set
        {
            // Stored and returned as one string; this view neither splits nor checks the numbers
            // it contains.
            base.SetValue(PrescriptionNosProperty, value);
        }
    }

    #endregion

    #endregion

    #region Core Code

    #region PrescriberThirds

    ///<summary>
    ///  Gets or sets the value property on the property descriptor PrescriberThirds.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string PrescriberThirds
    {
      get 
      {
        // The prescriber string, like the operator string, is stored and returned as given, with
        // no lookup or parsing in this view.
        return base.GetValue<string>(PrescriberThirdsProperty);
      }
      set 
      {
        base.SetValue(PrescriberThirdsProperty, value);
      }
    }
    #endregion

    #endregion
  }
}
