/*
 * Exposes an import breeding error entity as a bindable view. Generated value properties read and
 * write named entity fields through static descriptors. Two computed labels turn the stored farm
 * and production unit IDs into display text. Each label is resolved on every read by asking the
 * module's farm provider, using whichever navigation context the navigation provider holds at that
 * moment, so it changes when either the ID or the context changes. Nothing loaded is cached.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Reflection;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// View of <see cref="ImportBreedingError"/> structure
	/// </summary>
	public class ImportBreedingErrorView : EntityViewBase<ImportBreedingError>
	{

		#region Current Navigation Context

		/// <summary>
		/// Gets the current navigation context.
		/// </summary>
		public NavigationContext CurrentNavigationContext
		{
			// Looked up through the module on every access rather than stored, so callers see the
			// navigation provider's current context; FarmLabel and ProductionUnitLabel read it
			// this way for each load.
			get { return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
		}

		#endregion // Current Navigation Context

		#region Label

		/// <summary>
		/// Gets the farm label.
		/// </summary>
		/// <value>The farm label.</value>
		public string FarmLabel
		{
			get
			{
				// Empty string is the fallback returned when the farm cannot be loaded, so a
				// binding shows a blank label instead of failing.
				string label = string.Empty;
				// Combines the PO context of the current navigation context with FarmId; because
				// the load runs on each read, the label reflects whatever FarmId holds at the
				// moment of the read.
				var farm = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(this.CurrentNavigationContext.POContext, this.FarmId);
				// A failed result and a successful one carrying no farm both leave the label
				// empty; any error in the result is not reported from this getter.
				if (farm.IsSuccess && farm.Value != null)
				{
					label = farm.Value.Name;
				}
				return label;
			}
		}

		/// <summary>
		/// Gets the production unit label.
		/// </summary>
		/// <value>The production unit label.</value>
		public string ProductionUnitLabel
		{
			get
			{
				// Same fallback as FarmLabel: an empty string when the production unit cannot be
				// loaded.
				string label = string.Empty;
				// Same lookup pattern as FarmLabel but against ProductionUnitId, and the label is
				// the unit's site number rather than its name.
				var productionUnit = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(this.CurrentNavigationContext.POContext, this.ProductionUnitId);
				// Failure or a missing production unit leaves the label empty without surfacing
				// the error.
				if (productionUnit.IsSuccess && productionUnit.Value != null)
				{
					label = productionUnit.Value.SiteNumber;
				}
				return label;
			}
		}
		#endregion // Label

		#region FarmId

		/// <summary>
		/// FarmId Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, Guid> FarmIdProperty =
			new EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, Guid>("FarmId");

		/// <summary>
		/// FarmId Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid FarmId
		{
			// Reads through FarmIdProperty, the static descriptor built with the name "FarmId";
			// each generated property below pairs such a descriptor with get and set accessors in
			// the same way.
			get { return this.GetValue(FarmIdProperty); }
			// Writing here changes the ID that FarmLabel looks up on its next read.
			set { this.SetValue(FarmIdProperty, value); }
		}
		#endregion // FarmId

		#region ProductionUnitId

		/// <summary>
		/// ProductionUnitId Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, Guid> ProductionUnitIdProperty =
			new EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, Guid>("ProductionUnitId");

		/// <summary>
		/// ProductionUnitId Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
		{
			get { return this.GetValue(ProductionUnitIdProperty); }
			// Writing here changes the ID that ProductionUnitLabel looks up on its next read.
			set { this.SetValue(ProductionUnitIdProperty, value); }
		}
		#endregion // ProductionUnitId

		#region BreederId

		/// <summary>
		/// BreederId Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, Guid> BreederIdProperty =
			new EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, Guid>("BreederId");

		/// <summary>
		/// BreederId Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid BreederId
		{
			get { return this.GetValue(BreederIdProperty); }
			set { this.SetValue(BreederIdProperty, value); }
		}
		#endregion // BreederId

		#region AdditionalNo

		/// <summary>
		/// AdditionalNo Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, string> AdditionalNoProperty =
			new EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, string>("AdditionalNo");

		/// <summary>
		/// AdditionalNo Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get { return this.GetValue(AdditionalNoProperty); }
			set { this.SetValue(AdditionalNoProperty, value); }
		}
		#endregion // AdditionalNo

		#region Label

		/// <summary>
		/// Label Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, string> LabelProperty =
			new EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, string>("Label");

		/// <summary>
		/// Label Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Label
		{
			// Stored label value, separate from the computed FarmLabel and ProductionUnitLabel
			// even though they share a region named Label.
			get { return this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}
		#endregion // Label

		#region IsError

		/// <summary>
		/// IsError Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, bool?> IsErrorProperty =
			new EntityValueProperty<ImportBreedingError, ImportBreedingErrorView, bool?>("IsError");

		/// <summary>
		/// IsError Property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsError
		{
			// Nullable, so the view can hold three states: error, no error, or not set.
			get { return this.GetValue(IsErrorProperty); }
			set { this.SetValue(IsErrorProperty, value); }
		}
		#endregion // IsError

		#region Instance

		/// <summary>
		/// Specifies Entity instance property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ImportBreedingError, ImportBreedingErrorView> ImportBreedingErrorViewInstance =
			new EntityInstanceProperty<ImportBreedingError, ImportBreedingErrorView>();

		#endregion // Instance
	}
}
