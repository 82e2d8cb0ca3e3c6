/*
 * Combines dynamic view, internal view and business result contracts, adding a type description.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	internal interface IDynamicViewInternal : IDynamicView, IViewBaseInternal, IBusinessResultContext
	{


		DynamicViewTypeDescription TypeDescription { get; }
	}
}
