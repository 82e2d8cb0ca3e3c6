/*
 * Internal primitive view that is also an entity view, exposing read-only Value.
 */
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
	internal interface IPrimitiveViewInternal : IPrimitiveView, IEntityViewBaseInternal, IBusinessResultContext
	{

		object Value { get; }
	}
}
