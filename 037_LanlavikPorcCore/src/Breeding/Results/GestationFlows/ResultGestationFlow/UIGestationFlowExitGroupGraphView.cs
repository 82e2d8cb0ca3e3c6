/*
 * Exposes the fields of a UIGestationFlowExitGroupGraph entity as typed properties on an
 * EntityViewBase view. It follows the same pairing as the single exit graph view: each property's
 * accessors hand a static EntityValueProperty descriptor to the base class's GetValue or SetValue.
 * Beside ExitRateName and ExitNumber, this view carries DisplayIndex, GroupId and GroupName
 * instead of an id, a kind and a label. The static EntityInstanceProperty field stands for the
 * view as a whole and is built without a name.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
	
	
	/// <summary>
	/// The entity type argument is UIGestationFlowExitGroupGraph from the parent namespace. Every
	/// descriptor in the class names both it and this view type, so they must change together if
	/// either type is renamed.
	/// </summary>
	public class UIGestationFlowExitGroupGraphView: global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph>
	{
		/// <summary>
		/// Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView's instance property. 
		/// </summary>
		/// <remarks>Just a shortcut</remarks>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView> UIGestationFlowExitGroupGraphViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView>();
		
		/// <summary>
		/// Gets or sets the DisplayIndex Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> DisplayIndex
		{
			// DisplayIndex is an int? read through DisplayIndexProperty. If views are ordered by
			// it with LINQ's default comparer, a null index sorts ahead of any number, so indexes
			// null, 2, 1 come out as null, 1, 2.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.DisplayIndexProperty); }
			// The setter passes value with DisplayIndexProperty to SetValue. This class applies no
			// range or uniqueness check, so negative or repeated indexes are passed on unchanged.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.DisplayIndexProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph.DisplayIndex property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.DisplayIndex" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, global::System.Nullable<int>> DisplayIndexProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, global::System.Nullable<int>>("DisplayIndex");
		
		/// <summary>
		/// Gets or sets the GroupId Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> GroupId
		{
			// GroupId is read as a nullable int through GroupIdProperty. A caller that needs a
			// plain number must test HasValue or use a default; for instance,
			// GroupId.GetValueOrDefault() gives 0 when no id is held.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.GroupIdProperty); }
			// Writes GroupId under a different descriptor from GroupName, so setting the id leaves
			// the name as it was as far as this class is concerned.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.GroupIdProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph.GroupId property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.GroupId" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, global::System.Nullable<int>> GroupIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, global::System.Nullable<int>>("GroupId");
		
		/// <summary>
		/// Gets or sets the GroupName Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string GroupName
		{
			// GroupName is the text counterpart of GroupId. The getter returns the string found
			// under GroupNameProperty, which may be null, and callers that print it should allow
			// for that.
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.GroupNameProperty); }
			// Setting GroupName passes the string to SetValue unchanged, with no trimming or empty
			// check here.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.GroupNameProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph.GroupName property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.GroupName" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, string> GroupNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, string>("GroupName");
		
		/// <summary>
		/// Gets or sets the ExitRateName Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ExitRateName
		{
			// ExitRateName has the same name and type as on the single exit view. Its descriptor
			// is built with this view's type arguments, though, so the two ExitRateNameProperty
			// fields are distinct static objects of different constructed types.
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.ExitRateNameProperty); }
			// Writes ExitRateName through this class's own ExitRateNameProperty, so it never goes
			// through the descriptor of the same name in the other view classes.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.ExitRateNameProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph.ExitRateName property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.ExitRateName" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, string> ExitRateNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, string>("ExitRateName");
		
		/// <summary>
		/// Gets or sets the ExitNumber Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> ExitNumber
		{
			// ExitNumber is an int? read through ExitNumberProperty, so a group with no count
			// yields null rather than 0. For example, averaging 2, null and 4 with LINQ's Average
			// gives 3, not 2, because the null is skipped.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.ExitNumberProperty); }
			// The setter is the last accessor in the class. It writes through ExitNumberProperty,
			// the last static field initialized when the type is set up.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.ExitNumberProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph.ExitNumber property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView.ExitNumber" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, global::System.Nullable<int>> ExitNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitGroupGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitGroupGraphView, global::System.Nullable<int>>("ExitNumber");
	}
}
