/*
 * Exposes a UIGestationFlow entity as a view whose properties all read through the base class's
 * GetValue, each keyed by a static readonly descriptor built with the property's own name as its
 * string. Single related entities come back as view objects through EntityReferenceProperty
 * descriptors, and child collections come back as ListView wrappers of view types through
 * EntityListProperty descriptors. One list of BatchExitKind values uses
 * EntityListPrimitiveProperty instead. Only that primitive list has a setter, so this class offers
 * no way to replace the reference or list properties. The parity graph list holds
 * GestationFlowExitParityGraphView items, which ties this view to that class.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using System.Security.Permissions;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
	/// <summary>
	/// Gives a view on type UIGestationFlow.
	/// </summary>
	public class UIGestationFlowView : EntityViewBase<UIGestationFlow>
	{
		#region constructors

		
		/// <summary>
		/// Creates a new instance of UIGestationFlowView class.
		/// </summary>
		public UIGestationFlowView()
		{
		}
		
		#endregion

		#region static properties

		/// <summary>Describes the view's partner instance property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityInstanceProperty<UIGestationFlow, UIGestationFlowView> UIGestationFlowViewInstance = new  EntityInstanceProperty<UIGestationFlow, UIGestationFlowView> ();
		
		#endregion

		#region properties

		/// <summary>
		/// Field GestationFlow.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public GestationFlowView GestationFlow 
		{
			// Read-only: there is no setter, so the related flow cannot be swapped through this
			// view.
			get 
			{
				// The descriptor pairs the entity type GestationFlow with the view type
				// GestationFlowView, and the getter returns the view type.
				return  GetValue<GestationFlowView> ( GestationFlowProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="GestationFlow"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlow, GestationFlowView> GestationFlowProperty= new  EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlow, GestationFlowView> ( "GestationFlow" );
		/// <summary>
		/// Field Total.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public GestationFlowDetailView Total 
		{
			// Total, Average and Target share one descriptor type over GestationFlowDetail and
			// differ only in the name string each descriptor carries.
			get 
			{
				// Returns the detail as a GestationFlowDetailView keyed by TotalProperty; there is
				// no setter.
				return  GetValue<GestationFlowDetailView> ( TotalProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="Total"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlowDetail, GestationFlowDetailView> TotalProperty= new  EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlowDetail, GestationFlowDetailView> ( "Total" );
		/// <summary>
		/// Field Average.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public GestationFlowDetailView Average 
		{
			// Second of the three detail views, keyed by AverageProperty.
			get 
			{
				// The type argument is the view type, GestationFlowDetailView, not the entity type
				// GestationFlowDetail.
				return  GetValue<GestationFlowDetailView> ( AverageProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="Average"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlowDetail, GestationFlowDetailView> AverageProperty= new  EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlowDetail, GestationFlowDetailView> ( "Average" );
		/// <summary>
		/// Field Target.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public GestationFlowDetailView Target 
		{
			// Third detail view, keyed by TargetProperty with the name string "Target".
			get 
			{
				// Like Total and Average, it is readable only, with no setter.
				return  GetValue<GestationFlowDetailView> ( TargetProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="Target"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlowDetail, GestationFlowDetailView> TargetProperty= new  EntityReferenceProperty<UIGestationFlow, UIGestationFlowView, GestationFlowDetail, GestationFlowDetailView> ( "Target" );
		/// <summary>
		/// Field GestationFlowExits.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public ListView<UIGestationFlowExitView> GestationFlowExits 
		{
			// Child exits come back as a ListView of UIGestationFlowExitView, paired by
			// EntityListProperty with the entity type UIGestationFlowExit.
			get 
			{
				// There is no setter, so this class offers no way to assign a different list.
				return  GetValue<ListView<UIGestationFlowExitView>> ( GestationFlowExitsProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="GestationFlowExits"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExit, UIGestationFlowExitView> GestationFlowExitsProperty= new  EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExit, UIGestationFlowExitView> ( "GestationFlowExits" );
		/// <summary>
		/// Field GestationFlowExitGraphs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public ListView<UIGestationFlowExitGraphView> GestationFlowExitGraphs 
		{
			// The exit graph collection follows the same read-only list pattern, pairing
			// UIGestationFlowExitGraph with UIGestationFlowExitGraphView.
			get 
			{
				// Keyed by GestationFlowExitGraphsProperty, whose name string matches the property
				// name.
				return  GetValue<ListView<UIGestationFlowExitGraphView>> ( GestationFlowExitGraphsProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="GestationFlowExitGraphs"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExitGraph, UIGestationFlowExitGraphView> GestationFlowExitGraphsProperty= new  EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExitGraph, UIGestationFlowExitGraphView> ( "GestationFlowExitGraphs" );
		/// <summary>
		/// Field BatchExitIds.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public IList<BatchExitKind> BatchExitIds 
		{
			// Unlike the ListView properties, this one is a plain IList of BatchExitKind values
			// described by EntityListPrimitiveProperty, and it is the only list here with a
			// setter.
			get 
			{
				// Returns the list as IList<BatchExitKind> rather than wrapping items in view
				// objects, because the items are BatchExitKind values, not entities.
				return  GetValue<IList<BatchExitKind>> ( BatchExitIdsProperty ) ;
			}
			// Assigning replaces the whole list under BatchExitIdsProperty; no copy or null check
			// is made in this class.
			set 
			{
				SetValue<IList<BatchExitKind>> ( BatchExitIdsProperty, value ) ;
			}			
		}

		/// <summary>Describes the <see cref="BatchExitIds"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityListPrimitiveProperty<UIGestationFlow, UIGestationFlowView, BatchExitKind> BatchExitIdsProperty= new  EntityListPrimitiveProperty<UIGestationFlow, UIGestationFlowView, BatchExitKind> ( "BatchExitIds" );
		/// <summary>
		/// Field GestationFlowExitGroupGraphs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public ListView<UIGestationFlowExitGroupGraphView> GestationFlowExitGroupGraphs 
		{
			// Group graphs use the same read-only list pattern, pairing
			// UIGestationFlowExitGroupGraph with its view type.
			get 
			{
				// Keyed by GestationFlowExitGroupGraphsProperty.
				return  GetValue<ListView<UIGestationFlowExitGroupGraphView>> ( GestationFlowExitGroupGraphsProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="GestationFlowExitGroupGraphs"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExitGroupGraph, UIGestationFlowExitGroupGraphView> GestationFlowExitGroupGraphsProperty= new  EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExitGroupGraph, UIGestationFlowExitGroupGraphView> ( "GestationFlowExitGroupGraphs" );
		/// <summary>
		/// Field GestationFlowExitWeekGraphs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public ListView<UIGestationFlowExitWeekGraphView> GestationFlowExitWeekGraphs 
		{
			// Week graphs pair UIGestationFlowExitWeekGraph with UIGestationFlowExitWeekGraphView
			// and are likewise get-only.
			get 
			{
				// Keyed by GestationFlowExitWeekGraphsProperty.
				return  GetValue<ListView<UIGestationFlowExitWeekGraphView>> ( GestationFlowExitWeekGraphsProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="GestationFlowExitWeekGraphs"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExitWeekGraph, UIGestationFlowExitWeekGraphView> GestationFlowExitWeekGraphsProperty= new  EntityListProperty<UIGestationFlow, UIGestationFlowView, UIGestationFlowExitWeekGraph, UIGestationFlowExitWeekGraphView> ( "GestationFlowExitWeekGraphs" );
		/// <summary>
		/// Field GestationFlowExitParityGraphs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public ListView<GestationFlowExitParityGraphView> GestationFlowExitParityGraphs 
		{
			// The items are GestationFlowExitParityGraphView objects, so each item exposes the
			// settable parity, exit-kind, group, number and rate-name values of that view.
			get 
			{
				// Keyed by GestationFlowExitParityGraphsProperty, the last descriptor declared in
				// this view.
				return  GetValue<ListView<GestationFlowExitParityGraphView>> ( GestationFlowExitParityGraphsProperty ) ;
			}
		}

		/// <summary>Describes the <see cref="GestationFlowExitParityGraphs"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityListProperty<UIGestationFlow, UIGestationFlowView, GestationFlowExitParityGraph, GestationFlowExitParityGraphView> GestationFlowExitParityGraphsProperty= new  EntityListProperty<UIGestationFlow, UIGestationFlowView, GestationFlowExitParityGraph, GestationFlowExitParityGraphView> ( "GestationFlowExitParityGraphs" );
		
		#endregion
	}
}
