/*
 * Exposes a GestationFlowExitParityGraph entity through five typed, readable and writable
 * properties, none of which has a backing field in this class. Each getter and setter goes through
 * the base class's GetValue and SetValue, keyed by a static readonly descriptor declared right
 * after the property. Each descriptor is built with the same name string as its property, and all
 * instances share it. UIGestationFlowView exposes a list of these views in its
 * GestationFlowExitParityGraphs property.
 */
using Lanlavik.Windows.Data;
using System.Security.Permissions;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
	/// <summary>
	/// Gives a view on type GestationFlowExitParityGraph.
	/// </summary>
	public class GestationFlowExitParityGraphView : EntityViewBase<GestationFlowExitParityGraph>
	{
		#region constructors

		
		/// <summary>
		/// Creates a new instance of GestationFlowExitParityGraphView class.
		/// </summary>
		public GestationFlowExitParityGraphView()
		{
		}
		
		#endregion

		#region static properties

		/// <summary>Describes the view's partner instance property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityInstanceProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView> GestationFlowExitParityGraphViewInstance = new  EntityInstanceProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView> ();
		
		#endregion

		#region properties

		/// <summary>
		/// Field BatchExitKind.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public BatchExitKind BatchExitKind 
		{
			// Getter and setter both pass the one shared BatchExitKindProperty descriptor, so a
			// value written here is the value read back here.
			get 
			{
				// The type argument BatchExitKind matches the third generic argument of
				// BatchExitKindProperty.
				return  GetValue<BatchExitKind> ( BatchExitKindProperty ) ;
			}
			set 
			{
				// The value goes to the base class keyed by the descriptor; this class keeps no
				// field of its own for it.
				SetValue<BatchExitKind> ( BatchExitKindProperty, value ) ;
			}			
		}

		/// <summary>Describes the <see cref="BatchExitKind"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, BatchExitKind> BatchExitKindProperty= new  EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, BatchExitKind> ( "BatchExitKind" );
		/// <summary>
		/// Field ExitParity.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public int? ExitParity 
		{
			// ExitParity is int?, so null is a legal value for both getter and setter, and callers
			// doing arithmetic on it must check HasValue first.
			get 
			{
				// Reads with int? to match the descriptor's declared value type, not plain int.
				return  GetValue<int?> ( ExitParityProperty ) ;
			}
			set 
			{
				// Null is passed to SetValue unchanged; nothing here rejects it or maps it to
				// zero.
				SetValue<int?> ( ExitParityProperty, value ) ;
			}			
		}

		/// <summary>Describes the <see cref="ExitParity"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, int?> ExitParityProperty= new  EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, int?> ( "ExitParity" );
		/// <summary>
		/// Field GroupName.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public string GroupName 
		{
			// GroupName is a string, so null and empty strings both pass through getter and
			// setter; nothing here checks, trims or defaults the value.
			get 
			{
				return  GetValue<string> ( GroupNameProperty ) ;
			}
			set 
			{
				// Writes under GroupNameProperty, whose name string is "GroupName".
				SetValue<string> ( GroupNameProperty, value ) ;
			}			
		}

		/// <summary>Describes the <see cref="GroupName"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, string> GroupNameProperty= new  EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, string> ( "GroupName" );
		/// <summary>
		/// Field ExitNumber.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public int? ExitNumber 
		{
			// Same nullable pattern as ExitParity: int? in, int? out, keyed by ExitNumberProperty.
			get 
			{
				return  GetValue<int?> ( ExitNumberProperty ) ;
			}
			set 
			{
				// Assigning null here is allowed and reaches SetValue as-is.
				SetValue<int?> ( ExitNumberProperty, value ) ;
			}			
		}

		/// <summary>Describes the <see cref="ExitNumber"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, int?> ExitNumberProperty= new  EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, int?> ( "ExitNumber" );
		/// <summary>
		/// Field ExitRateName.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public string ExitRateName 
		{
			// Follows the same unchecked string pattern as GroupName, keyed by its own descriptor.
			get 
			{
				return  GetValue<string> ( ExitRateNameProperty ) ;
			}
			set 
			{
				// Writes under ExitRateNameProperty, the last of the five descriptors this view
				// declares.
				SetValue<string> ( ExitRateNameProperty, value ) ;
			}			
		}

		/// <summary>Describes the <see cref="ExitRateName"/> view's property.</summary>
		[global::System.CodeDom.Compiler.GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0" )]
		public static readonly EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, string> ExitRateNameProperty= new  EntityValueProperty<GestationFlowExitParityGraph, GestationFlowExitParityGraphView, string> ( "ExitRateName" );
		
		#endregion
	}
}
