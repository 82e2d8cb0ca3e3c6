/*
 * Event arguments for data requests. The generic type carries the iteration being filled, its
 * report data context, a data reader for the handler to supply, and a completion flag that starts
 * true. The array variant fixes the iteration type, and the display-format args hold a collection
 * for handlers to fill.
 */
using System.Data;
using Lanlavik;
using Lanlavik.Reporting;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	public class NeedDataEventArgs<T> : BehaviorEventArgs, IIterationData
	{
		#region Member
		T _iteration;
		#endregion

		#region Property

		public T Iteration
		{
			get { return _iteration; }
			internal set { _iteration = value; }
		}
		
		public ReportDataContext Context { get; internal set; }
		public IDataReader DataSource { get; set; }
		public bool IsDataCompleted { get; set; }
		#endregion

		#region Constructor
		public NeedDataEventArgs()
		{
			// The request counts as complete unless a handler sets this to false.
			IsDataCompleted = true;
		}
		public NeedDataEventArgs(T iteration, ReportDataContext context)
			: this()
		{
			Iteration = iteration;
			Context = context;
		}

		#endregion
	}


	public class NeedArrayDataEventArgs : NeedDataEventArgs<Lanlavik.Reporting.Data.ReportDescription.IterationArray>
	{
		#region Constructor

		public NeedArrayDataEventArgs(Lanlavik.Reporting.Data.ReportDescription.IterationArray iteration, ReportDataContext context)
			: base(iteration, context)
		{
		}

		#endregion
	}

	public class NeedDisplayFormatOverLoadEventArgs : BehaviorEventArgs
	{
		#region Member
		readonly DisplayFormatOverloadCollection _overloadDisplayFormats;
		#endregion
		#region Propertie
		public DisplayFormatOverloadCollection DisplayFormatOverloads
		{
			get { return _overloadDisplayFormats; }
		}
		#endregion
		#region Constructor

		public NeedDisplayFormatOverLoadEventArgs()
		{
			// Created once and exposed read-only, so handlers add overloads to this collection
			// rather than replacing it.
			_overloadDisplayFormats = new DisplayFormatOverloadCollection();
		}

		#endregion
	}
}
