/*
 * Declares the typed value slots of a view over EntrySearchBreeder and exposes each slot as a C#
 * property. Each slot is a public static readonly EntityValueProperty created from a name string.
 * Each property's getter and setter hand that slot to the GetValue or SetValue inherited from
 * EntityViewBase, so this part of the class keeps no instance fields of its own. The slots are
 * static field initializers, so they run in textual order before any getter can read them. The
 * other part of the partial class adds Age, which reads BirthDate.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry
{
	using System;
	using Lanlavik.Porc.Core.Breeding;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	
	
	public partial class EntrySearchBreederView : EntityViewBase<EntrySearchBreeder>
	{
		
		/// <summary>
		/// The only descriptor built without a name string and without a value type argument; it
		/// pairs the entity type with this view type, and no getter or setter in this file reads
		/// it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<EntrySearchBreeder, EntrySearchBreederView> EntrySearchBreederViewInstance = new EntityInstanceProperty<EntrySearchBreeder, EntrySearchBreederView>();
		
		/// <summary>
		/// Its value type is Guid, a struct, so the Id property cannot hold null, unlike the
		/// Nullable&lt;Guid&gt; identifiers after it. The string "Id" is the same text as the
		/// property name; the compiler does not check that match because the name is a literal, so
		/// a rename has to change both.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Guid> IdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Guid>("Id");
		
		/// <summary>
		/// A Nullable&lt;Guid&gt; slot: the property type admits null and nothing in this file
		/// rejects it, so an unset reference is a legal value rather than an error.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> TattooingIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("TattooingId");
		
		/// <summary>
		/// Second nullable Guid key, kept apart from TattooingId; nothing here requires either of
		/// them to be set, or forbids both.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> TempHerdItemIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("TempHerdItemId");
		
		/// <summary>
		/// Of all the slots whose names end in Id, this is the only one typed Nullable&lt;int&gt;
		/// instead of Guid, so code joining it with the Guid keys needs its own handling.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<int>> RepositoryEditorIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<int>>("RepositoryEditorId");
		
		/// <summary>
		/// Id, Source and Sex are the three value slots whose type is neither string nor wrapped in
		/// Nullable; Source is the only one typed BreedingEntrySource.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, BreedingEntrySource> SourceProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, BreedingEntrySource>("Source");
		
		/// <summary>
		/// TattooingFarmId and TattooingProductionUnitId extend the Tattooing group of nullable
		/// Guid keys; each setter passes only its own descriptor, so assigning one does not touch
		/// the other in this class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> TattooingFarmIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("TattooingFarmId");
		
		/// <summary>
		/// Has a TempHerd counterpart declared next, with the same nullable Guid shape under the
		/// other prefix.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> TattooingProductionUnitIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("TattooingProductionUnitId");
		
		/// <summary>
		/// Matches TempHerdItemId's prefix; like every Guid key here except Id, it may be null.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> TempHerdProductionUnitIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("TempHerdProductionUnitId");
		
		/// <summary>
		/// First of the string slots. string is a reference type, so null as well as empty text can
		/// reach these slots, and nothing in this file trims or checks them.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> AdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("AdditionalNo");
		
		/// <summary>
		/// OriginNo and OriginSiteNumber are separate string slots; nothing in this class derives
		/// one from the other.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> OriginNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("OriginNo");
		
		/// <summary>
		/// The OriginSiteNumber suffix recurs in FatherOriginSiteNumber and MotherOriginSiteNumber,
		/// and SiteNumber in DeliveryRecipientSiteNumber; all are plain strings, so they compare
		/// without any conversion.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> OriginSiteNumberProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("OriginSiteNumber");
		
		/// <summary>
		/// A plain string slot like AdditionalNo; no format or length rule is applied at this
		/// level.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> SpecificNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("SpecificNo");
		
		/// <summary>
		/// RegisterNo shares its prefix with RegisterNoOutputDate and IsRegisterNoUse further down,
		/// but each is its own slot and its setter passes only its own descriptor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> RegisterNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("RegisterNo");
		
		/// <summary>
		/// Another free string slot; no uniqueness rule is placed on it by this view.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> EarTagNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("EarTagNo");
		
		/// <summary>
		/// Bare Sex here and the fully written Lanlavik.Porc.Core.Breeding.Sex on the property
		/// below name the same imported type.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, Sex> SexProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, Sex>("Sex");
		
		/// <summary>
		/// BreedId and BreedCode sit side by side as a nullable Guid key and a string code; nothing
		/// in this class keeps the two consistent.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("BreedId");
		
		/// <summary>
		/// The same string code shape recurs as FatherBreedCode and MotherBreedCode.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> BreedCodeProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("BreedCode");
		
		/// <summary>
		/// Nullable&lt;int&gt;, so null and 0 are different values: an unset count is not a count
		/// of zero.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<int>> TeatsNumberProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<int>>("TeatsNumber");
		
		/// <summary>
		/// Opens the Father block of seven slots: a nullable Guid key, three AdditionalNo strings,
		/// a breed code, a site number and a nullable birth date. The Mother block later repeats
		/// the same seven in the same order, so the two blocks line up slot for slot.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> FatherIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("FatherId");
		
		/// <summary>
		/// Stored independently of FatherId, so the number can be set while the key stays null, or
		/// the reverse.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> FatherAdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("FatherAdditionalNo");
		
		/// <summary>
		/// FatherMotherAdditionalNo and FatherFatherAdditionalNo are plain strings with no Guid key
		/// of their own, unlike FatherId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> FatherMotherAdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("FatherMotherAdditionalNo");
		
		/// <summary>
		/// Same shape as the FatherMother slot above it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> FatherFatherAdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("FatherFatherAdditionalNo");
		
		/// <summary>
		/// Mirrors BreedCode for the father; this class does not link the two.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> FatherBreedCodeProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("FatherBreedCode");
		
		/// <summary>
		/// Mirrors OriginSiteNumber for the father.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> FatherOriginSiteNumberProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("FatherOriginSiteNumber");
		
		/// <summary>
		/// Nullable DateTime; unlike BirthDate, no member of this view derives an age from it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>> FatherBirthDateProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>>("FatherBirthDate");
		
		/// <summary>
		/// Opens the Mother block, which matches the Father block slot for slot.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>> MotherIdProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.Guid>>("MotherId");
		
		/// <summary>
		/// Independent of MotherId, as FatherAdditionalNo is of FatherId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> MotherAdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("MotherAdditionalNo");
		
		/// <summary>
		/// Plain string, no key of its own, like FatherMotherAdditionalNo.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> MotherMotherAdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("MotherMotherAdditionalNo");
		
		/// <summary>
		/// Plain string matching FatherFatherAdditionalNo in position.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> MotherFatherAdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("MotherFatherAdditionalNo");
		
		/// <summary>
		/// Mirrors BreedCode and FatherBreedCode for the mother.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> MotherBreedCodeProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("MotherBreedCode");
		
		/// <summary>
		/// Third OriginSiteNumber slot, after the unprefixed one and the father's.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> MotherOriginSiteNumberProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("MotherOriginSiteNumber");
		
		/// <summary>
		/// Nullable DateTime, not read by Age.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>> MotherBirthDateProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>>("MotherBirthDate");
		
		/// <summary>
		/// The only slot read by another member: Age, in the other part of this class, returns null
		/// when this is null and otherwise the whole days from it to today.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>>("BirthDate");
		
		/// <summary>
		/// Nullable&lt;bool&gt; has three states, so a test written as == true treats null like
		/// false, while == false does not match null.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<bool>> TattooingIsSoldProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<bool>>("TattooingIsSold");
		
		/// <summary>
		/// decimal rather than double, so a value like 0.1 is held exactly in base ten; null stays
		/// distinct from 0.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<decimal>> WeightProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<decimal>>("Weight");
		
		/// <summary>
		/// Nullable DateTime paired by name with RegisterNo; DateTime carries the time of day too,
		/// and nothing in this class cuts it to a date.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>> RegisterNoOutputDateProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>>("RegisterNoOutputDate");
		
		/// <summary>
		/// Three-state like TattooingIsSold, with the same null-versus-false rule.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<bool>> IsRegisterNoUseProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<bool>>("IsRegisterNoUse");
		
		/// <summary>
		/// DeliveryDate, DeliveryNumber and DeliveryRecipientSiteNumber form the Delivery group:
		/// one nullable date and two strings, each in its own slot.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>> DeliveryDateProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>>("DeliveryDate");
		
		/// <summary>
		/// Delivery numbers are held as strings, so leading zeros and letters are not lost to a
		/// numeric type.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> DeliveryNumberProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("DeliveryNumber");
		
		/// <summary>
		/// Ends with SiteNumber like the Origin slots, and is the same string type.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> DeliveryRecipientSiteNumberProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("DeliveryRecipientSiteNumber");
		
		/// <summary>
		/// Opens the Covering group; Nullable&lt;int&gt; keeps a null cycle apart from cycle 0.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<int>> CoveringCycleNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<int>>("CoveringCycleNo");
		
		/// <summary>
		/// Nullable DateTime of the Covering group, separate from DeliveryDate and the birth dates.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, System.Nullable<System.DateTime>>("CoveringDate");
		
		/// <summary>
		/// Code held as a string, like BreedCode, not as an enumeration.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> CoveringTypeCodeProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("CoveringTypeCode");
		
		/// <summary>
		/// Last descriptor; a plain string with no Guid key beside it, unlike the Father and Mother
		/// blocks.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string> CoveringBoarAdditionalNoProperty = new EntityValueProperty<EntrySearchBreeder, EntrySearchBreederView, string>("CoveringBoarAdditionalNo");
		
		/// <summary>
		/// Each property from here on is a thin wrapper over one descriptor; the base. prefix binds
		/// the call to EntityViewBase, so a GetValue or SetValue declared in this partial class
		/// would not be picked up.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				// Returns whatever the base class yields for IdProperty; no fallback value is
				// chosen here.
				return base.GetValue<System.Guid>(IdProperty);
			}
			set
			{
				// Hands the new value to the base unchanged; there is no validation or equality
				// check in this setter.
				base.SetValue<System.Guid>(IdProperty, value);
			}
		}
		
		/// <summary>
		/// The type argument given to GetValue and SetValue is the same as the descriptor's value
		/// type and the property type; change all three together.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> TattooingId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(TattooingIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(TattooingIdProperty, value);
			}
		}
		
		/// <summary>
		/// Wraps TempHerdItemIdProperty; a null assignment is passed on like any other value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> TempHerdItemId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(TempHerdItemIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(TempHerdItemIdProperty, value);
			}
		}
		
		/// <summary>
		/// Property type Nullable&lt;int&gt;, matching RepositoryEditorIdProperty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> RepositoryEditorId
		{
			get
			{
				return base.GetValue<System.Nullable<int>>(RepositoryEditorIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<int>>(RepositoryEditorIdProperty, value);
			}
		}
		
		/// <summary>
		/// Wraps SourceProperty with the BreedingEntrySource type and no Nullable wrapper.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEntrySource Source
		{
			get
			{
				return base.GetValue<BreedingEntrySource>(SourceProperty);
			}
			set
			{
				base.SetValue<BreedingEntrySource>(SourceProperty, value);
			}
		}
		
		/// <summary>
		/// Reads and writes TattooingFarmIdProperty only; TattooingProductionUnitId is untouched by
		/// this setter.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> TattooingFarmId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(TattooingFarmIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(TattooingFarmIdProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> TattooingProductionUnitId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(TattooingProductionUnitIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(TattooingProductionUnitIdProperty, value);
			}
		}
		
		/// <summary>
		/// TempHerdProductionUnitId wrapper over a Nullable&lt;Guid&gt;; comparing it with ==
		/// against a Guid is false for null without throwing.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> TempHerdProductionUnitId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(TempHerdProductionUnitIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(TempHerdProductionUnitIdProperty, value);
			}
		}
		
		/// <summary>
		/// String wrappers accept null as well as empty text, since nothing here checks the value
		/// before SetValue.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get
			{
				return base.GetValue<string>(AdditionalNoProperty);
			}
			set
			{
				// Passes the string reference as given; no trimming happens in this setter.
				base.SetValue<string>(AdditionalNoProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string OriginNo
		{
			get
			{
				return base.GetValue<string>(OriginNoProperty);
			}
			set
			{
				base.SetValue<string>(OriginNoProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string OriginSiteNumber
		{
			get
			{
				return base.GetValue<string>(OriginSiteNumberProperty);
			}
			set
			{
				base.SetValue<string>(OriginSiteNumberProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string SpecificNo
		{
			get
			{
				return base.GetValue<string>(SpecificNoProperty);
			}
			set
			{
				base.SetValue<string>(SpecificNoProperty, value);
			}
		}
		
		/// <summary>
		/// RegisterNo wrapper; RegisterNoOutputDate and IsRegisterNoUse are set through their own
		/// properties, not from this one.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get
			{
				return base.GetValue<string>(RegisterNoProperty);
			}
			set
			{
				base.SetValue<string>(RegisterNoProperty, value);
			}
		}
		
		/// <summary>
		/// EarTagNo wrapper; the string passes to SetValue without any format check.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get
			{
				return base.GetValue<string>(EarTagNoProperty);
			}
			set
			{
				base.SetValue<string>(EarTagNoProperty, value);
			}
		}
		
		/// <summary>
		/// The type is spelled in full with its namespace; it is the same type as the bare Sex used
		/// for SexProperty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.Sex Sex
		{
			get
			{
				// Generic argument is the fully named Sex type as well, matching SexProperty.
				return base.GetValue<Lanlavik.Porc.Core.Breeding.Sex>(SexProperty);
			}
			set
			{
				base.SetValue<Lanlavik.Porc.Core.Breeding.Sex>(SexProperty, value);
			}
		}
		
		/// <summary>
		/// BreedId wrapper; setting it leaves BreedCode alone in this class, since only
		/// BreedIdProperty is passed.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(BreedIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(BreedIdProperty, value);
			}
		}
		
		/// <summary>
		/// BreedCode wrapper; a null code here is separate from a null BreedId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string BreedCode
		{
			get
			{
				return base.GetValue<string>(BreedCodeProperty);
			}
			set
			{
				base.SetValue<string>(BreedCodeProperty, value);
			}
		}
		
		/// <summary>
		/// Returns Nullable&lt;int&gt;; callers reading .Value must check HasValue first, since
		/// Value throws InvalidOperationException when there is none.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> TeatsNumber
		{
			get
			{
				return base.GetValue<System.Nullable<int>>(TeatsNumberProperty);
			}
			set
			{
				base.SetValue<System.Nullable<int>>(TeatsNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Wraps FatherIdProperty; FatherId and MotherId have the same shape and are set
		/// independently.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> FatherId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(FatherIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(FatherIdProperty, value);
			}
		}
		
		/// <summary>
		/// First of the Father string wrappers; each forwards to the descriptor with the matching
		/// name.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherAdditionalNo
		{
			get
			{
				return base.GetValue<string>(FatherAdditionalNoProperty);
			}
			set
			{
				base.SetValue<string>(FatherAdditionalNoProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherMotherAdditionalNo
		{
			get
			{
				return base.GetValue<string>(FatherMotherAdditionalNoProperty);
			}
			set
			{
				base.SetValue<string>(FatherMotherAdditionalNoProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherFatherAdditionalNo
		{
			get
			{
				return base.GetValue<string>(FatherFatherAdditionalNoProperty);
			}
			set
			{
				base.SetValue<string>(FatherFatherAdditionalNoProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherBreedCode
		{
			get
			{
				return base.GetValue<string>(FatherBreedCodeProperty);
			}
			set
			{
				base.SetValue<string>(FatherBreedCodeProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherOriginSiteNumber
		{
			get
			{
				return base.GetValue<string>(FatherOriginSiteNumberProperty);
			}
			set
			{
				base.SetValue<string>(FatherOriginSiteNumberProperty, value);
			}
		}
		
		/// <summary>
		/// FatherBirthDate wrapper; unlike BirthDate it feeds no computed member.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FatherBirthDate
		{
			get
			{
				return base.GetValue<System.Nullable<System.DateTime>>(FatherBirthDateProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.DateTime>>(FatherBirthDateProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> MotherId
		{
			get
			{
				return base.GetValue<System.Nullable<System.Guid>>(MotherIdProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.Guid>>(MotherIdProperty, value);
			}
		}
		
		/// <summary>
		/// Mother string wrappers from here mirror the Father ones, each with its own descriptor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherAdditionalNo
		{
			get
			{
				return base.GetValue<string>(MotherAdditionalNoProperty);
			}
			set
			{
				base.SetValue<string>(MotherAdditionalNoProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherMotherAdditionalNo
		{
			get
			{
				return base.GetValue<string>(MotherMotherAdditionalNoProperty);
			}
			set
			{
				base.SetValue<string>(MotherMotherAdditionalNoProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherFatherAdditionalNo
		{
			get
			{
				return base.GetValue<string>(MotherFatherAdditionalNoProperty);
			}
			set
			{
				base.SetValue<string>(MotherFatherAdditionalNoProperty, value);
			}
		}
		
		/// <summary>
		/// MotherBreedCode wrapper, the mother's counterpart of FatherBreedCode.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherBreedCode
		{
			get
			{
				return base.GetValue<string>(MotherBreedCodeProperty);
			}
			set
			{
				base.SetValue<string>(MotherBreedCodeProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherOriginSiteNumber
		{
			get
			{
				return base.GetValue<string>(MotherOriginSiteNumberProperty);
			}
			set
			{
				base.SetValue<string>(MotherOriginSiteNumberProperty, value);
			}
		}
		
		/// <summary>
		/// MotherBirthDate wrapper; Age does not use it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> MotherBirthDate
		{
			get
			{
				return base.GetValue<System.Nullable<System.DateTime>>(MotherBirthDateProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.DateTime>>(MotherBirthDateProperty, value);
			}
		}
		
		/// <summary>
		/// BirthDate feeds Age in the other part of this class; because Age reads this getter,
		/// whatever value the setter stores determines Age on the next read.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> BirthDate
		{
			get
			{
				// Read twice by Age per call: once for the null test and once for the cast.
				return base.GetValue<System.Nullable<System.DateTime>>(BirthDateProperty);
			}
			set
			{
				// A BirthDate later than today makes Age negative; this setter does not stop that.
				base.SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value);
			}
		}
		
		/// <summary>
		/// GetValueOrDefault() on this result gives false for null, which merges the unset and
		/// false states.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> TattooingIsSold
		{
			get
			{
				return base.GetValue<System.Nullable<bool>>(TattooingIsSoldProperty);
			}
			set
			{
				base.SetValue<System.Nullable<bool>>(TattooingIsSoldProperty, value);
			}
		}
		
		/// <summary>
		/// Weight is Nullable&lt;decimal&gt;; arithmetic with a null operand gives null rather than
		/// throwing.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> Weight
		{
			get
			{
				return base.GetValue<System.Nullable<decimal>>(WeightProperty);
			}
			set
			{
				base.SetValue<System.Nullable<decimal>>(WeightProperty, value);
			}
		}
		
		/// <summary>
		/// RegisterNoOutputDate wrapper; the full DateTime, time of day included, goes to SetValue
		/// as given.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> RegisterNoOutputDate
		{
			get
			{
				return base.GetValue<System.Nullable<System.DateTime>>(RegisterNoOutputDateProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.DateTime>>(RegisterNoOutputDateProperty, value);
			}
		}
		
		/// <summary>
		/// Same three-state Nullable&lt;bool&gt; wrapper as TattooingIsSold.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsRegisterNoUse
		{
			get
			{
				return base.GetValue<System.Nullable<bool>>(IsRegisterNoUseProperty);
			}
			set
			{
				base.SetValue<System.Nullable<bool>>(IsRegisterNoUseProperty, value);
			}
		}
		
		/// <summary>
		/// DeliveryDate keeps the full DateTime given; no time of day is removed.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> DeliveryDate
		{
			get
			{
				return base.GetValue<System.Nullable<System.DateTime>>(DeliveryDateProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.DateTime>>(DeliveryDateProperty, value);
			}
		}
		
		/// <summary>
		/// DeliveryNumber wrapper; the string reference goes to SetValue exactly as passed.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string DeliveryNumber
		{
			get
			{
				return base.GetValue<string>(DeliveryNumberProperty);
			}
			set
			{
				base.SetValue<string>(DeliveryNumberProperty, value);
			}
		}
		
		/// <summary>
		/// DeliveryRecipientSiteNumber wrapper, same string shape as the OriginSiteNumber wrappers.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string DeliveryRecipientSiteNumber
		{
			get
			{
				return base.GetValue<string>(DeliveryRecipientSiteNumberProperty);
			}
			set
			{
				base.SetValue<string>(DeliveryRecipientSiteNumberProperty, value);
			}
		}
		
		/// <summary>
		/// CoveringCycleNo returns Nullable&lt;int&gt;; a lifted comparison such as &gt; 0 is false
		/// when it is null.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> CoveringCycleNo
		{
			get
			{
				return base.GetValue<System.Nullable<int>>(CoveringCycleNoProperty);
			}
			set
			{
				base.SetValue<System.Nullable<int>>(CoveringCycleNoProperty, value);
			}
		}
		
		/// <summary>
		/// CoveringDate wrapper; nothing compares it with DeliveryDate or BirthDate in this class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringDate
		{
			get
			{
				return base.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
			}
			set
			{
				base.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
			}
		}
		
		/// <summary>
		/// CoveringTypeCode wrapper over a string code; no lookup against a list of codes happens
		/// here.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CoveringTypeCode
		{
			get
			{
				return base.GetValue<string>(CoveringTypeCodeProperty);
			}
			set
			{
				base.SetValue<string>(CoveringTypeCodeProperty, value);
			}
		}
		
		/// <summary>
		/// Last wrapper; like every property in this part, it has no logic beyond forwarding to the
		/// base with its own descriptor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CoveringBoarAdditionalNo
		{
			get
			{
				return base.GetValue<string>(CoveringBoarAdditionalNoProperty);
			}
			set
			{
				base.SetValue<string>(CoveringBoarAdditionalNoProperty, value);
			}
		}
	}
}
