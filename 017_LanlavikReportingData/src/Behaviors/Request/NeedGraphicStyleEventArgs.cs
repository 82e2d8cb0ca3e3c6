using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// Informs the caller that a list of graphic style is need
	/// </summary>
	public class NeedGraphicStyleEventArgs : BehaviorEventArgs
	{
		#region Public Properties

		/// <summary>
		/// The setter is public so a handler can replace the list; the constructor makes sure it
		/// starts empty and never null.
		/// </summary>
		[SuppressMessage( "Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly" )]
		public Collection<ReportDescription.Graphic.GraphicStyle> GraphicStyles
		{
			get;
			set;
		}
		#endregion

		#region Constructor

		public NeedGraphicStyleEventArgs()
		{
			GraphicStyles = new Collection<ReportDescription.Graphic.GraphicStyle>();
		}
		#endregion
	}
}
