/*
 * Exposes the fields of a UIGestationFlowExitWeekGraph entity as typed properties on an
 * EntityViewBase view, keyed for display by WeekOrder and GroupName. Exits are split into three
 * stages, early, middle and late. Each stage has a nullable count and a string rate name, giving
 * six properties that share one pattern. Every accessor hands its own static EntityValueProperty
 * descriptor to the base class's GetValue or SetValue, so the class holds no per-instance fields.
 * The EntityInstanceProperty field, created without a name, stands for the whole view.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
	
	
	/// <summary>
	/// Like the other exit views in this namespace, the class binds EntityViewBase to its entity
	/// type, here UIGestationFlowExitWeekGraph. Each of its nine static descriptors repeats that
	/// type and this view type.
	/// </summary>
	public class UIGestationFlowExitWeekGraphView: global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph>
	{
		/// <summary>
		/// Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView's instance property. 
		/// </summary>
		/// <remarks>Just a shortcut</remarks>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView> UIGestationFlowExitWeekGraphViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView>();
		
		/// <summary>
		/// Gets or sets the WeekOrder Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> WeekOrder
		{
			// WeekOrder is an int? read through WeekOrderProperty. When weeks are sorted by it
			// with LINQ's default comparer, a missing value sorts before all numbers, so orders 3,
			// null, 1 come out as null, 1, 3.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.WeekOrderProperty); }
			// Writing WeekOrder passes value to SetValue unchanged. This class neither checks for
			// gaps or repeats nor renumbers other rows.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.WeekOrderProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.WeekOrder property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.WeekOrder" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>> WeekOrderProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>>("WeekOrder");
		
		/// <summary>
		/// Gets or sets the GroupName Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string GroupName
		{
			// GroupName here is a string read through this class's own GroupNameProperty. It is a
			// distinct field from the one on the group view, even though both descriptors use the
			// text "GroupName".
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.GroupNameProperty); }
			// The setter passes the string with GroupNameProperty to SetValue, and a null or empty
			// name is not replaced in this class.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.GroupNameProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.GroupName property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.GroupName" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string> GroupNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string>("GroupName");
		
		/// <summary>
		/// Gets or sets the EarlyExitNumber Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> EarlyExitNumber
		{
			// EarlyExitNumber is the count for the first of the three stages and, as an int?, can
			// be null. Totalling a week with EarlyExitNumber + MiddleExitNumber + LateExitNumber
			// yields null if any part is null, so 2 + null + 5 is null, not 7.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.EarlyExitNumberProperty); }
			// Writes the early count without updating EarlyExitRateName, which keeps whatever
			// value it had until it is set on its own.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.EarlyExitNumberProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.EarlyExitNumber property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.EarlyExitNumber" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>> EarlyExitNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>>("EarlyExitNumber");
		
		/// <summary>
		/// Gets or sets the EarlyExitRateName Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarlyExitRateName
		{
			// EarlyExitRateName is the text paired with EarlyExitNumber. The getter returns the
			// string from EarlyExitRateNameProperty with no formatting applied here.
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.EarlyExitRateNameProperty); }
			// The setter stores the early rate text as given. Keeping it in step with
			// EarlyExitNumber is left to whatever code fills the view.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.EarlyExitRateNameProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.EarlyExitRateName property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.EarlyExitRateName" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string> EarlyExitRateNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string>("EarlyExitRateName");
		
		/// <summary>
		/// Gets or sets the MiddleExitNumber Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> MiddleExitNumber
		{
			// MiddleExitNumber follows the same pattern as the early count. To total the three
			// stages while treating a missing stage as zero, use (EarlyExitNumber ?? 0) +
			// (MiddleExitNumber ?? 0) + (LateExitNumber ?? 0), so 2, null and 5 give 7.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.MiddleExitNumberProperty); }
			// Writes the middle count through MiddleExitNumberProperty. As with the other counts,
			// no range check is made here, so a negative number is passed on unchanged.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.MiddleExitNumberProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.MiddleExitNumber property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.MiddleExitNumber" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>> MiddleExitNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>>("MiddleExitNumber");
		
		/// <summary>
		/// Gets or sets the MiddleExitRateName Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MiddleExitRateName
		{
			// MiddleExitRateName reads the string held under MiddleExitRateNameProperty. As with
			// every descriptor in this class, the name text the descriptor is built with equals
			// the property name.
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.MiddleExitRateNameProperty); }
			// The setter passes the middle rate text to SetValue with MiddleExitRateNameProperty
			// and changes no other property.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.MiddleExitRateNameProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.MiddleExitRateName property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.MiddleExitRateName" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string> MiddleExitRateNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string>("MiddleExitRateName");
		
		/// <summary>
		/// Gets or sets the LateExitNumber Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<int> LateExitNumber
		{
			// LateExitNumber is the last of the three counts. Its getter uses the int? type
			// argument, which must stay equal to the third type argument of
			// LateExitNumberProperty.
			get { return base.GetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.LateExitNumberProperty); }
			// Writes the late count. Changing its type would mean changing both this accessor's
			// type argument and the descriptor's declaration.
			set { base.SetValue<global::System.Nullable<int>>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.LateExitNumberProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.LateExitNumber property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.LateExitNumber" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>> LateExitNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, global::System.Nullable<int>>("LateExitNumber");
		
		/// <summary>
		/// Gets or sets the LateExitRateName Value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string LateExitRateName
		{
			// LateExitRateName closes the early, middle, late sequence of rate texts. The getter
			// returns the string held under LateExitRateNameProperty.
			get { return base.GetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.LateExitRateNameProperty); }
			// The setter writes through LateExitRateNameProperty, the last static field in the
			// class and so the last one initialized when the type is set up.
			set { base.SetValue<string>(global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.LateExitRateNameProperty, value); }
		}
		
		/// <summary>
		/// Identifie Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph.LateExitRateName property. It is linked to the <see cref="P:Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView.LateExitRateName" /> property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string> LateExitRateNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowExitWeekGraph, global::Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow.UIGestationFlowExitWeekGraphView, string>("LateExitRateName");
	}
}
