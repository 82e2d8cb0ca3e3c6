/*
 * Describes the view of a breeder veterinary-product summary row through one instance descriptor
 * and eight value descriptors. Two of the value descriptors carry strings for the product's full
 * and short names. The other six carry nullable integer counts for females, boars, gilts,
 * first-parity sows, parity-two sows and breeders. The static constructor builds every descriptor
 * once, each keyed by the matching property name. Each public property is a thin wrapper that
 * reads through GetValue and writes through SetValue with its own descriptor, so the class
 * declares no instance fields for these values.
 */
namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment
{
    
    /// <summary>
    /// Implementation of the View UIWorkSheetSummaryBreederVeterinaryProductView 
    /// </summary>
    #pragma warning disable
    public class UIWorkSheetSummaryBreederVeterinaryProductView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct>
    {
        
        #region Type decalaration
        
        #region BaseProperties
        #pragma warning disable
        
        /// <summary>
        /// Descriptor for the view as a whole, typed by the entity and this view; being static
        /// readonly, one object serves every view, and it is assigned only in the static
        /// constructor.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView> UIWorkSheetSummaryBreederVeterinaryProductViewInstance;
        
        #pragma warning restore
        
        #endregion
        #region Properties WorkInProcess

        #pragma warning disable

        /// <summary>
        /// The third type argument, string, fixes the value type that GetValue and SetValue use
        /// with this descriptor.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, string> VeterinaryProductNameProperty;
        
        /// <summary>
        /// Kept separate from the full-name descriptor, so the short name is read and written
        /// independently of it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, string> VeterinaryProductShortNameProperty;
        
        /// <summary>
        /// Counts use Nullable&lt;int&gt;, so a null count stays distinct from a count of zero; the
        /// same holds for all six count descriptors from here on.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>> FemalesNumberProperty;
        
        /// <summary>
        /// Boar count, held apart from FemalesNumber; the two are not combined anywhere in this
        /// class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>> BoarsNumberProperty;
        
        /// <summary>
        /// Gilt count, typed the same way as the other counts.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>> GiltsNumberProperty;
        
        /// <summary>
        /// First-parity sow count; the parity counts are separate descriptors, each with its own
        /// stored value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>> FirstParitySowsNumberProperty;
        
        /// <summary>
        /// Parity-two sow count, paired with FirstParitySowsNumberProperty above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>> ParityTwoSowsNumberProperty;
        
        /// <summary>
        /// BreedersNumber is stored as its own value; nothing in this class derives it from the
        /// other counts, so it is not kept equal to their sum.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>> BreedersNumberProperty;

        #pragma warning restore

        #endregion

        #endregion

        #region Static constructor
        
        /// <summary>
        /// Initialize informations for controlling properties and commands
        /// </summary>
        static UIWorkSheetSummaryBreederVeterinaryProductView()
        {

            // The instance descriptor is created first. C# runs this static constructor once,
            // before the first instance is created or any static member is referenced, so every
            // descriptor is non-null by the time a property accessor runs.
            UIWorkSheetSummaryBreederVeterinaryProductViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView>();
            // Each string passed here equals the name of the property that uses the descriptor,
            // for example "VeterinaryProductName" for VeterinaryProductName; a rename of one
            // should be matched in the other.
            VeterinaryProductNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, string>("VeterinaryProductName");
            VeterinaryProductShortNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, string>("VeterinaryProductShortName");
            // The six count descriptors are built with Nullable<int> as value type, matching the
            // declared field types; a different type argument here would not compile against those
            // readonly fields.
            FemalesNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>>("FemalesNumber");
            BoarsNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>>("BoarsNumber");
            GiltsNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>>("GiltsNumber");
            FirstParitySowsNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>>("FirstParitySowsNumber");
            ParityTwoSowsNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>>("ParityTwoSowsNumber");
            // Last descriptor; a new property needs a field declared above, a creation line here
            // and an accessor pair that uses that field.
            BreedersNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.UIWorkSheetSummaryBreederVeterinaryProduct, global::Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment.UIWorkSheetSummaryBreederVeterinaryProductView, global::System.Nullable<int>>("BreedersNumber");
        }
        
        #endregion
        
        #region Base Properties
        
        #region Properties WorkInProcess

        /// <summary>
        /// Gets or sets the value of the VeterinaryProductName property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VeterinaryProductName
        {
            // Reads the full product name through the descriptor created in the static
            // constructor.
            get
            {
                // GetValue<string> is called with the same type as the descriptor's value type, so
                // no cast is needed on the result.
                return this.GetValue<string>(VeterinaryProductNameProperty);
            }
            // Writes the full product name back through the same descriptor.
            set
            {
                // value is passed straight to SetValue with no checks here, so any string,
                // including null or empty, reaches the base class unchanged.
                this.SetValue<string>(VeterinaryProductNameProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the VeterinaryProductShortName property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VeterinaryProductShortName
        {
            // Reads the short name; it is independent of VeterinaryProductName, and neither is
            // filled from the other in this class.
            get
            {
                return this.GetValue<string>(VeterinaryProductShortNameProperty);
            }
            set
            {
                // As with the full name, no trimming or length limit is applied before SetValue.
                this.SetValue<string>(VeterinaryProductShortNameProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the FemalesNumber property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> FemalesNumber
        {
            // Reads the female count as Nullable<int>.
            get
            {
                // Because the result can be null, callers should test HasValue or use ?? before
                // doing arithmetic, e.g. FemalesNumber ?? 0.
                return this.GetValue<global::System.Nullable<int>>(FemalesNumberProperty);
            }
            set
            {
                // Any int, negative included, or null passes through unchanged; this setter makes
                // no range check.
                this.SetValue<global::System.Nullable<int>>(FemalesNumberProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the BoarsNumber property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> BoarsNumber
        {
            // Boar count, read and written like FemalesNumber.
            get
            {
                // Lifted arithmetic on the result yields null if either side is null; for example,
                // BoarsNumber + FemalesNumber is null when BoarsNumber is null, even if
                // FemalesNumber is 10.
                return this.GetValue<global::System.Nullable<int>>(BoarsNumberProperty);
            }
            set
            {
                // Writes the boar count; nothing here updates BreedersNumber or any other count as
                // a side effect.
                this.SetValue<global::System.Nullable<int>>(BoarsNumberProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the GiltsNumber property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> GiltsNumber
        {
            // Gilt count, read through GiltsNumberProperty.
            get
            {
                return this.GetValue<global::System.Nullable<int>>(GiltsNumberProperty);
            }
            set
            {
                // For example, setting GiltsNumber to 12 passes 12 with GiltsNumberProperty to
                // SetValue; a later read of GiltsNumber goes through that same descriptor.
                this.SetValue<global::System.Nullable<int>>(GiltsNumberProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the FirstParitySowsNumber property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> FirstParitySowsNumber
        {
            // First-parity sow count.
            get
            {
                // Uses FirstParitySowsNumberProperty, the descriptor keyed
                // "FirstParitySowsNumber".
                return this.GetValue<global::System.Nullable<int>>(FirstParitySowsNumberProperty);
            }
            set
            {
                // Writes only the first-parity count; ParityTwoSowsNumber is left as it was.
                this.SetValue<global::System.Nullable<int>>(FirstParitySowsNumberProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ParityTwoSowsNumber property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> ParityTwoSowsNumber
        {
            // Parity-two sow count.
            get
            {
                // Reads through ParityTwoSowsNumberProperty, whose key "ParityTwoSowsNumber"
                // matches this property's name.
                return this.GetValue<global::System.Nullable<int>>(ParityTwoSowsNumberProperty);
            }
            set
            {
                // Null clears the stored count to no value, which differs from storing 0.
                this.SetValue<global::System.Nullable<int>>(ParityTwoSowsNumberProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the BreedersNumber property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> BreedersNumber
        {
            // Breeders total, kept as its own stored value like the other counts.
            get
            {
                // Returns the stored value as is; it is not recomputed from FemalesNumber,
                // BoarsNumber or the other counts on read.
                return this.GetValue<global::System.Nullable<int>>(BreedersNumberProperty);
            }
            set
            {
                // Setting it does not check that it matches the sum of the other counts, so the
                // total and the individual counts can differ.
                this.SetValue<global::System.Nullable<int>>(BreedersNumberProperty, value);
            }
        }

        #endregion
        
        #endregion
    }
}
#pragma warning restore
