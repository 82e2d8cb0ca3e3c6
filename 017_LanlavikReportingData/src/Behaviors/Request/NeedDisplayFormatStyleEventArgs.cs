/*
 * Carries a collection that event handlers fill with display format styles; it starts empty and is
 * never null after construction.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// Informs the caller that a list of displayFormat style is need
	/// </summary>
	public class NeedDisplayFormatStyleEventArgs : BehaviorEventArgs
	{
		#region Public Properties

		/// <summary>
		/// The setter lets a handler replace the whole collection instead of adding to it.
		/// </summary>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly" )]
		public Collection<ReportDescription.Graphic.DisplayFormatStyle> DisplayFormatStyles
		{
			get;
			set;
		}
		#endregion

		#region Constructor

		public NeedDisplayFormatStyleEventArgs()
		{
			DisplayFormatStyles = new Collection<ReportDescription.Graphic.DisplayFormatStyle>();
		}
		#endregion

	}
}
