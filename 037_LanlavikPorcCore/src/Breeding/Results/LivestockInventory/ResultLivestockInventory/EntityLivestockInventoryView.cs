/*
 * Exposes an EntityLivestockInventory through a view object in which each member goes through the
 * EntityViewBase accessor pair. Each public property has a static descriptor declared just above
 * it. Its getter passes that descriptor to GetValue, and its setter, where there is one, passes it
 * to SetValue. The class declares no instance fields, so the values these properties show are held
 * behind the base class and not here. Three descriptors describe lists of child views (animals,
 * parities, batches) and one describes a single referenced preference view. The other eighteen
 * describe scalar values: seventeen Nullable<int> and one Nullable<decimal>, all of which can be
 * both read and written, while the list and reference properties are get-only.
 */
using System;
namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public partial class EntityLivestockInventoryView : global::Lanlavik.Windows.Data.EntityViewBase<EntityLivestockInventory>
	{
		/// <summary>
		/// Describes the view instance as a whole rather than one named member. It is the only
		/// descriptor here built without a name string, and no property in this class passes it to
		/// GetValue or SetValue. Being static readonly, it is created once and shared by every
		/// EntityLivestockInventoryView.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<EntityLivestockInventory, EntityLivestockInventoryView> EntityLivestockInventoryViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<EntityLivestockInventory, EntityLivestockInventoryView>();
		
		/// <summary>
		/// List descriptors take four type arguments: the owning entity and view, then the item
		/// entity and item view, so this one describes AnimalLivestockInventory items seen as
		/// AnimalLivestockInventoryView. Every named descriptor in this class is built with a
		/// string equal to the property that reads it, here "Animals". When renaming a property,
		/// keep that string in step.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<EntityLivestockInventory, EntityLivestockInventoryView, AnimalLivestockInventory, AnimalLivestockInventoryView> AnimalsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<EntityLivestockInventory, EntityLivestockInventoryView, AnimalLivestockInventory, AnimalLivestockInventoryView>("Animals");
		
		/// <summary>
		/// Get-only: with no setter, the list reference itself cannot be replaced through this
		/// view.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Windows.Data.ListView<AnimalLivestockInventoryView> Animals
		{
			get
			{
				// The type argument is ListView of AnimalLivestockInventoryView, the same item
				// view type that AnimalsProperty is declared with. Keep the two matched if either
				// changes.
				return this.GetValue<global::Lanlavik.Windows.Data.ListView<AnimalLivestockInventoryView>>(AnimalsProperty);
			}
		}
		
		/// <summary>
		/// Same four-argument shape as AnimalsProperty, but its items are ParityLivestockInventory
		/// entities viewed as ParityLivestockInventoryView.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<EntityLivestockInventory, EntityLivestockInventoryView, ParityLivestockInventory, ParityLivestockInventoryView> ParitiesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<EntityLivestockInventory, EntityLivestockInventoryView, ParityLivestockInventory, ParityLivestockInventoryView>("Parities");
		
		/// <summary>
		/// Get-only like Animals, so callers can obtain the parity list but cannot assign a
		/// different one here.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Windows.Data.ListView<ParityLivestockInventoryView> Parities
		{
			get
			{
				// The item type in ListView must stay ParityLivestockInventoryView to agree with
				// ParitiesProperty.
				return this.GetValue<global::Lanlavik.Windows.Data.ListView<ParityLivestockInventoryView>>(ParitiesProperty);
			}
		}
		
		/// <summary>
		/// Third list descriptor. Its items are BatchLivestockInventory entities viewed as
		/// BatchLivestockInventoryView.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<EntityLivestockInventory, EntityLivestockInventoryView, BatchLivestockInventory, BatchLivestockInventoryView> BatchesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<EntityLivestockInventory, EntityLivestockInventoryView, BatchLivestockInventory, BatchLivestockInventoryView>("Batches");
		
		/// <summary>
		/// Get-only. Like the other lists, it is read only through GetValue keyed by its
		/// descriptor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Windows.Data.ListView<BatchLivestockInventoryView> Batches
		{
			get
			{
				return this.GetValue<global::Lanlavik.Windows.Data.ListView<BatchLivestockInventoryView>>(BatchesProperty);
			}
		}
		
		/// <summary>
		/// A reference descriptor, not a list descriptor: it describes one related
		/// PreferenceLivestockInventoryView rather than a collection, yet still names both the
		/// owning and the related entity and view types.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<EntityLivestockInventory, EntityLivestockInventoryView, PreferenceLivestockInventory, PreferenceLivestockInventoryView> PreferenceProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<EntityLivestockInventory, EntityLivestockInventoryView, PreferenceLivestockInventory, PreferenceLivestockInventoryView>("Preference");
		
		/// <summary>
		/// No setter, so the referenced preference view cannot be reassigned through this class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PreferenceLivestockInventoryView Preference
		{
			get
			{
				// Returns the related view directly, typed as PreferenceLivestockInventoryView,
				// rather than wrapped in a ListView.
				return this.GetValue<PreferenceLivestockInventoryView>(PreferenceProperty);
			}
		}
		
		/// <summary>
		/// First of the scalar descriptors. Its value type is Nullable&lt;int&gt;, so the property
		/// can hold null as well as any int.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalToCoverProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalToCover");
		
		/// <summary>
		/// Read-write scalar. The getter and the setter both key on TotalToCoverProperty, so one
		/// descriptor serves both directions.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalToCover
		{
			get
			{
				// Since the result is int?, C# lifts arithmetic and comparisons over it. When the
				// value is null, TotalToCover + 5 is null and TotalToCover > 0 is false, so
				// callers must handle the no-value case themselves.
				return this.GetValue<global::System.Nullable<int>>(TotalToCoverProperty);
			}
			set
			{
				// Passes value through unchanged. Null is accepted because the type is nullable,
				// and this setter checks no range, so a negative count such as -3 is not rejected
				// here.
				this.SetValue<global::System.Nullable<int>>(TotalToCoverProperty, value);
			}
		}
		
		/// <summary>
		/// Another Nullable&lt;int&gt; descriptor, keyed by the name "TotalSowsToCover".
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalSowsToCoverProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalSowsToCover");
		
		/// <summary>
		/// Read and written independently of TotalToCover. Nothing in this class adds the sow and
		/// gilt counts to cover into that total or checks them against it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalSowsToCover
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalSowsToCoverProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalSowsToCoverProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for the cycled-gilt count to cover, same shape as the other
		/// Nullable&lt;int&gt; descriptors.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalCycledGiltsToCoverProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalCycledGiltsToCover");
		
		/// <summary>
		/// Its setter writes only through its own descriptor. Setting it does not touch
		/// TotalToCover or TotalSowsToCover.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalCycledGiltsToCover
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalCycledGiltsToCoverProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalCycledGiltsToCoverProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for the not-cycled-gilt count to cover. Its name string differs from
		/// TotalCycledGiltsToCoverProperty's only by the "Not", so a mistyped name would quietly
		/// describe a different value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalNotCycledGiltsToCoverProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalNotCycledGiltsToCover");
		
		/// <summary>
		/// Read-write like its cycled counterpart. No code here keeps the two in any relation.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalNotCycledGiltsToCover
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalNotCycledGiltsToCoverProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalNotCycledGiltsToCoverProperty, value);
			}
		}
		
		/// <summary>
		/// First of five numbered descriptors, Period1 to Period5. Each one is a separate
		/// Nullable&lt;int&gt; with its own name string. There is no indexed accessor, so code that
		/// handles all periods must name each property in turn.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalPregnancyPeriod1Property = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalPregnancyPeriod1");
		
		/// <summary>
		/// Reads and writes only the period-1 value. The other four periods are unaffected by this
		/// setter.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalPregnancyPeriod1
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalPregnancyPeriod1Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalPregnancyPeriod1Property, value);
			}
		}
		
		/// <summary>
		/// Period-2 descriptor. Its name string ends in "2", matching the property it backs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalPregnancyPeriod2Property = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalPregnancyPeriod2");
		
		/// <summary>
		/// Same get/set pair as the other periods, keyed by TotalPregnancyPeriod2Property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalPregnancyPeriod2
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalPregnancyPeriod2Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalPregnancyPeriod2Property, value);
			}
		}
		
		/// <summary>
		/// Period-3 descriptor, built the same way as the other period descriptors.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalPregnancyPeriod3Property = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalPregnancyPeriod3");
		
		/// <summary>
		/// Each period is nullable on its own, so adding all five with + gives null if any one of
		/// them is null. For example, 4 + 6 + null + 2 + 1 is null, not 13.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalPregnancyPeriod3
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalPregnancyPeriod3Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalPregnancyPeriod3Property, value);
			}
		}
		
		/// <summary>
		/// Period-4 descriptor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalPregnancyPeriod4Property = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalPregnancyPeriod4");
		
		/// <summary>
		/// Read-write. Null from GetValue passes straight through to the caller.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalPregnancyPeriod4
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalPregnancyPeriod4Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalPregnancyPeriod4Property, value);
			}
		}
		
		/// <summary>
		/// Period-5 descriptor, the last of the numbered series. Adding a sixth period would need
		/// both a new descriptor and a new property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalPregnancyPeriod5Property = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalPregnancyPeriod5");
		
		/// <summary>
		/// Keyed by TotalPregnancyPeriod5Property for both get and set.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalPregnancyPeriod5
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalPregnancyPeriod5Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalPregnancyPeriod5Property, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalPregnant. It is a plain stored value, not derived from the five
		/// period values by any code in this class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalPregnantProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalPregnant");
		
		/// <summary>
		/// Writing this does not change any TotalPregnancyPeriod property, and writing those does
		/// not change this.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalPregnant
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalPregnantProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalPregnantProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalNursing, a Nullable&lt;int&gt; like the other counts.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalNursingProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalNursing");
		
		/// <summary>
		/// Read-write through TotalNursingProperty. No validation is applied in either accessor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalNursing
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalNursingProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalNursingProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalSucklingPigletsLeft, a Nullable&lt;int&gt;.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalSucklingPigletsLeftProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalSucklingPigletsLeft");
		
		/// <summary>
		/// Same pattern as the other scalars. A null read means GetValue returned no value for this
		/// descriptor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalSucklingPigletsLeft
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalSucklingPigletsLeftProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalSucklingPigletsLeftProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalFemales.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalFemalesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalFemales");
		
		/// <summary>
		/// Stored separately from TotalSows, TotalCycledGilts and TotalNotCycledGilts. Its setter
		/// does not update them, and theirs do not update it, so any total kept across them must be
		/// maintained by the caller.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalFemales
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalFemalesProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalFemalesProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalSows, separate from TotalSowsToCoverProperty, which carries a
		/// different name string.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalSowsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalSows");
		
		/// <summary>
		/// Read-write Nullable&lt;int&gt;, independent of TotalSowsToCover.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalSows
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalSowsProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalSowsProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalNotCycledGilts. It is distinct from
		/// TotalNotCycledGiltsToCoverProperty even though the two names share a prefix.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalNotCycledGiltsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalNotCycledGilts");
		
		/// <summary>
		/// Read-write through its own descriptor only.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalNotCycledGilts
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalNotCycledGiltsProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalNotCycledGiltsProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalCycledGilts, distinct from the ToCover variant declared earlier.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalCycledGiltsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalCycledGilts");
		
		/// <summary>
		/// Same get/set pair as the other counts, with no link to TotalCycledGiltsToCover.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalCycledGilts
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalCycledGiltsProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalCycledGiltsProperty, value);
			}
		}
		
		/// <summary>
		/// The only descriptor here whose value type is Nullable&lt;decimal&gt; rather than
		/// Nullable&lt;int&gt;. Code that copies the scalar descriptors by pattern must keep this
		/// type argument.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<decimal>> AverageInventoryAgesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<decimal>>("AverageInventoryAges");
		
		/// <summary>
		/// decimal keeps base-10 fractions exact, so 2.5m stays 2.5. Turning it into an int? needs
		/// an explicit cast, and that cast truncates toward zero, so (int?)2.9m gives 2.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<decimal> AverageInventoryAges
		{
			get
			{
				// GetValue is called with Nullable<decimal> to match the descriptor's declared
				// value type.
				return this.GetValue<global::System.Nullable<decimal>>(AverageInventoryAgesProperty);
			}
			set
			{
				// Accepts null or any decimal value, with no rounding or range check in this
				// setter.
				this.SetValue<global::System.Nullable<decimal>>(AverageInventoryAgesProperty, value);
			}
		}
		
		/// <summary>
		/// Descriptor for TotalBoars, the last scalar value declared.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>> TotalBoarsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<EntityLivestockInventory, EntityLivestockInventoryView, global::System.Nullable<int>>("TotalBoars");
		
		/// <summary>
		/// Read-write Nullable&lt;int&gt; like the other counts, handled only through
		/// TotalBoarsProperty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> TotalBoars
		{
			get
			{
				return this.GetValue<global::System.Nullable<int>>(TotalBoarsProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<int>>(TotalBoarsProperty, value);
			}
		}
		
        /// <summary>
        /// The parameterless constructor has an empty body, so creating a view only runs the base
        /// class's parameterless constructor. No descriptor or property value is set at this point.
        /// </summary>
        public EntityLivestockInventoryView()
        {
        }
    }
}
