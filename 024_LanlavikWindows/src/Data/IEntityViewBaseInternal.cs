/*
 * Joins entity, selection, internal view and business result contracts and exposes selection
 * through an updatable bool descriptor.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
	internal interface IEntityViewBaseInternal : IEntityViewBase, ISelectableObject, IViewBaseInternal, IBusinessResultContext
	{


		IUpdatablePropertyDescriptorInternal<bool> IsSelectedProperty { get; }
	}
}
