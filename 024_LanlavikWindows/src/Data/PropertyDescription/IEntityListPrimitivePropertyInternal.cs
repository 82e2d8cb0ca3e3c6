/*
 * Internal descriptor for a list of primitive values wrapped in PrimitiveView. Besides the list
 * and read-only hooks, it receives changing and changed notifications for items of a
 * ListPrimitiveView.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IEntityListPrimitivePropertyInternal<TPrimitive> : IListPropertyDescriptorInternal<PrimitiveView<TPrimitive>>, IReadOnlyPropertyDescriptorInternal
  {
    void OnItemChanging(ListPrimitiveView<TPrimitive> sender, UpdatablePropertyChangingEventArgs<Lanlavik.Data.PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs);
    void OnItemChanged(ListPrimitiveView<TPrimitive> sender, UpdatablePropertyChangedEventArgs<Lanlavik.Data.PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs);
  }
}
