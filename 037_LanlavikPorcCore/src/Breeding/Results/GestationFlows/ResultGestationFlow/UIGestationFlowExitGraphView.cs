/*
 * Exposes the fields of a UIGestationFlowExitGraph entity as typed properties on a view class
 * derived from EntityViewBase. Each property is paired with a static EntityValueProperty
 * descriptor. Its get and set accessors pass that descriptor to the base class's GetValue and
 * SetValue, so the class keeps no instance fields of its own. A separate static
 * EntityInstanceProperty descriptor, built without a name, stands for the view instance as a
 * whole. The static descriptors are created once per type, in the order they appear, before any
 * accessor reads them.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
	
	
	/// <summary>
	/// Closes EntityViewBase over UIGestationFlowExitGraph, and every descriptor below repeats that
	/// entity type and this view type as its first two type arguments, so pointing the view at a
	/// different entity means changing all of them together.
	/// </summary>
	public class UIGestationFlowExitGraphView: global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph>
	{
		/// <summary>
		/// Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView's instance property. 
		/// </summary>
		/// <remarks>Just a shortcut</remarks>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView> UIGestationFlowExitGraphViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView>();
		
		/// <summary>
		/// Gets or sets the Id Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> Id
		{
			// Reads Id by handing IdProperty to the base class. The result is a nullable int, so
			// callers must allow for null: Id ?? 0 turns a missing value into 0, where Id.Value
			// would throw.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.IdProperty); }
			// Writes through the same IdProperty descriptor that the getter reads with. The type
			// argument int? must stay equal to the descriptor's third type argument.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.IdProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph.Id property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.Id" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, global::System.Nullable<int>> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, global::System.Nullable<int>>("Id");
		
		/// <summary>
		/// Gets or sets the BatchExitKindId Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.BatchExitKind BatchExitKindId
		{
			// BatchExitKindId holds a BatchExitKind, not an int. The getter passes that type to
			// GetValue together with BatchExitKindIdProperty, whose third type argument is the
			// same type.
			get { return base.GetValue<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.BatchExitKind>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.BatchExitKindIdProperty); }
			// The setter passes value unchanged to SetValue with BatchExitKindIdProperty, and this
			// class makes no conversion or check on it.
			set { base.SetValue<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.BatchExitKind>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.BatchExitKindIdProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph.BatchExitKindId property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.BatchExitKindId" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.BatchExitKind> BatchExitKindIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.BatchExitKind>("BatchExitKindId");
		
		/// <summary>
		/// Gets or sets the GestationExitLabel Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string GestationExitLabel
		{
			// GestationExitLabel is a plain string read through GestationExitLabelProperty. This
			// class neither trims it nor replaces null, so callers should allow for a null or
			// empty label.
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.GestationExitLabelProperty); }
			// Writes the label through GestationExitLabelProperty, and a null string is passed on
			// as is to the base class's SetValue.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.GestationExitLabelProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph.GestationExitLabel property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.GestationExitLabel" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, string> GestationExitLabelProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, string>("GestationExitLabel");
		
		/// <summary>
		/// Gets or sets the ExitRateName Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ExitRateName
		{
			// ExitRateName is typed string, unlike the int? ExitNumber below. The getter returns
			// whatever text the base class yields for ExitRateNameProperty.
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.ExitRateNameProperty); }
			// Setting ExitRateName does not touch ExitNumber: each goes through its own
			// descriptor, and this class computes neither from the other.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.ExitRateNameProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph.ExitRateName property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.ExitRateName" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, string> ExitRateNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, string>("ExitRateName");
		
		/// <summary>
		/// Gets or sets the ExitNumber Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> ExitNumber
		{
			// ExitNumber is a nullable int like Id. For example, summing views with LINQ's Sum(v
			// => v.ExitNumber) skips null entries, so views holding 3, null and 4 add up to 7.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.ExitNumberProperty); }
			// The setter stores through ExitNumberProperty, the last descriptor declared. Since
			// static fields initialize in text order, it is the last one created when the type is
			// set up.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.ExitNumberProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph.ExitNumber property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView.ExitNumber" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, global::System.Nullable<int>> ExitNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGraphView, global::System.Nullable<int>>("ExitNumber");
	}
}
