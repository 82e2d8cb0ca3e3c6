/*
 * Holds one row of a breeder health-treatment work sheet detail: the animal's identity, its
 * schedule, the treatment and product, and its breeding state. Every value lives in the storage of
 * the EntityViewBase base class and is reached through a static descriptor field that pairs with a
 * public property. Each property getter calls GetValue with its descriptor, and each setter calls
 * SetValue with it. The static constructor registers the dose value with a property type before
 * any instance is used. The report properties at the end build sort keys and display text from the
 * stored values through BreederRule, ApplicationResources and data providers, fetching from the
 * providers again on each read.
 */
using System;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment
{
    /// <summary>
    /// View over a UIWorkSheetDetailBreederHealthTreatment entity. Descriptor fields come first,
    /// then plain get/set properties, then computed report properties; the computed ones write
    /// nothing back to storage.
    /// </summary>
    public class UIWorkSheetDetailBreederHealthTreatmentView : Lanlavik.Windows.Data.EntityViewBase<UIWorkSheetDetailBreederHealthTreatment>
    {
        /// <summary>
        /// Instance descriptor typed on the entity and on this view only. Unlike the value
        /// descriptors below, it takes no name string and no value type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView> UIWorkSheetDetailBreederHealthTreatmentViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView>();
        
        /// <summary>
        /// Descriptor for the breeder's Guid. It is the only identity value here that is not
        /// nullable. RegisterNoForSort, LastEventKindDisplay and LastEventDateDisplay each test it
        /// with IsNullOrEmpty before doing anything else.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Guid> BreederIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Guid>("BreederId");
        
        /// <summary>
        /// String descriptor; in each descriptor of this file, the name passed to the constructor
        /// matches the public property that reads it, so a renamed property keeps its string in
        /// step.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> AdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("AdditionalNo");
        
        /// <summary>
        /// Register number descriptor; its value is read by RegisterNoForSort, which converts it
        /// through BreederRule only when BreederId passes the IsNullOrEmpty test.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> RegisterNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("RegisterNo");
        
        /// <summary>
        /// Ear tag number, stored as a string like the other identifiers, so leading zeros or
        /// letters in a tag are kept as entered.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> EarTagNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("EarTagNo");
        
        /// <summary>
        /// String descriptor for the SpecificNo column; nothing in this file derives from it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> SpecificNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("SpecificNo");
        
        /// <summary>
        /// String descriptor for BoarName; no report property in this file reads it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> BoarNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("BoarName");
        
        /// <summary>
        /// Nullable Sex descriptor. The storage allows null, but ParityForSort,
        /// LastEventKindDisplay and LastEventDateDisplay read Sex.Value, which throws
        /// InvalidOperationException when no value is set, so rows that reach those paths need a
        /// sex.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.Sex>> SexProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.Sex>>("Sex");
        
        /// <summary>
        /// Breed code kept as a string; no conversion to a breed object happens in this view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> BreedCodeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("BreedCode");
        
        /// <summary>
        /// Nullable date the row is scheduled for; a row with no planned date holds null rather
        /// than a default DateTime.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>> ScheduledDateProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>>("ScheduledDate");
        
        /// <summary>
        /// The scheduled week number is kept as text, not as an int, so any formatting is fixed by
        /// whoever fills the row.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> ScheduledWeekNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("ScheduledWeekNumber");
        
        /// <summary>
        /// The scheduled day is also text, paired with the week number above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> ScheduledDayProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("ScheduledDay");
        
        /// <summary>
        /// Nullable date the treatment was recorded; null while the row holds only a plan.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>> TreatmentDateProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>>("TreatmentDate");
        
        /// <summary>
        /// Protocol name and, next, its short form are kept as two separate strings, so a layout
        /// can show either one without a lookup.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> HealthProtocolNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("HealthProtocolName");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> HealthProtocolShortNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("HealthProtocolShortName");
        
        /// <summary>
        /// Name of the therapeutic class; its code is held separately further down, in
        /// TherapeuticClassCodeProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> TherapeuticClassNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("TherapeuticClassName");
        
        /// <summary>
        /// Product name and, next, its short form; both are plain text copied into the row and are
        /// not resolved through any provider here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> VeterinaryProductNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("VeterinaryProductName");
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> VeterinaryProductShortNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("VeterinaryProductShortName");
        
        /// <summary>
        /// Therapeutic class code, kept apart from the class name so a sort or filter can use the
        /// code while the display shows the name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> TherapeuticClassCodeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("TherapeuticClassCode");
        
        /// <summary>
        /// Kind of treatment, stored as a string rather than as an enum.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> TreatmentKindProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("TreatmentKind");
        
        /// <summary>
        /// Nullable decimal dose. It is the only descriptor the static constructor registers with
        /// POValuePropertyDescriptorHelper, under POPropertyType.DoseLevel.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<decimal>> DoseLevelProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<decimal>>("DoseLevel");
        
        /// <summary>
        /// Nullable int key of the health unit. HealthUnitFactor passes it to
        /// HealthUnitDataProvider.GetHealthUnit only when it has a value; when it is null that
        /// property returns an empty string.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> HealthUnitIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("HealthUnitId");
        
        /// <summary>
        /// Nullable int key of the unit factor. HealthUnitFactor looks it up only after the health
        /// unit lookup has passed, so a factor without a unit never shows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> UnitFactorIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("UnitFactorId");
        
        /// <summary>
        /// Nullable int duration; the unit is not stated in this file, and no value is derived from
        /// it here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> DurationProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("Duration");
        
        /// <summary>
        /// Nullable int interval between medications; stored as given, with no check against
        /// Duration.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> MedicationIntervalProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("MedicationInterval");
        
        /// <summary>
        /// Administration route kept by name, not by key, so no lookup is needed to show it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> AdministrationRouteNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("AdministrationRouteName");
        
        /// <summary>
        /// Nullable int withdrawal period; the next descriptor holds a second, separate period
        /// under its own name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> WithdrawalPeriodProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("WithdrawalPeriod");
        
        /// <summary>
        /// Second nullable int withdrawal period, under the name ChineWithdrawalPeriod; it is
        /// stored and read independently of WithdrawalPeriod.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> ChineWithdrawalPeriodProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("ChineWithdrawalPeriod");
        
        /// <summary>
        /// Name of the health reason, held as text.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> HealthReasonNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("HealthReasonName");
        
        /// <summary>
        /// Name of the batch, held as text.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string> BatchNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, string>("BatchName");
        
        /// <summary>
        /// The only list-valued descriptor: an EntityListPrimitiveProperty of Guid, so the matching
        /// property exposes IList&lt;Guid&gt; rather than a single value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Guid> SowsGroupIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Guid>("SowsGroupIds");
        
        /// <summary>
        /// Nullable Guid of the localization. LocalizationFullPathCode calls the provider only when
        /// it has a value and returns an empty string otherwise.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.Guid>> LocalizationIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.Guid>>("LocalizationId");
        
        /// <summary>
        /// Nullable gilt flag. Readers compare it with == true, so both null and false take the
        /// non-gilt branch.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<bool>> IsGiltProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<bool>>("IsGilt");
        
        /// <summary>
        /// Nullable entry date, yet LastEventKindDisplay and LastEventDateDisplay read
        /// EntryDate.Value for non-male rows with a breeder. Those rows therefore need a date, or
        /// the read throws InvalidOperationException.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>> EntryDateProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>>("EntryDate");
        
        /// <summary>
        /// Parity at entry; nullable int and not read by any report property in this file.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> EntryParityProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("EntryParity");
        
        /// <summary>
        /// Current parity. ParityForSort and LastEventParityDisplayed use it whenever the gilt flag
        /// is not true.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> ParityProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("Parity");
        
        /// <summary>
        /// Nullable flag named ExistsCovering; stored and read only through its own property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<bool>> ExistsCoveringProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<bool>>("ExistsCovering");
        
        /// <summary>
        /// Output date. It is passed, possibly null, to both BreederRule.GetLastEventKindLabel and
        /// BreederRule.GetLastEventDate.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>> OutputDateProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>>("OutputDate");
        
        /// <summary>
        /// Nature of the output event, as a nullable BreedingEventNature; none of the report
        /// properties shown here reads it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>> OutputNatureProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("OutputNature");
        
        /// <summary>
        /// Kind of the last event, as a nullable BreedingEventKind. It is passed unchanged to
        /// BreederRule.GetLastEventKindLabel.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventKindProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventKind");
        
        /// <summary>
        /// Nature of the last event, passed together with LastEventKind to the label rule.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventNatureProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventNature");
        
        /// <summary>
        /// Date of the last event, nullable. Both BreederRule calls receive it as it stands.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>> LastEventDateProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<global::System.DateTime>>("LastEventDate");
        
        /// <summary>
        /// Parity at the last event, nullable int, stored and read only through its own property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> LastEventParityProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("LastEventParity");
        
        /// <summary>
        /// Nullable cull flag; it is stored and read here without any derived use.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<bool>> ToCullProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<bool>>("ToCull");
        
        /// <summary>
        /// Pregnancy duration as a nullable int; nothing in this view computes it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> PregnancyDurationProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("PregnancyDuration");
        
        /// <summary>
        /// Nullable int descriptor named SortFreeLine; it is the last stored value, and the report
        /// properties that follow do not use it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>> SortFreeLineProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetDetailBreederHealthTreatment, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView, global::System.Nullable<int>>("SortFreeLine");



        #region Constructors

        /// <summary>
        /// Runs once per type, before the first instance is built or a static member is used.
        /// Static field initializers run before this body, so DoseLevelProperty is already assigned
        /// when it is passed below.
        /// </summary>
        static UIWorkSheetDetailBreederHealthTreatmentView()
        {
           // Registers the dose descriptor as an input property of type DoseLevel; the generic
           // arguments match the descriptor's entity, view and decimal? value types.
           POValuePropertyDescriptorHelper.SetInputProperty<UIWorkSheetDetailBreederHealthTreatment, UIWorkSheetDetailBreederHealthTreatmentView, decimal?>(DoseLevelProperty, POPropertyType.DoseLevel);
        }

        /// <summary>
        /// Create a new instance of <see cref="UIWorkSheetDetailBreederHealthTreatmentView">UIWorkSheetDetailBreederHealthTreatmentView</see>
        /// </summary>
        public UIWorkSheetDetailBreederHealthTreatmentView()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each stored property below has the same shape: the getter and setter pass the same
        /// descriptor, with a type argument equal to that descriptor's value type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid BreederId
        {
            // Returns Guid, not Guid?, matching the descriptor's value type; the emptiness test
            // used by the report properties goes through IsNullOrEmpty, not a null check.
            get
            {
                return this.GetValue<global::System.Guid>(BreederIdProperty);
            }
            set
            {
                // Writing a new breeder id changes the result of every report property that first
                // tests BreederId.
                this.SetValue<global::System.Guid>(BreederIdProperty, value);
            }
        }
        
        /// <summary>
        /// The string properties that follow carry no trimming or validation of their own; whatever
        /// SetValue keeps is what GetValue returns.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return this.GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                this.SetValue<string>(AdditionalNoProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                // Raw register number; RegisterNoForSort gives the sortable form of it.
                return this.GetValue<string>(RegisterNoProperty);
            }
            set
            {
                this.SetValue<string>(RegisterNoProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get
            {
                return this.GetValue<string>(EarTagNoProperty);
            }
            set
            {
                this.SetValue<string>(EarTagNoProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get
            {
                return this.GetValue<string>(SpecificNoProperty);
            }
            set
            {
                this.SetValue<string>(SpecificNoProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BoarName
        {
            get
            {
                return this.GetValue<string>(BoarNameProperty);
            }
            set
            {
                this.SetValue<string>(BoarNameProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable Sex; a null here is accepted on set, but the report properties that read
        /// Sex.Value will throw for such a row.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.Sex? Sex
        {
            get
            {
                // The type argument is written as Sex?, the same type as the descriptor's
                // Nullable<Sex>.
                return this.GetValue<global::Lanlavik.Porc.Core.Breeding.Sex?>(SexProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.Porc.Core.Breeding.Sex?>(SexProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BreedCode
        {
            get
            {
                return this.GetValue<string>(BreedCodeProperty);
            }
            set
            {
                this.SetValue<string>(BreedCodeProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable date values round-trip as DateTime?, so an unset date reads back as null and
        /// not as DateTime.MinValue.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? ScheduledDate
        {
            get
            {
                return this.GetValue<global::System.DateTime?>(ScheduledDateProperty);
            }
            set
            {
                this.SetValue<global::System.DateTime?>(ScheduledDateProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ScheduledWeekNumber
        {
            get
            {
                // The week comes back as whatever text was stored; no parsing happens in the
                // getter.
                return this.GetValue<string>(ScheduledWeekNumberProperty);
            }
            set
            {
                this.SetValue<string>(ScheduledWeekNumberProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ScheduledDay
        {
            get
            {
                return this.GetValue<string>(ScheduledDayProperty);
            }
            set
            {
                this.SetValue<string>(ScheduledDayProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable treatment date, read and written through TreatmentDateProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? TreatmentDate
        {
            get
            {
                return this.GetValue<global::System.DateTime?>(TreatmentDateProperty);
            }
            set
            {
                this.SetValue<global::System.DateTime?>(TreatmentDateProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string HealthProtocolName
        {
            get
            {
                return this.GetValue<string>(HealthProtocolNameProperty);
            }
            set
            {
                this.SetValue<string>(HealthProtocolNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string HealthProtocolShortName
        {
            get
            {
                return this.GetValue<string>(HealthProtocolShortNameProperty);
            }
            set
            {
                this.SetValue<string>(HealthProtocolShortNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TherapeuticClassName
        {
            get
            {
                return this.GetValue<string>(TherapeuticClassNameProperty);
            }
            set
            {
                this.SetValue<string>(TherapeuticClassNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VeterinaryProductName
        {
            get
            {
                return this.GetValue<string>(VeterinaryProductNameProperty);
            }
            set
            {
                this.SetValue<string>(VeterinaryProductNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VeterinaryProductShortName
        {
            get
            {
                return this.GetValue<string>(VeterinaryProductShortNameProperty);
            }
            set
            {
                this.SetValue<string>(VeterinaryProductShortNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TherapeuticClassCode
        {
            get
            {
                return this.GetValue<string>(TherapeuticClassCodeProperty);
            }
            set
            {
                this.SetValue<string>(TherapeuticClassCodeProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TreatmentKind
        {
            get
            {
                return this.GetValue<string>(TreatmentKindProperty);
            }
            set
            {
                this.SetValue<string>(TreatmentKindProperty, value);
            }
        }
        
        /// <summary>
        /// Decimal dose read through the descriptor that the static constructor registered as an
        /// input of type DoseLevel.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? DoseLevel
        {
            get
            {
                // The getter type argument is decimal?, matching the registration call's third
                // type argument.
                return this.GetValue<decimal?>(DoseLevelProperty);
            }
            set
            {
                this.SetValue<decimal?>(DoseLevelProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable key used by HealthUnitFactor; setting it to null makes that property return an
        /// empty string.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? HealthUnitId
        {
            get
            {
                return this.GetValue<int?>(HealthUnitIdProperty);
            }
            set
            {
                this.SetValue<int?>(HealthUnitIdProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable key used by HealthUnitFactor only after a successful health unit lookup.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? UnitFactorId
        {
            get
            {
                return this.GetValue<int?>(UnitFactorIdProperty);
            }
            set
            {
                this.SetValue<int?>(UnitFactorIdProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Duration
        {
            get
            {
                return this.GetValue<int?>(DurationProperty);
            }
            set
            {
                this.SetValue<int?>(DurationProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MedicationInterval
        {
            get
            {
                return this.GetValue<int?>(MedicationIntervalProperty);
            }
            set
            {
                this.SetValue<int?>(MedicationIntervalProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdministrationRouteName
        {
            get
            {
                return this.GetValue<string>(AdministrationRouteNameProperty);
            }
            set
            {
                this.SetValue<string>(AdministrationRouteNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? WithdrawalPeriod
        {
            get
            {
                return this.GetValue<int?>(WithdrawalPeriodProperty);
            }
            set
            {
                this.SetValue<int?>(WithdrawalPeriodProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? ChineWithdrawalPeriod
        {
            get
            {
                return this.GetValue<int?>(ChineWithdrawalPeriodProperty);
            }
            set
            {
                this.SetValue<int?>(ChineWithdrawalPeriodProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string HealthReasonName
        {
            get
            {
                return this.GetValue<string>(HealthReasonNameProperty);
            }
            set
            {
                this.SetValue<string>(HealthReasonNameProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BatchName
        {
            get
            {
                return this.GetValue<string>(BatchNameProperty);
            }
            set
            {
                this.SetValue<string>(BatchNameProperty, value);
            }
        }
        
        /// <summary>
        /// List of Guids under the SowsGroupIds name; the getter hands out whatever
        /// IList&lt;Guid&gt; the storage holds, and the setter stores the list it is given.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> SowsGroupIds
        {
            get
            {
                // A reader that changes the returned list changes whatever list object the storage
                // keeps; nothing here takes a copy.
                return this.GetValue<global::System.Collections.Generic.IList<global::System.Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue<global::System.Collections.Generic.IList<global::System.Guid>>(SowsGroupIdsProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable localization key; LocalizationFullPathCode depends on it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid? LocalizationId
        {
            get
            {
                return this.GetValue<global::System.Guid?>(LocalizationIdProperty);
            }
            set
            {
                this.SetValue<global::System.Guid?>(LocalizationIdProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable gilt flag; ParityForSort and LastEventParityDisplayed each treat only an
        /// explicit true as a gilt.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsGilt
        {
            get
            {
                return this.GetValue<bool?>(IsGiltProperty);
            }
            set
            {
                this.SetValue<bool?>(IsGiltProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable entry date that the last-event report properties dereference with .Value for
        /// non-male rows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? EntryDate
        {
            get
            {
                return this.GetValue<global::System.DateTime?>(EntryDateProperty);
            }
            set
            {
                this.SetValue<global::System.DateTime?>(EntryDateProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? EntryParity
        {
            get
            {
                return this.GetValue<int?>(EntryParityProperty);
            }
            set
            {
                this.SetValue<int?>(EntryParityProperty, value);
            }
        }
        
        /// <summary>
        /// Current parity; it is null-able, and for a non-gilt row that null flows out of
        /// ParityForSort unchanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get
            {
                return this.GetValue<int?>(ParityProperty);
            }
            set
            {
                this.SetValue<int?>(ParityProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExistsCovering
        {
            get
            {
                return this.GetValue<bool?>(ExistsCoveringProperty);
            }
            set
            {
                this.SetValue<bool?>(ExistsCoveringProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? OutputDate
        {
            get
            {
                return this.GetValue<global::System.DateTime?>(OutputDateProperty);
            }
            set
            {
                this.SetValue<global::System.DateTime?>(OutputDateProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.BreedingEventNature? OutputNature
        {
            get
            {
                return this.GetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?>(OutputNatureProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?>(OutputNatureProperty, value);
            }
        }
        
        /// <summary>
        /// Nullable last event kind, forwarded as is to BreederRule.GetLastEventKindLabel.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.BreedingEventKind? LastEventKind
        {
            get
            {
                return this.GetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind?>(LastEventKindProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind?>(LastEventKindProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.BreedingEventNature? LastEventNature
        {
            get
            {
                return this.GetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?>(LastEventNatureProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?>(LastEventNatureProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.DateTime? LastEventDate
        {
            get
            {
                return this.GetValue<global::System.DateTime?>(LastEventDateProperty);
            }
            set
            {
                this.SetValue<global::System.DateTime?>(LastEventDateProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventParity
        {
            get
            {
                return this.GetValue<int?>(LastEventParityProperty);
            }
            set
            {
                this.SetValue<int?>(LastEventParityProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ToCull
        {
            get
            {
                return this.GetValue<bool?>(ToCullProperty);
            }
            set
            {
                this.SetValue<bool?>(ToCullProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PregnancyDuration
        {
            get
            {
                return this.GetValue<int?>(PregnancyDurationProperty);
            }
            set
            {
                this.SetValue<int?>(PregnancyDurationProperty, value);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SortFreeLine
        {
            get
            {
                return this.GetValue<int?>(SortFreeLineProperty);
            }
            set
            {
                this.SetValue<int?>(SortFreeLineProperty, value);
            }
        }

        #region ReportProperties

        /// <summary>
        /// Static and always null. Because it needs no instance and holds no value, any binding to
        /// it shows an empty column.
        /// </summary>
        public static string ReportEmptyColumn { get { return null; } }

        /// <summary>
        /// Sort key for the register number. Rows without a breeder yield null, and others go
        /// through BreederRule.RegisterNoForSort.
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                // Checks the breeder id first, so a row with no breeder never passes its
                // RegisterNo to BreederRule.
                if (!BreederId.IsNullOrEmpty())
                {
                    // The conversion itself is done by BreederRule; this view only forwards
                    // RegisterNo, which may be null.
                    return BreederRule.RegisterNoForSort(RegisterNo);
                }
                else
                {
                    // Null, not an empty string, for rows without a breeder; sorting then treats
                    // them as having no value.
                    return null;
                }
            }
        }

        /// <summary>
        /// Parity sort key. Males get null, gilts get 0, and other rows get Parity. For example, a
        /// female with IsGilt true and Parity 3 yields 0, and one with IsGilt false and Parity 3
        /// yields 3.
        /// </summary>
        public int? ParityForSort
        {
            get
            {
                // Reads Sex.Value without checking HasValue, so a row with a null Sex throws
                // InvalidOperationException here rather than returning null.
                if (Sex.Value == Core.Breeding.Sex.Male)
                {
                    return null;
                }
                else
                {
                    // Mapping gilts to 0 places them before parity 1 in an ascending sort. A null
                    // IsGilt fails == true and falls through to Parity, which may itself be null.
                    return IsGilt == true ? 0 : Parity;
                }
            }
        }

        /// <summary>
        /// Last-event label for the row. Rows with no breeder give null, males give an empty
        /// string, and other rows get the text from BreederRule.GetLastEventKindLabel.
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                // The breeder test comes first, so rows without a breeder never touch Sex or
                // EntryDate and cannot throw here.
                if (!BreederId.IsNullOrEmpty())
                {
                    // For a non-male row, EntryDate.Value is taken before the call, so EntryDate
                    // must be set. The other dates, kind and nature go in as nullable values, and
                    // the last argument is always null.
                    return Sex.Value != Core.Breeding.Sex.Male ? BreederRule.GetLastEventKindLabel(
                        EntryDate.Value, LastEventDate, LastEventKind, LastEventNature, OutputDate, null) : string.Empty;
                }
                else
                {
                    // Null here differs from the empty string given to males, so a layout can tell
                    // a row without a breeder from a male breeder.
                    return null;
                }
            }
        }

        /// <summary>
        /// Last-event date for display. It gives null for rows with no breeder and for males; other
        /// rows get BreederRule.GetLastEventDate computed from the entry, last-event and output
        /// dates.
        /// </summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                // The outer conditional tests the breeder id and the inner one tests Sex. The
                // (DateTime?) cast gives the inner branches a common type with null, since a plain
                // DateTime and null have none in a conditional expression. EntryDate.Value must be
                // set for non-male rows.
                return !BreederId.IsNullOrEmpty() ? Sex.Value != Core.Breeding.Sex.Male ? (DateTime?)BreederRule.GetLastEventDate(
                    EntryDate.Value, LastEventDate, OutputDate) : null : null;
            }
        }

        /// <summary>
        /// Parity text for the row: the localized gilt label when IsGilt is true, else Parity in
        /// the current culture, else an empty string. It checks neither BreederId nor Sex, so it
        /// never throws on their values.
        /// </summary>
        public string LastEventParityDisplayed
        {
            get
            {
                // The resource key is looked up on each read, so the text follows the current
                // resources; Parity 2 with IsGilt false gives "2".
                return IsGilt == true ? ApplicationResources.Instance.GetString("Core.Breeding.Animal.Gilt") : Parity.HasValue ?
                    Parity.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        /// <summary>
        /// Text for the dose unit. It looks up the health unit and then the unit factor through
        /// their data providers on every read, and nothing here keeps the result.
        /// </summary>
        public string HealthUnitFactor 
        {
            get
            {
                // Starts as an empty string, so any path that leaves the ifs without assigning,
                // such as a failed health unit lookup, returns empty rather than null.
                string healthUnitFactor = string.Empty;
                // With no unit key, no provider is called at all.
                if (HealthUnitId.HasValue)
                {
                    // Gets the HealthUnitDataProvider from Module by its Description and asks it
                    // for the unit with this key; the answer comes back wrapped in a
                    // BusinessResult.
                    BusinessResult<HealthUnit> resultHealthUnit = Module.InstanceFor<HealthUnitDataProvider>
                      (HealthUnitDataProvider.Description).GetHealthUnit(HealthUnitId.Value);
                    // Only a result that CheckBusinessResult accepts lets the code read
                    // resultHealthUnit.Value below; otherwise the empty string stands.
                    if (CheckBusinessResult(resultHealthUnit))
                    {
                        // The factor is optional; without a key the unit name alone is used.
                        if (UnitFactorId.HasValue)
                        {
                            // Same provider pattern for the unit factor, through
                            // UnitFactorDataProvider and its Description.
                            BusinessResult<UnitFactor> resultUnitFactor = Module.InstanceFor<UnitFactorDataProvider>
                               (UnitFactorDataProvider.Description).GetUnitFactor(UnitFactorId.Value);
                            if (CheckBusinessResult(resultUnitFactor))
                            {
                                // Both names go into the HealthUnitFactor resource string as its
                                // two arguments: first the unit name, then the factor name.
                                healthUnitFactor = ApplicationResources.Instance.GetString("Core.Health.Messages.HealthUnitFactor",
                                    resultHealthUnit.Value.Name, resultUnitFactor.Value.Name);
                            }
                            else
                            {
                                // A factor lookup that fails falls back to the unit name alone
                                // instead of returning empty, so the unit still shows.
                                healthUnitFactor = resultHealthUnit.Value.Name;
                            }
                        }
                        else
                        {
                            // Same fallback when the row has no factor key at all.
                            healthUnitFactor = resultHealthUnit.Value.Name;
                        }
                    }                    
                }
                // One of three outcomes: an empty string, the unit name, or the combined resource
                // text.
                return healthUnitFactor;
            }
        }

        /// <summary>
        /// Full path code of the row's localization, fetched from LocalizationDataProvider on each
        /// read.
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                // The empty-string default is what a row without a LocalizationId returns.
                string fullPathCode = string.Empty;
                if (LocalizationId.HasValue)
                {
                    // Gets the provider from Module by its Description and passes the key with
                    // null as the second argument to GetFullPathCode.
                    var result = Module.InstanceFor<LocalizationDataProvider>
                        (LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.Value, null);
                    // The boolean that CheckBusinessResult returns is not used; the success test
                    // on the next line decides the value on its own.
                    CheckBusinessResult(result);
                    // A failed lookup gives null, while a missing key gives an empty string, so
                    // callers can tell a lookup failure from a row with no localization.
                    fullPathCode = result.IsSuccess ? result.Value : null;
                }
                
                // Returns the path code, null after a failed lookup, or the initial empty string
                // when no key was set.
                return fullPathCode;
            }
        } 

        #endregion  

        #endregion
    }
}
