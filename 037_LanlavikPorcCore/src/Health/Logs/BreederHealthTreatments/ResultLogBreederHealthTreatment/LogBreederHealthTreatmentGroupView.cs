/*
 * Exposes a treatment log group entity as an editable, bindable view. Each stored field has a
 * static property descriptor, and its value is read and written through the EntityViewBase
 * GetValue and SetValue calls, so this class holds no backing fields. Read-only display properties
 * sit on top of the stored values and turn ids into names by asking data providers that the owning
 * module supplies through IObjectProvider.InstanceFor. Batch names also depend on the production
 * unit chosen in the filter module's current item, which is read on every access. No lookup keeps
 * its result, so every read of a display property repeats its provider calls, and most of them
 * fall back to an empty string when an id is missing or a load fails.
 */
using System;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment
{
	/// <summary>
	/// The entity type argument ties every descriptor below to LogBreederHealthTreatmentGroup. The
	/// view itself adds only the lookups and derived dates that turn stored ids into readable text.
	/// </summary>
	public class LogBreederHealthTreatmentGroupView : EntityViewBase<LogBreederHealthTreatmentGroup>
	{
		/// <summary>
		/// Descriptor for the view instance itself, as opposed to the value descriptors below; it
		/// takes no field name string.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView> LogBreederHealthTreatmentGroupViewInstance = new EntityInstanceProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView>();
		/// <summary>
		/// Each value descriptor names its field by a string that matches the property using it
		/// below, so keep the string and the property name in step when renaming either. The
		/// nullable DateTime lets the treatment date be empty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.DateTime>> TreatmentDateProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.DateTime>>("TreatmentDate");
		/// <summary>
		/// Nullable. HealthReasonFamilyName returns an empty string without any load when this has
		/// no value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Guid>> HealthReasonIdProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Guid>>("HealthReasonId");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>> BreederNumberProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>>("BreederNumber");
		/// <summary>
		/// Unlike most ids here this one is a plain Guid, so the property always holds some value,
		/// and VeterinaryProduct passes it straight to the product load.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Guid> VeterinaryProductIdProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Guid>("VeterinaryProductId");
		/// <summary>
		/// BatchName attempts a batch load only when this holds a value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Guid>> BatchIdProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Guid>>("BatchId");
		/// <summary>
		/// Non-nullable enum descriptor, so the TreatmentKind property below has no empty state.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::Lanlavik.Porc.Core.Health.TreatmentKind> TreatmentKindProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::Lanlavik.Porc.Core.Health.TreatmentKind>("TreatmentKind");
		/// <summary>
		/// Typed as string rather than Guid. TherapeuticClassName and TherapeuticClassShortName
		/// hand it unchanged, null included, to GetTherapeuticClass.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.String> TherapeuticClassIdProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.String>("TherapeuticClassId");
		/// <summary>
		/// The static constructor registers this descriptor with POValuePropertyDescriptorHelper as
		/// a DoseLevel input, which makes it the one descriptor here with extra setup.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Decimal>> DoseLevelProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Decimal>>("DoseLevel");
		/// <summary>
		/// Feeds HealthUnitFactor, which needs this id to have a value before it looks anything up.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>> HealthUnitIdProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>>("HealthUnitId");
		/// <summary>
		/// Optional second part of HealthUnitFactor; when it has no value, only the unit name is
		/// shown.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>> UnitFactorIdProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>>("UnitFactorId");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.String> AdministrationRouteIdProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.String>("AdministrationRouteId");
		/// <summary>
		/// Whether this has a value decides whether SlaughterDateMin and ChineSlaughterDateMin can
		/// produce a date at all.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>> DurationProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>>("Duration");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>> MedicationIntervalProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>>("MedicationInterval");
		/// <summary>
		/// General withdrawal period, passed as is, null included, to HealthRule by
		/// SlaughterDateMin.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>> WithdrawalPeriodProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>>("WithdrawalPeriod");
		/// <summary>
		/// Kept apart from WithdrawalPeriod so ChineSlaughterDateMin can run the same formula with
		/// its own period.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>> ChineWithdrawalPeriodProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.Nullable<global::System.Int32>>("ChineWithdrawalPeriod");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::Lanlavik.Porc.Core.Health.TreatmentNature> TreatmentNatureProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::Lanlavik.Porc.Core.Health.TreatmentNature>("TreatmentNature");
		/// <summary>
		/// This string and the two that follow are kept as plain text; no display property in this
		/// view resolves them.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.String> OperatorThirdsProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.String>("OperatorThirds");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.String> PrescriptionNosProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.String>("PrescriptionNos");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup, global::Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment.LogBreederHealthTreatmentGroupView, global::System.String> PrescriberThirdsProperty = new EntityValueProperty<LogBreederHealthTreatmentGroup, LogBreederHealthTreatmentGroupView, global::System.String>("PrescriberThirds");
		/// <summary>
		/// Every property from here down to the static constructor follows one pattern. The getter
		/// and setter hand the matching static descriptor to the base class, so the value lives in
		/// the base entity view and not in this class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> TreatmentDate
		{
			get
			{
				// The cast passes the descriptor through its typed IInputPropertyDescriptor
				// interface, which fixes the value type that GetValue returns.
				return base.GetValue<global::System.Nullable<global::System.DateTime>>((IInputPropertyDescriptor<global::System.Nullable<global::System.DateTime>>) TreatmentDateProperty);
			}
			set
			{
				// The setter uses the same descriptor as the getter, so a value written here is
				// the value read back.
				base.SetValue<global::System.Nullable<global::System.DateTime>>((IInputPropertyDescriptor<global::System.Nullable<global::System.DateTime>>) TreatmentDateProperty, value);
			}
		}
		/// <summary>
		/// Source of the first of the two loads in HealthReasonFamilyName.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> HealthReasonId
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Guid>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Guid>>) HealthReasonIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Guid>>) HealthReasonIdProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> BreederNumber
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) BreederNumberProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) BreederNumberProperty, value);
			}
		}
		/// <summary>
		/// Read by VeterinaryProduct, and through it by VeterinaryProductName and
		/// VeterinaryProductShortName.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid VeterinaryProductId
		{
			get
			{
				return base.GetValue<global::System.Guid>((IInputPropertyDescriptor<global::System.Guid>) VeterinaryProductIdProperty);
			}
			set
			{
				base.SetValue<global::System.Guid>((IInputPropertyDescriptor<global::System.Guid>) VeterinaryProductIdProperty, value);
			}
		}
		/// <summary>
		/// BatchName reads this; a null here cuts the batch lookup short.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> BatchId
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Guid>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Guid>>) BatchIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Guid>>) BatchIdProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Health.TreatmentKind TreatmentKind
		{
			get
			{
				return base.GetValue<global::Lanlavik.Porc.Core.Health.TreatmentKind>((IInputPropertyDescriptor<global::Lanlavik.Porc.Core.Health.TreatmentKind>) TreatmentKindProperty);
			}
			set
			{
				base.SetValue<global::Lanlavik.Porc.Core.Health.TreatmentKind>((IInputPropertyDescriptor<global::Lanlavik.Porc.Core.Health.TreatmentKind>) TreatmentKindProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String TherapeuticClassId
		{
			get
			{
				return base.GetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) TherapeuticClassIdProperty);
			}
			set
			{
				base.SetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) TherapeuticClassIdProperty, value);
			}
		}
		/// <summary>
		/// Its descriptor is the one given a DoseLevel input type in the static constructor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Decimal> DoseLevel
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Decimal>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Decimal>>) DoseLevelProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Decimal>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Decimal>>) DoseLevelProperty, value);
			}
		}
		/// <summary>
		/// HealthUnitFactor returns an empty string at once when this is null.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> HealthUnitId
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) HealthUnitIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) HealthUnitIdProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> UnitFactorId
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) UnitFactorIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) UnitFactorIdProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String AdministrationRouteId
		{
			get
			{
				return base.GetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) AdministrationRouteIdProperty);
			}
			set
			{
				base.SetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) AdministrationRouteIdProperty, value);
			}
		}
		/// <summary>
		/// Gate for both slaughter date getters: with no duration they return null without calling
		/// HealthRule.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> Duration
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) DurationProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) DurationProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> MedicationInterval
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) MedicationIntervalProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) MedicationIntervalProperty, value);
			}
		}
		/// <summary>
		/// Period used by SlaughterDateMin.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> WithdrawalPeriod
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) WithdrawalPeriodProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) WithdrawalPeriodProperty, value);
			}
		}
		/// <summary>
		/// Period used by ChineSlaughterDateMin.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> ChineWithdrawalPeriod
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) ChineWithdrawalPeriodProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Int32>>((IInputPropertyDescriptor<global::System.Nullable<global::System.Int32>>) ChineWithdrawalPeriodProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Health.TreatmentNature TreatmentNature
		{
			get
			{
				return base.GetValue<global::Lanlavik.Porc.Core.Health.TreatmentNature>((IInputPropertyDescriptor<global::Lanlavik.Porc.Core.Health.TreatmentNature>) TreatmentNatureProperty);
			}
			set
			{
				base.SetValue<global::Lanlavik.Porc.Core.Health.TreatmentNature>((IInputPropertyDescriptor<global::Lanlavik.Porc.Core.Health.TreatmentNature>) TreatmentNatureProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String OperatorThirds
		{
			get
			{
				return base.GetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) OperatorThirdsProperty);
			}
			set
			{
				base.SetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) OperatorThirdsProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String PrescriptionNos
		{
			get
			{
				return base.GetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) PrescriptionNosProperty);
			}
			set
			{
				base.SetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) PrescriptionNosProperty, value);
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String PrescriberThirds
		{
			get
			{
				return base.GetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) PrescriberThirdsProperty);
			}
			set
			{
				base.SetValue<global::System.String>((IInputPropertyDescriptor<global::System.String>) PrescriberThirdsProperty, value);
			}
		}
		/// <summary>
		/// Static field initializers run before this body, so DoseLevelProperty already exists when
		/// it is configured here. The setup runs once for the type, before any of its statics are
		/// first used.
		/// </summary>
		static LogBreederHealthTreatmentGroupView()
		{
			// Only the dose level descriptor is given a POPropertyType; the other descriptors keep
			// the setup they get at construction.
			global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(DoseLevelProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.DoseLevel);
		}

		/// <summary>
		/// Turns BatchId into a batch name, within the current user's specification and the
		/// production unit selected in the filter module. Example: BatchId is set, the filter has a
		/// production unit and LoadBatch succeeds with a batch, so that batch's Name is returned.
		/// If the filter has no production unit, the result is the empty string even though BatchId
		/// is set.
		/// </summary>
		public string BatchName
		{
			get
			{
				// Default for every path that does not reach a loaded batch.
				string batchNameResult = string.Empty;
				// Without a batch id, neither the filter module nor the batch provider is touched.
				if (this.BatchId.HasValue)
				{
					// Reads the filter module's current item on each access, so the name follows
					// whatever production unit the filter holds at that moment.
					FilterLogBreederHealthTreatmentView filterLogBreederHealthTreatmentView = ((IObjectProvider)base.Module).InstanceFor<FilterLogBreederHealthTreatmentModule>(FilterLogBreederHealthTreatmentModule.Description).CurrentItem;
					// GuidHelper.IsNullOrEmpty handles both a missing and an empty production
					// unit, and in either case no load is attempted.
					if (!GuidHelper.IsNullOrEmpty(filterLogBreederHealthTreatmentView.ProductionUnitId))
					{
						// The load takes three keys: the current user's specification id, the
						// production unit from the filter and this row's batch id.
						BusinessResult<Batch> _lastLoadedBatch = ((IObjectProvider)base.Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, filterLogBreederHealthTreatmentView.ProductionUnitId, this.BatchId.Value);
						// Here the result is not passed to CheckBusinessResult. A failed load or a
						// null batch simply leaves the empty string.
						if (_lastLoadedBatch.IsSuccess && (_lastLoadedBatch.Value != null))
						{
							batchNameResult = _lastLoadedBatch.Value.Name;
						}
					}
				}

				return batchNameResult;
			}
		}
		/// <summary>
		/// Loads the product for VeterinaryProductId on every read. When the load fails, it returns
		/// a newly constructed VeterinaryProduct instead of null, so VeterinaryProductName and
		/// VeterinaryProductShortName can read its members directly.
		/// </summary>
		public VeterinaryProduct VeterinaryProduct
		{
			get
			{
				VeterinaryProduct item = new VeterinaryProduct();
				// The provider is fetched from the module on each read; the key is the row's
				// non-nullable VeterinaryProductId.
				BusinessResult<VeterinaryProduct> result = ((IObjectProvider)base.Module).InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(this.VeterinaryProductId);
				// The boolean returned here is not used; success is tested again through IsSuccess
				// below.
				base.CheckBusinessResult(result);
				if (result.IsSuccess)
				{
					// On success the loaded value replaces the newly constructed default.
					item = result.Value;
				}

				return item;
			}
		}

		/// <summary>
		/// Each read calls VeterinaryProduct, so reading both the name and the short name performs
		/// two separate loads.
		/// </summary>
		public string VeterinaryProductName
		{
			get { return this.VeterinaryProduct.Name; }
		}

		public string VeterinaryProductShortName
		{
			// ShortName of the freshly loaded product, or of the default product when the load
			// failed.
			get { return this.VeterinaryProduct.ShortName; }
		}

		/// <summary>
		/// Builds display text from the health unit and, when present, its unit factor. With no
		/// HealthUnitId the result is empty. If the unit loads and UnitFactorId is null, the result
		/// is the unit name. If both load, the result is the formatted resource text. If the unit
		/// loads but the factor load fails, the result is the unit name. If the unit load fails,
		/// the result is empty.
		/// </summary>
		public string HealthUnitFactor
		{
			get
			{
				// With no unit id there is nothing to show and no provider is called, even if
				// UnitFactorId has a value.
				if (!this.HealthUnitId.HasValue)
				{
					return string.Empty;
				}
				// The Value of the nullable unit id is read only after the HasValue test above.
				BusinessResult<HealthUnit> loadHealthUnitResult = ((IObjectProvider)base.Module).InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(this.HealthUnitId.Value);
				// The boolean returned by CheckBusinessResult chooses the branch here.
				if (base.CheckBusinessResult(loadHealthUnitResult))
				{
					if (this.UnitFactorId.HasValue)
					{
						// The factor is looked up only after the unit has loaded.
						BusinessResult<UnitFactor> loadUnitFactorResult = ((IObjectProvider)base.Module).InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).GetUnitFactor(this.UnitFactorId.Value);
						if (base.CheckBusinessResult(loadUnitFactorResult))
						{
							// The resource Core.Health.Messages.HealthUnitFactor gets the unit
							// name as its first argument and the factor name as its second, so
							// this order must match the argument positions in the resource text.
							return Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Messages.HealthUnitFactor", loadHealthUnitResult.Value.Name, loadUnitFactorResult.Value.Name);
						}
						else
						{
							// A factor that fails to load does not hide the unit; the unit name
							// alone is returned.
							return loadHealthUnitResult.Value.Name;
						}
					}
					else
					{
						// No factor id, so the unit name alone is the display text.
						return loadHealthUnitResult.Value.Name;			
					}
				}
				else
				{
					// A failed unit load gives an empty string whatever the factor holds.
					return string.Empty;
				}
			}
		}
		#region <New Members>

		/// <summary>
		/// Calcul la date minimum d'abattage en fonction de la date du traitement, de la durée éventuelle et du delai d'attente, en fonction des formules de calcul : cf. HealthRule
		/// </summary>
		public DateTime? SlaughterDateMin
		{
			// Both slaughter dates use the same HealthRule formula with the same treatment date
			// and duration. Only the withdrawal period differs. The period is passed as nullable,
			// so HealthRule decides what a missing period yields, and the result is itself
			// nullable. Without a duration there is no date, as in the treatment log detail.
			get { return this.Duration.HasValue ? HealthRule.CalculateSlaughterDateMin(this.WithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value) : null; }
		}

		/// <summary>
		/// Calcul la date minimum d'abattage en fonction de la date du traitement, de la durée éventuelle et du delai d'attente Chine, en fonction des formules de calcul : cf. HealthRule
		/// </summary>
		public DateTime? ChineSlaughterDateMin
		{
			// Same formula as SlaughterDateMin, but with the Chine withdrawal period. Both getters
			// read TreatmentDate.Value whenever Duration has a value, so a row with a duration
			// must also have a treatment date, or Nullable.Value throws InvalidOperationException.
			get { return this.Duration.HasValue ? HealthRule.CalculateSlaughterDateMin(this.ChineWithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value) : null; }
		}

		/// <summary>
		/// Finds the reason's family in two loads: first the health reason by HealthReasonId, then
		/// its family by HealthReasonFamilyId. Example: a reason whose HealthReasonFamilyId is null
		/// or empty stops after the first load and yields an empty string.
		/// </summary>
		public string HealthReasonFamilyName
		{
			get
			{
				string resultText = string.Empty;
				// Without a reason id, no provider is called.
				if (this.HealthReasonId.HasValue)
				{
					BusinessResult<HealthReason> loadHealthReasonBusinessResult = ((IObjectProvider)base.Module).InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(this.HealthReasonId.Value);
					// The result of this check is not used; the IsSuccess test below decides
					// whether to continue.
					this.CheckBusinessResult(loadHealthReasonBusinessResult);
					// The family id is a string, so both null and empty stop the second lookup.
					if (loadHealthReasonBusinessResult.IsSuccess && !string.IsNullOrEmpty(loadHealthReasonBusinessResult.Value.HealthReasonFamilyId))
					{
						// Keyed by the family id taken from the loaded reason, not by any value
						// stored on this row.
						BusinessResult<HealthReasonFamily> loadHealthReasonFamilyBusinessResult = ((IObjectProvider)base.Module).InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamily(loadHealthReasonBusinessResult.Value.HealthReasonFamilyId);
						// Only a family load that passes CheckBusinessResult changes the result
						// from empty.
						if (base.CheckBusinessResult(loadHealthReasonFamilyBusinessResult))
						{
							resultText = loadHealthReasonFamilyBusinessResult.Value.Name;
						}
					}
				}
				return resultText;
			}
		}

		/// <summary>
		/// Looks up the therapeutic class by TherapeuticClassId without testing the id first. It
		/// takes Name only if the check passes and Value is non-null; otherwise it returns the
		/// empty string.
		/// </summary>
		public string TherapeuticClassName
		{
			get
			{
				string resultText = string.Empty;
				// TherapeuticClassId is passed exactly as stored, and a new provider call is made
				// on every read.
				BusinessResult<TherapeuticClass> loadTherapeuticClassBusinessResult = ((IObjectProvider)base.Module).InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
				// A result that passes the check may still have a null Value; that case also
				// returns the empty string.
				if (base.CheckBusinessResult(loadTherapeuticClassBusinessResult) && loadTherapeuticClassBusinessResult.Value != null)
				{
					resultText = loadTherapeuticClassBusinessResult.Value.Name;
				}
				return resultText;
			}
		}

		/// <summary>
		/// Repeats the lookup in TherapeuticClassName on its own, so showing both the name and the
		/// short name costs two provider calls.
		/// </summary>
		public string TherapeuticClassShortName
		{
			get
			{
				string resultText = string.Empty;
				BusinessResult<TherapeuticClass> loadTherapeuticClassBusinessResult = ((IObjectProvider)base.Module).InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
				if (base.CheckBusinessResult(loadTherapeuticClassBusinessResult) && loadTherapeuticClassBusinessResult.Value != null)
				{
					// Takes ShortName instead of Name; otherwise the same as TherapeuticClassName.
					resultText = loadTherapeuticClassBusinessResult.Value.ShortName;
				}
				return resultText;
			}
		}
		#endregion
	}
}
